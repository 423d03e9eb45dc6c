/*
 * Declares the protobuf-net contracts that carry alliance data between client and server: requests
 * for creating and searching alliances and for inviting, accepting and refusing, the replies to
 * them, and server pushes. Each class pairs a private backing field with a public property. The
 * ProtoMember tag on that property fixes the field's place on the wire, so tags, not C# names,
 * must agree with the server's schema. Repeated fields are read-only lists that the deserializer
 * fills in place. AllianceInfo, AllianceMember and AllianceInvite are embedded inside replies and
 * lists. Every class keeps an extension store, so tags it does not declare survive being read and
 * written again.
 */
using pb = global::ProtoBuf;
using pbc = global::ProtoBuf;
// Alliance: info, creation, search, help and invites.
namespace Dragon
{
  /// <summary>
  /// A building waiting for alliance help.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"allianceHelp")]
  public class allianceHelp : pbc::IExtensible
  {
    /// <summary>
    /// Required tag 1, so protobuf-net writes buildid even when it is 0. TwosComplement encodes it
    /// as a plain varint, which makes any negative value ten bytes long.
    /// </summary>
    private int _buildid;
    [pb::ProtoMember(1, IsRequired = true, Name=@"buildid", DataFormat = pb::DataFormat.TwosComplement)]
    public int buildid { get { return _buildid; } set { _buildid = value; } }

    #region pb::IExtensible Members
    /// <summary>
    /// protobuf-net calls this to reach the store for fields the class does not declare.
    /// Extensible.GetExtensionObject creates that store through the ref only when createIfMissing
    /// is true; otherwise it returns whatever is there, which may be null.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    /// <summary>
    /// Stays null until a read meets an unknown tag. Fields kept here are written back when the
    /// message is serialized again, so passing a message along does not drop them.
    /// </summary>
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// An alliance: is_public_apply means an application joins at once (open recruitment), apply_power is
  /// the power an applicant needs; member_info lists every member.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"AllianceInfo")]
  public class AllianceInfo : pbc::IExtensible
  {
    /// <summary>
    /// Starts as "" so an AllianceInfo read without tag 1 still has a non-null id. The initializer
    /// takes effect because protobuf-net builds the object through its constructor.
    /// </summary>
    private string _a_id = "";
    [pb::ProtoMember(1, IsRequired = false, Name=@"a_id", DataFormat = pb::DataFormat.Default)]
    public string a_id { get { return _a_id; } set { _a_id = value; } }
    /// <summary>
    /// The name travels as raw bytes with no text encoding applied here, so turning it into a
    /// string is left to whoever reads the property. A null value means tag 2 was absent, which is
    /// different from an empty array.
    /// </summary>
    private byte[] _a_name;
    [pb::ProtoMember(2, IsRequired = false, Name=@"a_name", DataFormat = pb::DataFormat.Default)]
    public byte[] a_name { get { return _a_name; } set { _a_name = value; } }
    private int _flag;
    /// <summary>
    /// flag is required on the wire, so it is written even at 0, unlike the optional fields around
    /// it.
    /// </summary>
    [pb::ProtoMember(3, IsRequired = true, Name=@"flag", DataFormat = pb::DataFormat.TwosComplement)]
    public int flag { get { return _flag; } set { _flag = value; } }
    /// <summary>
    /// As with a_name, a null declaration means tag 4 was absent.
    /// </summary>
    private byte[] _declaration;
    [pb::ProtoMember(4, IsRequired = false, Name=@"declaration", DataFormat = pb::DataFormat.Default)]
    public byte[] declaration { get { return _declaration; } set { _declaration = value; } }
    /// <summary>
    /// Required, so a false value is still written as tag 5.
    /// </summary>
    private bool _applied;
    [pb::ProtoMember(5, IsRequired = true, Name=@"applied", DataFormat = pb::DataFormat.Default)]
    public bool applied { get { return _applied; } set { _applied = value; } }
    /// <summary>
    /// Repeated tag 6 with no setter: protobuf-net appends each incoming AllianceMember to this
    /// same list, so the members are changed by clearing and refilling the list, not by assigning a
    /// new one. The list is never null, and an alliance sent with no members reads as empty.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AllianceMember> _member_info = new global::System.Collections.Generic.List<AllianceMember>();
    [pb::ProtoMember(6, Name=@"member_info", DataFormat = pb::DataFormat.Default)]
    public global::System.Collections.Generic.List<AllianceMember> member_info { get { return _member_info; } }
    /// <summary>
    /// short_name and language at tags 7 and 8 are optional raw bytes like a_name and are null when
    /// absent.
    /// </summary>
    private byte[] _short_name;
    [pb::ProtoMember(7, IsRequired = false, Name=@"short_name", DataFormat = pb::DataFormat.Default)]
    public byte[] short_name { get { return _short_name; } set { _short_name = value; } }
    private byte[] _language;
    [pb::ProtoMember(8, IsRequired = false, Name=@"language", DataFormat = pb::DataFormat.Default)]
    public byte[] language { get { return _language; } set { _language = value; } }
    /// <summary>
    /// A message lacking tag 9 reads as false, so such an alliance is treated as one where an
    /// application does not join at once.
    /// </summary>
    private bool _is_public_apply;
    [pb::ProtoMember(9, IsRequired = false, Name=@"is_public_apply", DataFormat = pb::DataFormat.Default)]
    public bool is_public_apply { get { return _is_public_apply; } set { _is_public_apply = value; } }
    /// <summary>
    /// A missing apply_power reads as 0, which cannot be told apart from a stated requirement of 0.
    /// </summary>
    private int _apply_power;
    [pb::ProtoMember(10, IsRequired = false, Name=@"apply_power", DataFormat = pb::DataFormat.TwosComplement)]
    public int apply_power { get { return _apply_power; } set { _apply_power = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// A member of an alliance: position is an eAllianceStatus value.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"AllianceMember")]
  public class AllianceMember : pbc::IExtensible
  {
    /// <summary>
    /// uid is a long at tag 1, encoded as a 64-bit varint. InvitePlayer.uid uses the same type and
    /// format, so an id taken from a member list can be sent there unchanged.
    /// </summary>
    private long _uid;
    [pb::ProtoMember(1, IsRequired = true, Name=@"uid", DataFormat = pb::DataFormat.TwosComplement)]
    public long uid { get { return _uid; } set { _uid = value; } }
    /// <summary>
    /// Kept as a plain int rather than the eAllianceStatus type, so any number the server sends
    /// still deserializes, and casting it to the enum is left to the reader. The enum's numeric
    /// values must stay in step with the server's.
    /// </summary>
    private int _position;
    [pb::ProtoMember(2, IsRequired = true, Name=@"position", DataFormat = pb::DataFormat.TwosComplement)]
    public int position { get { return _position; } set { _position = value; } }
    /// <summary>
    /// Member names are raw bytes like the alliance name, and are null when tag 3 is absent.
    /// </summary>
    private byte[] _name;
    [pb::ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = pb::DataFormat.Default)]
    public byte[] name { get { return _name; } set { _name = value; } }
    /// <summary>
    /// power is optional, so a member read without tag 4 shows 0.
    /// </summary>
    private int _power;
    [pb::ProtoMember(4, IsRequired = false, Name=@"power", DataFormat = pb::DataFormat.TwosComplement)]
    public int power { get { return _power; } set { _power = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// An invitation from an alliance: xt is when it came.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"AllianceInvite")]
  public class AllianceInvite : pbc::IExtensible
  {
    /// <summary>
    /// Defaults to "" as AllianceInfo.a_id does. It has the same string form as the aid fields of
    /// AcceptInvite and RefuseInvite, so an invitation's id can be passed to either unchanged.
    /// </summary>
    private string _aid = "";
    [pb::ProtoMember(1, IsRequired = false, Name=@"aid", DataFormat = pb::DataFormat.Default)]
    public string aid { get { return _aid; } set { _aid = value; } }
    private byte[] _aname;
    [pb::ProtoMember(2, IsRequired = false, Name=@"aname", DataFormat = pb::DataFormat.Default)]
    public byte[] aname { get { return _aname; } set { _aname = value; } }
    /// <summary>
    /// xt is required at tag 3, so it is written even when it is 0.
    /// </summary>
    private int _xt;
    [pb::ProtoMember(3, IsRequired = true, Name=@"xt", DataFormat = pb::DataFormat.TwosComplement)]
    public int xt { get { return _xt; } set { _xt = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Alliance help shortened a timer: type 1 build, 2 technology.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"AlliancehelpUpInfo")]
  public class AlliancehelpUpInfo : pbc::IExtensible
  {
    /// <summary>
    /// Because type is a plain int, numbers other than the two listed in the summary are still
    /// accepted here and passed on unchecked.
    /// </summary>
    private int _type;
    [pb::ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = pb::DataFormat.TwosComplement)]
    public int type { get { return _type; } set { _type = value; } }
    /// <summary>
    /// cell_id, target_id and lastTime are all required, so every AlliancehelpUpInfo carries four
    /// values, even those that are 0.
    /// </summary>
    private int _cell_id;
    [pb::ProtoMember(2, IsRequired = true, Name=@"cell_id", DataFormat = pb::DataFormat.TwosComplement)]
    public int cell_id { get { return _cell_id; } set { _cell_id = value; } }
    private int _target_id;
    [pb::ProtoMember(3, IsRequired = true, Name=@"target_id", DataFormat = pb::DataFormat.TwosComplement)]
    public int target_id { get { return _target_id; } set { _target_id = value; } }
    /// <summary>
    /// The schema name is camel-case lastTime, unlike the last_time used in the army replies. The
    /// Name in the attribute matters for the schema text; the wire carries only tag 4.
    /// </summary>
    private int _lastTime;
    [pb::ProtoMember(4, IsRequired = true, Name=@"lastTime", DataFormat = pb::DataFormat.TwosComplement)]
    public int lastTime { get { return _lastTime; } set { _lastTime = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Reply to the alliance info request.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"GetAllianceResponse")]
  public class GetAllianceResponse : pbc::IExtensible
  {
    /// <summary>
    /// Required, so a reply states have_or_not even when it is false.
    /// </summary>
    private bool _have_or_not;
    [pb::ProtoMember(1, IsRequired = true, Name=@"have_or_not", DataFormat = pb::DataFormat.Default)]
    public bool have_or_not { get { return _have_or_not; } set { _have_or_not = value; } }
    /// <summary>
    /// info is optional and is null when tag 2 is missing, so it has to be tested before use
    /// whatever have_or_not says.
    /// </summary>
    private AllianceInfo _info;
    [pb::ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = pb::DataFormat.Default)]
    public AllianceInfo info { get { return _info; } set { _info = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Creates an alliance.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"CreateAllianceRequest")]
  public class CreateAllianceRequest : pbc::IExtensible
  {
    /// <summary>
    /// The requested name and declaration go out as raw bytes; producing those bytes from the
    /// player's text is up to the sender.
    /// </summary>
    private byte[] _a_name;
    [pb::ProtoMember(1, IsRequired = false, Name=@"a_name", DataFormat = pb::DataFormat.Default)]
    public byte[] a_name { get { return _a_name; } set { _a_name = value; } }
    private byte[] _declaration;
    [pb::ProtoMember(2, IsRequired = false, Name=@"declaration", DataFormat = pb::DataFormat.Default)]
    public byte[] declaration { get { return _declaration; } set { _declaration = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Reply to CreateAllianceRequest.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"CreateAllianceResponse")]
  public class CreateAllianceResponse : pbc::IExtensible
  {
    /// <summary>
    /// result at tag 1 is required. info, add and cost after it are optional and are null when
    /// absent, so a reply may carry result alone.
    /// </summary>
    private Result _result;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result { get { return _result; } set { _result = value; } }
    private AllianceInfo _info;
    [pb::ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = pb::DataFormat.Default)]
    public AllianceInfo info { get { return _info; } set { _info = value; } }
    /// <summary>
    /// add and cost are both ResourceData at tags 3 and 4. Their meaning on the wire comes only
    /// from these tag numbers, so swapping the tags would swap the two.
    /// </summary>
    private ResourceData _add;
    [pb::ProtoMember(3, IsRequired = false, Name=@"add", DataFormat = pb::DataFormat.Default)]
    public ResourceData add { get { return _add; } set { _add = value; } }
    private ResourceData _cost;
    [pb::ProtoMember(4, IsRequired = false, Name=@"cost", DataFormat = pb::DataFormat.Default)]
    public ResourceData cost { get { return _cost; } set { _cost = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Recommended or found alliances.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"AllianceListResponse")]
  public class AllianceListResponse : pbc::IExtensible
  {
    /// <summary>
    /// Repeated AllianceInfo at tag 1, filled in place by the deserializer. A reply with no
    /// alliances gives an empty list, never null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AllianceInfo> _info = new global::System.Collections.Generic.List<AllianceInfo>();
    [pb::ProtoMember(1, Name=@"info", DataFormat = pb::DataFormat.Default)]
    public global::System.Collections.Generic.List<AllianceInfo> info { get { return _info; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Searches alliances by name.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"SearchAllianceRequest")]
  public class SearchAllianceRequest : pbc::IExtensible
  {
    /// <summary>
    /// The search text goes out as raw bytes at tag 1. A null input writes no field.
    /// </summary>
    private byte[] _input;
    [pb::ProtoMember(1, IsRequired = false, Name=@"input", DataFormat = pb::DataFormat.Default)]
    public byte[] input { get { return _input; } set { _input = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Push: pushtype 4 kicked out, 5 application refused by opr_name.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"AlliancePush")]
  public class AlliancePush : pbc::IExtensible
  {
    /// <summary>
    /// result and pushtype are both required, so the kind of push is present in every AlliancePush.
    /// </summary>
    private Result _result;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result { get { return _result; } set { _result = value; } }
    /// <summary>
    /// Kinds other than the two listed still deserialize as plain ints and reach the reader
    /// unfiltered.
    /// </summary>
    private int _pushtype;
    [pb::ProtoMember(2, IsRequired = true, Name=@"pushtype", DataFormat = pb::DataFormat.TwosComplement)]
    public int pushtype { get { return _pushtype; } set { _pushtype = value; } }
    /// <summary>
    /// opr_name is optional raw bytes and is null when tag 3 is absent.
    /// </summary>
    private byte[] _opr_name;
    [pb::ProtoMember(3, IsRequired = false, Name=@"opr_name", DataFormat = pb::DataFormat.Default)]
    public byte[] opr_name { get { return _opr_name; } set { _opr_name = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Push: alliance help shortened a timer.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"AllianceHelpUpPush")]
  public class AllianceHelpUpPush : pbc::IExtensible
  {
    /// <summary>
    /// The property and schema name keep the capital H. The wire uses only tag 1, and a push
    /// without it leaves Help_up_info null.
    /// </summary>
    private AlliancehelpUpInfo _Help_up_info;
    [pb::ProtoMember(1, IsRequired = false, Name=@"Help_up_info", DataFormat = pb::DataFormat.Default)]
    public AlliancehelpUpInfo Help_up_info { get { return _Help_up_info; } set { _Help_up_info = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Invites a player into the alliance.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"InvitePlayer")]
  public class InvitePlayer : pbc::IExtensible
  {
    /// <summary>
    /// A required 64-bit uid, with the same type and format as AllianceMember.uid.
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
  /// Reply to InvitePlayer.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"InvitePlayerRes")]
  public class InvitePlayerRes : pbc::IExtensible
  {
    /// <summary>
    /// Only a result comes back, so the reply itself does not say which uid it answers.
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
  /// Asks for the invitations to the player.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"RequestInvite")]
  public class RequestInvite : pbc::IExtensible
  {

    #region pb::IExtensible Members
    /// <summary>
    /// RequestInvite declares no fields, so it encodes to an empty body unless its extension store
    /// holds data.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Reply to RequestInvite.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"RequestInviteRes")]
  public class RequestInviteRes : pbc::IExtensible
  {
    /// <summary>
    /// result is required at tag 1, and the invitations follow at tag 2.
    /// </summary>
    private Result _result;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result { get { return _result; } set { _result = value; } }
    /// <summary>
    /// Repeated AllianceInvite entries, appended in the order they appear on the wire. The list is
    /// empty, never null, when the reply lists none.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AllianceInvite> _invs = new global::System.Collections.Generic.List<AllianceInvite>();
    [pb::ProtoMember(2, Name=@"invs", DataFormat = pb::DataFormat.Default)]
    public global::System.Collections.Generic.List<AllianceInvite> invs { get { return _invs; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Accepts an invitation.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"AcceptInvite")]
  public class AcceptInvite : pbc::IExtensible
  {
    /// <summary>
    /// aid starts as "" and is the only field, so it carries the whole request.
    /// </summary>
    private string _aid = "";
    [pb::ProtoMember(1, IsRequired = false, Name=@"aid", DataFormat = pb::DataFormat.Default)]
    public string aid { get { return _aid; } set { _aid = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Reply to AcceptInvite.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"AcceptInviteRes")]
  public class AcceptInviteRes : pbc::IExtensible
  {
    private Result _result;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result { get { return _result; } set { _result = value; } }
    /// <summary>
    /// Next to the required result, the reply carries an alliance id at tag 2, also defaulting to
    /// "".
    /// </summary>
    private string _aid = "";
    [pb::ProtoMember(2, IsRequired = false, Name=@"aid", DataFormat = pb::DataFormat.Default)]
    public string aid { get { return _aid; } set { _aid = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Refuses an invitation.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"RefuseInvite")]
  public class RefuseInvite : pbc::IExtensible
  {
    /// <summary>
    /// Same shape as AcceptInvite: one optional aid at tag 1 that starts as "".
    /// </summary>
    private string _aid = "";
    [pb::ProtoMember(1, IsRequired = false, Name=@"aid", DataFormat = pb::DataFormat.Default)]
    public string aid { get { return _aid; } set { _aid = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Reply to RefuseInvite.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"RefuseInviteRes")]
  public class RefuseInviteRes : pbc::IExtensible
  {
    private Result _result;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result { get { return _result; } set { _result = value; } }
    /// <summary>
    /// As in AcceptInviteRes, tag 2 holds an aid next to the required result.
    /// </summary>
    private string _aid = "";
    [pb::ProtoMember(2, IsRequired = false, Name=@"aid", DataFormat = pb::DataFormat.Default)]
    public string aid { get { return _aid; } set { _aid = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }
}
