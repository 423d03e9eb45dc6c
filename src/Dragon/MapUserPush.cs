/*
 * Pushes one map user change as a protobuf-net message of a required Result, a required integer
 * type and a required MapUser submessage. Unknown tags are kept for a round trip.
 */
using System;

namespace Dragon
{
	[Serializable, ProtoBuf.ProtoContract(Name=@"MapUserPush")]
	public partial class MapUserPush : ProtoBuf.IExtensible
	{
		public MapUserPush() {}
		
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
		private MapUser _muser;
		[ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"muser", DataFormat = ProtoBuf.DataFormat.Default)]
		public MapUser muser
		{
			get { return _muser; }
			set { _muser = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
