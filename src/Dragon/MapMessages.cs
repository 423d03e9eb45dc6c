/*
 * Defines the world-map request and reply contracts for protobuf-net: moving or rebuilding the
 * city, looking up a lord or a march, and listing, reading and deleting spy reports. Each request
 * carries at most one key (a tile, a uid, a gfbID or a spy_id), and RebuildCity and SpyInfoReq
 * carry none. Each reply leads with a required Result at tag 1, followed by optional or repeated
 * payload fields. Replies reuse the shared Result, Position and FinanceInfo contracts, and
 * SpyInfoRsp nests repeated SpyInfo records that in turn nest FinanceInfo lists.
 */
using pb = global::ProtoBuf;
using pbc = global::ProtoBuf;
// World map: moving the city, lords, armies and spying.
namespace Dragon
{
  /// <summary>
  /// Moves the city to a tile.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"MoveCity")]
  public class MoveCity : pbc::IExtensible
  {
    /// <summary>
    /// The target tile is sent as two required signed fields rather than a nested Position, so the
    /// request is just two varints at tags 1 and 2, both written even when zero.
    /// </summary>
    private int _x;
    [pb::ProtoMember(1, IsRequired = true, Name=@"x", DataFormat = pb::DataFormat.TwosComplement)]
    public int x { get { return _x; } set { _x = value; } }
    private int _y;
    [pb::ProtoMember(2, IsRequired = true, Name=@"y", DataFormat = pb::DataFormat.TwosComplement)]
    public int y { get { return _y; } set { _y = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Reply to MoveCity: where the city now stands.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"MoveCityRes")]
  public class MoveCityRes : pbc::IExtensible
  {
    /// <summary>
    /// Required, so the reply is expected to carry a Result at tag 1; a reader checks result.no
    /// before relying on pos.
    /// </summary>
    private Result _result;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result { get { return _result; } set { _result = value; } }
    /// <summary>
    /// Optional message field: when left null it is omitted from the wire and decodes as null, so
    /// readers null-check pos.
    /// </summary>
    private Position _pos;
    [pb::ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = pb::DataFormat.Default)]
    public Position pos { get { return _pos; } set { _pos = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Rebuilds the city after exile.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"RebuildCity")]
  public class RebuildCity : pbc::IExtensible
  {

    #region pb::IExtensible Members
    /// <summary>
    /// RebuildCity declares no fields, so its encoding is empty; the extension object is its only
    /// state and holds any tags a sender adds.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Reply to RebuildCity: where the city now stands.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"RebuildCityRes")]
  public class RebuildCityRes : pbc::IExtensible
  {
    private Result _result;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result { get { return _result; } set { _result = value; } }
    /// <summary>
    /// Uses the same tag layout as MoveCityRes, with result at 1 and pos at 2, so the bytes of
    /// either reply decode the same way; pos is likewise null when absent.
    /// </summary>
    private Position _pos;
    [pb::ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = pb::DataFormat.Default)]
    public Position pos { get { return _pos; } set { _pos = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Asks for a lord's details.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"QueryLordInfo")]
  public class QueryLordInfo : pbc::IExtensible
  {
    /// <summary>
    /// A long with TwosComplement, so the full 64-bit uid travels as a varint; a negative uid would
    /// take ten bytes.
    /// </summary>
    private long _uid;
    [pb::ProtoMember(1, IsRequired = true, Name=@"uid", DataFormat = pb::DataFormat.TwosComplement)]
    public long uid { get { return _uid; } set { _uid = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Reply to QueryLordInfo.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"QueryLordInfoRes")]
  public class QueryLordInfoRes : pbc::IExtensible
  {
    private Result _result;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result { get { return _result; } set { _result = value; } }
    /// <summary>
    /// level and exp are optional ints: a reply without them decodes both as 0, so a zero cannot be
    /// told apart from an absent field.
    /// </summary>
    private int _level;
    [pb::ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = pb::DataFormat.TwosComplement)]
    public int level { get { return _level; } set { _level = value; } }
    private int _exp;
    [pb::ProtoMember(3, IsRequired = false, Name=@"exp", DataFormat = pb::DataFormat.TwosComplement)]
    public int exp { get { return _exp; } set { _exp = value; } }
    /// <summary>
    /// Repeated CityProgress entries at tag 4, appended by protobuf-net to this readonly list in
    /// wire order; an empty list writes nothing for the tag.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CityProgress> _progress = new global::System.Collections.Generic.List<CityProgress>();
    [pb::ProtoMember(4, Name=@"progress", DataFormat = pb::DataFormat.Default)]
    public global::System.Collections.Generic.List<CityProgress> progress { get { return _progress; } }
    /// <summary>
    /// Raw bytes, not a string: protobuf-net passes them through without text decoding, so turning
    /// them into display text is the caller's job; the field is null when absent.
    /// </summary>
    private byte[] _nickname;
    [pb::ProtoMember(5, IsRequired = false, Name=@"nickname", DataFormat = pb::DataFormat.Default)]
    public byte[] nickname { get { return _nickname; } set { _nickname = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Asks for the soldiers of a march.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"QueryArmyInfo")]
  public class QueryArmyInfo : pbc::IExtensible
  {
    /// <summary>
    /// Starts non-null, so reading gfbID on a fresh request, or on one decoded without tag 1,
    /// yields a string rather than null.
    /// </summary>
    private string _gfbID = "";
    [pb::ProtoMember(1, IsRequired = false, Name=@"gfbID", DataFormat = pb::DataFormat.Default)]
    public string gfbID { get { return _gfbID; } set { _gfbID = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Reply to QueryArmyInfo.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"QueryArmyInfoRes")]
  public class QueryArmyInfoRes : pbc::IExtensible
  {
    private Result _result;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result { get { return _result; } set { _result = value; } }
    /// <summary>
    /// Repeated BattleSoldier entries at tag 2, decoded into this readonly list in wire order; an
    /// empty list sends nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<BattleSoldier> _army = new global::System.Collections.Generic.List<BattleSoldier>();
    [pb::ProtoMember(2, Name=@"army", DataFormat = pb::DataFormat.Default)]
    public global::System.Collections.Generic.List<BattleSoldier> army { get { return _army; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// A spy report.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"SpyInfo")]
  public class SpyInfo : pbc::IExtensible
  {
    /// <summary>
    /// The same kind of string id that ReadSpyInfoReq and DelSpyInfoReq send and that their replies
    /// also carry; it starts non-null like the other string ids here.
    /// </summary>
    private string _spy_id = "";
    [pb::ProtoMember(1, IsRequired = false, Name=@"spy_id", DataFormat = pb::DataFormat.Default)]
    public string spy_id { get { return _spy_id; } set { _spy_id = value; } }
    /// When the scout arrived (server time, seconds).
    [pb::ProtoMember(2, IsRequired = false, Name=@"time", DataFormat = pb::DataFormat.TwosComplement)]
    public int time { get; set; }
    /// True when the player scouted; false when the player was scouted (nickname is then the scout's).
    [pb::ProtoMember(3, IsRequired = false, Name=@"is_spy", DataFormat = pb::DataFormat.Default)]
    public bool is_spy { get; set; }
    /// <summary>
    /// Optional bool at tag 4 that decodes as false when absent, so from these members alone a
    /// false cannot be told apart from an unset field.
    /// </summary>
    [pb::ProtoMember(4, IsRequired = false, Name=@"success", DataFormat = pb::DataFormat.Default)]
    public bool success { get; set; }
    /// What was scouted (ReconType): a main castle or a resource mine.
    [pb::ProtoMember(5, IsRequired = false, Name=@"type", DataFormat = pb::DataFormat.TwosComplement)]
    public int type { get; set; }
    /// <summary>
    /// Raw bytes like QueryLordInfoRes.nickname; which player's name it holds depends on is_spy.
    /// </summary>
    [pb::ProtoMember(6, IsRequired = false, Name=@"nickname", DataFormat = pb::DataFormat.Default)]
    public byte[] nickname { get; set; }
    /// The mine's kind (MapFieldConfig.type) when a mine was scouted.
    [pb::ProtoMember(7, IsRequired = false, Name=@"res_type", DataFormat = pb::DataFormat.TwosComplement)]
    public int res_type { get; set; }
    /// Resources held, and the part of them open to plunder before protection (-1: not seen).
    private readonly global::System.Collections.Generic.List<FinanceInfo> _total = new global::System.Collections.Generic.List<FinanceInfo>();
    /// <summary>
    /// Each entry is a FinanceInfo keyed by its type, and loot at tag 9 is a separate list, so pair
    /// the two by type, not by index, since nothing here makes their orders match.
    /// </summary>
    [pb::ProtoMember(8, Name=@"total", DataFormat = pb::DataFormat.Default)]
    public global::System.Collections.Generic.List<FinanceInfo> total { get { return _total; } }
    private readonly global::System.Collections.Generic.List<FinanceInfo> _loot = new global::System.Collections.Generic.List<FinanceInfo>();
    [pb::ProtoMember(9, Name=@"loot", DataFormat = pb::DataFormat.Default)]
    public global::System.Collections.Generic.List<FinanceInfo> loot { get { return _loot; } }
    /// Percentage of the resources kept safe.
    [pb::ProtoMember(10, IsRequired = false, Name=@"protect", DataFormat = pb::DataFormat.TwosComplement)]
    public int protect { get; set; }
    /// Building config ids of the arrow towers.
    private readonly global::System.Collections.Generic.List<int> _towers = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// Repeated ints at tag 11 without IsPacked, so each tower id is written as its own
    /// tag-and-varint pair; an empty list writes nothing.
    /// </summary>
    [pb::ProtoMember(11, Name=@"towers", DataFormat = pb::DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> towers { get { return _towers; } }
    /// <summary>
    /// bolt_level, bolt and bolt_limit are three separate optional ints at tags 12 to 14; each
    /// decodes as 0 when absent, so a report without bolt data reads as all zeros.
    /// </summary>
    [pb::ProtoMember(12, IsRequired = false, Name=@"bolt_level", DataFormat = pb::DataFormat.TwosComplement)]
    public int bolt_level { get; set; }
    [pb::ProtoMember(13, IsRequired = false, Name=@"bolt", DataFormat = pb::DataFormat.TwosComplement)]
    public int bolt { get; set; }
    [pb::ProtoMember(14, IsRequired = false, Name=@"bolt_limit", DataFormat = pb::DataFormat.TwosComplement)]
    public int bolt_limit { get; set; }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Asks for the spy reports.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"SpyInfoReq")]
  public class SpyInfoReq : pbc::IExtensible
  {

    #region pb::IExtensible Members
    /// <summary>
    /// SpyInfoReq has no fields, so the message type alone makes the request, and the reports come
    /// back in SpyInfoRsp.spys.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Reply to SpyInfoReq.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"SpyInfoRsp")]
  public class SpyInfoRsp : pbc::IExtensible
  {
    private Result _result;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result { get { return _result; } set { _result = value; } }
    /// <summary>
    /// Repeated SpyInfo at tag 2, each a nested message that protobuf-net appends to this readonly
    /// list; an empty list means no reports were sent.
    /// </summary>
    private readonly global::System.Collections.Generic.List<SpyInfo> _spys = new global::System.Collections.Generic.List<SpyInfo>();
    [pb::ProtoMember(2, Name=@"spys", DataFormat = pb::DataFormat.Default)]
    public global::System.Collections.Generic.List<SpyInfo> spys { get { return _spys; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Marks a spy report read.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"ReadSpyInfoReq")]
  public class ReadSpyInfoReq : pbc::IExtensible
  {
    /// <summary>
    /// Names the report to mark read; it starts non-null, so an unset request still yields a string
    /// when read.
    /// </summary>
    private string _spy_id = "";
    [pb::ProtoMember(1, IsRequired = false, Name=@"spy_id", DataFormat = pb::DataFormat.Default)]
    public string spy_id { get { return _spy_id; } set { _spy_id = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Reply to ReadSpyInfoReq.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"ReadSpyInfoRsp")]
  public class ReadSpyInfoRsp : pbc::IExtensible
  {
    private Result _result;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result { get { return _result; } set { _result = value; } }
    /// <summary>
    /// Carries a spy_id beside the Result, so a reply can be matched to its report by id.
    /// </summary>
    private string _spy_id = "";
    [pb::ProtoMember(2, IsRequired = false, Name=@"spy_id", DataFormat = pb::DataFormat.Default)]
    public string spy_id { get { return _spy_id; } set { _spy_id = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Deletes a spy report.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"DelSpyInfoReq")]
  public class DelSpyInfoReq : pbc::IExtensible
  {
    /// <summary>
    /// Has the same single-field layout as ReadSpyInfoReq, a string at tag 1, so the encoded bytes
    /// are identical and only the message type tells the two requests apart.
    /// </summary>
    private string _spy_id = "";
    [pb::ProtoMember(1, IsRequired = false, Name=@"spy_id", DataFormat = pb::DataFormat.Default)]
    public string spy_id { get { return _spy_id; } set { _spy_id = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Reply to DelSpyInfoReq.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"DelSpyInfoRsp")]
  public class DelSpyInfoRsp : pbc::IExtensible
  {
    private Result _result;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result { get { return _result; } set { _result = value; } }
    /// <summary>
    /// As in ReadSpyInfoRsp, the spy_id beside the Result lets a reply be matched to the report it
    /// concerns.
    /// </summary>
    private string _spy_id = "";
    [pb::ProtoMember(2, IsRequired = false, Name=@"spy_id", DataFormat = pb::DataFormat.Default)]
    public string spy_id { get { return _spy_id; } set { _spy_id = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }
}
