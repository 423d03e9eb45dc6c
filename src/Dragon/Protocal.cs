/*
 * Holds plain message classes that protobuf-net converts to and from protocol buffer bytes, one
 * class per message, with each property bound to a fixed field number by its ProtoMember
 * attribute. LoginRequest nests a HardwareInfo. LoginResponse gathers many message types declared
 * elsewhere in the namespace into one reply, mostly as repeated lists. NameRequest and ModifyIcon
 * pair with NameRes and ModifyIconRes, which carry the same isfirst, useItem, ready, iconID and
 * oper values back next to a Result. No class holds logic or shared state: each stores only what
 * was read or is about to be written, plus any fields it does not declare.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace Dragon {
    /// <summary>
    /// Two required integers that are always written, plus an optional openid that starts as "".
    /// Reading a message without field 3 leaves openid as an empty string rather than null.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AccountLoginResponse")]
    public class AccountLoginResponse : global::ProtoBuf.IExtensible
    {

        private int _status = default(int);
        /// <summary>
        /// IsRequired makes field 1 go out on every serialization, even when it is 0.
        /// TwosComplement means a plain varint: 300 encodes as the two bytes 0xAC 0x02, while any
        /// negative value, such as -1, takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        private int _type = default(int);
        /// <summary>
        /// Only the tag number, not the property name or the Name text, identifies a field on the
        /// wire. Changing 2 here breaks reading bytes written with 2, while renaming the property
        /// leaves the format unchanged.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private string _openid = string.Empty;
        /// <summary>
        /// Optional: protobuf-net leaves this field out whenever its value equals the DefaultValue
        /// of "" below. An empty openid and a missing one therefore look the same after a round
        /// trip.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"openid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string openid
        {
            get { return _openid; }
            set { _openid = value; }
        }
        /// <summary>
        /// Holds fields read from the wire whose tag numbers this class does not declare. It stays
        /// null until protobuf-net asks for it with createIfMissing set.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// protobuf-net calls this while reading to store unknown fields and while writing to emit
        /// them again, so they survive a read-then-write cycle. With createIfMissing false it
        /// returns null when nothing was stored; with true it creates the store on first use.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// openid is the only required field. The other thirteen are optional and, apart from the
    /// hardware submessage, default to 0 or "". Each optional field is skipped on write while it
    /// still holds that default.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LoginRequest")]
    public class LoginRequest : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// No initializer, so openid is null until a caller sets it, unlike the optional strings
        /// below that start as "".
        /// </summary>
        private string _openid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"openid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string openid
        {
            get { return _openid; }
            set { _openid = value; }
        }
        private int _os = default(int);
        /// <summary>
        /// Omitted from the output whenever it is 0, the DefaultValue, so an explicit 0 and an
        /// unset os arrive identically. The same holds for platform, action, zoneid, is_wxvip and
        /// type.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"os", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int os
        {
            get { return _os; }
            set { _os = value; }
        }
        private HardwareInfo _hardware = null;
        /// <summary>
        /// The nested HardwareInfo is written as a length-prefixed submessage only when it is
        /// non-null. After reading a message that lacks field 3, it stays null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"hardware", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public HardwareInfo hardware
        {
            get { return _hardware; }
            set { _hardware = value; }
        }
        private int _platform = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"platform", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int platform
        {
            get { return _platform; }
            set { _platform = value; }
        }
        private string _access_token = string.Empty;
        /// <summary>
        /// access_token, pf, pfkey and pay_token each start as "" and are not written while still
        /// "". Only filled-in values reach the wire, and a reader sees "" for any that were left
        /// out.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"access_token", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string access_token
        {
            get { return _access_token; }
            set { _access_token = value; }
        }
        private string _pf = string.Empty;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"pf", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string pf
        {
            get { return _pf; }
            set { _pf = value; }
        }
        private string _pfkey = string.Empty;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"pfkey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string pfkey
        {
            get { return _pfkey; }
            set { _pfkey = value; }
        }
        private string _pay_token = string.Empty;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"pay_token", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string pay_token
        {
            get { return _pay_token; }
            set { _pay_token = value; }
        }
        private int _action = default(int);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int action
        {
            get { return _action; }
            set { _action = value; }
        }
        private int _zoneid = default(int);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int zoneid
        {
            get { return _zoneid; }
            set { _zoneid = value; }
        }
        private int _is_wxvip = default(int);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"is_wxvip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int is_wxvip
        {
            get { return _is_wxvip; }
            set { _is_wxvip = value; }
        }
        private int _type = default(int);
        /// <summary>
        /// Shares its name with AccountLoginResponse.type, but sits at tag 12 here and tag 2 there.
        /// Each class numbers its fields on its own, so values cannot be copied between the two by
        /// tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private string _client_version = string.Empty;
        /// <summary>
        /// Tag 13 here is separate from HardwareInfo.ClientVersion, which is field 1 inside the
        /// nested message. A request can carry both, with different values.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"client_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string client_version
        {
            get { return _client_version; }
            set { _client_version = value; }
        }
        private string _language = string.Empty;
        /// <summary>
        /// Tag 14 is the highest used in this message. Any added field needs a tag not already
        /// listed here; reusing one would make old and new readers decode the same bytes as
        /// different properties.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"language", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string language
        {
            get { return _language; }
            set { _language = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Every one of the sixteen fields is marked required. The twelve string fields have no
    /// initializer and begin as null, and the four integers begin at 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"HardwareInfo")]
    public class HardwareInfo : global::ProtoBuf.IExtensible
    {
        private string _ClientVersion;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ClientVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ClientVersion
        {
            get { return _ClientVersion; }
            set { _ClientVersion = value; }
        }
        private string _SystemSoftware;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"SystemSoftware", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string SystemSoftware
        {
            get { return _SystemSoftware; }
            set { _SystemSoftware = value; }
        }
        private string _SystemHardware;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"SystemHardware", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string SystemHardware
        {
            get { return _SystemHardware; }
            set { _SystemHardware = value; }
        }
        private string _TelecomOper;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"TelecomOper", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string TelecomOper
        {
            get { return _TelecomOper; }
            set { _TelecomOper = value; }
        }
        private string _Network;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"Network", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Network
        {
            get { return _Network; }
            set { _Network = value; }
        }
        private int _ScreenWidth;
        /// <summary>
        /// A plain varint: a width of 1080 encodes as the two bytes 0xB8 0x08.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"ScreenWidth", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ScreenWidth
        {
            get { return _ScreenWidth; }
            set { _ScreenWidth = value; }
        }
        private int _ScreenHight;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"ScreenHight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ScreenHight
        {
            get { return _ScreenHight; }
            set { _ScreenHight = value; }
        }
        private string _Density;
        /// <summary>
        /// Density is carried as text, not as a number, so callers format it before sending and
        /// parse it after reading.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"Density", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Density
        {
            get { return _Density; }
            set { _Density = value; }
        }
        private int _RegChannel;
        /// <summary>
        /// Written as a varint even when 0, because the field is required.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"RegChannel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RegChannel
        {
            get { return _RegChannel; }
            set { _RegChannel = value; }
        }
        private string _UUID;
        /// <summary>
        /// Any string is accepted: the code checks neither format nor length.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"UUID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string UUID
        {
            get { return _UUID; }
            set { _UUID = value; }
        }
        private string _CpuHardware;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"CpuHardware", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string CpuHardware
        {
            get { return _CpuHardware; }
            set { _CpuHardware = value; }
        }
        private int _Memory;
        /// <summary>
        /// A signed 32-bit int, so it cannot hold values above 2147483647. A negative value costs
        /// ten bytes on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"Memory", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Memory
        {
            get { return _Memory; }
            set { _Memory = value; }
        }
        private string _GLRender;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"GLRender", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string GLRender
        {
            get { return _GLRender; }
            set { _GLRender = value; }
        }
        private string _GLVersion;
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"GLVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string GLVersion
        {
            get { return _GLVersion; }
            set { _GLVersion = value; }
        }
        private string _DeviceId;
        /// <summary>
        /// Like UUID, this is free text with no validation here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name = @"DeviceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string DeviceId
        {
            get { return _DeviceId; }
            set { _DeviceId = value; }
        }
        private string _LoginChannel;
        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name = @"LoginChannel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string LoginChannel
        {
            get { return _LoginChannel; }
            set { _LoginChannel = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Combines thirteen required single values, eleven optional ones and thirteen repeated lists
    /// into one message. The list properties are read-only and created at construction, so they are
    /// never null; protobuf-net fills them by adding each element as it arrives.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LoginResponse")]
    public class LoginResponse : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// result and baseInfo are required submessages with no initializer. They start null and
        /// are set only when the incoming bytes contain fields 1 and 2.
        /// </summary>
        private Result _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        private BaseInfo _baseInfo;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"baseInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public BaseInfo baseInfo
        {
            get { return _baseInfo; }
            set { _baseInfo = value; }
        }
        /// <summary>
        /// Getter-only over a readonly list, so protobuf-net adds each decoded element to it. A
        /// message with no field 3 leaves the list empty, and deserializing into an instance that
        /// already holds elements appends to them rather than replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<FinanceInfo> _finance = new global::System.Collections.Generic.List<FinanceInfo>();
        [global::ProtoBuf.ProtoMember(3, Name = @"finance", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<FinanceInfo> finance
        {
            get { return _finance; }
        }

        /// <summary>
        /// Elements keep the order in which field 4 entries appear in the input; nothing here sorts
        /// or removes duplicates.
        /// </summary>
        private readonly global::System.Collections.Generic.List<CityArea> _areas = new global::System.Collections.Generic.List<CityArea>();
        [global::ProtoBuf.ProtoMember(4, Name = @"areas", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CityArea> areas
        {
            get { return _areas; }
        }

        /// <summary>
        /// Optional submessage: null unless field 5 is present, and not written while null.
        /// </summary>
        private UpdateBuilding _free = null;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"free", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public UpdateBuilding free
        {
            get { return _free; }
            set { _free = value; }
        }
        /// <summary>
        /// items, resources, tech and soldiers behave like finance: always present, possibly empty,
        /// and filled by appending.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Item> _items = new global::System.Collections.Generic.List<Item>();
        [global::ProtoBuf.ProtoMember(6, Name = @"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Item> items
        {
            get { return _items; }
        }

        private readonly global::System.Collections.Generic.List<ResourceInfo> _resources = new global::System.Collections.Generic.List<ResourceInfo>();
        [global::ProtoBuf.ProtoMember(7, Name = @"resources", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResourceInfo> resources
        {
            get { return _resources; }
        }

        private readonly global::System.Collections.Generic.List<TechInfo> _tech = new global::System.Collections.Generic.List<TechInfo>();
        [global::ProtoBuf.ProtoMember(8, Name = @"tech", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<TechInfo> tech
        {
            get { return _tech; }
        }

        private readonly global::System.Collections.Generic.List<Soldier> _soldiers = new global::System.Collections.Generic.List<Soldier>();
        [global::ProtoBuf.ProtoMember(9, Name = @"soldiers", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Soldier> soldiers
        {
            get { return _soldiers; }
        }

        /// <summary>
        /// Tags 10 to 13 are four required status submessages; like result, they start null.
        /// </summary>
        private TrainStatus _train_status;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"train_status", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public TrainStatus train_status
        {
            get { return _train_status; }
            set { _train_status = value; }
        }
        private TechnologyStatus _tech_status;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"tech_status", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public TechnologyStatus tech_status
        {
            get { return _tech_status; }
            set { _tech_status = value; }
        }
        private BoltStatus _bolt_status;
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"bolt_status", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public BoltStatus bolt_status
        {
            get { return _bolt_status; }
            set { _bolt_status = value; }
        }
        private HospitalStatus _hospital_status;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"hospital_status", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public HospitalStatus hospital_status
        {
            get { return _hospital_status; }
            set { _hospital_status = value; }
        }

        /// <summary>
        /// main_task, daily and achievement all hold Task elements, under tags 14, 15 and 18. A
        /// decoded Task goes into whichever list matches the tag it arrived under.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Task> _main_task = new global::System.Collections.Generic.List<Task>();
        [global::ProtoBuf.ProtoMember(14, Name = @"main_task", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Task> main_task
        {
            get { return _main_task; }
        }

        private readonly global::System.Collections.Generic.List<Task> _daily = new global::System.Collections.Generic.List<Task>();
        [global::ProtoBuf.ProtoMember(15, Name = @"daily", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Task> daily
        {
            get { return _daily; }
        }

        private readonly global::System.Collections.Generic.List<TaskScore> _daily_score_status = new global::System.Collections.Generic.List<TaskScore>();
        /// <summary>
        /// Its element type, TaskScore, differs from the Task lists around it, although it sits
        /// between them in tag order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, Name = @"daily_score_status", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<TaskScore> daily_score_status
        {
            get { return _daily_score_status; }
        }

        private int _task_score;
        /// <summary>
        /// A required integer, written even when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name = @"task_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int task_score
        {
            get { return _task_score; }
            set { _task_score = value; }
        }
        private readonly global::System.Collections.Generic.List<Task> _achievement = new global::System.Collections.Generic.List<Task>();
        [global::ProtoBuf.ProtoMember(18, Name = @"achievement", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Task> achievement
        {
            get { return _achievement; }
        }

        private Position _pos;
        /// <summary>
        /// A required submessage that starts null until read or assigned.
        /// </summary>
        [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name = @"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Position pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        private int _exile;
        /// <summary>
        /// A required varint; a value of 0 is still written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name = @"exile", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int exile
        {
            get { return _exile; }
            set { _exile = value; }
        }
        private NotifyMessage _notify;
        /// <summary>
        /// notify and wallStatus are required submessages at tags 21 and 22 with no initializer, so
        /// both begin null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name = @"notify", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public NotifyMessage notify
        {
            get { return _notify; }
            set { _notify = value; }
        }
        private WallStatus _wallStatus;
        [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name = @"wallStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public WallStatus wallStatus
        {
            get { return _wallStatus; }
            set { _wallStatus = value; }
        }
        private int _floor;
        [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name = @"floor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int floor
        {
            get { return _floor; }
            set { _floor = value; }
        }
        private readonly global::System.Collections.Generic.List<GoForBattleInfo> _march = new global::System.Collections.Generic.List<GoForBattleInfo>();
        [global::ProtoBuf.ProtoMember(24, Name = @"march", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<GoForBattleInfo> march
        {
            get { return _march; }
        }

        private string _guild;
        /// <summary>
        /// A required string with no initializer, so it is null until set or read. The optional
        /// strings elsewhere in this file start as "" instead.
        /// </summary>
        [global::ProtoBuf.ProtoMember(25, IsRequired = true, Name = @"guild", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string guild
        {
            get { return _guild; }
            set { _guild = value; }
        }
        /// <summary>
        /// a_build_helps and a_tech_helps are two separate lists of the same allianceHelp type,
        /// told apart only by tags 26 and 27.
        /// </summary>
        private readonly global::System.Collections.Generic.List<allianceHelp> _a_build_helps = new global::System.Collections.Generic.List<allianceHelp>();
        [global::ProtoBuf.ProtoMember(26, Name = @"a_build_helps", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<allianceHelp> a_build_helps
        {
            get { return _a_build_helps; }
        }

        private readonly global::System.Collections.Generic.List<allianceHelp> _a_tech_helps = new global::System.Collections.Generic.List<allianceHelp>();
        [global::ProtoBuf.ProtoMember(27, Name = @"a_tech_helps", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<allianceHelp> a_tech_helps
        {
            get { return _a_tech_helps; }
        }

        private uint _unread_war_report_num = default(uint);
        /// <summary>
        /// The uint counters at tags 28 to 30 are plain varints that are skipped while 0. No sign
        /// extension applies to an unsigned type, so 4294967295 takes five bytes, not ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name = @"unread_war_report_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint unread_war_report_num
        {
            get { return _unread_war_report_num; }
            set { _unread_war_report_num = value; }
        }
        private uint _alliance_help_num = default(uint);
        [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name = @"alliance_help_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint alliance_help_num
        {
            get { return _alliance_help_num; }
            set { _alliance_help_num = value; }
        }
        private uint _war_situation_num = default(uint);
        [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name = @"war_situation_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint war_situation_num
        {
            get { return _war_situation_num; }
            set { _war_situation_num = value; }
        }
        private int _zoneid = default(int);
        /// <summary>
        /// Tag 31 in this reply versus tag 10 in LoginRequest; the two zoneid properties are
        /// unrelated on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name = @"zoneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int zoneid
        {
            get { return _zoneid; }
            set { _zoneid = value; }
        }
        private int _invite_num;
        /// <summary>
        /// _invite_num has no initializer but still starts at 0, which equals its DefaultValue. An
        /// unset value is left off the wire just like the fields initialized with default(int);
        /// alliance_flag below works the same way.
        /// </summary>
        [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name = @"invite_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int invite_num
        {
            get { return _invite_num; }
            set { _invite_num = value; }
        }
        private int _msg_lock = default(int);
        [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name = @"msg_lock", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int msg_lock
        {
            get { return _msg_lock; }
            set { _msg_lock = value; }
        }
        private byte[] _alliance_name = null;
        /// <summary>
        /// Raw bytes rather than a string, so no text encoding is applied here, and a null value is
        /// not written. Whoever reads it decides how to turn the bytes into text.
        /// </summary>
        [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name = @"alliance_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] alliance_name
        {
            get { return _alliance_name; }
            set { _alliance_name = value; }
        }
        private int _spy_num = default(int);
        [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name = @"spy_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int spy_num
        {
            get { return _spy_num; }
            set { _spy_num = value; }
        }
        private int _alliance_flag;
        [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name = @"alliance_flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int alliance_flag
        {
            get { return _alliance_flag; }
            set { _alliance_flag = value; }
        }
        private int _praise = default(int);
        /// <summary>
        /// Tag 37 is the highest in this message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name = @"praise", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int praise
        {
            get { return _praise; }
            set { _praise = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// All four fields are required and are written on every serialization, even at their zero
    /// values. nickname is raw bytes, not a string.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"NameRequest")]
    public class NameRequest : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Starts null. When set, the array is written as a length-prefixed field holding whatever
        /// encoding the caller used.
        /// </summary>
        private byte[] _nickname;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] nickname
        {
            get { return _nickname; }
            set { _nickname = value; }
        }
        private int _isfirst;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"isfirst", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int isfirst
        {
            get { return _isfirst; }
            set { _isfirst = value; }
        }
        private int _useItem;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"useItem", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int useItem
        {
            get { return _useItem; }
            set { _useItem = value; }
        }
        private int _ready;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"ready", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ready
        {
            get { return _ready; }
            set { _ready = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries isfirst, useItem and ready back next to a Result. ready moves from tag 4 in
    /// NameRequest to tag 6 here because add and cost take tags 4 and 5, so bytes of one class
    /// cannot be read as the other.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"NameRes")]
    public class NameRes : global::ProtoBuf.IExtensible
    {

        private Result _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        private int _isfirst;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"isfirst", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int isfirst
        {
            get { return _isfirst; }
            set { _isfirst = value; }
        }
        private int _useItem;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"useItem", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int useItem
        {
            get { return _useItem; }
            set { _useItem = value; }
        }
        private ResourceData _add = null;
        /// <summary>
        /// Optional ResourceData. A reply without field 4 leaves add null, and a null add is not
        /// written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"add", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ResourceData add
        {
            get { return _add; }
            set { _add = value; }
        }
        private ResourceData _cost = null;
        /// <summary>
        /// Like add: null when the reply has no field 5.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ResourceData cost
        {
            get { return _cost; }
            set { _cost = value; }
        }
        private int _ready;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"ready", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ready
        {
            get { return _ready; }
            set { _ready = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Two required ints, iconID at tag 1 and oper at tag 2, both always written.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ModifyIcon")]
    public class ModifyIcon : global::ProtoBuf.IExtensible
    {

        private int _iconID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"iconID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iconID
        {
            get { return _iconID; }
            set { _iconID = value; }
        }
        private int _oper;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"oper", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int oper
        {
            get { return _oper; }
            set { _oper = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The same two values shifted to tags 2 and 3 behind result. cost here is required and has no
    /// DefaultValue, unlike NameRes.cost, which is optional.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ModifyIconRes")]
    public class ModifyIconRes : global::ProtoBuf.IExtensible
    {

        private Result _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        private int _iconID;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"iconID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iconID
        {
            get { return _iconID; }
            set { _iconID = value; }
        }
        private int _oper;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"oper", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int oper
        {
            get { return _oper; }
            set { _oper = value; }
        }
        private ResourceData _cost;
        /// <summary>
        /// Starts null because it has no initializer, even though it is required.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ResourceData cost
        {
            get { return _cost; }
            set { _cost = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds only a required Result at tag 1. An instance read from bytes without field 1 keeps
    /// result null.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"OtherLogin")]
    public class OtherLogin : global::ProtoBuf.IExtensible
    {

        private Result _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
