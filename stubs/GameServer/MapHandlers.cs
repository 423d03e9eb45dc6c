// Stand-in for the game's server: the world map (castles and resource fields in view, moving and rebuilding the
// castle), marches (out, arrival, way home, speed-ups and recall, with pushes 2521, 2503, 2509, 2541, 2516, 2536),
// scout reports and war reports. An attack compares the two sides' attack; each side loses troops by the other's share
// of both attacks, half dead, half wounded (to its hospital); the winner takes a tenth (Share) of the loser's resources,
// as much as the surviving troops carry; gathering takes what the troops carry from a field.
using System;
using System.Collections.Generic;
using System.Linq;
using Dragon;

namespace StandIn
{
    static class MapHandlers
    {
        const int Battle = 1, Back = 2, Collect = 3, Share = 10;   // Share: the percent of the loser's resources the winner takes

        public static GoForBattleInfo InfoNow(World w, March m)
        {
            m.Info.last = Math.Max(0, m.End - w.Now);
            return m.Info;
        }

        static PlayerState Target(World w, March m) { return m.Info.defencer != 0 && w.ByUid.TryGetValue(m.Info.defencer, out PlayerState q) ? q : null; }

        /// <summary>Marches of an army on their way to the player's castle.</summary>
        public static List<WarSituationInfo> SituationOf(World w, PlayerState p)
        {
            return w.Marches.Values.Where(m => m.Info.defencer == p.Uid && m.Info.type == Battle && m.Army.Count > 0).Select(m =>
            {
                WarSituationInfo info = new WarSituationInfo { gfbID = m.Info.gfbID, last = Math.Max(0, m.End - w.Now), all = m.Info.need };
                info.attacker.Add(w.WarPlayerOf(w.ByUid[m.Info.attacker]));
                info.defencer.Add(w.WarPlayerOf(p));
                return info;
            }).ToList();
        }

        static bool In(int v, int a, int b) { return v >= Math.Min(a, b) && v <= Math.Max(a, b); }

        /// <summary>2501: what lies in the rectangle start..end: castles, fields, and the marches seen there or the player's own.</summary>
        [Msg(2501)]
        static ProtoBuf.IExtensible Query(Session s, QueryMapInfo r)
        {
            World w = s.World;
            Position a = r.start ?? new Position(), b = r.end ?? new Position();
            QueryMapInfoRes res = new QueryMapInfoRes { result = World.Ok() };
            res.map_users.AddRange(w.ByUid.Values.Where(q => !q.Exiled && In(q.X, a.x, b.x) && In(q.Y, a.y, b.y)).Select(q => w.MapUserOf(q)));
            res.map_resources.AddRange(w.Fields.Where(f => In(f.x, a.x, b.x) && In(f.y, a.y, b.y)).Select(f => FieldNow(w, f)));
            res.gfbList.AddRange(w.Marches.Values.Where(m => m.Info.attacker == s.P.Uid || m.Info.defencer == s.P.Uid
                || (In(m.Info.start.x, a.x, b.x) && In(m.Info.start.y, a.y, b.y)) || (In(m.Info.end.x, a.x, b.x) && In(m.Info.end.y, a.y, b.y))).Select(m => InfoNow(w, m)));
            return res;
        }

        [Msg(2531)]
        static ProtoBuf.IExtensible Leave(Session s, LeaveMap r) { return new LeaveMapRes { result = World.Ok() }; }

        /// <summary>2502: an army (or, with none, a scout for the level's spyPrice gold, at the speed SpyView shows) sets out for a castle (type 2) or a field (type 3).</summary>
        [Msg(2502)]
        static ProtoBuf.IExtensible Go(Session s, GoForBattle r)
        {
            World w = s.World;
            PlayerState p = s.P;
            var before = World.Snap(p);
            PlayerState q = r.mid != null && r.mid.StartsWith("u") && long.TryParse(r.mid.Substring(1), out long uid) && w.ByUid.TryGetValue(uid, out PlayerState t) ? t : null;
            MapResource field = w.Fields.FirstOrDefault(f => f.mid == r.mid);
            int limit = w.Cfg.IntParam("NumberTroopDispatchFirst") + (int)(w.BuildingOf(p, (int)eBuildingType.DragonCamp)?.Floats("parameter")[0] ?? 0);
            List<BattleSoldier> army = r.army.Where(x => x.armyNum > 0).ToList();
            GoForBattleRes res = new GoForBattleRes { result = World.Ok() };
            if ((q == null && field == null) || q == p || (q != null && q.Exiled)) res.result = World.Err(2502, 2);
            else if (w.Marches.Values.Count(m => m.Info.attacker == p.Uid) >= limit) res.result = World.Err(2502, 3);
            else if (army.GroupBy(x => x.armyType).Any(g => !p.Soldiers.TryGetValue(g.Key, out int n) || n < g.Sum(x => x.armyNum))) res.result = World.Err(2502, 4);
            else if (army.Count == 0 && !w.Pay(p, new[] { new[] { 1, 101, w.LevelRow(p).Int("spyPrice") } })) res.result = World.Err(2502, 1);
            if (res.result.no != 0) return res;
            foreach (BattleSoldier x in army) p.Soldiers[x.armyType] -= x.armyNum;
            Position to = q != null ? new Position { x = q.X, y = q.Y } : new Position { x = field.x, y = field.y };
            float speed = army.Count == 0 ? 500 : army.Min(x => w.Cfg.Army[p.Tech[x.armyType]].Int("speed"));
            int need = MathUtil.BattleTime(p.X, p.Y, to.x, to.y, speed);
            AllianceState a = w.AllianceOf(p);
            March m = new March
            {
                Info = new GoForBattleInfo
                {
                    gfbID = w.NewId("m"), start = new Position { x = p.X, y = p.Y }, end = to, last = need, attacker = p.Uid, nickname = p.NameBytes,
                    attacker_gid = p.AllianceId, attacker_gname = GameUtils.StringToBytes(a?.Name), defencer = q?.Uid ?? field.ruid, defencer_gid = q?.AllianceId ?? "",
                    type = Battle, need = need, times = 0, march_type = r.type,
                },
                TargetMid = r.mid, Kind = r.type, End = w.Now + need,
            };
            m.Army.AddRange(army.Select(x => new BattleSoldier { armyType = x.armyType, armyID = p.Tech[x.armyType], armyNum = x.armyNum }));
            w.Marches[m.Info.gfbID] = m;
            m.Timer = w.At(m.End, () => Arrive(w, m));
            if (q != null && army.Count > 0)
            {
                WarSituationPush push = new WarSituationPush { result = World.Ok() };
                push.sit.AddRange(SituationOf(w, q).Where(x => x.gfbID == m.Info.gfbID));
                w.Push(q, 2503, push);
            }
            res.info = InfoNow(w, m);
            res.cost = World.Losses(p, before);
            return res;
        }

        static int Attack(World w, PlayerState p, IEnumerable<BattleSoldier> army) { return army.Sum(x => w.Cfg.Army[p.Tech[x.armyType]].Int("atk") * x.armyNum); }
        static int Carry(World w, PlayerState p, IEnumerable<BattleSoldier> army) { return army.Sum(x => w.Cfg.Army[p.Tech[x.armyType]].Int("weight") * x.armyNum); }

        /// <summary>A side's losses: of each troop the enemy's share of both attacks falls, half dead, the rest wounded (into hurt).</summary>
        static List<ArmyStatus> Status(IEnumerable<BattleSoldier> army, int own = 0, int enemy = 0, Dictionary<int, int> hurt = null)
        {
            return army.Select(x =>
            {
                int lost = enemy == 0 ? 0 : (int)Math.Round((double)x.armyNum * enemy / (own + enemy)), dead = lost / 2;
                if (hurt != null) World.Gain(hurt, x.armyType, lost - dead);
                return new ArmyStatus { armyType = x.armyType, armyID = x.armyID, sendNum = x.armyNum, deadNum = dead, hurtNum = lost - dead, liveNum = x.armyNum - lost };
            }).ToList();
        }

        /// <summary>The battle power a side lost (a report's attackerBattle/defencerBattle, shown as "Power: -n").</summary>
        static int Lost(World w, IEnumerable<ArmyStatus> army) { return army.Sum(x => w.Cfg.Army[x.armyID].Int("atk") * (x.sendNum - x.liveNum)); }

        static void Report(World w, PlayerState p, WarReport report)
        {
            WarReport copy = ProtoBuf.Serializer.DeepClone(report);
            p.Reports.Add(copy);
            BattleResultPush push = new BattleResultPush { result = World.Ok(), push_type = 1 };
            push.report.Add(copy);
            w.Push(p, 2509, push);
        }

        static void Arrive(World w, March m)
        {
            PlayerState p = w.ByUid[m.Info.attacker], q = Target(w, m);
            MapResource field = w.Fields.FirstOrDefault(f => f.mid == m.TargetMid);
            if (m.Army.Count == 0)
            {
                SpyInfo mine = Spy(w, p, q, field, true);
                if (mine != null)
                {
                    p.Spies.Add(mine);
                    w.Push(p, 2536, new RedPointInfoPush { type = (int)ePointType.Investigation, status = 1 });
                }
                if (q != null)
                {
                    q.Spies.Add(Spy(w, q, p, null, false));
                    w.Push(q, 2536, new RedPointInfoPush { type = (int)ePointType.Investigation, status = 1 });
                }
            }
            else if (q != null && !q.Exiled)
            {
                List<BattleSoldier> defence = q.Soldiers.Where(x => x.Value > 0).Select(x => new BattleSoldier { armyType = x.Key, armyID = q.Tech[x.Key], armyNum = x.Value }).ToList();
                int att = Attack(w, p, m.Army), def = Attack(w, q, defence);
                bool won = att > def;
                WarReport report = new WarReport
                {
                    key = w.NewId("w"), fightResult = won, attacker = w.WarPlayerOf(p), defencer = w.WarPlayerOf(q),
                    cost = new ResourceData(), add = new ResourceData(), drawReward = 0, warTime = w.Now, type = 1, is_read = false, reward_rate = (uint)(won ? Share : 0),
                };
                report.attackerArmy.AddRange(Status(m.Army, att, def, m.Hurt));
                report.defencerArmy.AddRange(Status(defence, def, att, q.Hurt));
                report.attackerBattle = Lost(w, report.attackerArmy);
                report.defencerBattle = Lost(w, report.defencerArmy);
                foreach (ArmyStatus x in report.attackerArmy) m.Army.First(a => a.armyType == x.armyType).armyNum = x.liveNum;
                foreach (ArmyStatus x in report.defencerArmy) q.Soldiers[x.armyType] = x.liveNum;
                int carry = Carry(w, p, m.Army);
                for (int type = 101; won && type <= 104; type++)
                {
                    int take = Math.Min(q.Get(type) * Share / 100, carry);
                    carry -= take;
                    q.Add(type, -take);
                    m.Loot[type] = take;
                    report.cost.finance.Add(new FinanceInfo { type = type, value = take });
                    report.add.finance.Add(new FinanceInfo { type = type, value = take });
                }
                Report(w, p, report);
                Report(w, q, report);
                w.Push(q, 2541, ArmyHandlers.ArmyStatusOf(w, q));
                if (won)
                {
                    FinanceInfoPush lost = new FinanceInfoPush();
                    lost.finance.AddRange(World.Finance(q));
                    w.Push(q, 2516, lost);
                }
            }
            else if (field != null && field.uid == 0)
            {
                // The troops stay and gather (state Collect) what they carry, at the level's speed per hour.
                int walk = m.Info.need, take = Math.Min(Carry(w, p, m.Army), field.current);
                field.collectSpeed = Math.Max(1, w.LevelRow(p).Int(new[] { "goldSpeed", "woodSpeed", "stoneSpeed", "ironSpeed", "diamondSpeed" }[field.type - 1]));
                field.uid = p.Uid;
                field.gid = p.AllianceId;
                field.nickname = p.NameBytes;
                field.soldier.AddRange(m.Army.Select(x => new Soldier { soldier_id = x.armyType, soldier_num = x.armyNum }));
                m.Info.type = Collect;
                m.Info.need = Math.Max(1, (int)Math.Ceiling(take * 3600 / field.collectSpeed));
                m.End = w.Now + m.Info.need;
                m.Timer = w.At(m.End, () => Gathered(w, m, field, walk));
                PushField(w, field, 1);
                w.Push(p, 2521, new MarchInfoPush { result = World.Ok(), info = InfoNow(w, m) });
                return;
            }
            Return(w, m, m.Info.need);
        }

        /// <summary>The property a field gives: types 1-4 gold..iron (101-104), 5 diamonds (100).</summary>
        static int PropertyOf(MapResource field) { return field.type == 5 ? 100 : 100 + field.type; }

        /// <summary>A field being gathered tells how long the gathering has gone on and how long it has left.</summary>
        static MapResource FieldNow(World w, MapResource f)
        {
            March m = w.Marches.Values.FirstOrDefault(x => x.TargetMid == f.mid && x.Info.type == Collect);
            f.has_collect_time = m == null ? 0 : w.Now - (m.End - m.Info.need);
            f.endTime = m == null ? 0 : Math.Max(0, m.End - w.Now);
            return f;
        }

        static void PushField(World w, MapResource field, int type)
        {
            foreach (PlayerState o in w.ByUid.Values.ToList()) w.Push(o, 2560, new MapResourcePush { result = World.Ok(), type = type, mresource = FieldNow(w, field) });
        }

        /// <summary>The gathering ends (in time, or called back): what was gathered goes home with a report; the field is free again.</summary>
        static void Gathered(World w, March m, MapResource field, int walk)
        {
            PlayerState p = w.ByUid[m.Info.attacker];
            int gone = m.Info.need - Math.Max(0, m.End - w.Now);
            int property = PropertyOf(field);
            int take = Math.Min(Math.Min(Carry(w, p, m.Army), field.current), (int)Math.Ceiling(gone * field.collectSpeed / 3600));
            field.current -= take;
            m.Loot[property] = take;
            if (field.type <= 4) MiscHandlers.Did(w, p, eTaskSkip.MapGold + (field.type - 1));
            Report(w, p, new WarReport
            {
                key = w.NewId("w"), fightResult = true, attacker = w.WarPlayerOf(p), defencer = w.WarPlayerOf(p), drawReward = 1, warTime = w.Now, type = 2,
                resource_type = property, resource_num = take, resource_level = field.level, carry_num = m.Army.Sum(x => x.armyNum), is_read = false,
            });
            field.uid = 0;
            field.gid = "";
            field.nickname = null;
            field.collectSpeed = 0;
            field.soldier.Clear();
            m.Info.type = Back;
            if (field.current <= 0) w.Fields.Remove(field);
            PushField(w, field, field.current <= 0 ? 2 : 1);
            Return(w, m, walk);
        }

        /// <summary>The raid a new lord starts after (Bob came with 5 warriors and won); the defender is given diamonds to claim.</summary>
        public static WarReport Raid(World w, PlayerState raider, PlayerState p)
        {
            BattleSoldier raid = new BattleSoldier { armyType = (int)eArmyType.Warrior, armyID = raider.Tech[(int)eArmyType.Warrior], armyNum = 5 };
            WarReport report = new WarReport
            {
                key = w.NewId("w"), fightResult = true, attacker = w.WarPlayerOf(raider), attackerBattle = Attack(w, raider, new[] { raid }), defencer = w.WarPlayerOf(p),
                defencerBattle = 0, cost = new ResourceData(), add = new ResourceData(), drawReward = 0, warTime = w.Now, type = 1, is_read = false,
            };
            report.attackerArmy.AddRange(Status(new[] { raid }));
            report.add.finance.Add(new FinanceInfo { type = 100, value = 50 });
            return report;
        }

        /// <summary>What a scout saw: for the scout (is_spy) the target's resources, towers and arrows; for the scouted, who came.</summary>
        static SpyInfo Spy(World w, PlayerState owner, PlayerState other, MapResource field, bool isSpy)
        {
            if (other == null && field == null) return null;
            SpyInfo spy = new SpyInfo { spy_id = w.NewId("s"), time = w.Now, is_spy = isSpy, success = true, type = other != null ? 1 : 2, nickname = other?.NameBytes, protect = 100 - Share };
            if (!isSpy) return spy;
            if (other == null)
            {
                spy.res_type = field.type;
                spy.total.Add(new FinanceInfo { type = PropertyOf(field), value = field.current });
                return spy;
            }
            foreach (int type in new[] { 101, 102, 103, 104 })
            {
                spy.total.Add(new FinanceInfo { type = type, value = other.Get(type) });
                spy.loot.Add(new FinanceInfo { type = type, value = other.Get(type) });   // the client shows the part past protect
            }
            spy.towers.AddRange(other.Areas.Values.Where(b => b / 100 == (int)eBuildingType.Tower));
            spy.bolt_level = w.LevelOf(other, (int)eBuildingType.Arsenal);
            spy.bolt = other.Bolts;
            spy.bolt_limit = w.BoltLimit(other);
            return spy;
        }

        /// <summary>The march turns home (need seconds); when home its troops, wounded and loot come back (pushes 2521, 2541, 2516).</summary>
        static void Return(World w, March m, int need)
        {
            PlayerState p = w.ByUid[m.Info.attacker];
            Position home = new Position { x = p.X, y = p.Y };
            // The client reads a returning march as going from end (the target, or where it turned) to start (the castle).
            m.Info.start = home;
            m.Info.type = Back;
            m.Info.need = need;
            m.End = w.Now + need;
            if (m.Timer != null) m.Timer.Cancelled = true;
            m.Timer = w.At(m.End, () => Home(w, m));
            w.Push(p, 2521, new MarchInfoPush { result = World.Ok(), info = InfoNow(w, m) });
        }

        static void Home(World w, March m)
        {
            PlayerState p = w.ByUid[m.Info.attacker];
            w.Marches.Remove(m.Info.gfbID);
            foreach (BattleSoldier x in m.Army) World.Gain(p.Soldiers, x.armyType, x.armyNum);
            foreach (var h in m.Hurt) World.Gain(p.Hurt, h.Key, h.Value);
            foreach (var loot in m.Loot) p.Add(loot.Key, loot.Value);
            m.Info.type = 0;
            w.Push(p, 2521, new MarchInfoPush { result = World.Ok(), info = InfoNow(w, m) });
            w.Push(p, 2541, ArmyHandlers.ArmyStatusOf(w, p));
            if (m.Loot.Values.Any(v => v > 0))
            {
                FinanceInfoPush push = new FinanceInfoPush();
                push.finance.AddRange(World.Finance(p));
                w.Push(p, 2516, push);
            }
        }

        static March Own(Session s, string gfbID, int phase)
        {
            return s.World.Marches.TryGetValue(gfbID ?? "", out March m) && m.Info.attacker == s.P.Uid && m.Info.type == phase ? m : null;
        }

        /// <summary>Speeds a march (or its way home) by worldMapSpeedUpTimes for addSpeedPrice diamonds.</summary>
        static March Accelerate(Session s, string gfbID, int phase, out ResourceData cost, out Result result)
        {
            World w = s.World;
            var before = World.Snap(s.P);
            March m = Own(s, gfbID, phase);
            result = m == null ? World.Err(2504, 2) : !w.PayDiamonds(s.P, w.Cfg.IntParam("addSpeedPrice")) ? World.Err(2504, 1) : World.Ok();
            if (result.no == 0)
            {
                m.End = w.Now + (m.End - w.Now) / Math.Max(1, w.Cfg.IntParam("worldMapSpeedUpTimes"));
                m.Info.times++;
                m.Timer.Cancelled = true;
                m.Timer = w.At(m.End, phase == Battle ? (Action)(() => Arrive(w, m)) : () => Home(w, m));
            }
            cost = World.Losses(s.P, before);
            return m;
        }

        [Msg(2504)]
        static ProtoBuf.IExtensible AccMarch(Session s, AccMarch r)
        {
            March m = Accelerate(s, r.gfbID, Battle, out ResourceData cost, out Result result);
            return new AccMarchRes { result = result, cost = cost, info = m == null ? null : InfoNow(s.World, m) };
        }

        [Msg(2508)]
        static ProtoBuf.IExtensible AccCallBack(Session s, AccCallBackMarch r)
        {
            March m = Accelerate(s, r.gfbID, Back, out ResourceData cost, out Result result);
            return new AccCallBackMarchRes { result = result, cost = cost, info = m == null ? null : InfoNow(s.World, m) };
        }

        /// <summary>2506: a march on its way out turns back; the way home takes as long as it has gone.</summary>
        [Msg(2506)]
        static ProtoBuf.IExtensible CallBack(Session s, CallBackMarch r)
        {
            World w = s.World;
            March m = Own(s, r.gfbID, Battle), gathering = Own(s, r.gfbID, Collect);
            if (gathering != null)
            {
                // Troops called back from a field bring what they have gathered; the way home is the way out.
                gathering.Timer.Cancelled = true;
                Gathered(w, gathering, w.Fields.First(f => f.mid == gathering.TargetMid), MathUtil.BattleTime(gathering.Info.start.x, gathering.Info.start.y,
                    gathering.Info.end.x, gathering.Info.end.y, gathering.Army.Min(x => w.Cfg.Army[s.P.Tech[x.armyType]].Int("speed"))));
                return new CallBackMarchRes { result = World.Ok(), cost = new ResourceData(), info = InfoNow(w, gathering) };
            }
            if (m == null) return new CallBackMarchRes { result = World.Err(2506, 2), cost = new ResourceData() };
            int gone = m.Info.need - Math.Max(0, m.End - w.Now);
            float part = m.Info.need > 0 ? gone / (float)m.Info.need : 1f;
            m.Info.end = new Position { x = m.Info.start.x + (int)Math.Round((m.Info.end.x - m.Info.start.x) * part), y = m.Info.start.y + (int)Math.Round((m.Info.end.y - m.Info.start.y) * part) };
            Return(w, m, Math.Max(1, gone));
            return new CallBackMarchRes { result = World.Ok(), cost = new ResourceData(), info = InfoNow(w, m) };
        }

        [Msg(2512)]
        static ProtoBuf.IExtensible Lord(Session s, QueryLordInfo r)
        {
            if (!s.World.ByUid.TryGetValue(r.uid, out PlayerState lord)) return new QueryLordInfoRes { result = World.Err(2512, 2) };
            return new QueryLordInfoRes { result = World.Ok(), level = lord.Level, exp = lord.Exp, nickname = lord.NameBytes };
        }

        [Msg(2513)]
        static ProtoBuf.IExtensible Army(Session s, QueryArmyInfo r)
        {
            QueryArmyInfoRes res = new QueryArmyInfoRes { result = World.Ok() };
            if (s.World.Marches.TryGetValue(r.gfbID ?? "", out March m)) res.army.AddRange(m.Army);
            else res.result = World.Err(2513, 2);
            return res;
        }

        /// <summary>2540: the castle moves to a free cell (push 2520 to the others: off the old cell, onto the new).</summary>
        [Msg(2540)]
        static ProtoBuf.IExtensible Move(Session s, MoveCity r)
        {
            World w = s.World;
            PlayerState p = s.P;
            if (r.x < 0 || r.y < 0 || r.x >= World.MapSize || r.y >= World.MapSize || w.Taken(r.x, r.y)) return new MoveCityRes { result = World.Err(2540, 2) };
            MapUser old = w.MapUserOf(p);
            p.X = r.x;
            p.Y = r.y;
            foreach (PlayerState o in w.ByUid.Values.Where(o => o != p).ToList())
            {
                w.Push(o, 2520, new MapUserPush { result = World.Ok(), type = 2, muser = old });
                w.Push(o, 2520, new MapUserPush { result = World.Ok(), type = 1, muser = w.MapUserOf(p) });
            }
            return new MoveCityRes { result = World.Ok(), pos = new Position { x = p.X, y = p.Y } };
        }

        [Msg(2542)]
        static ProtoBuf.IExtensible Rebuild(Session s, RebuildCity r)
        {
            PlayerState p = s.P;
            if (!p.Exiled) return new RebuildCityRes { result = World.Err(2542, 2) };
            s.World.Place(p);
            return new RebuildCityRes { result = World.Ok(), pos = new Position { x = p.X, y = p.Y } };
        }

        [Msg(2550)]
        static ProtoBuf.IExtensible Spies(Session s, SpyInfoReq r)
        {
            SpyInfoRsp res = new SpyInfoRsp { result = World.Ok() };
            res.spys.AddRange(s.P.Spies);
            return res;
        }

        [Msg(2551)]
        static ProtoBuf.IExtensible ReadSpy(Session s, ReadSpyInfoReq r)
        {
            return new ReadSpyInfoRsp { result = s.P.Spies.Any(x => x.spy_id == r.spy_id) ? World.Ok() : World.Err(2551, 2), spy_id = r.spy_id };
        }

        [Msg(2552)]
        static ProtoBuf.IExtensible DelSpy(Session s, DelSpyInfoReq r)
        {
            return new DelSpyInfoRsp { result = s.P.Spies.RemoveAll(x => x.spy_id == r.spy_id) > 0 ? World.Ok() : World.Err(2552, 2), spy_id = r.spy_id };
        }

        [Msg(2503)]
        static ProtoBuf.IExtensible Situation(Session s, WarSituation r)
        {
            WarSituationPush res = new WarSituationPush { result = World.Ok() };
            res.sit.AddRange(SituationOf(s.World, s.P));
            return res;
        }

        /// <summary>2509: all the player's war reports (push_type 0 replaces the client's list).</summary>
        [Msg(2509)]
        static ProtoBuf.IExtensible Reports(Session s, BattleResult r)
        {
            BattleResultPush res = new BattleResultPush { result = World.Ok(), push_type = 0 };
            res.report.AddRange(s.P.Reports);
            return res;
        }

        [Msg(2525)]
        static ProtoBuf.IExtensible DeleteReport(Session s, WarReportDel r)
        {
            return new WarReportDelRes { result = s.P.Reports.RemoveAll(x => x.key == r.key) > 0 ? World.Ok() : World.Err(2525, 2), key = r.key };
        }

        /// <summary>2526: a report is read and its reward (a defender's diamonds, if any) taken once.</summary>
        [Msg(2526)]
        static ProtoBuf.IExtensible DrawReport(Session s, DrawWarReport r)
        {
            PlayerState p = s.P;
            var before = World.Snap(p);
            WarReport report = p.Reports.FirstOrDefault(x => x.key == r.key);
            if (report == null) return new DrawWarReportRes { result = World.Err(2526, 2) };
            if (report.drawReward == 0 && report.defencer?.uid == p.Uid && report.add != null)
                foreach (FinanceInfo f in report.add.finance.Where(f => f.type == 100)) p.Add(100, f.value);
            report.drawReward = 1;
            report.is_read = true;
            return new DrawWarReportRes { result = World.Ok(), add = World.Gains(p, before), report = report };
        }
    }
}
