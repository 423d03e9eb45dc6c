/*
 * Declares the protobuf-net message contracts for one area of the program: each class is a plain
 * data holder whose properties map to numbered protobuf fields, with no logic beyond get and set.
 * Several classes nest others, so a WarSituationPush carries WarSituationInfo entries, a
 * BattleResultPush carries WarReport entries that in turn hold ArmyStatus lists, and a
 * WallStatusPush wraps one WallStatus. Every class implements IExtensible and keeps a private
 * extension field, so fields unknown to this build are stored while reading and written back out,
 * instead of being dropped. Wire compatibility rests entirely on the tag numbers and data formats
 * in the attributes.
 */
namespace Dragon
{
    #region Referenced assemblies

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using ProtoBuf;

    #endregion
    
    /// <summary>
    /// Pairs one gfbID with two lists of WarPlayer and two required ints; nothing here relates the
    /// list sizes to last or all.
    /// </summary>
    [Serializable, ProtoContract(Name=@"WarSituationInfo")]
    public class WarSituationInfo : IExtensible
    {
        /// <summary>
        /// protobuf-net builds instances through this parameterless constructor by default when
        /// reading, so removing it or adding required parameters would change how messages are
        /// created.
        /// </summary>
        public WarSituationInfo() {}
        
        private string _gfbID;
        /// <summary>
        /// Tag 1 is what identifies this value on the wire, not the property name; renumbering it
        /// breaks exchange with any peer built from the same contract.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"gfbID", DataFormat = DataFormat.Default)]
        public string gfbID
        {
            get { return _gfbID; }
            set { _gfbID = value; }
        }
        /// <summary>
        /// The list has no setter and is created inline, so it is never null; protobuf-net reads a
        /// repeated field by adding to this existing list, and an empty list writes no entries at
        /// all.
        /// </summary>
        private readonly List<WarPlayer> _attacker = new List<WarPlayer>();
        [ProtoMember(2, Name=@"attacker", DataFormat = DataFormat.Default)]
        public List<WarPlayer> attacker
        {
            get { return _attacker; }
        }
  
        /// <summary>
        /// Same repeated-field rules as attacker under tag 3; entries keep their wire order.
        /// </summary>
        private readonly List<WarPlayer> _defencer = new List<WarPlayer>();
        [ProtoMember(3, Name=@"defencer", DataFormat = DataFormat.Default)]
        public List<WarPlayer> defencer
        {
            get { return _defencer; }
        }
  
        private int _last;
        /// <summary>
        /// TwosComplement writes the int as a plain varint, so small non-negative values take one
        /// or two bytes but any negative value takes ten; IsRequired makes protobuf-net write it
        /// even when it is zero.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name=@"last", DataFormat = DataFormat.TwosComplement)]
        public int last
        {
            get { return _last; }
            set { _last = value; }
        }
  
        private int _all;
        [ProtoMember(5, IsRequired = true, Name=@"all", DataFormat = DataFormat.TwosComplement)]
        public int all
        {
            get { return _all; }
            set { _all = value; }
        }
  
        /// <summary>
        /// Holds fields from the incoming data that this class has no member for; it stays null
        /// until protobuf-net asks for it with createIfMissing set.
        /// </summary>
        private IExtension extensionObject;
    
        /// <summary>
        /// Delegates to protobuf-net, which creates the extension store on first need through the
        /// ref argument and otherwise returns the existing one, or null when none exists and
        /// creation is not requested.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Wraps a Result with any number of WarSituationInfo entries; an empty sit list is a valid
    /// message that carries only the result.
    /// </summary>
    [Serializable, ProtoContract(Name=@"WarSituationPush")]
    public class WarSituationPush : IExtensible
    {
        public WarSituationPush() {}
        
        private Result _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// Each entry is written as its own length-delimited sub-message under tag 2, so a list of
        /// three infos produces three tag-2 records in a row.
        /// </summary>
        private readonly List<WarSituationInfo> _sit = new List<WarSituationInfo>();
        [ProtoMember(2, Name=@"sit", DataFormat = DataFormat.Default)]
        public List<WarSituationInfo> sit
        {
            get { return _sit; }
        }
  
        private IExtension extensionObject;
    
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Carries only a gfbID string under tag 1; AccMarch, CallBackMarch and AccCallBackMarch are
    /// identical in shape and differ only in contract name.
    /// </summary>
    [Serializable, ProtoContract(Name=@"AccMarch")]
    public class AccMarch : IExtensible
    {
        public AccMarch() {}
        
        /// <summary>
        /// Marked required, so an empty string is still written as a zero-length field rather than
        /// omitted.
        /// </summary>
        private string _gfbID;
        [ProtoMember(1, IsRequired = true, Name=@"gfbID", DataFormat = DataFormat.Default)]
        public string gfbID
        {
            get { return _gfbID; }
            set { _gfbID = value; }
        }
        private IExtension extensionObject;
    
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Shares its exact field layout with CallBackMarchRes and AccCallBackMarchRes: Result at tag
    /// 1, ResourceData at tag 2 and GoForBattleInfo at tag 3, all marked required.
    /// </summary>
    [Serializable, ProtoContract(Name=@"AccMarchRes")]
    public class AccMarchRes : IExtensible
    {
        public AccMarchRes() {}
        
        private Result _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// Nested message field; its contents are written as a sub-message, so the ResourceData
        /// contract must stay in step on both sides.
        /// </summary>
        private ResourceData _cost;
        [ProtoMember(2, IsRequired = true, Name=@"cost", DataFormat = DataFormat.Default)]
        public ResourceData cost
        {
            get { return _cost; }
            set { _cost = value; }
        }
        /// <summary>
        /// Like cost, this is a nested contract written as a length-delimited sub-message under its
        /// own tag.
        /// </summary>
        private GoForBattleInfo _info;
        [ProtoMember(3, IsRequired = true, Name=@"info", DataFormat = DataFormat.Default)]
        public GoForBattleInfo info
        {
            get { return _info; }
            set { _info = value; }
        }
        private IExtension extensionObject;
    
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Same single-field layout as AccMarch, under its own contract name.
    /// </summary>
    [Serializable, ProtoContract(Name=@"CallBackMarch")]
    public class CallBackMarch : IExtensible
    {
        public CallBackMarch() {}
        
        private string _gfbID;
        [ProtoMember(1, IsRequired = true, Name=@"gfbID", DataFormat = DataFormat.Default)]
        public string gfbID
        {
            get { return _gfbID; }
            set { _gfbID = value; }
        }
        private IExtension extensionObject;
    
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Same three-field layout as AccMarchRes; keep the three copies aligned if one of them changes
    /// tags or types.
    /// </summary>
    [Serializable, ProtoContract(Name=@"CallBackMarchRes")]
    public class CallBackMarchRes : IExtensible
    {
        public CallBackMarchRes() {}
        
        private Result _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// Required nested ResourceData under tag 2, identical to the cost member of AccMarchRes.
        /// </summary>
        private ResourceData _cost;
        [ProtoMember(2, IsRequired = true, Name=@"cost", DataFormat = DataFormat.Default)]
        public ResourceData cost
        {
            get { return _cost; }
            set { _cost = value; }
        }
        private GoForBattleInfo _info;
        [ProtoMember(3, IsRequired = true, Name=@"info", DataFormat = DataFormat.Default)]
        public GoForBattleInfo info
        {
            get { return _info; }
            set { _info = value; }
        }
        private IExtension extensionObject;
    
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Same single gfbID layout as AccMarch and CallBackMarch.
    /// </summary>
    [Serializable, ProtoContract(Name=@"AccCallBackMarch")]
    public class AccCallBackMarch : IExtensible
    {
        public AccCallBackMarch() {}
        
        private string _gfbID;
        [ProtoMember(1, IsRequired = true, Name=@"gfbID", DataFormat = DataFormat.Default)]
        public string gfbID
        {
            get { return _gfbID; }
            set { _gfbID = value; }
        }
        private IExtension extensionObject;
    
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Third copy of the result, cost and info layout used by AccMarchRes and CallBackMarchRes.
    /// </summary>
    [Serializable, ProtoContract(Name=@"AccCallBackMarchRes")]
    public class AccCallBackMarchRes : IExtensible
    {
        public AccCallBackMarchRes() {}
        
        private Result _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        private ResourceData _cost;
        [ProtoMember(2, IsRequired = true, Name=@"cost", DataFormat = DataFormat.Default)]
        public ResourceData cost
        {
            get { return _cost; }
            set { _cost = value; }
        }
        private GoForBattleInfo _info;
        [ProtoMember(3, IsRequired = true, Name=@"info", DataFormat = DataFormat.Default)]
        public GoForBattleInfo info
        {
            get { return _info; }
            set { _info = value; }
        }
        private IExtension extensionObject;
    
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Six required int counts for one army entry; no relation among them is checked here, so
    /// whatever the sender sets is written and read back unchanged.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ArmyStatus")]
    public class ArmyStatus : IExtensible
    {
        public ArmyStatus() {}
        
        /// <summary>
        /// Written as a plain varint even when zero, because IsRequired forces output for this and
        /// the following five counts.
        /// </summary>
        private int _armyType;
        [ProtoMember(1, IsRequired = true, Name=@"armyType", DataFormat = DataFormat.TwosComplement)]
        public int armyType
        {
            get { return _armyType; }
            set { _armyType = value; }
        }
        private int _armyID;
        [ProtoMember(2, IsRequired = true, Name=@"armyID", DataFormat = DataFormat.TwosComplement)]
        public int armyID
        {
            get { return _armyID; }
            set { _armyID = value; }
        }
        private int _sendNum;
        [ProtoMember(3, IsRequired = true, Name=@"sendNum", DataFormat = DataFormat.TwosComplement)]
        public int sendNum
        {
            get { return _sendNum; }
            set { _sendNum = value; }
        }
        /// <summary>
        /// A negative count would still be accepted and encoded in ten bytes, since nothing in the
        /// setter limits the range.
        /// </summary>
        private int _deadNum;
        [ProtoMember(4, IsRequired = true, Name=@"deadNum", DataFormat = DataFormat.TwosComplement)]
        public int deadNum
        {
            get { return _deadNum; }
            set { _deadNum = value; }
        }
        private int _hurtNum;
        [ProtoMember(5, IsRequired = true, Name=@"hurtNum", DataFormat = DataFormat.TwosComplement)]
        public int hurtNum
        {
            get { return _hurtNum; }
            set { _hurtNum = value; }
        }
        private int _liveNum;
        [ProtoMember(6, IsRequired = true, Name=@"liveNum", DataFormat = DataFormat.TwosComplement)]
        public int liveNum
        {
            get { return _liveNum; }
            set { _liveNum = value; }
        }
        private IExtension extensionObject;
    
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// The largest contract in the set: tags 1 to 13 are required and always written, while tags 9,
    /// 10 and 14 to 19 are optional with declared defaults and are left out of the output when they
    /// hold those defaults.
    /// </summary>
    [Serializable, ProtoContract(Name=@"WarReport")]
    public class WarReport : IExtensible
    {
        public WarReport() {}
        
        private string _key;
        [ProtoMember(1, IsRequired = true, Name=@"key", DataFormat = DataFormat.Default)]
        public string key
        {
            get { return _key; }
            set { _key = value; }
        }
        /// <summary>
        /// A bool is written as a one-byte varint of 0 or 1.
        /// </summary>
        private bool _fightResult;
        [ProtoMember(2, IsRequired = true, Name=@"fightResult", DataFormat = DataFormat.Default)]
        public bool fightResult
        {
            get { return _fightResult; }
            set { _fightResult = value; }
        }
        /// <summary>
        /// A single WarPlayer here, unlike the WarPlayer lists in WarSituationInfo that use the
        /// same member name.
        /// </summary>
        private WarPlayer _attacker;
        [ProtoMember(3, IsRequired = true, Name=@"attacker", DataFormat = DataFormat.Default)]
        public WarPlayer attacker
        {
            get { return _attacker; }
            set { _attacker = value; }
        }
        /// <summary>
        /// Read-only repeated field; deserializing into an instance that already has entries adds
        /// to them rather than replacing them.
        /// </summary>
        private readonly List<ArmyStatus> _attackerArmy = new List<ArmyStatus>();
        [ProtoMember(4, Name=@"attackerArmy", DataFormat = DataFormat.Default)]
        public List<ArmyStatus> attackerArmy
        {
            get { return _attackerArmy; }
        }
  
        private int _attackerBattle;
        [ProtoMember(5, IsRequired = true, Name=@"attackerBattle", DataFormat = DataFormat.TwosComplement)]
        public int attackerBattle
        {
            get { return _attackerBattle; }
            set { _attackerBattle = value; }
        }
        private WarPlayer _defencer;
        [ProtoMember(6, IsRequired = true, Name=@"defencer", DataFormat = DataFormat.Default)]
        public WarPlayer defencer
        {
            get { return _defencer; }
            set { _defencer = value; }
        }
        /// <summary>
        /// Follows the same append-on-read rule as attackerArmy, under tag 7.
        /// </summary>
        private readonly List<ArmyStatus> _defencerArmy = new List<ArmyStatus>();
        [ProtoMember(7, Name=@"defencerArmy", DataFormat = DataFormat.Default)]
        public List<ArmyStatus> defencerArmy
        {
            get { return _defencerArmy; }
        }
  
        private int _defencerBattle;
        [ProtoMember(8, IsRequired = true, Name=@"defencerBattle", DataFormat = DataFormat.TwosComplement)]
        public int defencerBattle
        {
            get { return _defencerBattle; }
            set { _defencerBattle = value; }
        }
        /// <summary>
        /// Optional with a null default, so a report without cost writes nothing for tag 9 and
        /// reads back with this still null; callers must check for null before using it.
        /// </summary>
        private ResourceData _cost = null;
        [ProtoMember(9, IsRequired = false, Name=@"cost", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public ResourceData cost
        {
            get { return _cost; }
            set { _cost = value; }
        }
        private ResourceData _add = null;
        /// <summary>
        /// Same optional-null rule as cost, under tag 10; the DefaultValue attribute order does not
        /// matter to protobuf-net.
        /// </summary>
        [DefaultValue(null)]
        [ProtoMember(10, IsRequired = false, Name=@"add", DataFormat = DataFormat.Default)]
        public ResourceData add
        {
            get { return _add; }
            set { _add = value; }
        }
        /// <summary>
        /// Required int written even when zero, unlike the optional ints from tag 16 on.
        /// </summary>
        private int _drawReward;
        [ProtoMember(11, IsRequired = true, Name=@"drawReward", DataFormat = DataFormat.TwosComplement)]
        public int drawReward
        {
            get { return _drawReward; }
            set { _drawReward = value; }
        }
        private int _warTime;
        [ProtoMember(12, IsRequired = true, Name=@"warTime", DataFormat = DataFormat.TwosComplement)]
        public int warTime
        {
            get { return _warTime; }
            set { _warTime = value; }
        }
        /// <summary>
        /// Required, so it is always present on the wire; only the sender and receiver give its
        /// values a meaning.
        /// </summary>
        private int _type;
        [ProtoMember(13, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Optional unsigned value with default 0: a value of 0 is not written, so the receiver
        /// cannot tell 0 from an absent field, which both yield 0.
        /// </summary>
        private uint _reward_rate = default(uint);
        [ProtoMember(14, IsRequired = false, Name=@"reward_rate", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint reward_rate
        {
            get { return _reward_rate; }
            set { _reward_rate = value; }
        }
        /// <summary>
        /// False equals the declared default and is therefore omitted; only true produces output
        /// for tag 15.
        /// </summary>
        private bool _is_read = default(bool);
        [DefaultValue(default(bool))]
        [ProtoMember(15, IsRequired = false, Name=@"is_read", DataFormat = DataFormat.Default)]
        public bool is_read
        {
            get { return _is_read; }
            set { _is_read = value; }
        }
        /// <summary>
        /// Optional int with default 0; for example 0 writes nothing, 5 writes a one-byte varint,
        /// and -1 writes a ten-byte varint because TwosComplement is used.
        /// </summary>
        private int _resource_type = default(int);
        [ProtoMember(16, IsRequired = false, Name=@"resource_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int resource_type
        {
            get { return _resource_type; }
            set { _resource_type = value; }
        }
        /// <summary>
        /// Same default-0 omission rule as resource_type, under tag 17.
        /// </summary>
        private int _resource_num = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(17, IsRequired = false, Name=@"resource_num", DataFormat = DataFormat.TwosComplement)]
        public int resource_num
        {
            get { return _resource_num; }
            set { _resource_num = value; }
        }
        /// <summary>
        /// Same default-0 omission rule, under tag 18.
        /// </summary>
        private int _resource_level = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(18, IsRequired = false, Name=@"resource_level", DataFormat = DataFormat.TwosComplement)]
        public int resource_level
        {
            get { return _resource_level; }
            set { _resource_level = value; }
        }
        /// <summary>
        /// Same default-0 omission rule, under tag 19; the field initializer matches the
        /// DefaultValue so an absent field and a fresh instance agree.
        /// </summary>
        private int _carry_num = default(int);
        [ProtoMember(19, IsRequired = false, Name=@"carry_num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int carry_num
        {
            get { return _carry_num; }
            set { _carry_num = value; }
        }
        /// <summary>
        /// Unknown-field store for WarReport, which lets a newer sender add tags above 19 without
        /// this class losing them on a read and write cycle.
        /// </summary>
        private IExtension extensionObject;
    
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Declares no data members, so an instance serializes to an empty payload unless its extension
    /// store holds unknown fields read earlier.
    /// </summary>
    [Serializable, ProtoContract(Name=@"BattleResult")]
    public class BattleResult : IExtensible
    {
        public BattleResult() {}
        private IExtension extensionObject;
    
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Carries a Result, any number of WarReport entries and an optional push_type.
    /// </summary>
    [Serializable, ProtoContract(Name=@"BattleResultPush")]
    public class BattleResultPush : IExtensible
    {
        public BattleResultPush() {}
        
        private Result _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// Each WarReport is written as a separate tag-2 sub-message; an empty list sends only
        /// result and, when non-zero, push_type.
        /// </summary>
        private readonly List<WarReport> _report = new List<WarReport>();
        [ProtoMember(2, Name=@"report", DataFormat = DataFormat.Default)]
        public List<WarReport> report
        {
            get { return _report; }
        }
  
        /// <summary>
        /// Optional with default 0, so a push_type of 0 is never on the wire and an absent field
        /// reads as 0.
        /// </summary>
        private int _push_type = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"push_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int push_type
        {
            get { return _push_type; }
            set { _push_type = value; }
        }
        private IExtension extensionObject;
    
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Holds a string mid, two long values, a bool and four required ints, all always written.
    /// </summary>
    [Serializable, ProtoContract(Name=@"CBattleIndex")]
    public class CBattleIndex : IExtensible
    {
        public CBattleIndex() {}
        
        private string _mid;
        [ProtoMember(1, IsRequired = true, Name=@"mid", DataFormat = DataFormat.Default)]
        public string mid
        {
            get { return _mid; }
            set { _mid = value; }
        }
        /// <summary>
        /// A long with TwosComplement is a plain varint of up to ten bytes; large positive values
        /// grow toward that size too, and every negative value reaches it.
        /// </summary>
        private long _atk;
        [ProtoMember(2, IsRequired = true, Name=@"atk", DataFormat = DataFormat.TwosComplement)]
        public long atk
        {
            get { return _atk; }
            set { _atk = value; }
        }
        private long _def;
        [ProtoMember(3, IsRequired = true, Name=@"def", DataFormat = DataFormat.TwosComplement)]
        public long def
        {
            get { return _def; }
            set { _def = value; }
        }
        /// <summary>
        /// Unlike the other classes here, result is a bool rather than a Result message, so code
        /// that reads result generically across contracts must not assume the same type.
        /// </summary>
        private bool _result;
        [ProtoMember(4, IsRequired = true, Name=@"result", DataFormat = DataFormat.Default)]
        public bool result
        {
            get { return _result; }
            set { _result = value; }
        }
        private int _type;
        [ProtoMember(5, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _last;
        [ProtoMember(6, IsRequired = true, Name=@"last", DataFormat = DataFormat.TwosComplement)]
        public int last
        {
            get { return _last; }
            set { _last = value; }
        }
        private int _reward;
        [ProtoMember(7, IsRequired = true, Name=@"reward", DataFormat = DataFormat.TwosComplement)]
        public int reward
        {
            get { return _reward; }
            set { _reward = value; }
        }
        private int _draw;
        [ProtoMember(8, IsRequired = true, Name=@"draw", DataFormat = DataFormat.TwosComplement)]
        public int draw
        {
            get { return _draw; }
            set { _draw = value; }
        }
        private IExtension extensionObject;
    
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Carries only the required key string under tag 1.
    /// </summary>
    [Serializable, ProtoContract(Name=@"WarReportDel")]
    public class WarReportDel : IExtensible
    {
        public WarReportDel() {}
        
        private string _key;
        [ProtoMember(1, IsRequired = true, Name=@"key", DataFormat = DataFormat.Default)]
        public string key
        {
            get { return _key; }
            set { _key = value; }
        }
        private IExtension extensionObject;
    
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Returns the key alongside the Result, so a receiver can match this message to a key without
    /// other state.
    /// </summary>
    [Serializable, ProtoContract(Name=@"WarReportDelRes")]
    public class WarReportDelRes : IExtensible
    {
        public WarReportDelRes() {}
        
        private Result _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        private string _key;
        [ProtoMember(2, IsRequired = true, Name=@"key", DataFormat = DataFormat.Default)]
        public string key
        {
            get { return _key; }
            set { _key = value; }
        }
        private IExtension extensionObject;
    
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Same single key layout as WarReportDel, under its own contract name.
    /// </summary>
    [Serializable, ProtoContract(Name=@"DrawWarReport")]
    public class DrawWarReport : IExtensible
    {
        public DrawWarReport() {}
        
        private string _key;
        [ProtoMember(1, IsRequired = true, Name=@"key", DataFormat = DataFormat.Default)]
        public string key
        {
            get { return _key; }
            set { _key = value; }
        }
        private IExtension extensionObject;
    
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Returns a Result, a required ResourceData and a full WarReport nested as a sub-message.
    /// </summary>
    [Serializable, ProtoContract(Name=@"DrawWarReportRes")]
    public class DrawWarReportRes : IExtensible
    {
        public DrawWarReportRes() {}
        
        private Result _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        private ResourceData _add;
        [ProtoMember(2, IsRequired = true, Name=@"add", DataFormat = DataFormat.Default)]
        public ResourceData add
        {
            get { return _add; }
            set { _add = value; }
        }
        /// <summary>
        /// The whole WarReport, including its army lists and optional fields, is encoded inside
        /// this tag-3 sub-message.
        /// </summary>
        private WarReport _report;
        [ProtoMember(3, IsRequired = true, Name=@"report", DataFormat = DataFormat.Default)]
        public WarReport report
        {
            get { return _report; }
            set { _report = value; }
        }
        private IExtension extensionObject;
    
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    [Serializable, ProtoContract(Name=@"WarReportReadReq")]
    public class WarReportReadReq : IExtensible
    {
        public WarReportReadReq() {}
        
        /// <summary>
        /// Repeated string field; entries keep their order and duplicates are kept, since a List
        /// does no de-duplication.
        /// </summary>
        private readonly List<string> _keys = new List<string>();
        [ProtoMember(1, Name=@"keys", DataFormat = DataFormat.Default)]
        public List<string> keys
        {
            get { return _keys; }
        }
  
        private IExtension extensionObject;
    
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    [Serializable, ProtoContract(Name=@"WarReportReadRsp")]
    public class WarReportReadRsp : IExtensible
    {
        public WarReportReadRsp() {}
        
        /// <summary>
        /// Pairs the Result with its own keys list, which need not match the keys sent in any other
        /// message.
        /// </summary>
        private Result _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// Read-only and created inline, so it is never null and reads append to it.
        /// </summary>
        private readonly List<string> _keys = new List<string>();
        [ProtoMember(2, Name=@"keys", DataFormat = DataFormat.Default)]
        public List<string> keys
        {
            get { return _keys; }
        }
  
        private IExtension extensionObject;
    
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Five required members, one bool and four ints, all written on every serialization even when
    /// false or zero.
    /// </summary>
    [Serializable, ProtoContract(Name=@"WallStatus")]
    public class WallStatus : IExtensible
    {
        public WallStatus() {}
        
        private bool _burning;
        [ProtoMember(1, IsRequired = true, Name=@"burning", DataFormat = DataFormat.Default)]
        public bool burning
        {
            get { return _burning; }
            set { _burning = value; }
        }
        /// <summary>
        /// Each of these ints is a plain varint, so a negative value set here costs ten bytes on
        /// the wire.
        /// </summary>
        private int _wallValue;
        [ProtoMember(2, IsRequired = true, Name=@"wallValue", DataFormat = DataFormat.TwosComplement)]
        public int wallValue
        {
            get { return _wallValue; }
            set { _wallValue = value; }
        }
        private int _modifyWall;
        [ProtoMember(3, IsRequired = true, Name=@"modifyWall", DataFormat = DataFormat.TwosComplement)]
        public int modifyWall
        {
            get { return _modifyWall; }
            set { _modifyWall = value; }
        }
        private int _last;
        [ProtoMember(4, IsRequired = true, Name=@"last", DataFormat = DataFormat.TwosComplement)]
        public int last
        {
            get { return _last; }
            set { _last = value; }
        }
        /// <summary>
        /// No link between this value and last or wallValue is computed or checked in this class.
        /// </summary>
        private int _perDown;
        [ProtoMember(5, IsRequired = true, Name=@"perDown", DataFormat = DataFormat.TwosComplement)]
        public int perDown
        {
            get { return _perDown; }
            set { _perDown = value; }
        }
        private IExtension extensionObject;
    
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Wraps a Result and one required WallStatus sub-message.
    /// </summary>
    [Serializable, ProtoContract(Name=@"WallStatusPush")]
    public class WallStatusPush : IExtensible
    {
        public WallStatusPush() {}
        
        private Result _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// Nested contract; a WallStatus written here always includes all five of its fields
        /// because each is required.
        /// </summary>
        private WallStatus _status;
        [ProtoMember(2, IsRequired = true, Name=@"status", DataFormat = DataFormat.Default)]
        public WallStatus status
        {
            get { return _status; }
            set { _status = value; }
        }
        private IExtension extensionObject;
    
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Carries only a Result under tag 1, plus any unknown fields kept in the extension store.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ExilePush")]
    public class ExilePush : IExtensible
    {
        public ExilePush() {}
        
        private Result _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        private IExtension extensionObject;
    
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
