/*
 * Declares protobuf-net message types for alliance help, recharge status, online counts, push
 * notices, account binding and switching, server time, a clear request and invite lists. Each
 * class is a plain property bag. protobuf-net reads the ProtoContract and ProtoMember attributes
 * to map each property to a numbered wire field. Fields it does not recognise go into a
 * per-instance extension object, so they survive a read-then-write round trip. Several messages
 * nest others: AllianceHelpList holds an AllianceHelpInfo, and the list replies hold repeated
 * AccountType or InviteUser entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace Dragon
{
	/// <summary>
	/// The contract Name is the message name protobuf-net uses when it describes this type, kept
	/// separate from the CLR class name. The wire bytes themselves carry only tag numbers, never
	/// these names.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name = "AllianceHelpInfo")]
	public class AllianceHelpInfo : ProtoBuf.IExtensible
	{
		/// <summary>
		/// Field 1 holds hid as a length-prefixed UTF-8 string. Because the member is marked
		/// IsRequired, protobuf-net writes it on every serialization.
		/// </summary>
		private string _hid;
		/// <summary>
		/// The TwosComplement format writes a plain varint rather than a ZigZag one. A uid of 300
		/// takes two bytes after the key (0xAC 0x02), but any negative uid takes the full ten
		/// bytes.
		/// </summary>
		private long _uid;
		/// <summary>
		/// name is held as raw bytes, not a string, so protobuf-net applies no text encoding to it.
		/// Whoever reads the bytes decides how to turn them into text.
		/// </summary>
		private byte[] _name;
		private int _help_id;
		private int _help_type;
		private int _help_times;
		/// <summary>
		/// _help_level and _bid start at 0 to match their DefaultValue(0) attributes. Because those
		/// fields are optional, protobuf-net skips them while they hold 0. A reader that finds them
		/// absent keeps this initial 0, so both sides agree on the value.
		/// </summary>
		private int _help_level = 0;
		private int _bid = 0;
		/// <summary>
		/// Holds fields read from the wire whose tags match no ProtoMember here. It stays null
		/// until protobuf-net asks for it with createIfMissing set, and its contents are written
		/// back out when the object is serialized again.
		/// </summary>
		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// This explicit IExtensible implementation is reachable only through the interface.
		/// Extensible.GetExtensionObject creates the store through the ref when asked to, and
		/// otherwise returns what is there, which may be null. Every class in this namespace
		/// repeats the same field and method pair.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		/// <summary>
		/// Tag numbers 1 to 8 are the wire identity of these fields. Changing or reusing one breaks
		/// reading of data written under the old numbers. The property names can change without
		/// touching the wire format.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "hid", DataFormat = ProtoBuf.DataFormat.Default)]
		public string hid
		{
			get
			{
				return this._hid;
			}
			set
			{
				this._hid = value;
			}
		}
		/// <summary>
		/// Each of tags 2, 4, 5 and 6 costs one key byte plus the varint of its value. For example,
		/// help_times = 3 adds the two bytes 0x30 0x03.
		/// </summary>
		[ProtoBuf.ProtoMember(2, IsRequired = true, Name = "uid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public long uid
		{
			get
			{
				return this._uid;
			}
			set
			{
				this._uid = value;
			}
		}
		[ProtoBuf.ProtoMember(3, IsRequired = true, Name = "name", DataFormat = ProtoBuf.DataFormat.Default)]
		public byte[] name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}
		[ProtoBuf.ProtoMember(4, IsRequired = true, Name = "help_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int help_id
		{
			get
			{
				return this._help_id;
			}
			set
			{
				this._help_id = value;
			}
		}
		[ProtoBuf.ProtoMember(5, IsRequired = true, Name = "help_type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int help_type
		{
			get
			{
				return this._help_type;
			}
			set
			{
				this._help_type = value;
			}
		}
		[ProtoBuf.ProtoMember(6, IsRequired = true, Name = "help_times", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int help_times
		{
			get
			{
				return this._help_times;
			}
			set
			{
				this._help_times = value;
			}
		}
		/// <summary>
		/// Worked example for this optional field: help_level = 0 adds nothing to the output.
		/// help_level = 5 adds two bytes, the key 0x38 (tag 7, varint wire type) followed by 0x05.
		/// </summary>
		[DefaultValue(0), ProtoBuf.ProtoMember(7, IsRequired = false, Name = "help_level", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int help_level
		{
			get
			{
				return this._help_level;
			}
			set
			{
				this._help_level = value;
			}
		}
		/// <summary>
		/// bid works like help_level: it is omitted at 0. Otherwise it is written after key 0x40
		/// (tag 8, varint), for example 0x40 0x0C for a bid of 12.
		/// </summary>
		[DefaultValue(0), ProtoBuf.ProtoMember(8, IsRequired = false, Name = "bid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int bid
		{
			get
			{
				return this._bid;
			}
			set
			{
				this._bid = value;
			}
		}
	}
	[Serializable, ProtoBuf.ProtoContract(Name = "HelpAllianceMemberRequest")]
	public class HelpAllianceMemberRequest : ProtoBuf.IExtensible
	{
		private string _hid;
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		/// <summary>
		/// hid is the only field. An hid of five ASCII characters serializes to seven bytes: key
		/// 0x0A, a length byte of 5, then the five UTF-8 bytes.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "hid", DataFormat = ProtoBuf.DataFormat.Default)]
		public string hid
		{
			get
			{
				return this._hid;
			}
			set
			{
				this._hid = value;
			}
		}
	}
	[Serializable, ProtoBuf.ProtoContract(Name = "AllianceHelpList")]
	public class AllianceHelpList : ProtoBuf.IExtensible
	{
		/// <summary>
		/// The nested AllianceHelpInfo is written whole as one length-prefixed sub-message. Its own
		/// tags 1 to 8 are scoped inside that sub-message and do not clash with goodman_name at tag
		/// 2 here.
		/// </summary>
		private AllianceHelpInfo _help_info;
		private byte[] _goodman_name;
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		/// <summary>
		/// Marked IsRequired, so the embedded help_info is written on every serialization of this
		/// list entry. On reading, protobuf-net builds or merges into the AllianceHelpInfo found at
		/// tag 1.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "help_info", DataFormat = ProtoBuf.DataFormat.Default)]
		public AllianceHelpInfo help_info
		{
			get
			{
				return this._help_info;
			}
			set
			{
				this._help_info = value;
			}
		}
		/// <summary>
		/// goodman_name is another raw byte array. Like AllianceHelpInfo.name, it is carried
		/// without any text encoding chosen by this class.
		/// </summary>
		[ProtoBuf.ProtoMember(2, IsRequired = true, Name = "goodman_name", DataFormat = ProtoBuf.DataFormat.Default)]
		public byte[] goodman_name
		{
			get
			{
				return this._goodman_name;
			}
			set
			{
				this._goodman_name = value;
			}
		}
	}
	[Serializable, ProtoBuf.ProtoContract(Name = "RechargeInfo")]
	public class RechargeInfo : ProtoBuf.IExtensible
	{
		/// <summary>
		/// productID is a length-prefixed string at tag 1. This class places no limit on its length
		/// or content.
		/// </summary>
		private string _productID;
		private int _status;
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "productID", DataFormat = ProtoBuf.DataFormat.Default)]
		public string productID
		{
			get
			{
				return this._productID;
			}
			set
			{
				this._productID = value;
			}
		}
		/// <summary>
		/// status is a plain varint. Values 0 to 127 fit in one byte after the key, and negative
		/// values take ten.
		/// </summary>
		[ProtoBuf.ProtoMember(2, IsRequired = true, Name = "status", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int status
		{
			get
			{
				return this._status;
			}
			set
			{
				this._status = value;
			}
		}
	}
	[Serializable, ProtoBuf.ProtoContract(Name = "OnlineData")]
	public class OnlineData : ProtoBuf.IExtensible
	{
		/// <summary>
		/// All five fields are required ints. Even an all-zero OnlineData serializes to ten bytes:
		/// one key byte and a one-byte 0 for each of tags 1 to 5.
		/// </summary>
		private int _timekey;
		private int _zoneid;
		private int _gsid;
		private int _ios;
		private int _android;
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "timekey", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int timekey
		{
			get
			{
				return this._timekey;
			}
			set
			{
				this._timekey = value;
			}
		}
		[ProtoBuf.ProtoMember(2, IsRequired = true, Name = "zoneid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int zoneid
		{
			get
			{
				return this._zoneid;
			}
			set
			{
				this._zoneid = value;
			}
		}
		[ProtoBuf.ProtoMember(3, IsRequired = true, Name = "gsid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int gsid
		{
			get
			{
				return this._gsid;
			}
			set
			{
				this._gsid = value;
			}
		}
		[ProtoBuf.ProtoMember(4, IsRequired = true, Name = "ios", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int ios
		{
			get
			{
				return this._ios;
			}
			set
			{
				this._ios = value;
			}
		}
		[ProtoBuf.ProtoMember(5, IsRequired = true, Name = "android", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int android
		{
			get
			{
				return this._android;
			}
			set
			{
				this._android = value;
			}
		}
	}
	[Serializable, ProtoBuf.ProtoContract(Name = "FinanceInfoPush")]
	public class FinanceInfoPush : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// The list is created once, is readonly and has no setter. protobuf-net therefore adds
		/// decoded entries to this same instance, and callers fill it with Add. Reading into an
		/// instance that already holds entries appends to them rather than replacing them.
		/// </summary>
		private readonly List<FinanceInfo> _finance = new List<FinanceInfo>();
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		/// <summary>
		/// This is a repeated field, so IsRequired is not set. Each FinanceInfo is written as its
		/// own length-prefixed entry under tag 1, and an empty list writes nothing.
		/// </summary>
		[ProtoBuf.ProtoMember(1, Name = "finance", DataFormat = ProtoBuf.DataFormat.Default)]
		public List<FinanceInfo> finance
		{
			get
			{
				return this._finance;
			}
		}
	}
	[Serializable, ProtoBuf.ProtoContract(Name = "AllianceHelpNumPush")]
	public class AllianceHelpNumPush : ProtoBuf.IExtensible
	{
		private int _total_num;
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		/// <summary>
		/// total_num is the only field of this push. It is always written, so a count of 0 still
		/// arrives as the two bytes 0x08 0x00.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "total_num", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int total_num
		{
			get
			{
				return this._total_num;
			}
			set
			{
				this._total_num = value;
			}
		}
	}
	[Serializable, ProtoBuf.ProtoContract(Name = "RedPointInfoPush")]
	public class RedPointInfoPush : ProtoBuf.IExtensible
	{
		private int _type;
		private int _status;
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		/// <summary>
		/// type and status are bare ints with no allowed set defined here. Any int, negatives
		/// included, round-trips unchanged.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}
		[ProtoBuf.ProtoMember(2, IsRequired = true, Name = "status", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int status
		{
			get
			{
				return this._status;
			}
			set
			{
				this._status = value;
			}
		}
	}
	[Serializable, ProtoBuf.ProtoContract(Name = "GcmRegister")]
	public class GcmRegister : ProtoBuf.IExtensible
	{
		private string _deviceid;
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		/// <summary>
		/// deviceid is sent as a plain string at tag 1. This class does no validation or trimming
		/// of it.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "deviceid", DataFormat = ProtoBuf.DataFormat.Default)]
		public string deviceid
		{
			get
			{
				return this._deviceid;
			}
			set
			{
				this._deviceid = value;
			}
		}
	}
	[Serializable, ProtoBuf.ProtoContract(Name = "GcmRegisterRes")]
	public class GcmRegisterRes : ProtoBuf.IExtensible
	{
		private Result _result;
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		/// <summary>
		/// Marked IsRequired with DataFormat.Default, so how result is laid out on the wire follows
		/// from the Result type itself. The same result field at tag 1 recurs in every reply class
		/// below.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "result", DataFormat = ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get
			{
				return this._result;
			}
			set
			{
				this._result = value;
			}
		}
	}
	[Serializable, ProtoBuf.ProtoContract(Name = "AccountBind")]
	public class AccountBind : ProtoBuf.IExtensible
	{
		private string _toaccount;
		private int _type;
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		/// <summary>
		/// toaccount at tag 1 and type at tag 2 are both required, so a bind request always carries
		/// both, even when type is 0 or toaccount is empty.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "toaccount", DataFormat = ProtoBuf.DataFormat.Default)]
		public string toaccount
		{
			get
			{
				return this._toaccount;
			}
			set
			{
				this._toaccount = value;
			}
		}
		[ProtoBuf.ProtoMember(2, IsRequired = true, Name = "type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}
	}
	[Serializable, ProtoBuf.ProtoContract(Name = "AccountBindRes")]
	public class AccountBindRes : ProtoBuf.IExtensible
	{
		private Result _result;
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "result", DataFormat = ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get
			{
				return this._result;
			}
			set
			{
				this._result = value;
			}
		}
	}
	[Serializable, ProtoBuf.ProtoContract(Name = "NewGame")]
	public class NewGame : ProtoBuf.IExtensible
	{
		private int _type;
		private string _openid;
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		/// <summary>
		/// type comes first as tag 1 and openid second as tag 2. SwitchAccount uses the same
		/// layout, and its tag order must not be swapped without changing both sides.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}
		[ProtoBuf.ProtoMember(2, IsRequired = true, Name = "openid", DataFormat = ProtoBuf.DataFormat.Default)]
		public string openid
		{
			get
			{
				return this._openid;
			}
			set
			{
				this._openid = value;
			}
		}
	}
	[Serializable, ProtoBuf.ProtoContract(Name = "NewGameRes")]
	public class NewGameRes : ProtoBuf.IExtensible
	{
		private Result _result;
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "result", DataFormat = ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get
			{
				return this._result;
			}
			set
			{
				this._result = value;
			}
		}
	}
	[Serializable, ProtoBuf.ProtoContract(Name = "AccountUnBind")]
	public class AccountUnBind : ProtoBuf.IExtensible
	{
		private int _type;
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		/// <summary>
		/// type is the only field of the unbind request. Its reply, AccountUnBindRes, carries only
		/// a result.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}
	}
	[Serializable, ProtoBuf.ProtoContract(Name = "AccountUnBindRes")]
	public class AccountUnBindRes : ProtoBuf.IExtensible
	{
		private Result _result;
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "result", DataFormat = ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get
			{
				return this._result;
			}
			set
			{
				this._result = value;
			}
		}
	}
	[Serializable, ProtoBuf.ProtoContract(Name = "AccountType")]
	public class AccountType : ProtoBuf.IExtensible
	{
		private int _type;
		private string _openid;
		private int _bind;
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		/// <summary>
		/// Entries of this shape fill AccountStatusRes.account. type, openid and bind are all
		/// required, so every entry in that list carries all three.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}
		[ProtoBuf.ProtoMember(2, IsRequired = true, Name = "openid", DataFormat = ProtoBuf.DataFormat.Default)]
		public string openid
		{
			get
			{
				return this._openid;
			}
			set
			{
				this._openid = value;
			}
		}
		[ProtoBuf.ProtoMember(3, IsRequired = true, Name = "bind", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int bind
		{
			get
			{
				return this._bind;
			}
			set
			{
				this._bind = value;
			}
		}
	}
	/// <summary>
	/// This class has no members, so an instance serializes to zero bytes unless its extension
	/// object holds unknown fields. SystenTime, ClearTest, InviteList, FreshInvite and
	/// AccInviteFresh behave the same way.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name = "AccountStatus")]
	public class AccountStatus : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	[Serializable, ProtoBuf.ProtoContract(Name = "AccountStatusRes")]
	public class AccountStatusRes : ProtoBuf.IExtensible
	{
		private Result _result;
		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Like the finance list, this list is get-only and created once. Decoded AccountType
		/// entries are appended to it, and an empty list leaves tag 2 out of the output.
		/// </summary>
		private readonly List<AccountType> _account = new List<AccountType>();
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "result", DataFormat = ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get
			{
				return this._result;
			}
			set
			{
				this._result = value;
			}
		}
		[ProtoBuf.ProtoMember(2, Name = "account", DataFormat = ProtoBuf.DataFormat.Default)]
		public List<AccountType> account
		{
			get
			{
				return this._account;
			}
		}
	}
	[Serializable, ProtoBuf.ProtoContract(Name = "SwitchAccount")]
	public class SwitchAccount : ProtoBuf.IExtensible
	{
		private int _type;
		private string _openid;
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}
		[ProtoBuf.ProtoMember(2, IsRequired = true, Name = "openid", DataFormat = ProtoBuf.DataFormat.Default)]
		public string openid
		{
			get
			{
				return this._openid;
			}
			set
			{
				this._openid = value;
			}
		}
	}
	[Serializable, ProtoBuf.ProtoContract(Name = "SwitchAccountRes")]
	public class SwitchAccountRes : ProtoBuf.IExtensible
	{
		private Result _result;
		private int _type;
		private string _openid;
		private byte[] _nickname;
		private int _level;
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		/// <summary>
		/// This reply repeats the account identity fields at tags 2 and 3 and adds nickname and
		/// level. Every field is required, so all five are written on each serialization.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "result", DataFormat = ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get
			{
				return this._result;
			}
			set
			{
				this._result = value;
			}
		}
		[ProtoBuf.ProtoMember(2, IsRequired = true, Name = "type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}
		[ProtoBuf.ProtoMember(3, IsRequired = true, Name = "openid", DataFormat = ProtoBuf.DataFormat.Default)]
		public string openid
		{
			get
			{
				return this._openid;
			}
			set
			{
				this._openid = value;
			}
		}
		/// <summary>
		/// nickname is raw bytes, matching the byte[] name fields elsewhere in this file rather
		/// than the string openid.
		/// </summary>
		[ProtoBuf.ProtoMember(4, IsRequired = true, Name = "nickname", DataFormat = ProtoBuf.DataFormat.Default)]
		public byte[] nickname
		{
			get
			{
				return this._nickname;
			}
			set
			{
				this._nickname = value;
			}
		}
		[ProtoBuf.ProtoMember(5, IsRequired = true, Name = "level", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int level
		{
			get
			{
				return this._level;
			}
			set
			{
				this._level = value;
			}
		}
	}
	[Serializable, ProtoBuf.ProtoContract(Name = "SystenTime")]
	public class SystenTime : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	[Serializable, ProtoBuf.ProtoContract(Name = "SystenTimeRes")]
	public class SystenTimeRes : ProtoBuf.IExtensible
	{
		/// <summary>
		/// The time travels as text at tag 1. This class does no parsing, so timestr holds whatever
		/// string was written.
		/// </summary>
		private string _timestr;
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "timestr", DataFormat = ProtoBuf.DataFormat.Default)]
		public string timestr
		{
			get
			{
				return this._timestr;
			}
			set
			{
				this._timestr = value;
			}
		}
	}
	[Serializable, ProtoBuf.ProtoContract(Name = "ClearTest")]
	public class ClearTest : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	[Serializable, ProtoBuf.ProtoContract(Name = "ClearTestRes")]
	public class ClearTestRes : ProtoBuf.IExtensible
	{
		private Result _result;
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		/// <summary>
		/// ClearTestRes carries only the result, with no other data.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "result", DataFormat = ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get
			{
				return this._result;
			}
			set
			{
				this._result = value;
			}
		}
	}
	[Serializable, ProtoBuf.ProtoContract(Name = "InviteList")]
	public class InviteList : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	[Serializable, ProtoBuf.ProtoContract(Name = "InviteUser")]
	public class InviteUser : ProtoBuf.IExtensible
	{
		/// <summary>
		/// uid uses the same plain varint as AllianceHelpInfo.uid, so negative ids cost ten bytes.
		/// battle, icon and invite are required ints at tags 3 to 5.
		/// </summary>
		private long _uid;
		private byte[] _nickname;
		private int _battle;
		private int _icon;
		private int _invite;
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "uid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public long uid
		{
			get
			{
				return this._uid;
			}
			set
			{
				this._uid = value;
			}
		}
		[ProtoBuf.ProtoMember(2, IsRequired = true, Name = "nickname", DataFormat = ProtoBuf.DataFormat.Default)]
		public byte[] nickname
		{
			get
			{
				return this._nickname;
			}
			set
			{
				this._nickname = value;
			}
		}
		[ProtoBuf.ProtoMember(3, IsRequired = true, Name = "battle", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int battle
		{
			get
			{
				return this._battle;
			}
			set
			{
				this._battle = value;
			}
		}
		[ProtoBuf.ProtoMember(4, IsRequired = true, Name = "icon", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int icon
		{
			get
			{
				return this._icon;
			}
			set
			{
				this._icon = value;
			}
		}
		[ProtoBuf.ProtoMember(5, IsRequired = true, Name = "invite", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int invite
		{
			get
			{
				return this._invite;
			}
			set
			{
				this._invite = value;
			}
		}
	}
	[Serializable, ProtoBuf.ProtoContract(Name = "InviteListRes")]
	public class InviteListRes : ProtoBuf.IExtensible
	{
		private Result _result;
		private int _last;
		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// iu is tag 2 and last is tag 3, even though _last is declared before this list.
		/// protobuf-net writes fields in tag order, so the list entries come before last on the
		/// wire.
		/// </summary>
		private readonly List<InviteUser> _iu = new List<InviteUser>();
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "result", DataFormat = ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get
			{
				return this._result;
			}
			set
			{
				this._result = value;
			}
		}
		/// <summary>
		/// Each InviteUser becomes its own length-prefixed entry under tag 2. A reply with no users
		/// still writes result and last.
		/// </summary>
		[ProtoBuf.ProtoMember(2, Name = "iu", DataFormat = ProtoBuf.DataFormat.Default)]
		public List<InviteUser> iu
		{
			get
			{
				return this._iu;
			}
		}
		[ProtoBuf.ProtoMember(3, IsRequired = true, Name = "last", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int last
		{
			get
			{
				return this._last;
			}
			set
			{
				this._last = value;
			}
		}
	}
	[Serializable, ProtoBuf.ProtoContract(Name = "FreshInvite")]
	public class FreshInvite : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	[Serializable, ProtoBuf.ProtoContract(Name = "FreshInviteRes")]
	public class FreshInviteRes : ProtoBuf.IExtensible
	{
		private Result _result;
		private int _last;
		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// FreshInviteRes has the same layout as InviteListRes: result at tag 1, repeated
		/// InviteUser entries at tag 2 and a required last at tag 3.
		/// </summary>
		private readonly List<InviteUser> _iu = new List<InviteUser>();
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "result", DataFormat = ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get
			{
				return this._result;
			}
			set
			{
				this._result = value;
			}
		}
		[ProtoBuf.ProtoMember(2, Name = "iu", DataFormat = ProtoBuf.DataFormat.Default)]
		public List<InviteUser> iu
		{
			get
			{
				return this._iu;
			}
		}
		[ProtoBuf.ProtoMember(3, IsRequired = true, Name = "last", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int last
		{
			get
			{
				return this._last;
			}
			set
			{
				this._last = value;
			}
		}
	}
	[Serializable, ProtoBuf.ProtoContract(Name = "AccInviteFresh")]
	public class AccInviteFresh : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	[Serializable, ProtoBuf.ProtoContract(Name = "AccInviteFreshRes")]
	public class AccInviteFreshRes : ProtoBuf.IExtensible
	{
		private Result _result;
		/// <summary>
		/// cost starts as null to match its DefaultValue(null). While it is null it is not written.
		/// A reply without tag 2 leaves it null, so code reading cost must check for null before
		/// using it.
		/// </summary>
		private ResourceData _cost = null;
		private int _last;
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name = "result", DataFormat = ProtoBuf.DataFormat.Default)]
		public Result result
		{
			get
			{
				return this._result;
			}
			set
			{
				this._result = value;
			}
		}
		/// <summary>
		/// cost is the one optional nested message in this file. When set, it is written as a
		/// length-prefixed ResourceData sub-message under tag 2.
		/// </summary>
		[DefaultValue(null), ProtoBuf.ProtoMember(2, IsRequired = false, Name = "cost", DataFormat = ProtoBuf.DataFormat.Default)]
		public ResourceData cost
		{
			get
			{
				return this._cost;
			}
			set
			{
				this._cost = value;
			}
		}
		/// <summary>
		/// last is required at tag 3 and is written even when 0, unlike the optional cost before
		/// it.
		/// </summary>
		[ProtoBuf.ProtoMember(3, IsRequired = true, Name = "last", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int last
		{
			get
			{
				return this._last;
			}
			set
			{
				this._last = value;
			}
		}
	}
}
