/*
 * Defines the small protobuf-net contracts that other messages embed: a status pair, lists of
 * typed resource amounts, a map tile, and counts of soldiers and items. protobuf-net reads and
 * writes each property by the field tag given in its ProtoMember attribute, so the tag numbers,
 * not property names or declaration order, decide wire compatibility. ResourceData wraps repeated
 * FinanceInfo entries. Each class keeps fields with undeclared tags in its own extension object,
 * so they survive a read followed by a write.
 */
using pb = global::ProtoBuf;
using pbc = global::ProtoBuf;
// Shared sub-messages used by most requests and replies.
namespace Dragon
{
  /// <summary>
  /// Outcome of a request: no is 0 on success, otherwise an error code (also a language key).
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"Result")]
  public class Result : pbc::IExtensible
  {
    /// <summary>
    /// Required and TwosComplement, so no is written as a plain varint even when it is zero, and a
    /// success code still appears on the wire; a negative code would take ten bytes.
    /// </summary>
    private int _no;
    [pb::ProtoMember(1, IsRequired = true, Name=@"no", DataFormat = pb::DataFormat.TwosComplement)]
    public int no { get { return _no; } set { _no = value; } }
    /// <summary>
    /// Starts non-null, so a fresh Result, or one decoded without tag 2, still gives a string when
    /// msg is read; the field is optional, so nothing forces a sender to fill it.
    /// </summary>
    private string _msg = "";
    [pb::ProtoMember(2, IsRequired = false, Name=@"msg", DataFormat = pb::DataFormat.Default)]
    public string msg { get { return _msg; } set { _msg = value; } }

    #region pb::IExtensible Members
    /// <summary>
    /// Lets protobuf-net store fields whose tags this class does not declare; with createIfMissing
    /// false it can return null, so the extension object is only allocated once such a field is
    /// met.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// A list of resource amounts, as gained or spent.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"ResourceData")]
  public class ResourceData : pbc::IExtensible
  {
    /// <summary>
    /// Readonly and getter-only: protobuf-net appends decoded entries to this existing list instead
    /// of replacing it, so merging into a reused instance adds to what it already holds; entries
    /// keep their wire order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<FinanceInfo> _finance = new global::System.Collections.Generic.List<FinanceInfo>();
    [pb::ProtoMember(1, Name=@"finance", DataFormat = pb::DataFormat.Default)]
    public global::System.Collections.Generic.List<FinanceInfo> finance { get { return _finance; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// One resource amount: type is an eProperty value.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"FinanceInfo")]
  public class FinanceInfo : pbc::IExtensible
  {
    /// <summary>
    /// type and value are both required, so every FinanceInfo on the wire carries both tags; value
    /// is signed, so a negative amount can be represented.
    /// </summary>
    private int _type;
    [pb::ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = pb::DataFormat.TwosComplement)]
    public int type { get { return _type; } set { _type = value; } }
    private int _value;
    [pb::ProtoMember(2, IsRequired = true, Name=@"value", DataFormat = pb::DataFormat.TwosComplement)]
    public int value { get { return _value; } set { _value = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// A tile on the world map.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"Position")]
  public class Position : pbc::IExtensible
  {
    /// <summary>
    /// x and y are written even when zero, so the tile 0,0 is sent explicitly rather than left as
    /// absent fields.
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
  /// A count of one soldier type (soldier_id is an eArmyType value).
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"Soldier")]
  public class Soldier : pbc::IExtensible
  {
    private int _soldier_id;
    [pb::ProtoMember(1, IsRequired = true, Name=@"soldier_id", DataFormat = pb::DataFormat.TwosComplement)]
    public int soldier_id { get { return _soldier_id; } set { _soldier_id = value; } }
    private int _soldier_num;
    [pb::ProtoMember(2, IsRequired = true, Name=@"soldier_num", DataFormat = pb::DataFormat.TwosComplement)]
    public int soldier_num { get { return _soldier_num; } set { _soldier_num = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// A count of one item.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"Item")]
  public class Item : pbc::IExtensible
  {
    /// <summary>
    /// Both fields are required signed ints, so an entry with item_num 0 is still encoded with both
    /// tags.
    /// </summary>
    private int _item_id;
    [pb::ProtoMember(1, IsRequired = true, Name=@"item_id", DataFormat = pb::DataFormat.TwosComplement)]
    public int item_id { get { return _item_id; } set { _item_id = value; } }
    private int _item_num;
    [pb::ProtoMember(2, IsRequired = true, Name=@"item_num", DataFormat = pb::DataFormat.TwosComplement)]
    public int item_num { get { return _item_num; } set { _item_num = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }
}
