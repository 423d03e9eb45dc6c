/*
 * Declares protobuf-net message contracts for the Dragon protocol. BaseInfo describes a player's
 * id, name, level, experience, icon, flag and language, while Equip and CityProgress each carry a
 * single id. Every member has a fixed tag and is marked required. Each class implements
 * IExtensible, so fields it does not declare are kept in an extension object instead of being
 * lost.
 */
namespace Dragon
{
    using System;
    using ProtoBuf;
    using ProtoBuf.Meta;

	[ProtoContract(Name="BaseInfo")]
	[global::System.Serializable]
	public class BaseInfo : global::ProtoBuf.IExtensible
	{
		private long _uid;
		/// <summary>
		/// Tag numbers, not property names, identify fields on the wire, so changing a tag breaks
		/// exchange with peers that use the old number. TwosComplement writes a plain varint, so a
		/// negative uid takes ten bytes.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name="uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long uid {
			get { return _uid; }
			set { _uid = value; }
		}
		/// <summary>
		/// Text such as the nickname is held as raw bytes, matching ClientSender's use of
		/// GameUtils.StringToBytes for outgoing names.
		/// </summary>
		private byte[] _nickname;
		[ProtoMember(2, IsRequired = true, Name="nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] nickname {
			get { return _nickname; }
			set { _nickname = value; }
		}
		private int _level;
		/// <summary>
		/// IsRequired makes protobuf-net write the field even when it holds its default, for
		/// example level 0.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name="level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int level {
			get { return _level; }
			set { _level = value; }
		}
		private int _exp;
		[ProtoMember(4, IsRequired = true, Name="exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int exp {
			get { return _exp; }
			set { _exp = value; }
		}
		private int _icon;
		[ProtoMember(5, IsRequired = true, Name="icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int icon {
			get { return _icon; }
			set { _icon = value; }
		}
		private int _mflag;
		[ProtoMember(6, IsRequired = true, Name="mflag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int mflag {
			get { return _mflag; }
			set { _mflag = value; }
		}
		private byte[] _language;
		[ProtoMember(7, IsRequired = true, Name="language", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] language {
			get { return _language; }
			set { _language = value; }
		}
		/// <summary>
		/// Created only when GetExtensionObject is called with createIfMissing true. It stores
		/// unrecognised wire fields so they are written back on reserialisation.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}



	//装备
	[ProtoContract(Name="Equip")]
	[global::System.Serializable]
	public class Equip : global::ProtoBuf.IExtensible
	{
		private int _equipID;
		/// <summary>
		/// The equipment id is the contract's only member, under tag 1.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name="equipID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int equipID {
			get { return _equipID; }
			set { _equipID = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}



	//城市进度
	[ProtoContract(Name="CityProgress")]
	[global::System.Serializable]
	public class CityProgress : global::ProtoBuf.IExtensible
	{
		private int _iconID;
		/// <summary>
		/// Like Equip, this contract has one required int under tag 1.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name="iconID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int iconID {
			get { return _iconID; }
			set { _iconID = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}


}
