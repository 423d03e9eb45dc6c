/*
 * Defines a message with no fields of its own, so it serializes to zero bytes unless unknown
 * fields were kept in its extension object.
 */
using System;

namespace Dragon
{
	[Serializable, ProtoBuf.ProtoContract(Name=@"LeaveMap")]
	public partial class LeaveMap : ProtoBuf.IExtensible
	{
		public LeaveMap() {}
		
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
