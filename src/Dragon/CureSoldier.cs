/*
 * Seven protobuf-net contracts share this file: CureSoldier, CureAllSoldier and DrawCureSoldier,
 * the three matching ...Res classes, and AutoCurePush. CureAllSoldier and DrawCureSoldier declare
 * no fields, so they serialize to an empty body and only their message type carries meaning. Four
 * of the classes carry a HospitalStatus, and the three ...Res classes also carry a battle int. The
 * two batch replies hold soldiers in a list instead of a single Soldier.
 * System.Collections.Generic is imported so those list properties can be typed as List<Soldier>.
 */
using pb = global::ProtoBuf;
using pbc = global::ProtoBuf;
using System.Collections.Generic;
namespace Dragon
{
  [global::System.Serializable, pb::ProtoContract(Name=@"CureSoldier")]
  public class CureSoldier : pbc::IExtensible
  {
    private Soldier _soldier;
    private int _oper;
    [pb::ProtoMember(1, IsRequired = true, Name=@"soldier", DataFormat = pb::DataFormat.Default)]
    public Soldier soldier
    {
      get { return _soldier; }
      set { _soldier = value; }
    }

    /// <summary>
    /// oper is tag 2 here but tag 6 in CureSoldierRes; tags are numbered per message, so the same
    /// name can sit at a different number in each contract.
    /// </summary>
    [pb::ProtoMember(2, IsRequired = true, Name=@"oper", DataFormat = pb::DataFormat.TwosComplement)]
    public int oper
    {
      get { return _oper; }
      set { _oper = value; }
    }

    #region pb::IExtensible Members
    /// <summary>
    /// Explicit interface implementation that protobuf-net calls to find where to store
    /// unrecognised fields. The helper creates the store in extensionObject only when
    /// createIfMissing is true, so a message that never met an unknown tag keeps the field null.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { 
    	return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    /// <summary>
    /// Passed by ref to the helper above, so the store it creates on first need is kept on this
    /// instance for later calls.
    /// </summary>
    private pb::IExtension extensionObject;
    #endregion
  }

  [global::System.Serializable, pb::ProtoContract(Name=@"CureSoldierRes")]
  public class CureSoldierRes : pbc::IExtensible
  {
    private Result _result;
    private Soldier _soldier;
    private ResourceData _cost;
    private HospitalStatus _status;
    private int _battle;
    private int _oper;
    /// <summary>
    /// Required members are written even when they hold their default value, so all six tags of
    /// this reply are emitted on every write.
    /// </summary>
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result
    {
      get { return _result; }
      set { _result = value; }
    }

    [pb::ProtoMember(2, IsRequired = true, Name=@"soldier", DataFormat = pb::DataFormat.Default)]
    public Soldier soldier
    {
      get { return _soldier; }
      set { _soldier = value; }
    }

    [pb::ProtoMember(3, IsRequired = true, Name=@"cost", DataFormat = pb::DataFormat.Default)]
    public ResourceData cost
    {
      get { return _cost; }
      set { _cost = value; }
    }

    [pb::ProtoMember(4, IsRequired = true, Name=@"status", DataFormat = pb::DataFormat.Default)]
    public HospitalStatus status
    {
      get { return _status; }
      set { _status = value; }
    }

    [pb::ProtoMember(5, IsRequired = true, Name=@"battle", DataFormat = pb::DataFormat.TwosComplement)]
    public int battle
    {
      get { return _battle; }
      set { _battle = value; }
    }

    [pb::ProtoMember(6, IsRequired = true, Name=@"oper", DataFormat = pb::DataFormat.TwosComplement)]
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

  /// <summary>
  /// Has no members; serializing it yields zero bytes, and any field read into it can only land in
  /// the extension store.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"CureAllSoldier")]
  public class CureAllSoldier : pbc::IExtensible
  {
    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { 
    	return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    private pb::IExtension extensionObject;
    #endregion
  }

  [global::System.Serializable, pb::ProtoContract(Name=@"CureAllSoldierRes")]
  public class CureAllSoldierRes : pbc::IExtensible
  {
    private Result _result;
    /// <summary>
    /// The list is created here and the property has no setter, so protobuf-net appends decoded
    /// soldiers to this same instance, and callers fill it with Add instead of assigning a new
    /// list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Soldier> _soldiers = new global::System.Collections.Generic.List<Soldier>();
    private ResourceData _cost;
    private HospitalStatus _status;
    private int _battle;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// A repeated member without IsRequired: an empty list writes nothing, and a body lacking tag 2
    /// leaves the list empty, not null.
    /// </summary>
    [pb::ProtoMember(2, Name=@"soldiers", DataFormat = pb::DataFormat.Default)]
    public List<Soldier> soldiers
    {
      get { return _soldiers; }
    }
  

    [pb::ProtoMember(3, IsRequired = true, Name=@"cost", DataFormat = pb::DataFormat.Default)]
    public ResourceData cost
    {
      get { return _cost; }
      set { _cost = value; }
    }

    [pb::ProtoMember(4, IsRequired = true, Name=@"status", DataFormat = pb::DataFormat.Default)]
    public HospitalStatus status
    {
      get { return _status; }
      set { _status = value; }
    }

    [pb::ProtoMember(5, IsRequired = true, Name=@"battle", DataFormat = pb::DataFormat.TwosComplement)]
    public int battle
    {
      get { return _battle; }
      set { _battle = value; }
    }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { 
    	return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    private pb::IExtension extensionObject;
    #endregion
  }

  [global::System.Serializable, pb::ProtoContract(Name=@"DrawCureSoldier")]
  public class DrawCureSoldier : pbc::IExtensible
  {
    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { 
    	return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Same members as CureAllSoldierRes except cost, so status and battle move to tags 3 and 4;
  /// bytes of one reply decoded as the other would misread those tags.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"DrawCureSoldierRes")]
  public class DrawCureSoldierRes : pbc::IExtensible
  {
    private Result _result;
    private readonly global::System.Collections.Generic.List<Soldier> _soldiers = new global::System.Collections.Generic.List<Soldier>();
    private HospitalStatus _status;
    private int _battle;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    [pb::ProtoMember(2, Name=@"soldiers", DataFormat = pb::DataFormat.Default)]
    public List<Soldier> soldiers
    {
      get { return _soldiers; }
    }
  

    [pb::ProtoMember(3, IsRequired = true, Name=@"status", DataFormat = pb::DataFormat.Default)]
    public HospitalStatus status
    {
      get { return _status; }
      set { _status = value; }
    }

    [pb::ProtoMember(4, IsRequired = true, Name=@"battle", DataFormat = pb::DataFormat.TwosComplement)]
    public int battle
    {
      get { return _battle; }
      set { _battle = value; }
    }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { 
    	return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Carries only a Result and a HospitalStatus, with no oper or battle field, and no class in this
  /// file carries a matching request name.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"AutoCurePush")]
  public class AutoCurePush : pbc::IExtensible
  {
    private Result _result;
    private HospitalStatus _status;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result
    {
      get { return _result; }
      set { _result = value; }
    }

    [pb::ProtoMember(2, IsRequired = true, Name=@"status", DataFormat = pb::DataFormat.Default)]
    public HospitalStatus status
    {
      get { return _status; }
      set { _status = value; }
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
