// Stand-in for the game's server: troops (training with its speed-up, cancel and collection, and push 1405 when a
// training ends), research of the next troop level (ArmyConfig upgradeTo) and the hospital.
using System;
using System.Collections.Generic;
using System.Linq;
using Dragon;

namespace StandIn
{
    static class ArmyHandlers
    {
        public static int Owned(PlayerState p) { return p.Soldiers.Values.Sum() + p.Hurt.Values.Sum() + p.Cured.Values.Sum(); }

        public static TrainStatus TrainStatusOf(World w, PlayerState p)
        {
            Job t = p.Train;
            return new TrainStatus { soldier_type = t?.Area ?? 0, num = t?.Num ?? 0, current = Owned(p), last = t?.Left(w) ?? 0, all = t == null ? 0 : t.End - t.Start };
        }

        public static HospitalStatus HospitalOf(World w, PlayerState p)
        {
            Job cure = p.AutoCure;
            HospitalStatus h = new HospitalStatus { autocure = new AutoCureInfo { soldier_id = cure?.Area ?? 0, last_time = cure?.Left(w) ?? 0 } };
            h.soldiers.AddRange(p.Hurt.Where(x => x.Value > 0).Select(x => new Soldier { soldier_id = x.Key, soldier_num = x.Value }));
            h.ctimes.AddRange(p.CureTimes.Select(x => new CureTimes { soldier_id = x.Key, times = x.Value }));
            h.autocures.AddRange(p.Cured.Where(x => x.Value > 0).Select(x => new Soldier { soldier_id = x.Key, soldier_num = x.Value }));
            return h;
        }

        /// <summary>How many one training takes: the castle's room (parameter 0) left, at most the tents' capacity.</summary>
        static int TrainCount(World w, PlayerState p)
        {
            int tents = 10 + p.Areas.Values.Where(b => b / 100 == (int)eBuildingType.Wigwam).Sum(b => (int)w.BuildingCfg(b).Floats("parameter")[0]);
            return Math.Min((int)w.CastleCfg(p).Floats("parameter")[0] - Owned(p), tents);
        }

        /// <summary>The idle troops, as the replies and pushes list them.</summary>
        public static IEnumerable<Soldier> SoldiersOf(PlayerState p) { return p.Soldiers.Select(x => new Soldier { soldier_id = x.Key, soldier_num = x.Value }); }

        /// <summary>Push 2541: the idle troops, the arrows and the battle power now.</summary>
        public static ArmyStatusPush ArmyStatusOf(World w, PlayerState p)
        {
            ArmyStatusPush army = new ArmyStatusPush { result = World.Ok(), bolt = new BoltStatus { current = p.Bolts, limit = w.BoltLimit(p) }, battle = w.Power(p) };
            army.soldiers.AddRange(SoldiersOf(p));
            return army;
        }

        /// <summary>The gold one soldier of that troop costs to train (its first trainCost entry; 0 without the troop).</summary>
        public static int UnitGold(World w, PlayerState p, int type)
        {
            int[] unit = p.Tech.TryGetValue(type, out int aid) ? w.Cfg.Army[aid].Lists("trainCost").FirstOrDefault() : null;
            return unit == null ? 0 : unit[2];
        }

        /// <summary>1401: train_type 1 at once for diamonds, 2 timed for gold (oper 1: the missing gold bought with diamonds).
        /// The reply's cost holds the new totals (ArmyDatabase applies it as totals).</summary>
        [Msg(1401)]
        static ProtoBuf.IExtensible Train(Session s, Training r)
        {
            World w = s.World;
            PlayerState p = s.P;
            var before = World.Snap(p);
            Row ground = w.BuildingOf(p, (int)eBuildingType.Training);
            Row cfg = p.Tech.TryGetValue(r.soldier_type, out int aid) ? w.Cfg.Army[aid] : null;
            int count = TrainCount(w, p);
            TrainingRes res = new TrainingRes { train_type = r.train_type, soldier_type = r.soldier_type };
            if (ground == null || cfg == null || count <= 0) { res.result = World.Err(1401, 2); return res; }
            if (r.train_type == 2 && p.Train != null) { res.result = World.Err(1401, 3); return res; }
            var cost = cfg.Lists("trainCost");
            int time = (int)Math.Ceiling(cfg.Int("trainTime") * count / ground.Floats("parameter")[0]);
            if (r.oper == 1) w.BuyLack(p, cost, count);
            if (!(r.train_type == 1 ? w.PayDiamonds(p, w.Immediate(p, time, cost, count)) : w.Pay(p, cost, count)))
            {
                p.Res = before;
                res.result = World.Err(1401, 1);
                return res;
            }
            res.result = World.Ok();
            res.train_num = count;
            if (r.train_type == 1)
            {
                World.Gain(p.Soldiers, r.soldier_type, count);
                World.Gain(p.Trained, r.soldier_type, count);
            }
            else
            {
                Job job = new Job { Area = r.soldier_type, Bid = aid, Num = count, Start = w.Now, End = w.Now + time };
                job.Done = () => w.Push(p, 1405, new CompleteTrainPush { result = World.Ok() });
                w.Schedule(job);
                p.Train = job;
                res.last_time = time;
            }
            MiscHandlers.Did(w, p, eTaskSkip.Training);
            res.cost = World.Totals(p);
            res.battle = w.Power(p);
            return res;
        }

        /// <summary>1402: speeds the training: acc_type 1 by the items' seconds, otherwise finished for diamonds.</summary>
        [Msg(1402)]
        static ProtoBuf.IExtensible Accelerate(Session s, AccTraining r)
        {
            World w = s.World;
            PlayerState p = s.P;
            Job job = p.Train;
            if (job == null || job.Left(w) == 0) return new AccTrainingRes { result = World.Err(1402, 2), cost = World.Totals(p) };
            Item left = null;
            if (r.acc_type == 1)
            {
                if ((left = w.SpeedUp(p, r.item, job)) == null) return new AccTrainingRes { result = World.Err(1402, 1), cost = World.Totals(p) };
            }
            else if (!w.PayDiamonds(p, w.Diamonds(p, job.Left(w)))) return new AccTrainingRes { result = World.Err(1402, 1), cost = World.Totals(p) };
            else job.End = w.Now;
            job.Timer.Cancelled = true;
            if (job.Left(w) > 0) w.Schedule(job);
            MiscHandlers.Did(w, p, eTaskSkip.AccArmy);
            return new AccTrainingRes { result = World.Ok(), last_time = job.Left(w), cost = World.Totals(p), battle = w.Power(p), item = left };
        }

        /// <summary>1403: stops the training and gives its gold back.</summary>
        [Msg(1403)]
        static ProtoBuf.IExtensible Cancel(Session s, CancelTraining r)
        {
            World w = s.World;
            PlayerState p = s.P;
            var before = World.Snap(p);
            if (p.Train == null || p.Train.Left(w) == 0) return new CancelTrainingRes { result = World.Err(1403, 2) };
            p.Train.Timer.Cancelled = true;
            foreach (int[] c in w.Cfg.Army[p.Train.Bid].Lists("trainCost").Where(c => c[0] == 1)) p.Add(c[1], c[2] * p.Train.Num);
            p.Train = null;
            return new CancelTrainingRes { result = World.Ok(), add = World.Gains(p, before) };
        }

        /// <summary>1404: collects the trained soldiers once their time is over.</summary>
        [Msg(1404)]
        static ProtoBuf.IExtensible Collect(Session s, RecvSoldier r)
        {
            World w = s.World;
            PlayerState p = s.P;
            Job job = p.Train;
            if (job == null || job.Left(w) > 0) return new RecvSoldierRes { result = World.Err(1404, 2), soldier = new Soldier() };
            p.Train = null;
            World.Gain(p.Soldiers, job.Area, job.Num);
            World.Gain(p.Trained, job.Area, job.Num);
            MiscHandlers.PushTasks(w, p);
            return new RecvSoldierRes { result = World.Ok(), soldier = new Soldier { soldier_id = job.Area, soldier_num = job.Num }, battle = w.Power(p) };
        }

        /// <summary>1501: research of a troop's next level: oper 1 at once for diamonds, 2 timed for its upgradeCost.</summary>
        [Msg(1501)]
        static ProtoBuf.IExtensible Research(Session s, TechnologyUp r)
        {
            World w = s.World;
            PlayerState p = s.P;
            var before = World.Snap(p);
            Row next = p.Tech.TryGetValue(r.armyType, out int aid) ? w.Cfg.Army.Get(w.Cfg.Army[aid].Int("upgradeTo")) : null;
            TechnologyUpRes res = new TechnologyUpRes { oper = r.oper, armyID = aid };
            // ctl 1 (both gold paths of the research screen, the one after BuyLackPropertyView too): what is missing is bought with diamonds.
            if (next != null && r.oper == 2 && r.ctl == 1 && p.Research == null) w.BuyLack(p, next.Lists("upgradeCost"));
            if (next == null) res.result = World.Err(1501, 2);
            else if (r.oper == 2 && p.Research != null) res.result = World.Err(1501, 3);
            else if (!(r.oper == 1 ? w.PayDiamonds(p, w.Immediate(p, next.Int("upgradeTime"), next.Lists("upgradeCost"))) : w.Pay(p, next.Lists("upgradeCost"))))
                res.result = World.Err(1501, 1);
            else
            {
                res.result = World.Ok();
                res.armyID = next.Int("id");
                if (r.oper == 1) Researched(w, p, r.armyType, res.armyID);
                else
                {
                    Job job = new Job { Area = r.armyType, Bid = res.armyID, Start = w.Now, End = w.Now + next.Int("upgradeTime") };
                    job.Done = () => { if (p.Research == job) { p.Research = null; Researched(w, p, job.Area, job.Bid); } };
                    w.Schedule(job);
                    p.Research = job;
                    res.last_time = next.Int("upgradeTime");
                }
            }
            res.add = World.Gains(p, before);
            res.cost = World.Losses(p, before);
            res.level = p.Level;
            res.exp = p.Exp;
            res.battle = w.Power(p);
            return res;
        }

        static void Researched(World w, PlayerState p, int armyType, int armyID)
        {
            p.Tech[armyType] = armyID;
            w.GainExp(p, w.Cfg.Army[armyID].Int("exp"));
        }

        /// <summary>1502: speeds the running research by the items' seconds, or finishes it: free within the last 300 seconds,
        /// otherwise for diamonds.</summary>
        [Msg(1502)]
        static ProtoBuf.IExtensible AccelerateResearch(Session s, AccTechnologyUp r)
        {
            World w = s.World;
            PlayerState p = s.P;
            var before = World.Snap(p);
            Job job = p.Research;
            AccTechnologyUpRes res = new AccTechnologyUpRes { oper = r.oper, armyID = job?.Bid ?? 0 };
            if (job == null) res.result = World.Err(1502, 2);
            else if (r.item != null && (res.item = w.SpeedUp(p, r.item, job)) == null) res.result = World.Err(1502, 1);
            else if (r.item != null && job.Left(w) > 0) { res.result = World.Ok(); res.last_time = job.Left(w); }
            else if (r.item == null && job.Left(w) > 300 && !w.PayDiamonds(p, w.Diamonds(p, job.Left(w)))) res.result = World.Err(1502, 1);
            else
            {
                res.result = World.Ok();
                job.Timer.Cancelled = true;
                p.Research = null;
                Researched(w, p, job.Area, job.Bid);
                MiscHandlers.Did(w, p, eTaskSkip.AccTechnology);
            }
            res.add = World.Gains(p, before);
            res.cost = World.Losses(p, before);
            res.level = p.Level;
            res.exp = p.Exp;
            res.battle = w.Power(p);
            return res;
        }

        /// <summary>1503: stops the research and gives its cost back.</summary>
        [Msg(1503)]
        static ProtoBuf.IExtensible CancelResearch(Session s, CancelUpdate r)
        {
            World w = s.World;
            PlayerState p = s.P;
            var before = World.Snap(p);
            if (p.Research == null) return new CancelUpdateRes { result = World.Err(1503, 2) };
            p.Research.Timer.Cancelled = true;
            w.Give(p, w.Cfg.Army[p.Research.Bid].Lists("upgradeCost"));
            p.Research = null;
            return new CancelUpdateRes { result = World.Ok(), add = World.Gains(p, before) };
        }

        [Msg(1901)]
        static ProtoBuf.IExtensible Hospital(Session s, HospitalReq r)
        {
            AutoCure(s.World, s.P);
            return new HospitalRes { result = World.Ok(), hospital = HospitalOf(s.World, s.P) };
        }

        /// <summary>A hospital heals by itself one wounded soldier at a time, in its troop's trainTime, the lowest troop
        /// type first; the healed wait to be collected (1904), and each one is told with push 1905.</summary>
        public static void AutoCure(World w, PlayerState p)
        {
            int type = p.Hurt.Where(h => h.Value > 0).Select(h => h.Key).DefaultIfEmpty(0).Min();
            if (p.AutoCure != null || type == 0 || w.BuildingOf(p, (int)eBuildingType.Hospital) == null) return;
            Job job = new Job { Area = type, Start = w.Now, End = w.Now + w.Cfg.Army[p.Tech[type]].Int("trainTime") };
            job.Done = () =>
            {
                if (p.AutoCure != job) return;
                p.AutoCure = null;
                if (p.Hurt.TryGetValue(type, out int n) && n > 0)
                {
                    p.Hurt[type] = n - 1;
                    World.Gain(p.Cured, type, 1);
                }
                AutoCure(w, p);
                w.Push(p, 1905, new AutoCurePush { result = World.Ok(), status = HospitalOf(w, p) });
            };
            w.Schedule(job);
            p.AutoCure = job;
        }

        /// <summary>Gold to heal num wounded: their train cost times num, times (5 + cures today, at most 30) / 10.</summary>
        static int CureGold(World w, PlayerState p, int type, int num)
        {
            return UnitGold(w, p, type) * num * Math.Min(5 + (p.CureTimes.TryGetValue(type, out int t) ? t : 0), 30) / 10;
        }

        static bool Heal(World w, PlayerState p, int type, int num, bool diamonds)
        {
            int gold = CureGold(w, p, type, num);
            if (!w.PayGold(p, gold, diamonds)) return false;
            p.Hurt[type] -= num;
            World.Gain(p.Soldiers, type, num);
            World.Gain(p.CureTimes, type, 1);
            MiscHandlers.Did(w, p, eTaskSkip.Hospital);
            return true;
        }

        /// <summary>1902: heals wounded of one troop for gold (oper 1: its price in diamonds); cost carries the new totals.</summary>
        [Msg(1902)]
        static ProtoBuf.IExtensible Cure(Session s, CureSoldier r)
        {
            World w = s.World;
            PlayerState p = s.P;
            Soldier sd = r.soldier ?? new Soldier();
            bool ok = sd.soldier_num > 0 && p.Hurt.TryGetValue(sd.soldier_id, out int hurt) && hurt >= sd.soldier_num && Heal(w, p, sd.soldier_id, sd.soldier_num, r.oper == 1);
            return new CureSoldierRes { result = ok ? World.Ok() : World.Err(1902, 1), soldier = sd, cost = World.Totals(p), status = HospitalOf(w, p), battle = w.Power(p), oper = r.oper };
        }

        [Msg(1903)]
        static ProtoBuf.IExtensible CureAll(Session s, CureAllSoldier r)
        {
            World w = s.World;
            PlayerState p = s.P;
            var before = World.Snap(p);
            CureAllSoldierRes res = new CureAllSoldierRes { result = World.Ok() };
            foreach (var h in p.Hurt.Where(h => h.Value > 0).ToList())
            {
                if (!Heal(w, p, h.Key, h.Value, false))
                {
                    p.Res = before;
                    return new CureAllSoldierRes { result = World.Err(1903, 1), cost = World.Totals(p), status = HospitalOf(w, p), battle = w.Power(p) };
                }
                res.soldiers.Add(new Soldier { soldier_id = h.Key, soldier_num = h.Value });
            }
            res.cost = World.Totals(p);
            res.status = HospitalOf(w, p);
            res.battle = w.Power(p);
            return res;
        }

        /// <summary>1904: the healed soldiers return to the idle troops.</summary>
        [Msg(1904)]
        static ProtoBuf.IExtensible DrawCured(Session s, DrawCureSoldier r)
        {
            World w = s.World;
            PlayerState p = s.P;
            DrawCureSoldierRes res = new DrawCureSoldierRes { result = World.Ok() };
            foreach (var c in p.Cured.Where(c => c.Value > 0).ToList())
            {
                World.Gain(p.Soldiers, c.Key, c.Value);
                res.soldiers.Add(new Soldier { soldier_id = c.Key, soldier_num = c.Value });
            }
            p.Cured.Clear();
            res.status = HospitalOf(w, p);
            res.battle = w.Power(p);
            return res;
        }
    }
}
