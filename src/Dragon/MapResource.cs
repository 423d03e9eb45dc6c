/*
 * Describes one resource point as a protobuf-net message of fourteen required fields and three
 * optional fields. It holds a string id, x and y integers, owner ids, a repeated list of Soldier
 * messages, several level and timing integers, a fixed-width float, and two optional names stored
 * as raw bytes. MapResourcePush carries one of these messages, and QueryMapInfoRes carries a list
 * of them. Required fields are always written; the optional ones are skipped while they hold their
 * defaults.
 */
using System;
using System.Collections.Generic;

namespace Dragon
{
	[Serializable, ProtoBuf.ProtoContract(Name=@"MapResource")]
	public partial class MapResource : ProtoBuf.IExtensible
	{
		public MapResource() {}
		
		private string _mid;
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mid", DataFormat = ProtoBuf.DataFormat.Default)]
		public string mid
		{
			get { return _mid; }
			set { _mid = value; }
		}
		/// <summary>
		/// x and y are plain varint integers rather than a nested Position, unlike MapUser and
		/// GoForBattleInfo, so a coordinate here costs no submessage header.
		/// </summary>
		private int _x;
		[ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"x", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int x
		{
			get { return _x; }
			set { _x = value; }
		}
		private int _y;
		[ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"y", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int y
		{
			get { return _y; }
			set { _y = value; }
		}
		private long _uid;
		[ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"uid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public long uid
		{
			get { return _uid; }
			set { _uid = value; }
		}
		private string _gid;
		[ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"gid", DataFormat = ProtoBuf.DataFormat.Default)]
		public string gid
		{
			get { return _gid; }
			set { _gid = value; }
		}
		/// <summary>
		/// This list is readonly and has no setter, so reading adds Soldier entries to it instead
		/// of replacing it; each entry goes out as its own tag 6 record, and an empty list adds
		/// nothing to the output.
		/// </summary>
		private readonly List<Soldier> _soldier = new List<Soldier>();
		[ProtoBuf.ProtoMember(6, Name=@"soldier", DataFormat = ProtoBuf.DataFormat.Default)]
		public List<Soldier> soldier
		{
			get { return _soldier; }
		}
  

		private int _type;
		[ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private int _level;
		[ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"level", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		/// <summary>
		/// FixedSize on a float always uses 4 bytes on the wire, whatever the value, so 0.5 and
		/// 1000.25 take the same space.
		/// </summary>
		private float _collectSpeed;
		[ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"collectSpeed", DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public float collectSpeed
		{
			get { return _collectSpeed; }
			set { _collectSpeed = value; }
		}
		/// <summary>
		/// This is a required 32-bit signed integer; a negative value would be encoded as a
		/// ten-byte varint.
		/// </summary>
		private int _endTime;
		[ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"endTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int endTime
		{
			get { return _endTime; }
			set { _endTime = value; }
		}
		private int _castleLevel;
		[ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"castleLevel", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int castleLevel
		{
			get { return _castleLevel; }
			set { _castleLevel = value; }
		}
		private int _current;
		[ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"current", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int current
		{
			get { return _current; }
			set { _current = value; }
		}
		private int _cfid;
		[ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"cfid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int cfid
		{
			get { return _cfid; }
			set { _cfid = value; }
		}
		private long _ruid;
		[ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"ruid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public long ruid
		{
			get { return _ruid; }
			set { _ruid = value; }
		}
		/// <summary>
		/// This is optional with a default of 0, so the value 0 is never sent, and an absent tag 15
		/// reads back as 0.
		/// </summary>
		private int _has_collect_time = default(int);
		[ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"has_collect_time", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int has_collect_time
		{
			get { return _has_collect_time; }
			set { _has_collect_time = value; }
		}
		/// <summary>
		/// This starts as null with a default of null, so tag 16 is written only after bytes are
		/// assigned; the bytes pass through untouched, with no text encoding.
		/// </summary>
		private byte[] _nickname = null;
		[ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"nickname", DataFormat = ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public byte[] nickname
		{
			get { return _nickname; }
			set { _nickname = value; }
		}
		/// <summary>
		/// This works like nickname: an optional raw byte field that is left out while null.
		/// </summary>
		private byte[] _alliance_abbr = null;
		[ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"alliance_abbr", DataFormat = ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public byte[] alliance_abbr
		{
			get { return _alliance_abbr; }
			set { _alliance_abbr = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
