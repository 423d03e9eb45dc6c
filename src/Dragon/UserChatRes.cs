/*
 * Replies to a chat with a protobuf-net message of a required Result at tag 1 and an optional
 * integer type at tag 2. Unknown tags are kept for a round trip.
 */
using System;

namespace Dragon
{
	[Serializable, ProtoBuf.ProtoContract(Name=@"UserChatRes")]
	public partial class UserChatRes : ProtoBuf.IExtensible
	{
		public UserChatRes() {}
		
		private Result _result;
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return _result; }
			set { _result = value; }
		}
		/// <summary>
		/// This defaults to 0 and is skipped on write when it is 0, so a reply with type 0 and one
		/// with no type look the same after reading.
		/// </summary>
		private int _type = default(int);
		[ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
