/*
 * Declares two protobuf-net message contracts: AddBolt carries a single int, and AddBoltRes
 * carries a Result, two ints, a ResourceData and an int again. Each property is backed by a
 * private field and bound to a wire tag by ProtoMember. protobuf-net reads and writes values by
 * tag number, so peers agree on the tags, not on the C# names. Both classes implement IExtensible,
 * so fields whose tags they do not declare survive a read-and-write round trip.
 */
using pb = global::ProtoBuf;
using pbc = global::ProtoBuf;
namespace Dragon
{
  [global::System.Serializable, pb::ProtoContract(Name=@"AddBolt")]
  public class AddBolt : pbc::IExtensible
  {
    private int _oper;

    /// <summary>
    /// TwosComplement writes the int as a plain varint, so a negative value costs ten bytes on the
    /// wire.
    /// </summary>
    [pb::ProtoMember(1, IsRequired = true, Name=@"oper", DataFormat = pb::DataFormat.TwosComplement)]
    public int oper
    {
      get { return _oper; }
      set { _oper = value; }
    }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { 
    	return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    private pb::IExtension extensionObject;
    #endregion
  }

  [global::System.Serializable, pb::ProtoContract(Name=@"AddBoltRes")]
  public class AddBoltRes : pbc::IExtensible
  {
    private Result _result;
    private int _current;
    private int _limit;
    private ResourceData _cost;
    private int _oper;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result
    {
      get { return _result; }
      set { _result = value; }
    }

    [pb::ProtoMember(2, IsRequired = true, Name=@"current", DataFormat = pb::DataFormat.TwosComplement)]
    public int current
    {
      get { return _current; }
      set { _current = value; }
    }

    [pb::ProtoMember(3, IsRequired = true, Name=@"limit", DataFormat = pb::DataFormat.TwosComplement)]
    public int limit
    {
      get { return _limit; }
      set { _limit = value; }
    }

    [pb::ProtoMember(4, IsRequired = true, Name=@"cost", DataFormat = pb::DataFormat.Default)]
    public ResourceData cost
    {
      get { return _cost; }
      set { _cost = value; }
    }

    [pb::ProtoMember(5, IsRequired = true, Name=@"oper", DataFormat = pb::DataFormat.TwosComplement)]
    public int oper
    {
      get { return _oper; }
      set { _oper = value; }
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
