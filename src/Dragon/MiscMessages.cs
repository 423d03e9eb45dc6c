/*
 * Defines the protobuf-net contracts for login, version, alliance chat, chat channel, tasks,
 * ranking, praise, payment and debug messages. Each class only holds data: the serializer reads
 * and writes its tagged properties, and the classes have no logic of their own. Most requests pair
 * with a reply class whose first field, at tag 1, is a required result. Every class also
 * implements IExtensible and keeps an extension object, created on first use, where fields with
 * undeclared tags are stored. Both using aliases point at the same ProtoBuf namespace.
 */
using pb = global::ProtoBuf;
using pbc = global::ProtoBuf;
// Login, chat, tasks, ranking, payment and debug commands.
namespace Dragon
{
  /// <summary>
  /// Logs in or registers an account (type: eLoginType or eRegisterType).
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"AccountLoginRequest")]
  public class AccountLoginRequest : pbc::IExtensible
  {
    /// <summary>
    /// The empty-string initializer means an AccountLoginRequest built or read without an account
    /// yields "" rather than null to the code that reads it.
    /// </summary>
    private string _account = "";
    /// <summary>
    /// Tag 1 is this field's identity on the wire. Renumbering it, or reusing it for another field,
    /// breaks exchange with any peer built from the old contract.
    /// </summary>
    [pb::ProtoMember(1, IsRequired = false, Name=@"account", DataFormat = pb::DataFormat.Default)]
    public string account { get { return _account; } set { _account = value; } }
    /// <summary>
    /// The password follows the same pattern as account: it is optional at tag 2 and starts as "".
    /// </summary>
    private string _password = "";
    [pb::ProtoMember(2, IsRequired = false, Name=@"password", DataFormat = pb::DataFormat.Default)]
    public string password { get { return _password; } set { _password = value; } }
    /// <summary>
    /// The type field has no initializer, so it is 0 until set.
    /// </summary>
    private int _type;
    /// <summary>
    /// IsRequired = true makes protobuf-net write the field even when it holds its default, so a
    /// type of 0 still goes on the wire. TwosComplement encodes it as a plain varint, in which a
    /// negative value takes ten bytes.
    /// </summary>
    [pb::ProtoMember(3, IsRequired = true, Name=@"type", DataFormat = pb::DataFormat.TwosComplement)]
    public int type { get { return _type; } set { _type = value; } }

    #region pb::IExtensible Members
    /// <summary>
    /// This is an explicit interface implementation, so the serializer reaches it through
    /// IExtensible and not through a public member. With createIfMissing false it returns null
    /// until an unknown field has been stored; with true it creates the holder in extensionObject
    /// on first use.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    /// <summary>
    /// This field stays null for a message that never met an unknown tag, so most instances hold no
    /// extension data.
    /// </summary>
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Push: the client version is too old.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"VersionLowPush")]
  public class VersionLowPush : pbc::IExtensible
  {
    /// <summary>
    /// Result is written with the default format for its type, as a required field at tag 1, like
    /// the result of every reply here.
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
  /// Asks for the alliance chat history.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"AllianceChatMsgReq")]
  public class AllianceChatMsgReq : pbc::IExtensible
  {

    #region pb::IExtensible Members
    /// <summary>
    /// With no members, this request serializes to an empty body, so only the message type carries
    /// its meaning.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Reply to AllianceChatMsgReq.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"AllianceChatMsgRsp")]
  public class AllianceChatMsgRsp : pbc::IExtensible
  {
    /// <summary>
    /// Like the other replies, the result comes first at tag 1, and any payload follows at tag 2
    /// and beyond.
    /// </summary>
    private Result _result;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result { get { return _result; } set { _result = value; } }
    /// <summary>
    /// The list is readonly and created with the object, so chats is never null. On read,
    /// protobuf-net appends each repeated entry to this existing list rather than replacing it. An
    /// empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ChatMessage> _chats = new global::System.Collections.Generic.List<ChatMessage>();
    /// <summary>
    /// No IsRequired is set because a repeated field has no required form. Zero chats simply means
    /// there are no tag-2 entries on the wire.
    /// </summary>
    [pb::ProtoMember(2, Name=@"chats", DataFormat = pb::DataFormat.Default)]
    public global::System.Collections.Generic.List<ChatMessage> chats { get { return _chats; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Sets the chat channel (a ChatType value).
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"SetMsgLock")]
  public class SetMsgLock : pbc::IExtensible
  {
    /// <summary>
    /// The ChatType value travels as a bare int, and nothing in this contract limits it to that
    /// enum's range.
    /// </summary>
    private int _msg_lock;
    [pb::ProtoMember(1, IsRequired = true, Name=@"msg_lock", DataFormat = pb::DataFormat.TwosComplement)]
    public int msg_lock { get { return _msg_lock; } set { _msg_lock = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Reply to SetMsgLock.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"SetMsgLockRes")]
  public class SetMsgLockRes : pbc::IExtensible
  {
    private Result _result;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result { get { return _result; } set { _result = value; } }
    /// <summary>
    /// The reply carries a msg_lock of its own at tag 2, separate from the request object, and it
    /// is written even when 0.
    /// </summary>
    private int _msg_lock;
    [pb::ProtoMember(2, IsRequired = true, Name=@"msg_lock", DataFormat = pb::DataFormat.TwosComplement)]
    public int msg_lock { get { return _msg_lock; } set { _msg_lock = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// A task: status is an eTaskStatus value.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"Task")]
  public class Task : pbc::IExtensible
  {
    /// <summary>
    /// Task and TaskScore are separate contracts; they share only the names and tags of tid and
    /// status.
    /// </summary>
    private int _tid;
    [pb::ProtoMember(1, IsRequired = true, Name=@"tid", DataFormat = pb::DataFormat.TwosComplement)]
    public int tid { get { return _tid; } set { _tid = value; } }
    private int _status;
    [pb::ProtoMember(2, IsRequired = true, Name=@"status", DataFormat = pb::DataFormat.TwosComplement)]
    public int status { get { return _status; } set { _status = value; } }
    /// <summary>
    /// The current and limit fields are independent ints. Nothing in this contract requires current
    /// to be at most limit, so any such check is up to the code that reads a Task.
    /// </summary>
    private int _current;
    [pb::ProtoMember(3, IsRequired = true, Name=@"current", DataFormat = pb::DataFormat.TwosComplement)]
    public int current { get { return _current; } set { _current = value; } }
    private int _limit;
    [pb::ProtoMember(4, IsRequired = true, Name=@"limit", DataFormat = pb::DataFormat.TwosComplement)]
    public int limit { get { return _limit; } set { _limit = value; } }
    /// <summary>
    /// The open field is an int, not a bool, and it is written even when 0 because it is required.
    /// </summary>
    private int _open;
    [pb::ProtoMember(5, IsRequired = true, Name=@"open", DataFormat = pb::DataFormat.TwosComplement)]
    public int open { get { return _open; } set { _open = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// A daily reward step.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"TaskScore")]
  public class TaskScore : pbc::IExtensible
  {
    /// <summary>
    /// TaskScore holds only two required ints, so a step is written even when both are 0.
    /// </summary>
    private int _tid;
    [pb::ProtoMember(1, IsRequired = true, Name=@"tid", DataFormat = pb::DataFormat.TwosComplement)]
    public int tid { get { return _tid; } set { _tid = value; } }
    private int _status;
    [pb::ProtoMember(2, IsRequired = true, Name=@"status", DataFormat = pb::DataFormat.TwosComplement)]
    public int status { get { return _status; } set { _status = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// A player on the ranking.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"RankUser")]
  public class RankUser : pbc::IExtensible
  {
    /// <summary>
    /// The uid is a 64-bit varint. Narrowing it to int on the reading side would truncate uids
    /// beyond the int range.
    /// </summary>
    private long _uid;
    [pb::ProtoMember(1, IsRequired = true, Name=@"uid", DataFormat = pb::DataFormat.TwosComplement)]
    public long uid { get { return _uid; } set { _uid = value; } }
    private int _rank;
    [pb::ProtoMember(2, IsRequired = true, Name=@"rank", DataFormat = pb::DataFormat.TwosComplement)]
    public int rank { get { return _rank; } set { _rank = value; } }
    private int _praise;
    [pb::ProtoMember(3, IsRequired = true, Name=@"praise", DataFormat = pb::DataFormat.TwosComplement)]
    public int praise { get { return _praise; } set { _praise = value; } }
    /// <summary>
    /// The nickname travels as raw bytes, not as a string, so turning it into text is left to the
    /// reader. It has no initializer and is null until set.
    /// </summary>
    private byte[] _nickname;
    [pb::ProtoMember(4, IsRequired = true, Name=@"nickname", DataFormat = pb::DataFormat.Default)]
    public byte[] nickname { get { return _nickname; } set { _nickname = value; } }
    private int _level;
    [pb::ProtoMember(5, IsRequired = true, Name=@"level", DataFormat = pb::DataFormat.TwosComplement)]
    public int level { get { return _level; } set { _level = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Asks for the player ranking.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"UserRank")]
  public class UserRank : pbc::IExtensible
  {

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Reply to UserRank.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"UserRankRes")]
  public class UserRankRes : pbc::IExtensible
  {
    private Result _result;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result { get { return _result; } set { _result = value; } }
    /// <summary>
    /// This list follows the same pattern as chats: it is never null, read entries are appended to
    /// it, and users keep their order on the wire.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RankUser> _users = new global::System.Collections.Generic.List<RankUser>();
    [pb::ProtoMember(2, Name=@"users", DataFormat = pb::DataFormat.Default)]
    public global::System.Collections.Generic.List<RankUser> users { get { return _users; } }
    /// <summary>
    /// The rank, last and prase_num fields are required ints, so each one is present on the wire
    /// even when it is 0.
    /// </summary>
    private int _rank;
    [pb::ProtoMember(3, IsRequired = true, Name=@"rank", DataFormat = pb::DataFormat.TwosComplement)]
    public int rank { get { return _rank; } set { _rank = value; } }
    private int _last;
    [pb::ProtoMember(4, IsRequired = true, Name=@"last", DataFormat = pb::DataFormat.TwosComplement)]
    public int last { get { return _last; } set { _last = value; } }
    private int _prase_num;
    [pb::ProtoMember(5, IsRequired = true, Name=@"prase_num", DataFormat = pb::DataFormat.TwosComplement)]
    public int prase_num { get { return _prase_num; } set { _prase_num = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Praises a player.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"PraiseUser")]
  public class PraiseUser : pbc::IExtensible
  {
    /// <summary>
    /// The praised player is named by the same 64-bit uid type as RankUser.uid.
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
  /// Confirms a store purchase.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"PayInfo")]
  public class PayInfo : pbc::IExtensible
  {
    /// <summary>
    /// The orderID is optional and starts as "", so a PayInfo read without it still yields a
    /// non-null string.
    /// </summary>
    private string _orderID = "";
    [pb::ProtoMember(1, IsRequired = false, Name=@"orderID", DataFormat = pb::DataFormat.Default)]
    public string orderID { get { return _orderID; } set { _orderID = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Reply to PayInfo: the diamonds added.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"PayInfoRes")]
  public class PayInfoRes : pbc::IExtensible
  {
    /// <summary>
    /// The result comes first at tag 1, and the amount added is carried separately at tag 2.
    /// </summary>
    private Result _result;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result { get { return _result; } set { _result = value; } }
    /// <summary>
    /// The add field is a required int, written even when it is 0.
    /// </summary>
    private int _add;
    [pb::ProtoMember(2, IsRequired = true, Name=@"add", DataFormat = pb::DataFormat.TwosComplement)]
    public int add { get { return _add; } set { _add = value; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// A debug command.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"DebugCmd")]
  public class DebugCmd : pbc::IExtensible
  {
    /// <summary>
    /// The parameters travel as one repeated string field in list order. Reading appends to this
    /// list, so the entry at index 0 on the sending side is also at index 0 after reading.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _parameters = new global::System.Collections.Generic.List<string>();
    [pb::ProtoMember(1, Name=@"parameters", DataFormat = pb::DataFormat.Default)]
    public global::System.Collections.Generic.List<string> parameters { get { return _parameters; } }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private pb::IExtension extensionObject;
    #endregion
  }

  /// <summary>
  /// Reply to DebugCmd.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"DebugCmdRes")]
  public class DebugCmdRes : pbc::IExtensible
  {
    /// <summary>
    /// The result is required at tag 1 as in the other replies, while the resource payload beside
    /// it is optional.
    /// </summary>
    private Result _result;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result { get { return _result; } set { _result = value; } }
    /// <summary>
    /// This member is optional and null until set. protobuf-net writes no tag 2 for a null member,
    /// so a reply without resources reads back with add still null.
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
}
