/*
 * Declares the protobuf-net contracts for the army side: soldier training, technology upgrades,
 * the hospital and troops coming back. Requests such as Training, AccTraining and TechnologyUp
 * carry small integer codes and an optional Item. Their replies return a required result, times,
 * costs or refunds as ResourceData, and a battle value. The status messages describe the current
 * queues, and HospitalStatus nests AutoCureInfo together with lists of CureTimes and Soldier.
 * Field identity on the wire rests on the ProtoMember tag numbers, which differ between messages
 * even where the C# names match, and each class keeps an extension store for tags it does not
 * declare.
 */
using pb = global::ProtoBuf;
using pbc = global::ProtoBuf;
// Army: training, technology, hospital and returning troops.
namespace Dragon
{
  /// <summary>
  /// Level of one technology: armyID the config id, armyType an eArmyType value.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"TechInfo")]
  public class TechInfo : pbc::IExtensible
  {
    /// <summary>
    /// armyID and armyType are both required, so a TechInfo is written with two varints even when
    /// both are 0.
    /// </summary>
    private int _armyID;
    [pb::ProtoMember(1, IsRequired = true, Name=@"armyID", DataFormat = pb::DataFormat.TwosComplement)]
    public int armyID { get { return _armyID; } set { _armyID = value; } }
    /// <summary>
    /// An eArmyType value held as a plain int. Its numbers must match the enum on both sides, and
    /// values the enum lacks still deserialize.
    /// </summary>
    private int _armyType;
    [pb::ProtoMember(2, IsRequired = true, Name=@"armyType", DataFormat = pb::DataFormat.TwosComplement)]
    public int armyType { get { return _armyType; } set { _armyType = value; } }

    #region pb::IExtensible Members
    /// <summary>
    /// As in every contract here, this hook lets protobuf-net keep tags it does not know and write
    /// them out again on the next serialize. The store is created only when createIfMissing is
    /// true.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// The training queue: last is the seconds left.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"TrainStatus")]
  public class TrainStatus : pbc::IExtensible
  {
    /// <summary>
    /// soldier_type, num, current, last and all are all required, so a TrainStatus carries five
    /// varints even when every value is 0.
    /// </summary>
    private int _soldier_type;
    [pb::ProtoMember(1, IsRequired = true, Name=@"soldier_type", DataFormat = pb::DataFormat.TwosComplement)]
    public int soldier_type { get { return _soldier_type; } set { _soldier_type = value; } }
    private int _num;
    [pb::ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = pb::DataFormat.TwosComplement)]
    public int num { get { return _num; } set { _num = value; } }
    private int _current;
    [pb::ProtoMember(3, IsRequired = true, Name=@"current", DataFormat = pb::DataFormat.TwosComplement)]
    public int current { get { return _current; } set { _current = value; } }
    private int _last;
    [pb::ProtoMember(4, IsRequired = true, Name=@"last", DataFormat = pb::DataFormat.TwosComplement)]
    public int last { get { return _last; } set { _last = value; } }
    private int _all;
    [pb::ProtoMember(5, IsRequired = true, Name=@"all", DataFormat = pb::DataFormat.TwosComplement)]
    public int all { get { return _all; } set { _all = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// The technology under research (armyID 0: none), last is the seconds left.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"TechnologyStatus")]
  public class TechnologyStatus : pbc::IExtensible
  {
    /// <summary>
    /// Both tags are required, so the "none" state is still sent explicitly as armyID 0 and last 0.
    /// </summary>
    private int _armyID;
    [pb::ProtoMember(1, IsRequired = true, Name=@"armyID", DataFormat = pb::DataFormat.TwosComplement)]
    public int armyID { get { return _armyID; } set { _armyID = value; } }
    private int _last;
    [pb::ProtoMember(2, IsRequired = true, Name=@"last", DataFormat = pb::DataFormat.TwosComplement)]
    public int last { get { return _last; } set { _last = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Wounded soldiers, the one being cured, today's cure counts and the cured ones.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"HospitalStatus")]
  public class HospitalStatus : pbc::IExtensible
  {
    /// <summary>
    /// soldiers, ctimes and autocures are read-only lists that the deserializer fills in place.
    /// Each is empty rather than null when its tag is absent, and replacing the contents means
    /// clearing and adding.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Soldier> _soldiers = new global::System.Collections.Generic.List<Soldier>();
    [pb::ProtoMember(1, Name=@"soldiers", DataFormat = pb::DataFormat.Default)]
    public global::System.Collections.Generic.List<Soldier> soldiers { get { return _soldiers; } }
    /// <summary>
    /// autocure is the only optional single field here. It is null when tag 2 is missing, which is
    /// a different case from an AutoCureInfo that is present with soldier_id 0.
    /// </summary>
    private AutoCureInfo _autocure;
    [pb::ProtoMember(2, IsRequired = false, Name=@"autocure", DataFormat = pb::DataFormat.Default)]
    public AutoCureInfo autocure { get { return _autocure; } set { _autocure = value; } }
    /// <summary>
    /// One CureTimes per entry, in wire order. Nothing here stops two entries from sharing a
    /// soldier_id, so a lookup by id has to decide which entry to use.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CureTimes> _ctimes = new global::System.Collections.Generic.List<CureTimes>();
    [pb::ProtoMember(3, Name=@"ctimes", DataFormat = pb::DataFormat.Default)]
    public global::System.Collections.Generic.List<CureTimes> ctimes { get { return _ctimes; } }
    /// <summary>
    /// autocures is a second Soldier list at tag 4, kept separate from soldiers at tag 1 although
    /// both use the same Soldier contract.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Soldier> _autocures = new global::System.Collections.Generic.List<Soldier>();
    [pb::ProtoMember(4, Name=@"autocures", DataFormat = pb::DataFormat.Default)]
    public global::System.Collections.Generic.List<Soldier> autocures { get { return _autocures; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// The soldier under cure (soldier_id 0: none), last_time is the seconds left.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"AutoCureInfo")]
  public class AutoCureInfo : pbc::IExtensible
  {
    /// <summary>
    /// soldier_id and last_time are required, so the "none" case still sends both as 0.
    /// </summary>
    private int _soldier_id;
    [pb::ProtoMember(1, IsRequired = true, Name=@"soldier_id", DataFormat = pb::DataFormat.TwosComplement)]
    public int soldier_id { get { return _soldier_id; } set { _soldier_id = value; } }
    private int _last_time;
    [pb::ProtoMember(2, IsRequired = true, Name=@"last_time", DataFormat = pb::DataFormat.TwosComplement)]
    public int last_time { get { return _last_time; } set { _last_time = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// How many times a soldier type was cured today.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"CureTimes")]
  public class CureTimes : pbc::IExtensible
  {
    /// <summary>
    /// times is required, so an entry with 0 cures today is still written in full.
    /// </summary>
    private int _soldier_id;
    [pb::ProtoMember(1, IsRequired = true, Name=@"soldier_id", DataFormat = pb::DataFormat.TwosComplement)]
    public int soldier_id { get { return _soldier_id; } set { _soldier_id = value; } }
    private int _times;
    [pb::ProtoMember(2, IsRequired = true, Name=@"times", DataFormat = pb::DataFormat.TwosComplement)]
    public int times { get { return _times; } set { _times = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Trains soldiers: train_type 1 at once, 2 timed.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"Training")]
  public class Training : pbc::IExtensible
  {
    /// <summary>
    /// train_type, soldier_type and oper are required, so a Training request always sends all
    /// three, even when a value is 0.
    /// </summary>
    private int _train_type;
    [pb::ProtoMember(1, IsRequired = true, Name=@"train_type", DataFormat = pb::DataFormat.TwosComplement)]
    public int train_type { get { return _train_type; } set { _train_type = value; } }
    private int _soldier_type;
    [pb::ProtoMember(2, IsRequired = true, Name=@"soldier_type", DataFormat = pb::DataFormat.TwosComplement)]
    public int soldier_type { get { return _soldier_type; } set { _soldier_type = value; } }
    private int _oper;
    [pb::ProtoMember(3, IsRequired = true, Name=@"oper", DataFormat = pb::DataFormat.TwosComplement)]
    public int oper { get { return _oper; } set { _oper = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Reply to Training.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"TrainingRes")]
  public class TrainingRes : pbc::IExtensible
  {
    /// <summary>
    /// result leads at tag 1, and train_type and soldier_type follow at tags 2 and 3. That is one
    /// tag later than in Training, so values cannot be copied between the two messages by tag
    /// number.
    /// </summary>
    private Result _result;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result { get { return _result; } set { _result = value; } }
    private int _train_type;
    [pb::ProtoMember(2, IsRequired = true, Name=@"train_type", DataFormat = pb::DataFormat.TwosComplement)]
    public int train_type { get { return _train_type; } set { _train_type = value; } }
    private int _soldier_type;
    [pb::ProtoMember(3, IsRequired = true, Name=@"soldier_type", DataFormat = pb::DataFormat.TwosComplement)]
    public int soldier_type { get { return _soldier_type; } set { _soldier_type = value; } }
    /// <summary>
    /// train_num and last_time are required, so a last_time of 0 is written, not left out.
    /// </summary>
    private int _train_num;
    [pb::ProtoMember(4, IsRequired = true, Name=@"train_num", DataFormat = pb::DataFormat.TwosComplement)]
    public int train_num { get { return _train_num; } set { _train_num = value; } }
    private int _last_time;
    [pb::ProtoMember(5, IsRequired = true, Name=@"last_time", DataFormat = pb::DataFormat.TwosComplement)]
    public int last_time { get { return _last_time; } set { _last_time = value; } }
    /// <summary>
    /// cost is optional ResourceData and is null when tag 6 is absent.
    /// </summary>
    private ResourceData _cost;
    [pb::ProtoMember(6, IsRequired = false, Name=@"cost", DataFormat = pb::DataFormat.Default)]
    public ResourceData cost { get { return _cost; } set { _cost = value; } }
    /// <summary>
    /// battle is at tag 7 here but at tag 4 in AccTrainingRes and ArmyStatusPush, tag 3 in
    /// RecvSoldierRes and tag 9 in the technology replies; only the C# name is shared.
    /// </summary>
    private int _battle;
    [pb::ProtoMember(7, IsRequired = true, Name=@"battle", DataFormat = pb::DataFormat.TwosComplement)]
    public int battle { get { return _battle; } set { _battle = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Speeds up the training, with gems or an item.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"AccTraining")]
  public class AccTraining : pbc::IExtensible
  {
    /// <summary>
    /// acc_type is required. item is optional and is left out of the message while null, so a gem
    /// speed-up can send acc_type alone.
    /// </summary>
    private int _acc_type;
    [pb::ProtoMember(1, IsRequired = true, Name=@"acc_type", DataFormat = pb::DataFormat.TwosComplement)]
    public int acc_type { get { return _acc_type; } set { _acc_type = value; } }
    private Item _item;
    [pb::ProtoMember(2, IsRequired = false, Name=@"item", DataFormat = pb::DataFormat.Default)]
    public Item item { get { return _item; } set { _item = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Reply to AccTraining.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"AccTrainingRes")]
  public class AccTrainingRes : pbc::IExtensible
  {
    private Result _result;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result { get { return _result; } set { _result = value; } }
    /// <summary>
    /// last_time is required, so it is written even at 0.
    /// </summary>
    private int _last_time;
    [pb::ProtoMember(2, IsRequired = true, Name=@"last_time", DataFormat = pb::DataFormat.TwosComplement)]
    public int last_time { get { return _last_time; } set { _last_time = value; } }
    private ResourceData _cost;
    [pb::ProtoMember(3, IsRequired = false, Name=@"cost", DataFormat = pb::DataFormat.Default)]
    public ResourceData cost { get { return _cost; } set { _cost = value; } }
    private int _battle;
    [pb::ProtoMember(4, IsRequired = true, Name=@"battle", DataFormat = pb::DataFormat.TwosComplement)]
    public int battle { get { return _battle; } set { _battle = value; } }
    /// <summary>
    /// item at tag 5 is optional and reads as null when the reply carries none; cost at tag 3
    /// behaves the same way.
    /// </summary>
    private Item _item;
    [pb::ProtoMember(5, IsRequired = false, Name=@"item", DataFormat = pb::DataFormat.Default)]
    public Item item { get { return _item; } set { _item = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Cancels the training.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"CancelTraining")]
  public class CancelTraining : pbc::IExtensible
  {

    #region pb::IExtensible Members
    /// <summary>
    /// CancelTraining declares no fields, so the request encodes to an empty body.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Reply to CancelTraining.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"CancelTrainingRes")]
  public class CancelTrainingRes : pbc::IExtensible
  {
    private Result _result;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result { get { return _result; } set { _result = value; } }
    /// <summary>
    /// add is optional ResourceData at tag 2 and is null when the reply returns nothing.
    /// </summary>
    private ResourceData _add;
    [pb::ProtoMember(2, IsRequired = false, Name=@"add", DataFormat = pb::DataFormat.Default)]
    public ResourceData add { get { return _add; } set { _add = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Collects the trained soldiers.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"RecvSoldier")]
  public class RecvSoldier : pbc::IExtensible
  {

    #region pb::IExtensible Members
    /// <summary>
    /// RecvSoldier declares no fields either; the request is just the empty message.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Reply to RecvSoldier.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"RecvSoldierRes")]
  public class RecvSoldierRes : pbc::IExtensible
  {
    private Result _result;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result { get { return _result; } set { _result = value; } }
    /// <summary>
    /// soldier is optional and is null when tag 2 is missing, while battle at tag 3 is required and
    /// always present.
    /// </summary>
    private Soldier _soldier;
    [pb::ProtoMember(2, IsRequired = false, Name=@"soldier", DataFormat = pb::DataFormat.Default)]
    public Soldier soldier { get { return _soldier; } set { _soldier = value; } }
    private int _battle;
    [pb::ProtoMember(3, IsRequired = true, Name=@"battle", DataFormat = pb::DataFormat.TwosComplement)]
    public int battle { get { return _battle; } set { _battle = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Push: a training finished.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"CompleteTrainPush")]
  public class CompleteTrainPush : pbc::IExtensible
  {
    /// <summary>
    /// The push holds only a required result and no other data.
    /// </summary>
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
  /// Starts a technology upgrade.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"TechnologyUp")]
  public class TechnologyUp : pbc::IExtensible
  {
    /// <summary>
    /// oper, armyType and ctl are all required, so every TechnologyUp writes three varints.
    /// </summary>
    private int _oper;
    [pb::ProtoMember(1, IsRequired = true, Name=@"oper", DataFormat = pb::DataFormat.TwosComplement)]
    public int oper { get { return _oper; } set { _oper = value; } }
    private int _armyType;
    [pb::ProtoMember(2, IsRequired = true, Name=@"armyType", DataFormat = pb::DataFormat.TwosComplement)]
    public int armyType { get { return _armyType; } set { _armyType = value; } }
    private int _ctl;
    [pb::ProtoMember(3, IsRequired = true, Name=@"ctl", DataFormat = pb::DataFormat.TwosComplement)]
    public int ctl { get { return _ctl; } set { _ctl = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Reply to TechnologyUp.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"TechnologyUpRes")]
  public class TechnologyUpRes : pbc::IExtensible
  {
    /// <summary>
    /// TechnologyUpRes and AccTechnologyUpRes match field for field at tags 1 to 9, with the same
    /// names and formats, so their first nine fields line up tag for tag. AccTechnologyUpRes adds
    /// only item at tag 10.
    /// </summary>
    private Result _result;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result { get { return _result; } set { _result = value; } }
    private int _oper;
    [pb::ProtoMember(2, IsRequired = true, Name=@"oper", DataFormat = pb::DataFormat.TwosComplement)]
    public int oper { get { return _oper; } set { _oper = value; } }
    private int _armyID;
    [pb::ProtoMember(3, IsRequired = true, Name=@"armyID", DataFormat = pb::DataFormat.TwosComplement)]
    public int armyID { get { return _armyID; } set { _armyID = value; } }
    /// <summary>
    /// last_time, level, exp and battle are required and are written even at 0, while add and cost
    /// are optional and null when absent.
    /// </summary>
    private int _last_time;
    [pb::ProtoMember(4, IsRequired = true, Name=@"last_time", DataFormat = pb::DataFormat.TwosComplement)]
    public int last_time { get { return _last_time; } set { _last_time = value; } }
    private ResourceData _add;
    [pb::ProtoMember(5, IsRequired = false, Name=@"add", DataFormat = pb::DataFormat.Default)]
    public ResourceData add { get { return _add; } set { _add = value; } }
    /// <summary>
    /// add at tag 5 and cost at tag 6 are both ResourceData. Which is which on the wire is fixed by
    /// these tags, not by their order in the class.
    /// </summary>
    private ResourceData _cost;
    [pb::ProtoMember(6, IsRequired = false, Name=@"cost", DataFormat = pb::DataFormat.Default)]
    public ResourceData cost { get { return _cost; } set { _cost = value; } }
    private int _level;
    [pb::ProtoMember(7, IsRequired = true, Name=@"level", DataFormat = pb::DataFormat.TwosComplement)]
    public int level { get { return _level; } set { _level = value; } }
    private int _exp;
    [pb::ProtoMember(8, IsRequired = true, Name=@"exp", DataFormat = pb::DataFormat.TwosComplement)]
    public int exp { get { return _exp; } set { _exp = value; } }
    private int _battle;
    [pb::ProtoMember(9, IsRequired = true, Name=@"battle", DataFormat = pb::DataFormat.TwosComplement)]
    public int battle { get { return _battle; } set { _battle = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Speeds up the technology upgrade, with gems or an item.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"AccTechnologyUp")]
  public class AccTechnologyUp : pbc::IExtensible
  {
    /// <summary>
    /// oper is required. item is optional and is left out of the message while null.
    /// </summary>
    private int _oper;
    [pb::ProtoMember(1, IsRequired = true, Name=@"oper", DataFormat = pb::DataFormat.TwosComplement)]
    public int oper { get { return _oper; } set { _oper = value; } }
    private Item _item;
    [pb::ProtoMember(2, IsRequired = false, Name=@"item", DataFormat = pb::DataFormat.Default)]
    public Item item { get { return _item; } set { _item = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Reply to AccTechnologyUp.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"AccTechnologyUpRes")]
  public class AccTechnologyUpRes : pbc::IExtensible
  {
    private Result _result;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result { get { return _result; } set { _result = value; } }
    private int _oper;
    [pb::ProtoMember(2, IsRequired = true, Name=@"oper", DataFormat = pb::DataFormat.TwosComplement)]
    public int oper { get { return _oper; } set { _oper = value; } }
    private int _armyID;
    [pb::ProtoMember(3, IsRequired = true, Name=@"armyID", DataFormat = pb::DataFormat.TwosComplement)]
    public int armyID { get { return _armyID; } set { _armyID = value; } }
    private int _last_time;
    [pb::ProtoMember(4, IsRequired = true, Name=@"last_time", DataFormat = pb::DataFormat.TwosComplement)]
    public int last_time { get { return _last_time; } set { _last_time = value; } }
    private ResourceData _add;
    [pb::ProtoMember(5, IsRequired = false, Name=@"add", DataFormat = pb::DataFormat.Default)]
    public ResourceData add { get { return _add; } set { _add = value; } }
    private ResourceData _cost;
    [pb::ProtoMember(6, IsRequired = false, Name=@"cost", DataFormat = pb::DataFormat.Default)]
    public ResourceData cost { get { return _cost; } set { _cost = value; } }
    private int _level;
    [pb::ProtoMember(7, IsRequired = true, Name=@"level", DataFormat = pb::DataFormat.TwosComplement)]
    public int level { get { return _level; } set { _level = value; } }
    private int _exp;
    [pb::ProtoMember(8, IsRequired = true, Name=@"exp", DataFormat = pb::DataFormat.TwosComplement)]
    public int exp { get { return _exp; } set { _exp = value; } }
    private int _battle;
    [pb::ProtoMember(9, IsRequired = true, Name=@"battle", DataFormat = pb::DataFormat.TwosComplement)]
    public int battle { get { return _battle; } set { _battle = value; } }
    /// <summary>
    /// The only field beyond TechnologyUpRes; it is null when the reply carries no item.
    /// </summary>
    private Item _item;
    [pb::ProtoMember(10, IsRequired = false, Name=@"item", DataFormat = pb::DataFormat.Default)]
    public Item item { get { return _item; } set { _item = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Cancels the technology upgrade.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"CancelUpdate")]
  public class CancelUpdate : pbc::IExtensible
  {

    #region pb::IExtensible Members
    /// <summary>
    /// CancelUpdate declares no fields and encodes to an empty body.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Reply to CancelUpdate.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"CancelUpdateRes")]
  public class CancelUpdateRes : pbc::IExtensible
  {
    private Result _result;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result { get { return _result; } set { _result = value; } }
    /// <summary>
    /// add is the only optional field and is null when the reply gives nothing back.
    /// </summary>
    private ResourceData _add;
    [pb::ProtoMember(2, IsRequired = false, Name=@"add", DataFormat = pb::DataFormat.Default)]
    public ResourceData add { get { return _add; } set { _add = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Push: troops came back.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"ArmyStatusPush")]
  public class ArmyStatusPush : pbc::IExtensible
  {
    /// <summary>
    /// result at tag 1 is required, and the returned soldiers follow as a repeated field.
    /// </summary>
    private Result _result;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result { get { return _result; } set { _result = value; } }
    /// <summary>
    /// Soldier entries are appended in wire order. The list is never null and is empty when no
    /// entries arrive.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Soldier> _soldiers = new global::System.Collections.Generic.List<Soldier>();
    [pb::ProtoMember(2, Name=@"soldiers", DataFormat = pb::DataFormat.Default)]
    public global::System.Collections.Generic.List<Soldier> soldiers { get { return _soldiers; } }
    /// <summary>
    /// bolt is optional BoltStatus and is null when tag 3 is absent.
    /// </summary>
    private BoltStatus _bolt;
    [pb::ProtoMember(3, IsRequired = false, Name=@"bolt", DataFormat = pb::DataFormat.Default)]
    public BoltStatus bolt { get { return _bolt; } set { _bolt = value; } }
    /// <summary>
    /// battle is required at tag 4, so every push states it, even as 0.
    /// </summary>
    private int _battle;
    [pb::ProtoMember(4, IsRequired = true, Name=@"battle", DataFormat = pb::DataFormat.TwosComplement)]
    public int battle { get { return _battle; } set { _battle = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }
}
