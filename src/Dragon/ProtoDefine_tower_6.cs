/*
 * Defines protobuf-net message contracts for two replies. One is a praise result with a user id,
 * an optional resource grant and a last value. The other is an alliance ranking made of a repeated
 * list of RankAlliance entries plus an optional single entry named user. Each class implements
 * IExtensible, so fields the contract does not know are kept through a decode and re-encode. The
 * numbers in the ProtoMember attributes, not the property names, fix the wire layout, so they must
 * match the peer's schema.
 */
namespace Dragon
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PraiseUserRes")]
	public class PraiseUserRes : global::ProtoBuf.IExtensible
	{
		public PraiseUserRes() {}
		
		private Result _result;
		/// <summary>
		/// IsRequired makes protobuf-net always write this field, even when it holds its default
		/// value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return _result; }
			set { _result = value; }
		}
		private long _uid;
		/// <summary>
		/// TwosComplement is a plain varint. Small positive values take one or two bytes, while any
		/// negative long takes ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long uid
		{
			get { return _uid; }
			set { _uid = value; }
		}
		private ResourceData _add = null;
		/// <summary>
		/// With IsRequired false and DefaultValue(null), the field is left off the wire while null,
		/// and it stays null after decoding a message that lacks it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"add", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public ResourceData add
		{
			get { return _add; }
			set { _add = value; }
		}
		private int _last;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"last", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int last
		{
			get { return _last; }
			set { _last = value; }
		}
		/// <summary>
		/// Stores unknown fields. Extensible.GetExtensionObject creates it on first use only when
		/// createIfMissing is true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Has no fields, so it encodes to zero bytes, and any incoming fields land only in the
	/// extension object.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceRank")]
	public class AllianceRank : global::ProtoBuf.IExtensible
	{
		public AllianceRank() {}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankAlliance")]
	public class RankAlliance : global::ProtoBuf.IExtensible
	{
		public RankAlliance() {}
		
		private string _aid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"aid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string aid
		{
			get { return _aid; }
			set { _aid = value; }
		}
		private byte[] _aname;
		/// <summary>
		/// Held as raw bytes, so turning the name into text is left to the code that reads it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"aname", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] aname
		{
			get { return _aname; }
			set { _aname = value; }
		}
		private int _icon;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int icon
		{
			get { return _icon; }
			set { _icon = value; }
		}
		private int _current;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"current", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int current
		{
			get { return _current; }
			set { _current = value; }
		}
		private int _limit;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"limit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int limit
		{
			get { return _limit; }
			set { _limit = value; }
		}
		private int _honor;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"honor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int honor
		{
			get { return _honor; }
			set { _honor = value; }
		}
		private int _rank_last;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"rank_last", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int rank_last
		{
			get { return _rank_last; }
			set { _rank_last = value; }
		}
		private int _rank_now;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"rank_now", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int rank_now
		{
			get { return _rank_now; }
			set { _rank_now = value; }
		}
		private byte[] _nickname = null;
		/// <summary>
		/// Optional like add, so a null nickname is simply not sent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public byte[] nickname
		{
			get { return _nickname; }
			set { _nickname = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceRankRes")]
	public class AllianceRankRes : global::ProtoBuf.IExtensible
	{
		public AllianceRankRes() {}
		
		private Result _result;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get { return _result; }
			set { _result = value; }
		}
		/// <summary>
		/// The list is created here and has no setter, so protobuf-net appends decoded entries to
		/// it. An empty rank field leaves an empty list rather than null.
		/// </summary>
		private readonly global::System.Collections.Generic.List<RankAlliance> _rank = new global::System.Collections.Generic.List<RankAlliance>();
		[global::ProtoBuf.ProtoMember(2, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<RankAlliance> rank
		{
			get { return _rank; }
		}
	
		private RankAlliance _user = null;
		/// <summary>
		/// Optional single entry, separate from the rank list, and null when the reply omits it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"user", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public RankAlliance user
		{
			get { return _user; }
			set { _user = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
