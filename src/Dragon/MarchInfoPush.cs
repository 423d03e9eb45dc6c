/*
 * Pushes a single GoForBattleInfo as a protobuf-net message with a required Result at tag 1 and
 * the required entry at tag 2, both written as length-prefixed submessages.
 */
using System;

namespace Dragon
{
	[Serializable, ProtoBuf.ProtoContract(Name=@"MarchInfoPush")]
	public partial class MarchInfoPush : ProtoBuf.IExtensible
	{
		public MarchInfoPush() {}
		
		private Result _result;
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return _result; }
			set { _result = value; }
		}
		private GoForBattleInfo _info;
		[ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"info", DataFormat = ProtoBuf.DataFormat.Default)]
		public GoForBattleInfo info
		{
			get { return _info; }
			set { _info = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
