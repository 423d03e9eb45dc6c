/*
 * Sends chat text as a protobuf-net message of required raw bytes at tag 1 and an optional integer
 * type at tag 2. The bytes go to the wire without any text encoding.
 */
using System;

namespace Dragon
{
	[Serializable, ProtoBuf.ProtoContract(Name=@"UserChat")]
	public partial class UserChat : ProtoBuf.IExtensible
	{
		public UserChat() {}
		
		private byte[] _message;
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"message", DataFormat = ProtoBuf.DataFormat.Default)]
		public byte[] message
		{
			get { return _message; }
			set { _message = value; }
		}
		/// <summary>
		/// This is optional with a default of 0, so a type of 0 is left out of the output and reads
		/// back as 0.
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
