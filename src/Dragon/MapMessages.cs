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
    private Result _result;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result { get { return _result; } set { _result = value; } }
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
  /// Asks for the spy reports.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"SpyInfoReq")]
  public class SpyInfoReq : pbc::IExtensible
  {

    #region pb::IExtensible Members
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
