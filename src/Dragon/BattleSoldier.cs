/*
 * Holds one army entry as a protobuf-net message of three required varint integers at tags 1 to 3,
 * and GoForBattle.army is a list of these entries. Because each field is required, it is written
 * even when it is zero, and a negative value under TwosComplement costs ten bytes on the wire.
 */
using System;

namespace Dragon
{
	[Serializable, ProtoBuf.ProtoContract(Name=@"BattleSoldier")]
	public partial class BattleSoldier : ProtoBuf.IExtensible
	{
		public BattleSoldier() {}
		
		private int _armyType;
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"armyType", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int armyType
		{
			get { return _armyType; }
			set { _armyType = value; }
		}
		private int _armyID;
		[ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"armyID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int armyID
		{
			get { return _armyID; }
			set { _armyID = value; }
		}
		private int _armyNum;
		[ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"armyNum", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int armyNum
		{
			get { return _armyNum; }
			set { _armyNum = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Any field read with a tag this class does not map is stored here, so serializing the
		/// same object again writes that field back; the store is created only when createIfMissing
		/// is true.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
