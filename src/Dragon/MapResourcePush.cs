/*
 * Pushes one MapResource change as a protobuf-net message of a required Result, a required integer
 * type and a required MapResource. Both nested messages are length-prefixed, and the type is
 * always written, even at 0.
 */
using System;

namespace Dragon
{
	[Serializable, ProtoBuf.ProtoContract(Name=@"MapResourcePush")]
	public partial class MapResourcePush : ProtoBuf.IExtensible
	{
		public MapResourcePush() {}
		
		private Result _result;
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return _result; }
			set { _result = value; }
		}
		private int _type;
		[ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// The whole MapResource, including its soldier list, is written inside this one
		/// submessage.
		/// </summary>
		private MapResource _mresource;
		[ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"mresource", DataFormat = ProtoBuf.DataFormat.Default)]
		public MapResource mresource
		{
			get { return _mresource; }
			set { _mresource = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
