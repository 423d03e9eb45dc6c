/*
 * Places one user as a protobuf-net message of nine required fields. These are a string id and a
 * long id, two names as raw bytes, a nested Position, a string id, and three integers. MapUserPush
 * carries one of these messages, and QueryMapInfoRes carries a list of them. Every field is
 * required, so all nine are written on each serialization, even when an integer is 0.
 */
using System;

namespace Dragon
{
	[Serializable, ProtoBuf.ProtoContract(Name=@"MapUser")]
	public partial class MapUser : ProtoBuf.IExtensible
	{
		public MapUser() {}
		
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
		/// This holds raw bytes with no text encoding applied by the serializer; decoding them into
		/// text is left to the code that uses the field.
		/// </summary>
		private byte[] _nickname;
		[ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"nickname", DataFormat = ProtoBuf.DataFormat.Default)]
		public byte[] nickname
		{
			get { return _nickname; }
			set { _nickname = value; }
		}
		/// <summary>
		/// The position travels as a length-prefixed Position submessage under tag 4.
		/// </summary>
		private Position _pos;
		[ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"pos", DataFormat = ProtoBuf.DataFormat.Default)]
		public Position pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		private string _gid;
		[ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"gid", DataFormat = ProtoBuf.DataFormat.Default)]
		public string gid
		{
			get { return _gid; }
			set { _gid = value; }
		}
		/// <summary>
		/// This is the byte-array name that goes with the string gid at tag 5; like nickname, it is
		/// copied to the wire without encoding.
		/// </summary>
		private byte[] _gname;
		[ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"gname", DataFormat = ProtoBuf.DataFormat.Default)]
		public byte[] gname
		{
			get { return _gname; }
			set { _gname = value; }
		}
		private int _tlevel;
		[ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"tlevel", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int tlevel
		{
			get { return _tlevel; }
			set { _tlevel = value; }
		}
		private int _burning;
		[ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"burning", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int burning
		{
			get { return _burning; }
			set { _burning = value; }
		}
		private int _floor;
		[ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"floor", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int floor
		{
			get { return _floor; }
			set { _floor = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
