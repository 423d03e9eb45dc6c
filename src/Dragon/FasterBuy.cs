/*
 * Declares FasterBuy, a protobuf-net contract of three required ints at tags 1 to 3, each
 * varint-encoded and written even when zero, plus the IExtensible store that keeps unrecognised
 * tags through a round trip.
 */
using pb = global::ProtoBuf;
using pbc = global::ProtoBuf;
namespace Dragon
{
  [global::System.Serializable, pb::ProtoContract(Name=@"FasterBuy")]
  public class FasterBuy : pbc::IExtensible
  {
    private int _rtype;
    private int _rid;
    private int _num;

    [pb::ProtoMember(1, IsRequired = true, Name=@"rtype", DataFormat = pb::DataFormat.TwosComplement)]
    public int rtype
    {
      get { return _rtype; }
      set { _rtype = value; }
    }

    [pb::ProtoMember(2, IsRequired = true, Name=@"rid", DataFormat = pb::DataFormat.TwosComplement)]
    public int rid
    {
      get { return _rid; }
      set { _rid = value; }
    }

    /// <summary>
    /// num is a plain int, so a negative count is sent as a ten-byte varint and is not rejected
    /// here.
    /// </summary>
    [pb::ProtoMember(3, IsRequired = true, Name=@"num", DataFormat = pb::DataFormat.TwosComplement)]
    public int num
    {
      get { return _num; }
      set { _num = value; }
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
