/*
 * Defines a message with no fields of its own, so it serializes to zero bytes unless it holds
 * unknown fields kept from an earlier read.
 */
using System;

namespace Dragon
{
	[Serializable, ProtoBuf.ProtoContract(Name=@"WarSituation")]
	public partial class WarSituation : ProtoBuf.IExtensible
	{
		public WarSituation() {}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
