/*
 * Declares FasterBuyRes, a protobuf-net contract holding a Result and two ResourceData values: add
 * at tag 2 and cost at tag 3, all of them required. As in the other contracts, the IExtensible
 * members keep fields with unrecognised tags.
 */
using pb = global::ProtoBuf;
using pbc = global::ProtoBuf;
namespace Dragon
{
  [global::System.Serializable, pb::ProtoContract(Name=@"FasterBuyRes")]
  public class FasterBuyRes : pbc::IExtensible
  {
    private Result _result;
    private ResourceData _add;
    private ResourceData _cost;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result
    {
      get { return _result; }
      set { _result = value; }
    }

    /// <summary>
    /// add and cost share a type, so swapping their tag numbers would silently exchange the two
    /// values for any peer that keeps the current numbering.
    /// </summary>
    [pb::ProtoMember(2, IsRequired = true, Name=@"add", DataFormat = pb::DataFormat.Default)]
    public ResourceData add
    {
      get { return _add; }
      set { _add = value; }
    }

    [pb::ProtoMember(3, IsRequired = true, Name=@"cost", DataFormat = pb::DataFormat.Default)]
    public ResourceData cost
    {
      get { return _cost; }
      set { _cost = value; }
    }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { 
    	return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    private pb::IExtension extensionObject;
    #endregion
  }
}
