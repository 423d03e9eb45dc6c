/*
 * Defines five protobuf-net contracts for task data. TaskList is empty. TaskListRes holds three
 * lists of Task, a list of TaskScore and a task_score int. TaskDraw and TaskDrawRes carry tid and
 * type. TaskStatus resembles TaskListRes but has no TaskScore list, and it numbers its fields
 * differently. Every list member is getter-only and created with the object, so decoding appends
 * to it.
 */
using pb = global::ProtoBuf;
using pbc = global::ProtoBuf;
using System.Collections.Generic;
namespace Dragon
{
  [global::System.Serializable, pb::ProtoContract(Name=@"TaskList")]
  public class TaskList : pbc::IExtensible
  {
    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { 
    	return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    private pb::IExtension extensionObject;
    #endregion
  }

  [global::System.Serializable, pb::ProtoContract(Name=@"TaskListRes")]
  public class TaskListRes : pbc::IExtensible
  {
    private Result _result;
    /// <summary>
    /// A fresh TaskListRes therefore exposes empty lists, never null, and protobuf-net appends
    /// decoded items to these instances.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Task> _main_task = new global::System.Collections.Generic.List<Task>();
    private readonly global::System.Collections.Generic.List<Task> _daily = new global::System.Collections.Generic.List<Task>();
    private readonly global::System.Collections.Generic.List<TaskScore> _daily_score_status = new global::System.Collections.Generic.List<TaskScore>();
    private int _task_score;
    private readonly global::System.Collections.Generic.List<Task> _achievement = new global::System.Collections.Generic.List<Task>();
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// Task is a message type, so each entry is written as its own length-prefixed tag-2 field; two
    /// main tasks produce two tag-2 fields.
    /// </summary>
    [pb::ProtoMember(2, Name=@"main_task", DataFormat = pb::DataFormat.Default)]
    public List<Task> main_task
    {
      get { return _main_task; }
    }
    [pb::ProtoMember(3, Name=@"daily", DataFormat = pb::DataFormat.Default)]
    public List<Task> daily
    {
      get { return _daily; }
    }
    [pb::ProtoMember(4, Name=@"daily_score_status", DataFormat = pb::DataFormat.Default)]
    public List<TaskScore> daily_score_status
    {
      get { return _daily_score_status; }
    }
    /// <summary>
    /// task_score is declared between the lists, but decoding does not depend on declaration order,
    /// since each value is matched by its tag.
    /// </summary>
    [pb::ProtoMember(5, IsRequired = true, Name=@"task_score", DataFormat = pb::DataFormat.TwosComplement)]
    public int task_score
    {
      get { return _task_score; }
      set { _task_score = value; }
    }
    [pb::ProtoMember(6, Name=@"achievement", DataFormat = pb::DataFormat.Default)]
    public List<Task> achievement
    {
      get { return _achievement; }
    }

    #region pb::IExtensible Members
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
    { 
    	return pbc::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    private pb::IExtension extensionObject;
    #endregion
  }

  [global::System.Serializable, pb::ProtoContract(Name=@"TaskDraw")]
  public class TaskDraw : pbc::IExtensible
  {
    private int _tid;
    private int _type;

    /// <summary>
    /// tid and type together form the whole request; both are required and are sent even when 0.
    /// </summary>
    [pb::ProtoMember(1, IsRequired = true, Name=@"tid", DataFormat = pb::DataFormat.TwosComplement)]
    public int tid
    {
      get { return _tid; }
      set { _tid = value; }
    }

    [pb::ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = pb::DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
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
  /// Repeats tid and type at tags 2 and 3 after result, so a reply can be matched to the TaskDraw
  /// that named the same pair.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"TaskDrawRes")]
  public class TaskDrawRes : pbc::IExtensible
  {
    private Result _result;
    private int _tid;
    private int _type;
    private ResourceData _add;
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result
    {
      get { return _result; }
      set { _result = value; }
    }

    [pb::ProtoMember(2, IsRequired = true, Name=@"tid", DataFormat = pb::DataFormat.TwosComplement)]
    public int tid
    {
      get { return _tid; }
      set { _tid = value; }
    }

    [pb::ProtoMember(3, IsRequired = true, Name=@"type", DataFormat = pb::DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }

    [pb::ProtoMember(4, IsRequired = true, Name=@"add", DataFormat = pb::DataFormat.Default)]
    public ResourceData add
    {
      get { return _add; }
      set { _add = value; }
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
  /// Shares most of TaskListRes's members but not its numbering: score is tag 4 here against
  /// task_score at tag 5 there, and achieve is tag 5 against achievement at tag 6. Bytes of one
  /// type must not be decoded as the other.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name=@"TaskStatus")]
  public class TaskStatus : pbc::IExtensible
  {
    private Result _result;
    private readonly global::System.Collections.Generic.List<Task> _main_task = new global::System.Collections.Generic.List<Task>();
    private readonly global::System.Collections.Generic.List<Task> _daily = new global::System.Collections.Generic.List<Task>();
    private int _score;
    private readonly global::System.Collections.Generic.List<Task> _achieve = new global::System.Collections.Generic.List<Task>();
    [pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
    public Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    [pb::ProtoMember(2, Name=@"main_task", DataFormat = pb::DataFormat.Default)]
    public List<Task> main_task
    {
      get { return _main_task; }
    }
    [pb::ProtoMember(3, Name=@"daily", DataFormat = pb::DataFormat.Default)]
    public List<Task> daily
    {
      get { return _daily; }
    }
    [pb::ProtoMember(4, IsRequired = true, Name=@"score", DataFormat = pb::DataFormat.TwosComplement)]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }
    [pb::ProtoMember(5, Name=@"achieve", DataFormat = pb::DataFormat.Default)]
    public List<Task> achieve
    {
      get { return _achieve; }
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
