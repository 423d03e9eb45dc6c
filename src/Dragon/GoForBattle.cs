/*
 * Builds a protobuf-net message with a string and a long as required tags 1 and 2, a repeated list
 * of BattleSoldier entries at tag 3, and an optional integer at tag 4. Unknown fields are kept in
 * the extension object so that they survive a round trip.
 */
using System;
using System.Collections.Generic;

namespace Dragon
{
	[Serializable, ProtoBuf.ProtoContract(Name=@"GoForBattle")]
	public partial class GoForBattle : ProtoBuf.IExtensible
	{
		public GoForBattle() {}
		
		private string _mid;
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mid", DataFormat = ProtoBuf.DataFormat.Default)]
		public string mid
		{
			get { return _mid; }
			set { _mid = value; }
		}
		private long _uid;
		[ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"uid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public long uid
		{
			get { return _uid; }
			set { _uid = value; }
		}
		/// <summary>
		/// The list is readonly and has no setter, so deserializing fills it by adding to it; an
		/// empty list writes nothing, and each entry is written as its own length-prefixed tag 3
		/// record because the field is not packed.
		/// </summary>
		private readonly List<BattleSoldier> _army = new List<BattleSoldier>();
		[ProtoBuf.ProtoMember(3, Name=@"army", DataFormat = ProtoBuf.DataFormat.Default)]
		public List<BattleSoldier> army
		{
			get { return _army; }
		}
  
		/// <summary>
		/// Optional with a default of zero, so a value of 0 is left out of the output, and an
		/// absent field reads back as 0; the reader cannot tell the two apart.
		/// </summary>
		private int _type = default(int);
		[ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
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
