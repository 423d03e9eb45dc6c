/*
 * Describes one entry as a protobuf-net message of thirteen required fields and one optional
 * field. The entry is a string id at tag 1, two nested Position messages at tags 2 and 3, two long
 * ids and two string ids, two names stored as raw bytes, and five integers. GoForBattleRes and
 * MarchInfoPush each carry one of these entries, and QueryMapInfoRes carries a list of them. Every
 * required field is written on each serialization, even when it holds 0.
 */
using System;

namespace Dragon
{
	[Serializable, ProtoBuf.ProtoContract(Name=@"GoForBattleInfo")]
	public partial class GoForBattleInfo : ProtoBuf.IExtensible
	{
		public GoForBattleInfo() {}
		
		private string _gfbID;
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gfbID", DataFormat = ProtoBuf.DataFormat.Default)]
		public string gfbID
		{
			get { return _gfbID; }
			set { _gfbID = value; }
		}
		/// <summary>
		/// Position is a nested message, so start and end are each written as a length-prefixed
		/// submessage under its tag, and the wire holds a separate copy of each.
		/// </summary>
		private Position _start;
		[ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"start", DataFormat = ProtoBuf.DataFormat.Default)]
		public Position start
		{
			get { return _start; }
			set { _start = value; }
		}
		private Position _end;
		[ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"end", DataFormat = ProtoBuf.DataFormat.Default)]
		public Position end
		{
			get { return _end; }
			set { _end = value; }
		}
		private int _last;
		[ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"last", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int last
		{
			get { return _last; }
			set { _last = value; }
		}
		private long _attacker;
		[ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"attacker", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public long attacker
		{
			get { return _attacker; }
			set { _attacker = value; }
		}
		/// <summary>
		/// The serializer writes and reads these bytes as they are, with no text encoding applied,
		/// so any conversion to or from a string is up to the code that sets or reads the field.
		/// </summary>
		private byte[] _nickname;
		[ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"nickname", DataFormat = ProtoBuf.DataFormat.Default)]
		public byte[] nickname
		{
			get { return _nickname; }
			set { _nickname = value; }
		}
		private string _attacker_gid;
		[ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"attacker_gid", DataFormat = ProtoBuf.DataFormat.Default)]
		public string attacker_gid
		{
			get { return _attacker_gid; }
			set { _attacker_gid = value; }
		}
		/// <summary>
		/// Like nickname, this is raw length-prefixed bytes, while the paired gid fields at tags 7
		/// and 10 are strings that protobuf-net encodes itself.
		/// </summary>
		private byte[] _attacker_gname;
		[ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"attacker_gname", DataFormat = ProtoBuf.DataFormat.Default)]
		public byte[] attacker_gname
		{
			get { return _attacker_gname; }
			set { _attacker_gname = value; }
		}
		private long _defencer;
		[ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"defencer", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public long defencer
		{
			get { return _defencer; }
			set { _defencer = value; }
		}
		private string _defencer_gid;
		[ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"defencer_gid", DataFormat = ProtoBuf.DataFormat.Default)]
		public string defencer_gid
		{
			get { return _defencer_gid; }
			set { _defencer_gid = value; }
		}
		/// <summary>
		/// Unlike the optional type in GoForBattle, this one is required here, so it is always
		/// written, even when it is 0.
		/// </summary>
		private int _type;
		[ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private int _need;
		[ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"need", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int need
		{
			get { return _need; }
			set { _need = value; }
		}
		private int _times;
		[ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"times", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int times
		{
			get { return _times; }
			set { _times = value; }
		}
		/// <summary>
		/// This is the only optional field in the message; when it equals its default of 0 it is
		/// skipped on write, and a message without it reads back as 0.
		/// </summary>
		private int _march_type = default(int);
		[ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"march_type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int march_type
		{
			get { return _march_type; }
			set { _march_type = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
