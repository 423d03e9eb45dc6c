using pb = global::ProtoBuf;
using pbc = global::ProtoBuf;
// Replies to the item and shop requests (1301, 1302, 1701). Item counts are the player's counts after the request.
namespace Dragon
{
  /// <summary>
  /// Reply to ItemsUse: the item with the count left, and what the use gave.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"ItemsUseRes")]
  public class ItemsUseRes : pbc::IExtensible
  {
    private Result _result;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result { get { return _result; } set { _result = value; } }
    private Item _item;
    [pb::ProtoMember(2, IsRequired = false, Name=@"item", DataFormat = pb::DataFormat.Default)]
    public Item item { get { return _item; } set { _item = value; } }
    private ResourceData _add;
    [pb::ProtoMember(3, IsRequired = false, Name=@"add", DataFormat = pb::DataFormat.Default)]
    public ResourceData add { get { return _add; } set { _add = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Reply to ItemCombine: the materials spent and the item made, with their counts now.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"ItemCombineRes")]
  public class ItemCombineRes : pbc::IExtensible
  {
    private Result _result;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result { get { return _result; } set { _result = value; } }
    private readonly global::System.Collections.Generic.List<Item> _items = new global::System.Collections.Generic.List<Item>();
    [pb::ProtoMember(2, Name=@"items", DataFormat = pb::DataFormat.Default)]
    public global::System.Collections.Generic.List<Item> items { get { return _items; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Reply to BuyGoods: the bought item with its count now, and the price paid.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"BuyGoodsRes")]
  public class BuyGoodsRes : pbc::IExtensible
  {
    private Result _result;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result { get { return _result; } set { _result = value; } }
    private Item _item;
    [pb::ProtoMember(2, IsRequired = false, Name=@"item", DataFormat = pb::DataFormat.Default)]
    public Item item { get { return _item; } set { _item = value; } }
    private ResourceData _cost;
    [pb::ProtoMember(3, IsRequired = false, Name=@"cost", DataFormat = pb::DataFormat.Default)]
    public ResourceData cost { get { return _cost; } set { _cost = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }
}
