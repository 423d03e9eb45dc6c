// Stand-in for the game's server: its in-memory state (accounts, players, alliances, the world map, timers) and the
// config tables it reads, the same shipped files as the client (Resources/Configs: line 1 field names, line 2 types,
// then '|' rows; lists and dictionaries as JSON).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Dragon;

namespace StandIn
{
    class Row
    {
        readonly Dictionary<string, string> cells;
        public Row(Dictionary<string, string> cells) { this.cells = cells; }
        public string Str(string f) { return cells.TryGetValue(f, out string v) ? v : ""; }
        public int Int(string f) { int.TryParse(Str(f), out int v); return v; }
        public float[] Floats(string f)
        {
            string v = Str(f);
            return v.StartsWith("[") ? JsonSerializer.Deserialize<float[]>(v) : new float[0];
        }
        /// <summary>A dict&lt;string,list&lt;int&gt;&gt; cell (costs, rewards: [kind, id, count]) in key order.</summary>
        public List<int[]> Lists(string f)
        {
            string v = Str(f);
            if (!v.StartsWith("{")) return new List<int[]>();
            return JsonSerializer.Deserialize<Dictionary<string, int[]>>(v).OrderBy(k => k.Key).Select(k => k.Value).ToList();
        }
    }

    class Table : Dictionary<int, Row>
    {
        public Table(string dir, string name)
        {
            string[] lines = File.ReadAllLines(Path.Combine(dir, name + ".txt"));
            string[] fields = lines[0].Trim().Split('|');
            foreach (string line in lines.Skip(2).Where(l => l.Trim().Length > 0))
            {
                string[] v = line.TrimEnd('\r').Split('|');
                Dictionary<string, string> cells = new Dictionary<string, string>();
                for (int i = 0; i < fields.Length && i < v.Length; i++) cells[fields[i]] = v[i];
                this[int.Parse(v[0])] = new Row(cells);
            }
        }
        public Row Get(int id) { return TryGetValue(id, out Row r) ? r : null; }
    }

    /// <summary>The config tables the server uses.</summary>
    class Cfg
    {
        public readonly Table Building, Grid, Army, Exp, Task, Daily, Achievement, Item, Goods, Field, Flag, Recharge;
        public readonly Dictionary<string, string> Param;

        public Cfg(string dir)
        {
            Building = new Table(dir, "BuildingConfig"); Grid = new Table(dir, "GridConfig"); Army = new Table(dir, "ArmyConfig");
            Exp = new Table(dir, "PlayerExpConfig"); Task = new Table(dir, "TaskConfig"); Daily = new Table(dir, "DailyConfig");
            Achievement = new Table(dir, "AchievementConfig"); Item = new Table(dir, "ItemConfig"); Goods = new Table(dir, "GoodsConfig");
            Field = new Table(dir, "MapFieldConfig"); Flag = new Table(dir, "AllianceFlagConfig"); Recharge = new Table(dir, "RechargeConfig");
            Param = ReadParameters(dir);
        }

        public static Dictionary<string, string> ReadParameters(string dir)
        {
            return File.ReadAllLines(Path.Combine(dir, "ParameterConfig.txt")).Skip(2).Select(l => l.TrimEnd('\r'))
                .Where(l => l.Contains('|')).ToDictionary(l => l.Substring(0, l.IndexOf('|')), l => l.Substring(l.IndexOf('|') + 1));
        }

        public int IntParam(string id) { return Param.TryGetValue(id, out string v) && int.TryParse(v, out int n) ? n : 0; }
    }

    /// <summary>A timed job: a build (Type 1 build, 2 upgrade, 3 demolish), a training, a research, a march.</summary>
    class Job
    {
        public int Area, Bid, Type, Num, Start, End;
        public Timer Timer;
        public Action Done;
        public int Left(World w) { return Math.Max(0, End - w.Now); }
    }

    class Timer
    {
        public int Due;
        public Action Run;
        public bool Cancelled;
    }

    class PlayerState
    {
        public long Uid;
        public string Openid, Account, Password, Name, Language = "EN", Gcm, AllianceId = "";
        public int Level = 1, Exp, Icon, Mflag, X, Y, MsgLock, Score, PraiseDay, PraisedMe, WallValue, WallReady, Bolts, FreeWishes, WishDay, PaidWishes, BurnFrom, BurnEnd;
        public bool Burning, Exiled;
        public Session Session;
        public Dictionary<int, int> Res = new Dictionary<int, int>();          // property id (100..104) -> amount
        public Dictionary<int, int> Areas = new Dictionary<int, int>();        // area id -> building id (type*100+level)
        public Dictionary<int, int> Stored = new Dictionary<int, int>();       // resource plot -> amount counted at Since
        public Dictionary<int, int> Since = new Dictionary<int, int>();
        public Dictionary<int, int> Boost = new Dictionary<int, int>();        // resource plot -> end of its speed-up
        public Dictionary<int, int> Soldiers = new Dictionary<int, int>();     // army type -> idle soldiers
        public Dictionary<int, int> Hurt = new Dictionary<int, int>(), Cured = new Dictionary<int, int>(), CureTimes = new Dictionary<int, int>();
        public Dictionary<int, int> Trained = new Dictionary<int, int>();      // army type -> soldiers trained so far (tasks)
        public int Built;                                                      // buildings built so far (achievements)
        public Dictionary<int, int> Tech = new Dictionary<int, int>();         // army type -> army id in use
        public Dictionary<int, int> Items = new Dictionary<int, int>();
        public Dictionary<int, int> DailyCount = new Dictionary<int, int>();  // DailyConfig id -> times done today (DailyDay)
        public int DailyDay;
        public Dictionary<int, string> Binds = new Dictionary<int, string>();  // bound account type -> account
        public Job Build, Train, Research, AutoCure;
        public HashSet<int> ClaimedMain = new HashSet<int>(), ClaimedAchievement = new HashSet<int>(), ClaimedScore = new HashSet<int>();
        public HashSet<long> Praised = new HashSet<long>(), Friends = new HashSet<long>(), FriendAsks = new HashSet<long>();
        public HashSet<string> Orders = new HashSet<string>();                 // the store orders granted (8888)
        public List<AllianceInvite> Invites = new List<AllianceInvite>();
        public List<WarReport> Reports = new List<WarReport>();
        public List<SpyInfo> Spies = new List<SpyInfo>();

        public int Get(int property) { return Res.TryGetValue(property, out int v) ? v : 0; }
        public void Add(int property, int value) { Res[property] = Get(property) + value; }
        public byte[] NameBytes { get { return GameUtils.StringToBytes(Name); } }
    }

    class AllianceState
    {
        public string Id, Name, ShortName = "", Declaration = "", Language = "English";
        public int Flag, ApplyPower;
        public bool Public = true;
        public int InviteRefresh;
        public Dictionary<long, int> Members = new Dictionary<long, int>();   // uid -> eAllianceStatus (1 leader, 2 assistant, 3 member)
        public Dictionary<long, string> Applicants = new Dictionary<long, string>();
        public List<AllianceNewsInfo> News = new List<AllianceNewsInfo>();
        public List<ChatMessage> Chat = new List<ChatMessage>();
        public List<AllianceHelpInfo> Helps = new List<AllianceHelpInfo>();
        public Dictionary<string, HashSet<long>> Helped = new Dictionary<string, HashSet<long>>();
    }

    /// <summary>A march on the world map (GoForBattleInfo), with the army it carries.</summary>
    class March
    {
        public GoForBattleInfo Info;
        public List<BattleSoldier> Army = new List<BattleSoldier>();
        public string TargetMid;
        public int Kind, End;              // Kind: GoForBattle.type (2 a castle, 3 a resource field)
        public Dictionary<int, int> Loot = new Dictionary<int, int>(), Hurt = new Dictionary<int, int>();
        public Timer Timer;
    }

    class World
    {
        public readonly Cfg Cfg;
        public readonly Dictionary<string, PlayerState> Accounts = new Dictionary<string, PlayerState>();
        public readonly Dictionary<string, PlayerState> ByOpenid = new Dictionary<string, PlayerState>();
        public readonly Dictionary<long, PlayerState> ByUid = new Dictionary<long, PlayerState>();
        public readonly Dictionary<string, AllianceState> Alliances = new Dictionary<string, AllianceState>();
        public readonly List<MapResource> Fields = new List<MapResource>();
        public readonly Dictionary<string, March> Marches = new Dictionary<string, March>();
        readonly List<Timer> timers = new List<Timer>();
        long nextUid = 10001;
        int nextId = 1;
        public const int MapSize = 600;

        public World(Cfg cfg) { Cfg = cfg; AddOthers(); }

        PlayerState bob;
        public AllianceState Wolves { get; private set; }

        /// <summary>Other lords to find, befriend and rank against: Alice leads the open alliance "Dragon Riders",
        /// Carol the closed "Iron Wolves" (it invites each new player, and each who leaves an alliance), Bob asks each
        /// new player to be friends.</summary>
        void AddOthers()
        {
            PlayerState alice = NewPlayer("npc-alice", Guid.NewGuid().ToString("N"));
            alice.Name = "Alice";
            alice.Level = 3;
            AllianceState a = new AllianceState { Id = NewId("a"), Name = "Dragon Riders", ShortName = "DRG", Flag = 101 };
            a.Members[alice.Uid] = 1;
            alice.AllianceId = a.Id;
            Alliances[a.Id] = a;
            PlayerState carol = NewPlayer("npc-carol", Guid.NewGuid().ToString("N"));
            carol.Name = "Carol";
            Wolves = new AllianceState { Id = NewId("a"), Name = "Iron Wolves", ShortName = "IRW", Flag = 103, Language = "French", Public = false };
            Wolves.Members[carol.Uid] = 1;
            carol.AllianceId = Wolves.Id;
            Alliances[Wolves.Id] = Wolves;
            bob = NewPlayer("npc-bob", Guid.NewGuid().ToString("N"));
            bob.Name = "Bob";
            bob.Level = 2;
        }

        public int Now { get { return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds(); } }
        public string NewId(string prefix) { return prefix + (nextId++); }

        public Timer At(int due, Action run)
        {
            Timer t = new Timer { Due = due, Run = run };
            timers.Add(t);
            return t;
        }

        /// <summary>Starts the job's timer (again, after its End moved); Done runs when it ends.</summary>
        public void Schedule(Job job)
        {
            if (job.Timer != null) job.Timer.Cancelled = true;
            job.Timer = At(job.End, job.Done);
        }

        /// <summary>Runs the timers that are due (called every 100 ms under the world's lock).</summary>
        public void Tick()
        {
            int now = Now;
            foreach (Timer t in timers.Where(t => t.Due <= now).ToList())
            {
                timers.Remove(t);
                if (!t.Cancelled)
                {
                    try { t.Run(); }
                    catch (Exception e) { Console.Error.WriteLine("GameServer timer: " + e); }
                }
            }
        }

        /// <summary>A new player: the castle, a training ground and a gold mine at level 1, some resources and
        /// soldiers, the level-1 troops, a castle on the map with resource fields around it.</summary>
        public PlayerState NewPlayer(string account, string password)
        {
            PlayerState p = new PlayerState { Uid = nextUid++, Account = account, Password = password, Openid = Guid.NewGuid().ToString("N") };
            p.Name = "Lord" + p.Uid;
            p.Icon = 14001;
            foreach (var r in new[] { new[] { 100, 500 }, new[] { 101, 5000 }, new[] { 102, 5000 }, new[] { 103, 2000 }, new[] { 104, 1000 } })
                p.Res[r[0]] = r[1];
            p.Areas[9101] = 101;
            p.Areas[9201] = 201;
            p.Areas[9301] = 1501;
            p.Areas[9105] = 701;
            p.Areas[9104] = 1101;   // the wishing well, built in as the castle is
            p.Stored[9301] = 0;
            p.Since[9301] = Now;
            foreach (Row a in Cfg.Army.Values.Where(a => a.Int("level") == 1))
                p.Tech[a.Int("armyType")] = a.Int("id");
            p.Soldiers[(int)eArmyType.Warrior] = 5;
            // A new lord starts as after a raid: some wounded in the hospital and the wall damaged and burning half an hour.
            p.Hurt[(int)eArmyType.Warrior] = 4;
            p.Hurt[(int)eArmyType.Knight] = 2;
            p.WallValue = WallMax(p) - 300;
            p.Burning = true;
            p.BurnFrom = Now;
            p.BurnEnd = Now + 1800;
            At(p.BurnEnd, () => Push(p, 2510, new WallStatusPush { result = World.Ok(), status = BuildingHandlers.WallOf(this, p) }));
            p.Items[2001] = 2;
            p.Items[2003] = 3;
            p.Items[2004] = 2;
            p.Items[2005] = 6;
            if (bob != null) p.FriendAsks.Add(bob.Uid);
            // The closed alliance invites each new lord.
            if (Wolves != null) p.Invites.Add(new AllianceInvite { aid = Wolves.Id, aname = GameUtils.StringToBytes(Wolves.Name), xt = Now });
            Accounts[account] = p;
            ByOpenid[p.Openid] = p;
            ByUid[p.Uid] = p;
            Place(p);
            if (bob != null) p.Reports.Add(MapHandlers.Raid(this, bob, p));
            return p;
        }

        /// <summary>Puts the castle on a free cell near the map's middle and three resource fields beside it.</summary>
        public void Place(PlayerState p)
        {
            int[] cell = FreeCell(MapSize / 2, MapSize / 2);
            p.X = cell[0]; p.Y = cell[1];
            p.Exiled = false;
            int kind = 1;
            foreach (Row f in Cfg.Field.Values.Where(f => f.Int("level") == 1 && f.Int("type") <= 4).Take(3))
            {
                int[] c = FreeCell(p.X + 2 * kind, p.Y + 1);
                Fields.Add(new MapResource { mid = NewId("r"), x = c[0], y = c[1], type = f.Int("type"), level = 1, cfid = f.Int("id"), current = 5000 });
                kind++;
            }
        }

        public bool Taken(int x, int y)
        {
            return ByUid.Values.Any(q => !q.Exiled && q.X == x && q.Y == y) || Fields.Any(f => f.x == x && f.y == y);
        }

        public int[] FreeCell(int x, int y)
        {
            for (int r = 0; r < MapSize; r++)
                for (int dx = -r; dx <= r; dx++)
                    for (int dy = -r; dy <= r; dy++)
                    {
                        int cx = x + dx, cy = y + dy;
                        if ((Math.Abs(dx) == r || Math.Abs(dy) == r) && cx >= 0 && cy >= 0 && cx < MapSize && cy < MapSize && !Taken(cx, cy))
                            return new[] { cx, cy };
                    }
            return new[] { x, y };
        }

        // ---- what the state says, in the numbers the replies carry ----

        public Row BuildingCfg(int bid) { return Cfg.Building.Get(bid); }
        public Row CastleCfg(PlayerState p) { return BuildingCfg(p.Areas.TryGetValue(9101, out int b) ? b : 101); }
        public int WallMax(PlayerState p) { float[] v = CastleCfg(p).Floats("parameter"); return v.Length > 1 ? (int)v[1] : 0; }
        public int LevelOf(PlayerState p, int type)
        {
            return p.Areas.Values.Where(b => b / 100 == type).Select(b => BuildingCfg(b).Int("level")).DefaultIfEmpty(0).Max();
        }
        public Row BuildingOf(PlayerState p, int type)
        {
            int bid = p.Areas.Values.Where(b => b / 100 == type).DefaultIfEmpty(0).Max();
            return bid > 0 ? BuildingCfg(bid) : null;
        }

        /// <summary>Battle power: the soldiers' attack at their researched level plus ten a building level.</summary>
        public int Power(PlayerState p)
        {
            int power = p.Areas.Values.Sum(b => BuildingCfg(b).Int("level") * 10);
            foreach (var s in p.Soldiers)
                if (p.Tech.TryGetValue(s.Key, out int aid)) power += Cfg.Army[aid].Int("atk") * s.Value;
            return power;
        }

        public int BoltLimit(PlayerState p)
        {
            Row arsenal = BuildingOf(p, (int)eBuildingType.Arsenal);
            return arsenal == null ? 0 : (int)arsenal.Floats("parameter")[0];
        }

        /// <summary>The player's PlayerExpConfig row (the first row for a level past the table).</summary>
        public Row LevelRow(PlayerState p) { return Cfg.Exp.Get(p.Level) ?? Cfg.Exp.Values.First(); }

        /// <summary>Seconds that one diamond buys, from the player's level row.</summary>
        public int Diamonds(PlayerState p, int seconds)
        {
            int rate = Math.Max(1, LevelRow(p).Int("diamondSpeed"));
            return seconds <= 0 ? 0 : (seconds + rate - 1) / rate;
        }

        public int ResDiamonds(PlayerState p, int property, int count)
        {
            if (count <= 0) return 0;
            if (property == 100) return count;
            string[] f = { "goldSpeed", "woodSpeed", "stoneSpeed", "ironSpeed" };
            int rate = property >= 101 && property <= 104 ? Math.Max(1, LevelRow(p).Int(f[property - 101])) : 1;
            return (count + rate - 1) / rate;
        }

        /// <summary>True when the player holds every kind-1 (property) entry of cost, times n.</summary>
        public bool Has(PlayerState p, IEnumerable<int[]> cost, int n = 1)
        {
            return cost.Where(c => c[0] == 1).GroupBy(c => c[1]).All(g => p.Get(g.Key) >= g.Sum(c => c[2]) * n);
        }

        /// <summary>Takes the cost off when the player has it all.</summary>
        public bool Pay(PlayerState p, IEnumerable<int[]> cost, int n = 1)
        {
            if (!Has(p, cost, n)) return false;
            foreach (int[] c in cost.Where(c => c[0] == 1)) p.Add(c[1], -c[2] * n);
            return true;
        }

        public bool PayDiamonds(PlayerState p, int diamonds)
        {
            return Pay(p, new[] { new[] { 1, 100, diamonds } });
        }

        /// <summary>Pays gold, or with inDiamonds its price in diamonds.</summary>
        public bool PayGold(PlayerState p, int gold, bool inDiamonds)
        {
            return inDiamonds ? PayDiamonds(p, ResDiamonds(p, 101, gold)) : Pay(p, new[] { new[] { 1, 101, gold } });
        }

        /// <summary>Buys with diamonds what the player lacks of each kind-1 (property) entry of cost, times n, as far as the diamonds go.</summary>
        public void BuyLack(PlayerState p, IEnumerable<int[]> cost, int n = 1)
        {
            foreach (int[] c in cost.Where(c => c[0] == 1 && p.Get(c[1]) < c[2] * n))
                if (PayDiamonds(p, ResDiamonds(p, c[1], c[2] * n - p.Get(c[1])))) p.Add(c[1], c[2] * n - p.Get(c[1]));
        }

        /// <summary>Diamond price of a job of time seconds done at once, its property costs included.</summary>
        public int Immediate(PlayerState p, int seconds, IEnumerable<int[]> cost, int n = 1)
        {
            return Diamonds(p, seconds) + cost.Where(c => c[0] == 1).Sum(c => ResDiamonds(p, c[1], c[2] * n));
        }

        /// <summary>Uses speed-up items (ItemConfig type 1) on a job, parameter1 seconds each; the count left, or null if not held.</summary>
        public Item SpeedUp(PlayerState p, Item use, Job job)
        {
            Row item = use == null ? null : Cfg.Item.Get(use.item_id);
            int num = Math.Max(1, use?.item_num ?? 0);
            if (item == null || item.Int("type") != 1 || !p.Items.TryGetValue(use.item_id, out int have) || have < num) return null;
            p.Items[use.item_id] = have - num;
            job.End -= item.Int("parameter1") * num;
            Schedule(job);
            return new Item { item_id = use.item_id, item_num = have - num };
        }

        public void Give(PlayerState p, IEnumerable<int[]> reward)
        {
            foreach (int[] r in reward)
            {
                if (r[0] == 1) p.Add(r[1], r[2]);
                else Gain(p.Items, r[1], r[2]);
            }
        }

        /// <summary>Experience in; the level rises while the level row's exp is reached, and each level left gives its
        /// row's rewards.</summary>
        public void GainExp(PlayerState p, int exp)
        {
            p.Exp += exp;
            Row row;
            while ((row = Cfg.Exp.Get(p.Level)) != null && Cfg.Exp.Get(p.Level + 1) != null && p.Exp >= row.Int("exp"))
            {
                p.Exp -= row.Int("exp");
                p.Level++;
                Give(p, row.Lists("rewards"));
            }
        }

        // ---- resource plots ----

        public bool IsResourcePlot(int bid) { return BuildingCfg(bid)?.Int("output") > 0; }

        public int ResCurrent(PlayerState p, int area)
        {
            Row c = BuildingCfg(p.Areas[area]);
            float[] par = c.Floats("parameter");
            int since = p.Since.TryGetValue(area, out int s) ? s : Now;
            // A speed-up (1202) doubles the output from the count at its start (Since) to its end.
            int boosted = Math.Max(0, Math.Min(Now, p.Boost.TryGetValue(area, out int b) ? b : 0) - since);
            int made = (int)((Now - since + boosted) / 3600f * par[0]);
            return Math.Min(par.Length > 1 ? (int)par[1] : int.MaxValue, (p.Stored.TryGetValue(area, out int st) ? st : 0) + made);
        }

        /// <summary>Counts what a plot made so far, so that a change of level starts from it.</summary>
        public void SettlePlot(PlayerState p, int area)
        {
            if (p.Areas.TryGetValue(area, out int bid) && IsResourcePlot(bid))
            {
                p.Stored[area] = ResCurrent(p, area);
                p.Since[area] = Now;
            }
        }

        public ResourceInfo PlotInfo(PlayerState p, int area)
        {
            if (!p.Areas.TryGetValue(area, out int bid) || !IsResourcePlot(bid)) return null;
            float[] par = BuildingCfg(bid).Floats("parameter");
            return new ResourceInfo { areaID = area, current = ResCurrent(p, area), limit = par.Length > 1 ? (int)par[1] : 0, last_time = Math.Max(0, (p.Boost.TryGetValue(area, out int b) ? b : 0) - Now) };
        }

        // ---- messages built from the state ----

        public static Result Ok() { return new Result { no = 0 }; }
        public static Result Err(int no) { return new Result { no = no, msg = "error " + no }; }
        /// <summary>The error code of message id: 2, the id, then a two-digit case (as 2100101 for 1001).</summary>
        public static Result Err(short id, int n) { return Err(2000000 + id * 100 + n); }

        /// <summary>Adds num to the count of key.</summary>
        public static void Gain(Dictionary<int, int> d, int key, int num) { d[key] = (d.TryGetValue(key, out int n) ? n : 0) + num; }

        public static Dictionary<int, int> Snap(PlayerState p) { return new Dictionary<int, int>(p.Res); }

        /// <summary>What rose since the snapshot (for the client's add lists).</summary>
        public static ResourceData Gains(PlayerState p, Dictionary<int, int> before) { return Delta(p, before, 1); }
        /// <summary>What fell since the snapshot (for the client's cost lists).</summary>
        public static ResourceData Losses(PlayerState p, Dictionary<int, int> before) { return Delta(p, before, -1); }

        static ResourceData Delta(PlayerState p, Dictionary<int, int> before, int sign)
        {
            ResourceData d = new ResourceData();
            foreach (int type in p.Res.Keys.OrderBy(k => k))
            {
                int diff = (p.Get(type) - (before.TryGetValue(type, out int b) ? b : 0)) * sign;
                if (diff > 0) d.finance.Add(new FinanceInfo { type = type, value = diff });
            }
            return d;
        }

        /// <summary>The player's totals (for the client's one-argument SetResourceData/SetPropertys).</summary>
        public static ResourceData Totals(PlayerState p)
        {
            ResourceData d = new ResourceData();
            d.finance.AddRange(Finance(p));
            return d;
        }

        public static List<FinanceInfo> Finance(PlayerState p)
        {
            return p.Res.OrderBy(r => r.Key).Select(r => new FinanceInfo { type = r.Key, value = r.Value }).ToList();
        }

        public static ResourceData Data(params int[] typeValue)
        {
            ResourceData d = new ResourceData();
            for (int i = 0; i + 1 < typeValue.Length; i += 2)
                if (typeValue[i + 1] != 0) d.finance.Add(new FinanceInfo { type = typeValue[i], value = typeValue[i + 1] });
            return d;
        }

        public void Push(PlayerState p, short id, ProtoBuf.IExtensible msg)
        {
            if (p != null && p.Session != null) p.Session.Send(id, msg);
        }

        public AllianceState AllianceOf(PlayerState p)
        {
            return !string.IsNullOrEmpty(p.AllianceId) && Alliances.TryGetValue(p.AllianceId, out AllianceState a) ? a : null;
        }

        public IEnumerable<PlayerState> Members(AllianceState a) { return a.Members.Keys.Select(u => ByUid[u]); }

        public MapUser MapUserOf(PlayerState p)
        {
            AllianceState a = AllianceOf(p);
            return new MapUser { mid = "u" + p.Uid, uid = p.Uid, nickname = p.NameBytes, pos = new Position { x = p.X, y = p.Y }, gid = p.AllianceId, gname = GameUtils.StringToBytes(a?.Name), tlevel = CastleCfg(p).Int("level"), burning = p.Burning ? 1 : 0 };
        }

        public WarPlayer WarPlayerOf(PlayerState p)
        {
            AllianceState a = AllianceOf(p);
            return new WarPlayer { uid = p.Uid, nickname = p.NameBytes, pos = new Position { x = p.X, y = p.Y }, icon = p.Icon, gid = p.AllianceId, gcname = GameUtils.StringToBytes(a?.Name) };
        }
    }
}
