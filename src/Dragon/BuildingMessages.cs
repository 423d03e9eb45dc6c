/*
 * Declares the protobuf-net message contracts for a city: building slots, build queues, resource
 * stock, items, shop purchases, the wall and its bolts, and wishes. Each class is a plain holder
 * of auto-backed properties whose tag numbers fix the wire layout. Small records are nested inside
 * larger ones: ResourceInfo travels inside DrawResourceRes, AccResourceRes, BuildingRes and
 * CopmleteBuildPush, UpdateBuilding inside BuildingRes, SuppTimes inside SupplicationRes, and the
 * three notify records inside NotifyMessage. Every class also implements IExtensible with its own
 * private buffer, so fields this side does not know about survive a read and re-write. The classes
 * share no state, and there is no call order to follow.
 */
using pb = global::ProtoBuf;
using pbc = global::ProtoBuf;
// City: areas, buildings, resources, shop, wall and bolts.
namespace Dragon
{
  /// <summary>
  /// The building that stands on one area of the city.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"CityArea")]
  public class CityArea : pbc::IExtensible
  {
    /// <summary>
    /// Starts at 0 until set; because the member is marked required, that 0 is still put on the
    /// wire rather than skipped.
    /// </summary>
    private int _areaID;
    /// <summary>
    /// Tag 1 with varint encoding: areaID 5 serializes as bytes 0x08 0x05, while a negative number
    /// sign-extends and takes ten payload bytes. The tag number is the field's identity on the
    /// wire; Name only feeds generated schema text, so renaming is harmless but renumbering breaks
    /// every peer.
    /// </summary>
    [pb::ProtoMember(1, IsRequired = true, Name=@"areaID", DataFormat = pb::DataFormat.TwosComplement)]
    public int areaID { get { return _areaID; } set { _areaID = value; } }
    private int _buildingID;
    [pb::ProtoMember(2, IsRequired = true, Name=@"buildingID", DataFormat = pb::DataFormat.TwosComplement)]
    public int buildingID { get { return _buildingID; } set { _buildingID = value; } }

    #region pb::IExtensible Members
    /// <summary>
    /// Explicit interface member that protobuf-net calls during reads and writes: with
    /// createIfMissing true it allocates a buffer into extensionObject on first use, with false it
    /// hands back what is there, possibly null. Unknown tags read from the stream are parked there
    /// and written out again on serialize.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    /// <summary>
    /// Null until protobuf-net first needs it; it carries no ProtoMember, so it is never a field of
    /// its own, only a store for unrecognised tags.
    /// </summary>
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// A building queue entry: lastTime is the seconds left, type an eBuildingState value.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"UpdateBuilding")]
  public class UpdateBuilding : pbc::IExtensible
  {
    /// <summary>
    /// Plain int with no range check, so any area number, including 0 or a negative one,
    /// deserializes unchanged.
    /// </summary>
    private int _areaID;
    [pb::ProtoMember(1, IsRequired = true, Name=@"areaID", DataFormat = pb::DataFormat.TwosComplement)]
    public int areaID { get { return _areaID; } set { _areaID = value; } }
    private int _bid;
    [pb::ProtoMember(2, IsRequired = true, Name=@"bid", DataFormat = pb::DataFormat.TwosComplement)]
    public int bid { get { return _bid; } set { _bid = value; } }
    /// <summary>
    /// A countdown in seconds: 3600 means one hour remains. Nothing here decrements it; the value
    /// is a snapshot from when the message was built.
    /// </summary>
    private int _lastTime;
    [pb::ProtoMember(3, IsRequired = true, Name=@"lastTime", DataFormat = pb::DataFormat.TwosComplement)]
    public int lastTime { get { return _lastTime; } set { _lastTime = value; } }
    /// <summary>
    /// Held as an int rather than an enum, so any number decodes, including one outside
    /// eBuildingState; the reader does the cast and must handle unknown values.
    /// </summary>
    private int _type;
    [pb::ProtoMember(4, IsRequired = true, Name=@"type", DataFormat = pb::DataFormat.TwosComplement)]
    public int type { get { return _type; } set { _type = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Stock of a resource building: last_time is the seconds left of a speed-up.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"ResourceInfo")]
  public class ResourceInfo : pbc::IExtensible
  {
    private int _areaID;
    [pb::ProtoMember(1, IsRequired = true, Name=@"areaID", DataFormat = pb::DataFormat.TwosComplement)]
    public int areaID { get { return _areaID; } set { _areaID = value; } }
    /// <summary>
    /// Nothing in this class keeps current at or below limit; both are stored exactly as received.
    /// </summary>
    private int _current;
    [pb::ProtoMember(2, IsRequired = true, Name=@"current", DataFormat = pb::DataFormat.TwosComplement)]
    public int current { get { return _current; } set { _current = value; } }
    /// <summary>
    /// Paired with current, e.g. current 800 and limit 1000 leave room for 200 more before the
    /// building is full.
    /// </summary>
    private int _limit;
    [pb::ProtoMember(3, IsRequired = true, Name=@"limit", DataFormat = pb::DataFormat.TwosComplement)]
    public int limit { get { return _limit; } set { _limit = value; } }
    private int _last_time;
    /// <summary>
    /// The schema name keeps the underscore exactly as written; only tag 4 matters for decoding.
    /// </summary>
    [pb::ProtoMember(4, IsRequired = true, Name=@"last_time", DataFormat = pb::DataFormat.TwosComplement)]
    public int last_time { get { return _last_time; } set { _last_time = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// What finished while the player was away.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"NotifyMessage")]
  public class NotifyMessage : pbc::IExtensible
  {
    /// <summary>
    /// Optional reference member: when null it is left out of the stream, and a reader that finds
    /// no tag 1 leaves it null, so each of the three notify members must be null-checked on its
    /// own.
    /// </summary>
    private BuildNotify _buildNotify;
    /// <summary>
    /// DataFormat.Default on a class member makes a length-prefixed nested message; tag 1 with wire
    /// type 2 starts with byte 0x0A.
    /// </summary>
    [pb::ProtoMember(1, IsRequired = false, Name=@"buildNotify", DataFormat = pb::DataFormat.Default)]
    public BuildNotify buildNotify { get { return _buildNotify; } set { _buildNotify = value; } }
    private TechNotify _techNotify;
    /// <summary>
    /// Tag 2 nested message, first byte 0x12; any mix of the three members may be present at once,
    /// since nothing forces exactly one.
    /// </summary>
    [pb::ProtoMember(2, IsRequired = false, Name=@"techNotify", DataFormat = pb::DataFormat.Default)]
    public TechNotify techNotify { get { return _techNotify; } set { _techNotify = value; } }
    private TrainNotify _trainNotify;
    /// <summary>
    /// Tag 3 nested message, first byte 0x1A.
    /// </summary>
    [pb::ProtoMember(3, IsRequired = false, Name=@"trainNotify", DataFormat = pb::DataFormat.Default)]
    public TrainNotify trainNotify { get { return _trainNotify; } set { _trainNotify = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// A building finished: type is a BuildNotifyType value.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"BuildNotify")]
  public class BuildNotify : pbc::IExtensible
  {
    private int _bid;
    [pb::ProtoMember(1, IsRequired = true, Name=@"bid", DataFormat = pb::DataFormat.TwosComplement)]
    public int bid { get { return _bid; } set { _bid = value; } }
    /// <summary>
    /// An int carrying a BuildNotifyType value; numbers with no matching enum member still decode
    /// without error.
    /// </summary>
    private int _type;
    [pb::ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = pb::DataFormat.TwosComplement)]
    public int type { get { return _type; } set { _type = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// A technology finished.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"TechNotify")]
  public class TechNotify : pbc::IExtensible
  {
    /// <summary>
    /// The only field; being required, an armyID of 0 is still sent as bytes 0x08 0x00.
    /// </summary>
    private int _armyID;
    [pb::ProtoMember(1, IsRequired = true, Name=@"armyID", DataFormat = pb::DataFormat.TwosComplement)]
    public int armyID { get { return _armyID; } set { _armyID = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// A training finished.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"TrainNotify")]
  public class TrainNotify : pbc::IExtensible
  {
    private int _armyType;
    /// <summary>
    /// Held as a plain int; its meaning comes from the reader, and no check is made here.
    /// </summary>
    [pb::ProtoMember(1, IsRequired = true, Name=@"armyType", DataFormat = pb::DataFormat.TwosComplement)]
    public int armyType { get { return _armyType; } set { _armyType = value; } }
    private int _armyNum;
    /// <summary>
    /// Sent even when 0, so a reader sees an explicit zero count rather than a missing field.
    /// </summary>
    [pb::ProtoMember(2, IsRequired = true, Name=@"armyNum", DataFormat = pb::DataFormat.TwosComplement)]
    public int armyNum { get { return _armyNum; } set { _armyNum = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Collects the stock of a resource building.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"DrawResource")]
  public class DrawResource : pbc::IExtensible
  {
    /// <summary>
    /// The sole field naming which area to collect from; the request body is just this one varint.
    /// </summary>
    private int _areaID;
    [pb::ProtoMember(1, IsRequired = true, Name=@"areaID", DataFormat = pb::DataFormat.TwosComplement)]
    public int areaID { get { return _areaID; } set { _areaID = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Reply to DrawResource.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"DrawResourceRes")]
  public class DrawResourceRes : pbc::IExtensible
  {
    private Result _result;
    /// <summary>
    /// Required, so the result is always written, even at its default value, and readers can rely
    /// on finding tag 1.
    /// </summary>
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result { get { return _result; } set { _result = value; } }
    private ResourceData _add;
    /// <summary>
    /// Optional: stays null when the reply carries no gain, so readers check for null before adding
    /// it to totals.
    /// </summary>
    [pb::ProtoMember(2, IsRequired = false, Name=@"add", DataFormat = pb::DataFormat.Default)]
    public ResourceData add { get { return _add; } set { _add = value; } }
    private ResourceInfo _info;
    /// <summary>
    /// Optional updated stock of the building, the same ResourceInfo shape used by other replies in
    /// this namespace.
    /// </summary>
    [pb::ProtoMember(3, IsRequired = false, Name=@"info", DataFormat = pb::DataFormat.Default)]
    public ResourceInfo info { get { return _info; } set { _info = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Speeds up a resource building, with gems or an item.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"AccResource")]
  public class AccResource : pbc::IExtensible
  {
    private int _areaID;
    [pb::ProtoMember(1, IsRequired = true, Name=@"areaID", DataFormat = pb::DataFormat.TwosComplement)]
    public int areaID { get { return _areaID; } set { _areaID = value; } }
    private int _acc_type;
    /// <summary>
    /// An int choosing how the speed-up is paid; no values are defined or checked in this class.
    /// </summary>
    [pb::ProtoMember(2, IsRequired = true, Name=@"acc_type", DataFormat = pb::DataFormat.TwosComplement)]
    public int acc_type { get { return _acc_type; } set { _acc_type = value; } }
    private Item _item;
    /// <summary>
    /// Optional nested message; it is only on the wire when set, so a request that pays another way
    /// simply leaves it null.
    /// </summary>
    [pb::ProtoMember(3, IsRequired = false, Name=@"item", DataFormat = pb::DataFormat.Default)]
    public Item item { get { return _item; } set { _item = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Reply to AccResource.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"AccResourceRes")]
  public class AccResourceRes : pbc::IExtensible
  {
    private Result _result;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result { get { return _result; } set { _result = value; } }
    private ResourceData _cost;
    /// <summary>
    /// Optional spend reported by the reply; null means nothing was charged or nothing was
    /// reported.
    /// </summary>
    [pb::ProtoMember(2, IsRequired = false, Name=@"cost", DataFormat = pb::DataFormat.Default)]
    public ResourceData cost { get { return _cost; } set { _cost = value; } }
    private ResourceInfo _info;
    /// <summary>
    /// Optional refreshed stock, carried at tag 3 just as in DrawResourceRes.
    /// </summary>
    [pb::ProtoMember(3, IsRequired = false, Name=@"info", DataFormat = pb::DataFormat.Default)]
    public ResourceInfo info { get { return _info; } set { _info = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Uses an item.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"ItemsUse")]
  public class ItemsUse : pbc::IExtensible
  {
    private Item _item;
    /// <summary>
    /// Not required even though it is the only member: with item null the message encodes to zero
    /// bytes, apart from any extension data.
    /// </summary>
    [pb::ProtoMember(1, IsRequired = false, Name=@"item", DataFormat = pb::DataFormat.Default)]
    public Item item { get { return _item; } set { _item = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Combines items.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"ItemCombine")]
  public class ItemCombine : pbc::IExtensible
  {
    private int _cid;
    /// <summary>
    /// Required int; 0 is written explicitly and is not treated as absent.
    /// </summary>
    [pb::ProtoMember(1, IsRequired = true, Name=@"cid", DataFormat = pb::DataFormat.TwosComplement)]
    public int cid { get { return _cid; } set { _cid = value; } }
    private int _num;
    /// <summary>
    /// No range check: a negative num is encoded as a ten-byte varint and decodes back unchanged.
    /// </summary>
    [pb::ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = pb::DataFormat.TwosComplement)]
    public int num { get { return _num; } set { _num = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Buys goods from the shop.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"BuyGoods")]
  public class BuyGoods : pbc::IExtensible
  {
    private int _gid;
    /// <summary>
    /// Goods identifier as a plain int; required, so even 0 goes on the wire.
    /// </summary>
    [pb::ProtoMember(1, IsRequired = true, Name=@"gid", DataFormat = pb::DataFormat.TwosComplement)]
    public int gid { get { return _gid; } set { _gid = value; } }
    private int _num;
    /// <summary>
    /// Quantity taken as is; nothing here stops 0 or negative values from being sent.
    /// </summary>
    [pb::ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = pb::DataFormat.TwosComplement)]
    public int num { get { return _num; } set { _num = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Opens a paid building area.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"OpenPayList")]
  public class OpenPayList : pbc::IExtensible
  {

    #region pb::IExtensible Members
    /// <summary>
    /// OpenPayList has no data fields, so its encoded body is empty unless extension data was kept;
    /// the request is recognised by its type alone.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Reply to OpenPayList.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"OpenPayListRes")]
  public class OpenPayListRes : pbc::IExtensible
  {
    private Result _result;
    /// <summary>
    /// The reply holds only the outcome; nothing else about the opened area travels in it.
    /// </summary>
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result { get { return _result; } set { _result = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// A building request: option is a BuildRequestCommand value.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"Building")]
  public class Building : pbc::IExtensible
  {
    private int _option;
    /// <summary>
    /// Required int read as a BuildRequestCommand value; unknown numbers pass through decoding
    /// untouched.
    /// </summary>
    [pb::ProtoMember(1, IsRequired = true, Name=@"option", DataFormat = pb::DataFormat.TwosComplement)]
    public int option { get { return _option; } set { _option = value; } }
    private int _btype;
    /// <summary>
    /// The building type to act on; a plain int, required, so 0 is still sent.
    /// </summary>
    [pb::ProtoMember(2, IsRequired = true, Name=@"btype", DataFormat = pb::DataFormat.TwosComplement)]
    public int btype { get { return _btype; } set { _btype = value; } }
    private int _areaID;
    [pb::ProtoMember(3, IsRequired = true, Name=@"areaID", DataFormat = pb::DataFormat.TwosComplement)]
    public int areaID { get { return _areaID; } set { _areaID = value; } }
    private Item _item;
    /// <summary>
    /// Optional item placed between required fields; tag order in the class does not have to match
    /// write order, because the tag decides the field.
    /// </summary>
    [pb::ProtoMember(4, IsRequired = false, Name=@"item", DataFormat = pb::DataFormat.Default)]
    public Item item { get { return _item; } set { _item = value; } }
    private int _cost;
    /// <summary>
    /// An int cost on the request, unlike BuildingRes.cost, which is a nested ResourceData; the two
    /// share a name but differ in type and tag.
    /// </summary>
    [pb::ProtoMember(5, IsRequired = true, Name=@"cost", DataFormat = pb::DataFormat.TwosComplement)]
    public int cost { get { return _cost; } set { _cost = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Reply to Building.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"BuildingRes")]
  public class BuildingRes : pbc::IExtensible
  {
    private Result _result;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result { get { return _result; } set { _result = value; } }
    private int _option;
    /// <summary>
    /// Required int that mirrors the request's option field, letting a reply be matched to the kind
    /// of request it answers.
    /// </summary>
    [pb::ProtoMember(2, IsRequired = true, Name=@"option", DataFormat = pb::DataFormat.TwosComplement)]
    public int option { get { return _option; } set { _option = value; } }
    private int _areaID;
    [pb::ProtoMember(3, IsRequired = true, Name=@"areaID", DataFormat = pb::DataFormat.TwosComplement)]
    public int areaID { get { return _areaID; } set { _areaID = value; } }
    private int _bid;
    /// <summary>
    /// The building id involved, always written, even when 0.
    /// </summary>
    [pb::ProtoMember(4, IsRequired = true, Name=@"bid", DataFormat = pb::DataFormat.TwosComplement)]
    public int bid { get { return _bid; } set { _bid = value; } }
    private UpdateBuilding _free;
    /// <summary>
    /// Optional queue entry; when present it has the UpdateBuilding layout with areaID, bid,
    /// lastTime and type.
    /// </summary>
    [pb::ProtoMember(5, IsRequired = false, Name=@"free", DataFormat = pb::DataFormat.Default)]
    public UpdateBuilding free { get { return _free; } set { _free = value; } }
    private ResourceInfo _resource;
    /// <summary>
    /// Optional stock snapshot for the area, null when the reply carries none.
    /// </summary>
    [pb::ProtoMember(6, IsRequired = false, Name=@"resource", DataFormat = pb::DataFormat.Default)]
    public ResourceInfo resource { get { return _resource; } set { _resource = value; } }
    private ResourceData _add;
    /// <summary>
    /// Gain and spend are separate optional ResourceData members, so a reply can carry either, both
    /// or neither.
    /// </summary>
    [pb::ProtoMember(7, IsRequired = false, Name=@"add", DataFormat = pb::DataFormat.Default)]
    public ResourceData add { get { return _add; } set { _add = value; } }
    private ResourceData _cost;
    [pb::ProtoMember(8, IsRequired = false, Name=@"cost", DataFormat = pb::DataFormat.Default)]
    public ResourceData cost { get { return _cost; } set { _cost = value; } }
    private int _level;
    /// <summary>
    /// Level, exp and battle are required ints and always written, so a reader cannot tell a real 0
    /// from a value that does not apply.
    /// </summary>
    [pb::ProtoMember(9, IsRequired = true, Name=@"level", DataFormat = pb::DataFormat.TwosComplement)]
    public int level { get { return _level; } set { _level = value; } }
    private int _exp;
    [pb::ProtoMember(10, IsRequired = true, Name=@"exp", DataFormat = pb::DataFormat.TwosComplement)]
    public int exp { get { return _exp; } set { _exp = value; } }
    private int _battle;
    [pb::ProtoMember(11, IsRequired = true, Name=@"battle", DataFormat = pb::DataFormat.TwosComplement)]
    public int battle { get { return _battle; } set { _battle = value; } }
    private Item _item;
    /// <summary>
    /// Optional item at tag 12, the highest tag in this class; a tag above 15 would need two bytes
    /// for its key.
    /// </summary>
    [pb::ProtoMember(12, IsRequired = false, Name=@"item", DataFormat = pb::DataFormat.Default)]
    public Item item { get { return _item; } set { _item = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Push: a timed build finished (oper 1 build, 2 upgrade, 3 demolish).
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"CopmleteBuildPush")]
  public class CopmleteBuildPush : pbc::IExtensible
  {
    private Result _result;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result { get { return _result; } set { _result = value; } }
    private int _oper;
    /// <summary>
    /// The summary's 1, 2 and 3 are the expected values, but the field is a plain int and other
    /// numbers decode just the same.
    /// </summary>
    [pb::ProtoMember(2, IsRequired = true, Name=@"oper", DataFormat = pb::DataFormat.TwosComplement)]
    public int oper { get { return _oper; } set { _oper = value; } }
    private int _areaID;
    [pb::ProtoMember(3, IsRequired = true, Name=@"areaID", DataFormat = pb::DataFormat.TwosComplement)]
    public int areaID { get { return _areaID; } set { _areaID = value; } }
    private int _bid;
    /// <summary>
    /// Required building id, written even when 0.
    /// </summary>
    [pb::ProtoMember(4, IsRequired = true, Name=@"bid", DataFormat = pb::DataFormat.TwosComplement)]
    public int bid { get { return _bid; } set { _bid = value; } }
    private ResourceInfo _resource;
    /// <summary>
    /// Optional; null in pushes that carry no resource stock.
    /// </summary>
    [pb::ProtoMember(5, IsRequired = false, Name=@"resource", DataFormat = pb::DataFormat.Default)]
    public ResourceInfo resource { get { return _resource; } set { _resource = value; } }
    private int _level;
    [pb::ProtoMember(6, IsRequired = true, Name=@"level", DataFormat = pb::DataFormat.TwosComplement)]
    public int level { get { return _level; } set { _level = value; } }
    private int _exp;
    [pb::ProtoMember(7, IsRequired = true, Name=@"exp", DataFormat = pb::DataFormat.TwosComplement)]
    public int exp { get { return _exp; } set { _exp = value; } }
    private int _battle_balue;
    /// <summary>
    /// Name kept exactly as spelled, both in the property and in the schema; since the wire uses
    /// tag 8, renaming would not change encoding but would change generated schema text.
    /// </summary>
    [pb::ProtoMember(8, IsRequired = true, Name=@"battle_balue", DataFormat = pb::DataFormat.TwosComplement)]
    public int battle_balue { get { return _battle_balue; } set { _battle_balue = value; } }
    private ResourceData _current;
    /// <summary>
    /// Optional nested message at tag 9; its key byte is (9 &lt;&lt; 3) | 2 = 74, i.e. 0x4A.
    /// </summary>
    [pb::ProtoMember(9, IsRequired = false, Name=@"current", DataFormat = pb::DataFormat.Default)]
    public ResourceData current { get { return _current; } set { _current = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Swaps the places of two buildings.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"BuildExchange")]
  public class BuildExchange : pbc::IExtensible
  {
    private int _srcID;
    /// <summary>
    /// Source and target are plain ints; nothing here stops them from being equal or from naming
    /// empty areas.
    /// </summary>
    [pb::ProtoMember(1, IsRequired = true, Name=@"srcID", DataFormat = pb::DataFormat.TwosComplement)]
    public int srcID { get { return _srcID; } set { _srcID = value; } }
    private int _tarID;
    [pb::ProtoMember(2, IsRequired = true, Name=@"tarID", DataFormat = pb::DataFormat.TwosComplement)]
    public int tarID { get { return _tarID; } set { _tarID = value; } }
    private int _oper;
    /// <summary>
    /// Required int whose values are not defined in this class.
    /// </summary>
    [pb::ProtoMember(3, IsRequired = true, Name=@"oper", DataFormat = pb::DataFormat.TwosComplement)]
    public int oper { get { return _oper; } set { _oper = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Reply to BuildExchange.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"BuildExchangeRes")]
  public class BuildExchangeRes : pbc::IExtensible
  {
    private Result _result;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result { get { return _result; } set { _result = value; } }
    private ResourceData _cost;
    /// <summary>
    /// Optional spend of the swap; null when the reply carries no cost.
    /// </summary>
    [pb::ProtoMember(2, IsRequired = false, Name=@"cost", DataFormat = pb::DataFormat.Default)]
    public ResourceData cost { get { return _cost; } set { _cost = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Bolts of the wall: current and limit.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"BoltStatus")]
  public class BoltStatus : pbc::IExtensible
  {
    private int _current;
    /// <summary>
    /// Current count, kept as received; no check against limit.
    /// </summary>
    [pb::ProtoMember(1, IsRequired = true, Name=@"current", DataFormat = pb::DataFormat.TwosComplement)]
    public int current { get { return _current; } set { _current = value; } }
    private int _limit;
    /// <summary>
    /// Upper bound paired with current, e.g. current 12 and limit 20 leave 8 short of full.
    /// </summary>
    [pb::ProtoMember(2, IsRequired = true, Name=@"limit", DataFormat = pb::DataFormat.TwosComplement)]
    public int limit { get { return _limit; } set { _limit = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Puts out the fire on the wall.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"OutFire")]
  public class OutFire : pbc::IExtensible
  {

    #region pb::IExtensible Members
    /// <summary>
    /// OutFire carries no data fields, so the request body is empty apart from any kept extension
    /// data.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Reply to OutFire.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"OutFireRes")]
  public class OutFireRes : pbc::IExtensible
  {
    private Result _result;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result { get { return _result; } set { _result = value; } }
    private WallStatus _status;
    /// <summary>
    /// Optional wall state returned after the request; WallStatus's layout is not part of this
    /// file.
    /// </summary>
    [pb::ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = pb::DataFormat.Default)]
    public WallStatus status { get { return _status; } set { _status = value; } }
    private ResourceData _cost;
    /// <summary>
    /// Optional spend, null when the reply reports none.
    /// </summary>
    [pb::ProtoMember(3, IsRequired = false, Name=@"cost", DataFormat = pb::DataFormat.Default)]
    public ResourceData cost { get { return _cost; } set { _cost = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Repairs the wall.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"ModifyWall")]
  public class ModifyWall : pbc::IExtensible
  {

    #region pb::IExtensible Members
    /// <summary>
    /// ModifyWall has no data fields either; the message type alone says what is asked.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Reply to ModifyWall.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"ModifyWallRes")]
  public class ModifyWallRes : pbc::IExtensible
  {
    private Result _result;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result { get { return _result; } set { _result = value; } }
    private WallStatus _status;
    /// <summary>
    /// The reply carries no cost member, unlike OutFireRes; only the outcome and an optional wall
    /// state come back.
    /// </summary>
    [pb::ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = pb::DataFormat.Default)]
    public WallStatus status { get { return _status; } set { _status = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// A wish at the wish pool: stype the kind of wish, rtype the resource.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"Supplication")]
  public class Supplication : pbc::IExtensible
  {
    private int _stype;
    /// <summary>
    /// Required int for the kind of wish; not checked here.
    /// </summary>
    [pb::ProtoMember(1, IsRequired = true, Name=@"stype", DataFormat = pb::DataFormat.TwosComplement)]
    public int stype { get { return _stype; } set { _stype = value; } }
    private int _rtype;
    /// <summary>
    /// Required int for the resource asked for; 0 is still sent.
    /// </summary>
    [pb::ProtoMember(2, IsRequired = true, Name=@"rtype", DataFormat = pb::DataFormat.TwosComplement)]
    public int rtype { get { return _rtype; } set { _rtype = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Wish counts, handed on to the wish pool view: the paid wishes made today and the diamond price of the next.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"SuppTimes")]
  public class SuppTimes : pbc::IExtensible
  {
    private int _times;
    /// <summary>
    /// For example, times 3 with price 40 means three paid wishes so far today and the next one
    /// costs 40 diamonds.
    /// </summary>
    [pb::ProtoMember(1, IsRequired = true, Name=@"times", DataFormat = pb::DataFormat.TwosComplement)]
    public int times { get { return _times; } set { _times = value; } }
    private int _price;
    /// <summary>
    /// Required, so a price of 0 is sent explicitly and reads back as 0, not as missing.
    /// </summary>
    [pb::ProtoMember(2, IsRequired = true, Name=@"price", DataFormat = pb::DataFormat.TwosComplement)]
    public int price { get { return _price; } set { _price = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Reply to Supplication.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"SupplicationRes")]
  public class SupplicationRes : pbc::IExtensible
  {
    private Result _result;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result { get { return _result; } set { _result = value; } }
    private int _free;
    /// <summary>
    /// Required int, so it is always present in the reply even when 0.
    /// </summary>
    [pb::ProtoMember(2, IsRequired = true, Name=@"free", DataFormat = pb::DataFormat.TwosComplement)]
    public int free { get { return _free; } set { _free = value; } }
    private SuppTimes _pay;
    /// <summary>
    /// Optional: when null the reply has no updated paid-wish counts, and readers keep whatever
    /// they had.
    /// </summary>
    [pb::ProtoMember(3, IsRequired = false, Name=@"pay", DataFormat = pb::DataFormat.Default)]
    public SuppTimes pay { get { return _pay; } set { _pay = value; } }
    private ResourceData _add;
    /// <summary>
    /// Gain from the wish, optional and null when none is reported.
    /// </summary>
    [pb::ProtoMember(4, IsRequired = false, Name=@"add", DataFormat = pb::DataFormat.Default)]
    public ResourceData add { get { return _add; } set { _add = value; } }
    private ResourceData _cost;
    /// <summary>
    /// Spend for the wish, optional; a free wish may leave it null.
    /// </summary>
    [pb::ProtoMember(5, IsRequired = false, Name=@"cost", DataFormat = pb::DataFormat.Default)]
    public ResourceData cost { get { return _cost; } set { _cost = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    /// <summary>
    /// Per-instance buffer like the others; each reply object keeps its own unknown tags, never
    /// shared between messages.
    /// </summary>
    private pb::IExtension extensionObject;
    #endregion
  }
}
