/*
 * Replies with a protobuf-net message holding just one required Result at tag 1, written as a
 * length-prefixed submessage, plus any unknown fields kept for a round trip.
 */
using System;

namespace Dragon
{
	[Serializable, ProtoBuf.ProtoContract(Name=@"LeaveMapRes")]
	public partial class LeaveMapRes : ProtoBuf.IExtensible
	{
		public LeaveMapRes() {}
		
		private Result _result;
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return _result; }
			set { _result = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
