/*
 * Holds ten protobuf-net contracts. SearchPlayer sends a nickname, and SearchPlayerRes returns a
 * Result with a BaseInfo. AddFriend, DelFriend and AccecpFriendRequest each carry one long uid,
 * while AddFriendRes and DelFriendRes carry only a Result. AddFriendRequest wraps a BaseInfo,
 * PushMessage is empty, and ChatMessage mixes required and optional members. Text-like values such
 * as nicknames and messages travel as raw byte[], not string, so the text encoding is left to
 * whoever fills and reads them.
 */
using pb = global::ProtoBuf;
using pbc = global::ProtoBuf;
namespace Dragon
{
  [global::System.Serializable, pb::ProtoContract(Name=@"SearchPlayer")]
  public class SearchPlayer : pbc::IExtensible
  {
    /// <summary>
    /// A byte[] is written as a length-prefixed bytes field with no text encoding applied, so
    /// sender and receiver must agree on one.
    /// </summary>
    private byte[] _nickname;

    [pb::ProtoMember(1, IsRequired = true, Name=@"nickname", DataFormat = pb::DataFormat.Default)]
    public byte[] nickname
    {
      get { return _nickname; }
      set { _nickname = value; }
    }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { 
    	return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    private pb::IExtension extensionObject;
    #endregion
  }

  [global::System.Serializable, pb::ProtoContract(Name=@"SearchPlayerRes")]
  public class SearchPlayerRes : pbc::IExtensible
  {
    private Result _result;
    private BaseInfo _info;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result
    {
      get { return _result; }
      set { _result = value; }
    }

    /// <summary>
    /// info is a nested message, written as its own length-prefixed block under tag 2.
    /// </summary>
    [pb::ProtoMember(2, IsRequired = true, Name=@"info", DataFormat = pb::DataFormat.Default)]
    public BaseInfo info
    {
      get { return _info; }
      set { _info = value; }
    }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { 
    	return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    private pb::IExtension extensionObject;
    #endregion
  }

  [global::System.Serializable, pb::ProtoContract(Name=@"AddFriend")]
  public class AddFriend : pbc::IExtensible
  {
    private long _uid;

    /// <summary>
    /// The long is written as a varint. For example, uid 300 encodes as the two bytes 0xAC 0x02
    /// after the tag, while any negative uid takes ten bytes.
    /// </summary>
    [pb::ProtoMember(1, IsRequired = true, Name=@"uid", DataFormat = pb::DataFormat.TwosComplement)]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { 
    	return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    private pb::IExtension extensionObject;
    #endregion
  }

  [global::System.Serializable, pb::ProtoContract(Name=@"AddFriendRes")]
  public class AddFriendRes : pbc::IExtensible
  {
    private Result _result;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result
    {
      get { return _result; }
      set { _result = value; }
    }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { 
    	return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    private pb::IExtension extensionObject;
    #endregion
  }

  [global::System.Serializable, pb::ProtoContract(Name=@"DelFriend")]
  public class DelFriend : pbc::IExtensible
  {
    /// <summary>
    /// Same single-field layout as AddFriend, so only the message type tells the two apart; a
    /// receiver must route by type, not by shape.
    /// </summary>
    private long _uid;

    [pb::ProtoMember(1, IsRequired = true, Name=@"uid", DataFormat = pb::DataFormat.TwosComplement)]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { 
    	return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    private pb::IExtension extensionObject;
    #endregion
  }

  [global::System.Serializable, pb::ProtoContract(Name=@"DelFriendRes")]
  public class DelFriendRes : pbc::IExtensible
  {
    private Result _result;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result
    {
      get { return _result; }
      set { _result = value; }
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
  /// Name sets the contract name protobuf-net reports for schemas; the binary body holds only tag 1
  /// and the uid.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"AccecpFriendRequest")]
  public class AccecpFriendRequest : pbc::IExtensible
  {
    private long _uid;

    [pb::ProtoMember(1, IsRequired = true, Name=@"uid", DataFormat = pb::DataFormat.TwosComplement)]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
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
  /// Unlike the uid-only messages, this one nests a whole BaseInfo at tag 1 instead of an id.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"AddFriendRequest")]
  public class AddFriendRequest : pbc::IExtensible
  {
    private BaseInfo _info;
    [pb::ProtoMember(1, IsRequired = true, Name=@"info", DataFormat = pb::DataFormat.Default)]
    public BaseInfo info
    {
      get { return _info; }
      set { _info = value; }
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
  /// Empty contract; its body serializes to zero bytes.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"PushMessage")]
  public class PushMessage : pbc::IExtensible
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
  /// Tags 1, 2, 3 and 5 are required and always written, while tags 4 and 6 are optional and left
  /// out when they hold their declared defaults.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"ChatMessage")]
  public class ChatMessage : pbc::IExtensible
  {
    private long _uid;
    private byte[] _nickname;
    private int _icon;
    private byte[] _alliance_shorname;
    private byte[] _message;
    /// <summary>
    /// Initialised to the same value as the DefaultValue attribute on timestamp, so a fresh object
    /// and a decoded one without tag 6 agree.
    /// </summary>
    private int _timestamp = default(int);
    [pb::ProtoMember(1, IsRequired = true, Name=@"uid", DataFormat = pb::DataFormat.TwosComplement)]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }

    [pb::ProtoMember(2, IsRequired = true, Name=@"nickname", DataFormat = pb::DataFormat.Default)]
    public byte[] nickname
    {
      get { return _nickname; }
      set { _nickname = value; }
    }

    [pb::ProtoMember(3, IsRequired = true, Name=@"icon", DataFormat = pb::DataFormat.TwosComplement)]
    public int icon
    {
      get { return _icon; }
      set { _icon = value; }
    }

    /// <summary>
    /// With a default of null, a null alliance_shorname is skipped when writing and stays null
    /// after reading a body that lacks tag 4.
    /// </summary>
    [global::System.ComponentModel.DefaultValue((string)null)]
    [pb::ProtoMember(4, IsRequired = false, Name=@"alliance_shorname", DataFormat = pb::DataFormat.Default)]
    public byte[] alliance_shorname
    {
      get { return _alliance_shorname; }
      set { _alliance_shorname = value; }
    }

    [pb::ProtoMember(5, IsRequired = true, Name=@"message", DataFormat = pb::DataFormat.Default)]
    public byte[] message
    {
      get { return _message; }
      set { _message = value; }
    }
  
    /// <summary>
    /// Optional with default 0: a timestamp of 0 is not written, and an absent tag 6 reads back as
    /// 0, so the two cases cannot be told apart.
    /// </summary>
    [pb::ProtoMember(6, IsRequired = false, Name=@"timestamp", DataFormat = pb::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int timestamp
    {
      get { return _timestamp; }
      set { _timestamp = value; }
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
