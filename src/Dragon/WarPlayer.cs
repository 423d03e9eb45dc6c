/*
 * Describes one player as a protobuf-net message of five required fields and one optional field.
 * These are a long id, a name as raw bytes, a nested Position, an integer icon, a string id, and
 * an optional name as bytes. Required fields are always written; the optional gcname is left out
 * while null.
 */
using System;

namespace Dragon
{
	[Serializable, ProtoBuf.ProtoContract(Name=@"WarPlayer")]
	public partial class WarPlayer : ProtoBuf.IExtensible
	{
		public WarPlayer() {}
		
		private long _uid;
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"uid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public long uid
		{
			get { return _uid; }
			set { _uid = value; }
		}
		/// <summary>
		/// This holds raw bytes, copied to and from the wire with no text encoding.
		/// </summary>
		private byte[] _nickname;
		[ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"nickname", DataFormat = ProtoBuf.DataFormat.Default)]
		public byte[] nickname
		{
			get { return _nickname; }
			set { _nickname = value; }
		}
		private Position _pos;
		[ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"pos", DataFormat = ProtoBuf.DataFormat.Default)]
		public Position pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		private int _icon;
		[ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"icon", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int icon
		{
			get { return _icon; }
			set { _icon = value; }
		}
		private string _gid;
		[ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"gid", DataFormat = ProtoBuf.DataFormat.Default)]
		public string gid
		{
			get { return _gid; }
			set { _gid = value; }
		}
		/// <summary>
		/// This starts as null with a default of null, so tag 6 appears only when bytes have been
		/// assigned, and it stays null after reading a message without it.
		/// </summary>
		private byte[] _gcname = null;
		[ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"gcname", DataFormat = ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public byte[] gcname
		{
			get { return _gcname; }
			set { _gcname = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
