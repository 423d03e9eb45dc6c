/*
 * Declares two protobuf-net contracts. HospitalReq has no fields and so serializes to an empty
 * body. HospitalRes returns a Result at tag 1 and a HospitalStatus at tag 2, both required.
 */
using pb = global::ProtoBuf;
using pbc = global::ProtoBuf;
namespace Dragon
{
  [global::System.Serializable, pb::ProtoContract(Name=@"HospitalReq")]
  public class HospitalReq : pbc::IExtensible
  {
    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { 
    	return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    private pb::IExtension extensionObject;
    #endregion
  }

  [global::System.Serializable, pb::ProtoContract(Name=@"HospitalRes")]
  public class HospitalRes : pbc::IExtensible
  {
    private Result _result;
    private HospitalStatus _hospital;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result
    {
      get { return _result; }
      set { _result = value; }
    }

    /// <summary>
    /// HospitalStatus is nested as a length-prefixed sub-message; the same type appears as status
    /// in the cure messages, but under other tag numbers.
    /// </summary>
    [pb::ProtoMember(2, IsRequired = true, Name=@"hospital", DataFormat = pb::DataFormat.Default)]
    public HospitalStatus hospital
    {
      get { return _hospital; }
      set { _hospital = value; }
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
