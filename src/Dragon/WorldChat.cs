/*
 * Sends a chat message as a protobuf-net message with a required ChatMessage submessage at tag 1
 * and an optional integer type at tag 2. Unknown tags are kept for a round trip.
 */
using System;

namespace Dragon
{
	[Serializable, ProtoBuf.ProtoContract(Name=@"WorldChat")]
	public partial class WorldChat : ProtoBuf.IExtensible
	{
		public WorldChat() {}
		
		private ChatMessage _messages;
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"messages", DataFormat = ProtoBuf.DataFormat.Default)]
		public ChatMessage messages
		{
			get { return _messages; }
			set { _messages = value; }
		}
		/// <summary>
		/// The order of the two attributes has no effect; the field is still optional with a
		/// default of 0, so 0 is not written and an absent tag reads back as 0.
		/// </summary>
		private int _type = default(int);
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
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
