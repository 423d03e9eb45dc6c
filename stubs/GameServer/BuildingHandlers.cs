// Stand-in for the game's server: the city's requests (build, upgrade, demolish and their speed-ups, item use and
// cancels; moving buildings; harvesting resource plots; items, shop, quick buy, wishes; arrows, fire and the wall)
// and the build-complete push 1104 when a build's time ends.
using System;
using System.Collections.Generic;
using System.Linq;
using Dragon;

namespace StandIn
{
    static class BuildingHandlers
    {
        /// <summary>1102: one BuildRequestCommand on an area; costs from BuildingConfig, times in seconds.</summary>
        [Msg(1102)]
        static ProtoBuf.IExtensible Build(Session s, Building r)
        {
            World w = s.World;
            PlayerState p = s.P;
            var before = World.Snap(p);
            BuildRequestCommand cmd = (BuildRequestCommand)r.option;
            int area = r.areaID, bid = p.Areas.TryGetValue(area, out int b) ? b : 0;
            Row cfg = bid > 0 ? w.BuildingCfg(bid) : null;
            Row next = cmd == BuildRequestCommand.Build || cmd == BuildRequestCommand.BuildImmediate
                ? w.BuildingCfg(r.btype * 100 + 1) : w.BuildingCfg(cfg?.Int("upgradeTo") ?? 0);
            Job job = p.Build != null && p.Build.Area == area ? p.Build : null;
            BuildingRes res = new BuildingRes { result = World.Ok(), option = r.option, areaID = area };
            int err = 0;
            // BuyLackPropertyView: what the player lacks of the cost (the item, if sent, else the shortfall of
            // the building's expend) is bought with diamonds before the build.
            if (r.cost == (int)eBUildingReferrenceType.Building && next != null && (cmd == BuildRequestCommand.Build || cmd == BuildRequestCommand.LevelUp))
            {
                List<int[]> lack = r.item != null ? new List<int[]> { new[] { r.item.item_id, r.item.item_num } }
                    : next.Lists("buildingExpend").Where(e => e[0] == 1 && p.Get(e[1]) < e[2]).Select(e => new[] { e[1], e[2] - p.Get(e[1]) }).ToList();
                if (w.PayDiamonds(p, lack.Sum(l => w.ResDiamonds(p, l[0], l[1])))) foreach (int[] l in lack) p.Add(l[0], l[1]);
                else err = 1;
            }
            if (err == 0)
                switch (cmd)
                {
                    case BuildRequestCommand.Build:
                    case BuildRequestCommand.BuildImmediate:
                        if (next == null || bid > 0 || !w.Cfg.Grid.ContainsKey(area)) err = 2;
                        else if (cmd == BuildRequestCommand.Build && p.Build != null) err = 3;
                        else if (!(cmd == BuildRequestCommand.Build ? w.Pay(p, next.Lists("buildingExpend"))
                            : w.PayDiamonds(p, w.Immediate(p, next.Int("time"), next.Lists("buildingExpend"))))) err = 1;
                        else
                        {
                            bid = next.Int("id");
                            p.Areas[area] = bid;
                            if (w.IsResourcePlot(bid)) { p.Stored[area] = 0; p.Since[area] = w.Now; }
                            if (cmd == BuildRequestCommand.Build) res.free = Start(w, p, area, bid, 1, next.Int("time"));
                            else Finished(w, p, 1, bid);
                        }
                        break;
                    case BuildRequestCommand.LevelUp:
                    case BuildRequestCommand.LevelUpImmediate:
                        if (next == null) err = 2;
                        else if (cmd == BuildRequestCommand.LevelUp && p.Build != null) err = 3;
                        else if (!(cmd == BuildRequestCommand.LevelUp ? w.Pay(p, next.Lists("buildingExpend"))
                            : w.PayDiamonds(p, w.Immediate(p, next.Int("time"), next.Lists("buildingExpend"))))) err = 1;
                        else if (cmd == BuildRequestCommand.LevelUp) res.free = Start(w, p, area, next.Int("id"), 2, next.Int("time"));
                        else
                        {
                            Upgrade(w, p, area, next.Int("id"));
                            bid = next.Int("id");
                            Finished(w, p, 2, bid);
                        }
                        break;
                    case BuildRequestCommand.Destroy:
                        if (cfg == null || cfg.Int("isRemove") == 0) err = 2;
                        else if (p.Build != null) err = 3;
                        else res.free = Start(w, p, area, bid, 3, cfg.Int("time") / 2);
                        break;
                    case BuildRequestCommand.BuildSpeed:
                    case BuildRequestCommand.LevelUpSpeed:
                    case BuildRequestCommand.DestroySpeed:
                        int type = cmd == BuildRequestCommand.BuildSpeed ? 1 : cmd == BuildRequestCommand.LevelUpSpeed ? 2 : 3;
                        if (job == null || job.Type != type) err = 2;
                        else if (job.Left(w) > 300 && !w.PayDiamonds(p, w.Diamonds(p, job.Left(w)))) err = 1;
                        else
                        {
                            bid = job.Bid;
                            Complete(w, p, false);
                            MiscHandlers.Did(w, p, eTaskSkip.AccBuild);
                        }
                        break;
                    case BuildRequestCommand.BuildItem:
                    case BuildRequestCommand.LevelUpItem:
                    case BuildRequestCommand.DestroyItem:
                        Row item = r.item == null ? null : w.Cfg.Item.Get(r.item.item_id);
                        if (job == null || item == null || item.Int("type") != 1) err = 2;   // type 1: speed-up items
                        else if ((res.item = w.SpeedUp(p, r.item, job)) == null) err = 1;
                        else res.free = new UpdateBuilding { areaID = area, bid = job.Bid, lastTime = job.Left(w), type = job.Type };
                        break;
                    case BuildRequestCommand.CancleBuild:
                    case BuildRequestCommand.CancleLevelUp:
                    case BuildRequestCommand.CancleDestroy:
                        int kind = cmd == BuildRequestCommand.CancleBuild ? 1 : cmd == BuildRequestCommand.CancleLevelUp ? 2 : 3;
                        if (job == null || job.Type != kind) err = 2;
                        else
                        {
                            job.Timer.Cancelled = true;
                            p.Build = null;
                            if (kind != 3) w.Give(p, w.BuildingCfg(job.Bid).Lists("buildingExpend"));
                            if (kind == 1) { p.Areas.Remove(area); bid = 0; }
                        }
                        break;
                    default:
                        err = 2;
                        break;
                }
            if (err != 0)
            {
                p.Res = before;
                return new BuildingRes { result = World.Err(1102, err), option = r.option, areaID = area };
            }
            res.bid = bid;
            res.resource = w.PlotInfo(p, area);
            res.add = World.Gains(p, before);
            res.cost = World.Losses(p, before);
            res.level = p.Level;
            res.exp = p.Exp;
            res.battle = w.Power(p);
            return res;
        }

        /// <summary>Starts the one build queue; when its time ends the job completes and 1104 is pushed.</summary>
        static UpdateBuilding Start(World w, PlayerState p, int area, int bid, int type, int seconds)
        {
            Job job = new Job { Area = area, Bid = bid, Type = type, Start = w.Now, End = w.Now + seconds };
            job.Done = () => { if (p.Build == job) Complete(w, p, true); };
            w.Schedule(job);
            p.Build = job;
            return new UpdateBuilding { areaID = area, bid = bid, lastTime = seconds, type = type };
        }

        static void Upgrade(World w, PlayerState p, int area, int bid)
        {
            int wall = w.WallMax(p);
            w.SettlePlot(p, area);
            p.Areas[area] = bid;
            if (bid / 100 == (int)eBuildingType.Castle) p.WallValue += w.WallMax(p) - wall;
        }

        /// <summary>The running build job ends: the building is built, upgraded or gone.</summary>
        static void Complete(World w, PlayerState p, bool push)
        {
            Job job = p.Build;
            p.Build = null;
            job.Timer.Cancelled = true;
            if (job.Type == 2) Upgrade(w, p, job.Area, job.Bid);
            if (job.Type == 3)
            {
                p.Areas.Remove(job.Area);
                p.Stored.Remove(job.Area);
                p.Since.Remove(job.Area);
            }
            if (push)
                w.Push(p, 1104, new CopmleteBuildPush
                {
                    result = World.Ok(), oper = job.Type, areaID = job.Area, bid = job.Type == 3 ? 0 : job.Bid,
                    resource = w.PlotInfo(p, job.Area), level = p.Level, exp = p.Exp, battle_balue = w.Power(p), current = World.Totals(p),
                });
            Finished(w, p, job.Type, job.Bid);
        }

        /// <summary>A build (type 1), upgrade (2) or demolition (3) is done, at its time or at once: a building built counts
        /// for the achievements, an arsenal built or raised holds more arrows (the army status push carries the new limit).</summary>
        static void Finished(World w, PlayerState p, int type, int bid)
        {
            if (type == 1) p.Built++;
            if (type != 3 && bid / 100 == (int)eBuildingType.Arsenal) w.Push(p, 2541, ArmyHandlers.ArmyStatusOf(w, p));
            MiscHandlers.PushTasks(w, p);
        }

        /// <summary>1105: two plots swap their buildings.</summary>
        [Msg(1105)]
        static ProtoBuf.IExtensible Exchange(Session s, BuildExchange r)
        {
            World w = s.World;
            PlayerState p = s.P;
            if (!w.Cfg.Grid.ContainsKey(r.srcID) || !w.Cfg.Grid.ContainsKey(r.tarID) || w.Cfg.Grid[r.srcID].Int("gridType") != w.Cfg.Grid[r.tarID].Int("gridType"))
                return new BuildExchangeRes { result = World.Err(1105, 2), cost = new ResourceData() };
            foreach (var d in new[] { p.Areas, p.Stored, p.Since, p.Boost })
            {
                bool hs = d.TryGetValue(r.srcID, out int vs), ht = d.TryGetValue(r.tarID, out int vt);
                d.Remove(r.srcID); d.Remove(r.tarID);
                if (hs) d[r.tarID] = vs;
                if (ht) d[r.srcID] = vt;
            }
            if (p.Build != null) p.Build.Area = p.Build.Area == r.srcID ? r.tarID : p.Build.Area == r.tarID ? r.srcID : p.Build.Area;
            return new BuildExchangeRes { result = World.Ok(), cost = new ResourceData() };
        }

        /// <summary>1201: takes what a resource plot made into the player's resources.</summary>
        [Msg(1201)]
        static ProtoBuf.IExtensible Draw(Session s, DrawResource r)
        {
            World w = s.World;
            PlayerState p = s.P;
            var before = World.Snap(p);
            if (!p.Areas.TryGetValue(r.areaID, out int bid) || !w.IsResourcePlot(bid) || p.Build?.Area == r.areaID)
                return new DrawResourceRes { result = World.Err(1201, 2), add = new ResourceData() };
            int output = w.BuildingCfg(bid).Int("output"), amount = w.ResCurrent(p, r.areaID);
            p.Add(output, amount);
            if (amount > 0) MiscHandlers.Did(w, p, eTaskSkip.IncreaseGold + (output - 101));
            p.Stored[r.areaID] = 0;
            p.Since[r.areaID] = w.Now;
            return new DrawResourceRes { result = World.Ok(), add = World.Gains(p, before), info = w.PlotInfo(p, r.areaID) };
        }

        /// <summary>1202: speeds a plot's output (an hour, or the item's seconds) for an item (acc_type 1) or diamonds (2 a level).</summary>
        [Msg(1202)]
        static ProtoBuf.IExtensible Accelerate(Session s, AccResource r)
        {
            World w = s.World;
            PlayerState p = s.P;
            var before = World.Snap(p);
            int seconds = 3600;
            if (!p.Areas.TryGetValue(r.areaID, out int bid) || !w.IsResourcePlot(bid))
                return new AccResourceRes { result = World.Err(1202, 2), cost = new ResourceData() };
            if (r.acc_type == 1)
            {
                Row item = r.item == null ? null : w.Cfg.Item.Get(r.item.item_id);
                if (item == null || !p.Items.TryGetValue(r.item.item_id, out int have) || have < 1)
                    return new AccResourceRes { result = World.Err(1202, 1), cost = new ResourceData() };
                p.Items[r.item.item_id] = have - 1;
                seconds = item.Int("parameter1");
            }
            else if (!w.PayDiamonds(p, 2 * w.BuildingCfg(bid).Int("level")))   // the price BuildingView shows: two diamonds a level
                return new AccResourceRes { result = World.Err(1202, 1), cost = new ResourceData() };
            w.SettlePlot(p, r.areaID);
            p.Boost[r.areaID] = Math.Max(w.Now, p.Boost.TryGetValue(r.areaID, out int end) ? end : 0) + seconds;
            return new AccResourceRes { result = World.Ok(), cost = World.Losses(p, before), info = w.PlotInfo(p, r.areaID) };
        }

        static Item ItemNow(PlayerState p, int id) { return new Item { item_id = id, item_num = p.Items.TryGetValue(id, out int n) ? n : 0 }; }

        /// <summary>1301: uses items; each gives its ItemConfig drop ([kind, id, count] entries).</summary>
        [Msg(1301)]
        static ProtoBuf.IExtensible UseItem(Session s, ItemsUse r)
        {
            World w = s.World;
            PlayerState p = s.P;
            var before = World.Snap(p);
            int num = Math.Max(1, r.item?.item_num ?? 0);
            Row cfg = r.item == null ? null : w.Cfg.Item.Get(r.item.item_id);
            if (cfg == null || !p.Items.TryGetValue(cfg.Int("id"), out int have) || have < num) return new ItemsUseRes { result = World.Err(1301, 1) };
            p.Items[cfg.Int("id")] = have - num;
            for (int i = 0; i < num; i++) w.Give(p, cfg.Lists("drop"));
            return new ItemsUseRes { result = World.Ok(), item = ItemNow(p, cfg.Int("id")), add = World.Gains(p, before) };
        }

        /// <summary>1302: makes num of item cid from the material whose parameter1 names it, parameter3 of it each.</summary>
        [Msg(1302)]
        static ProtoBuf.IExtensible Combine(Session s, ItemCombine r)
        {
            World w = s.World;
            PlayerState p = s.P;
            int num = Math.Max(1, r.num);
            Row material = w.Cfg.Item.Values.FirstOrDefault(m => m.Int("parameter1") == r.cid && m.Int("parameter3") > 0 && w.Cfg.Item.ContainsKey(r.cid));
            if (material == null) return new ItemCombineRes { result = World.Err(1302, 2) };
            int id = material.Int("id"), need = material.Int("parameter3") * num;
            if (!p.Items.TryGetValue(id, out int have) || have < need) return new ItemCombineRes { result = World.Err(1302, 1) };
            p.Items[id] = have - need;
            w.Give(p, new[] { new[] { 2, r.cid, num } });
            ItemCombineRes res = new ItemCombineRes { result = World.Ok() };
            res.items.Add(ItemNow(p, id));
            res.items.Add(ItemNow(p, r.cid));
            return res;
        }

        /// <summary>1701: buys num of a GoodsConfig row for its expend.</summary>
        [Msg(1701)]
        static ProtoBuf.IExtensible BuyGoods(Session s, BuyGoods r)
        {
            World w = s.World;
            PlayerState p = s.P;
            var before = World.Snap(p);
            Row goods = w.Cfg.Goods.Get(r.gid);
            int num = Math.Max(1, r.num);
            if (goods == null) return new BuyGoodsRes { result = World.Err(1701, 2) };
            if (!w.Pay(p, goods.Lists("expend"), num)) return new BuyGoodsRes { result = World.Err(1701, 1) };
            w.Give(p, new[] { new[] { 2, goods.Int("item"), num } });
            return new BuyGoodsRes { result = World.Ok(), item = ItemNow(p, goods.Int("item")), cost = World.Losses(p, before) };
        }

        /// <summary>1702: rtype 1 buys num of a property for diamonds, rtype 2 one of a goods row.</summary>
        [Msg(1702)]
        static ProtoBuf.IExtensible FasterBuy(Session s, FasterBuy r)
        {
            World w = s.World;
            PlayerState p = s.P;
            var before = World.Snap(p);
            Row goods = w.Cfg.Goods.Get(r.rid);
            bool ok = r.rtype == 1 ? r.rid >= 101 && r.rid <= 104 && r.num > 0 && w.PayDiamonds(p, w.ResDiamonds(p, r.rid, r.num))
                : goods != null && w.Pay(p, goods.Lists("expend"), Math.Max(1, r.num));
            if (!ok) return new FasterBuyRes { result = World.Err(1702, 1) };
            if (r.rtype == 1) p.Add(r.rid, r.num);
            else w.Give(p, new[] { new[] { 2, goods.Int("item"), Math.Max(1, r.num) } });
            return new FasterBuyRes { result = World.Ok(), add = World.Gains(p, before), cost = World.Losses(p, before) };
        }

        /// <summary>1601: a wish at the wish pool for a resource: free as often a day as the pool allows, then for diamonds.</summary>
        [Msg(1601)]
        static ProtoBuf.IExtensible Wish(Session s, Supplication r)
        {
            World w = s.World;
            PlayerState p = s.P;
            var before = World.Snap(p);
            Row pool = w.BuildingOf(p, (int)eBuildingType.Wish);
            FreeWishes(w, p);
            if (pool == null || r.rtype < 101 || r.rtype > 104) return new SupplicationRes { result = World.Err(1601, 2) };
            if (p.FreeWishes > 0) p.FreeWishes--;
            else if (w.PayDiamonds(p, w.Cfg.IntParam("wishPrice"))) p.PaidWishes++;
            else return new SupplicationRes { result = World.Err(1601, 1) };
            p.Add(r.rtype, 1000 * w.CastleCfg(p).Int("level"));
            MiscHandlers.Did(w, p, eTaskSkip.Wish);
            return new SupplicationRes { result = World.Ok(), free = p.FreeWishes, pay = new SuppTimes { times = p.PaidWishes, price = w.Cfg.IntParam("wishPrice") }, add = World.Gains(p, before), cost = World.Losses(p, before) };
        }

        /// <summary>The free wishes left today; on a new day, as many as the pool gives a day.</summary>
        public static int FreeWishes(World w, PlayerState p)
        {
            Row pool = w.BuildingOf(p, (int)eBuildingType.Wish);
            int day = w.Now / 86400;
            if (p.WishDay != day) { p.WishDay = day; p.FreeWishes = pool == null ? 0 : (int)pool.Floats("parameter")[0]; p.PaidWishes = 0; }
            return p.FreeWishes;
        }

        /// <summary>1801: arrows: oper 1 adds 100, otherwise fills up for gold (oper 2: the gold's price in diamonds).</summary>
        [Msg(1801)]
        static ProtoBuf.IExtensible AddBolt(Session s, AddBolt r)
        {
            World w = s.World;
            PlayerState p = s.P;
            var before = World.Snap(p);
            int limit = w.BoltLimit(p), lack = limit - p.Bolts;
            int gold = ArmyHandlers.UnitGold(w, p, (int)eArmyType.ChariotFire) * lack;
            bool ok = lack > 0 && (r.oper == 1 || w.PayGold(p, gold, r.oper == 2));
            if (!ok) return new AddBoltRes { result = World.Err(1801, lack > 0 ? 1 : 2), current = p.Bolts, limit = limit, oper = r.oper };
            p.Bolts = r.oper == 1 ? Math.Min(limit, p.Bolts + 100) : limit;
            MiscHandlers.Did(w, p, eTaskSkip.Arsenal);
            return new AddBoltRes { result = World.Ok(), current = p.Bolts, limit = limit, cost = World.Losses(p, before), oper = r.oper };
        }

        /// <summary>The wall now: a burning wall loses one defence a minute until its fire ends.</summary>
        public static WallStatus WallOf(World w, PlayerState p)
        {
            if (p.Burning)
            {
                int minutes = (Math.Min(w.Now, p.BurnEnd) - p.BurnFrom) / 60;
                p.WallValue = Math.Max(0, p.WallValue - minutes);
                p.BurnFrom += minutes * 60;
                p.Burning = w.Now < p.BurnEnd;
            }
            return new WallStatus { burning = p.Burning, wallValue = p.WallValue, modifyWall = Math.Max(0, p.WallReady - w.Now), last = p.Burning ? p.BurnEnd - w.Now : 0, perDown = p.Burning ? 1 : 0 };
        }

        /// <summary>2514: puts out the burning castle for outfirePrice diamonds; the reply's cost holds the new totals.</summary>
        [Msg(2514)]
        static ProtoBuf.IExtensible OutFire(Session s, OutFire r)
        {
            World w = s.World;
            PlayerState p = s.P;
            WallOf(w, p);
            if (!p.Burning) return new OutFireRes { result = World.Err(2514, 2), status = WallOf(w, p), cost = World.Totals(p) };
            if (!w.PayDiamonds(p, w.Cfg.IntParam("outfirePrice"))) return new OutFireRes { result = World.Err(2514, 1), status = WallOf(w, p), cost = World.Totals(p) };
            p.Burning = false;
            return new OutFireRes { result = World.Ok(), status = WallOf(w, p), cost = World.Totals(p) };
        }

        /// <summary>2515: repairs the wall by wallRepairValue, once every wallRepairTime seconds.</summary>
        [Msg(2515)]
        static ProtoBuf.IExtensible ModifyWall(Session s, ModifyWall r)
        {
            World w = s.World;
            PlayerState p = s.P;
            WallOf(w, p);
            if (p.WallReady > w.Now || p.WallValue >= w.WallMax(p)) return new ModifyWallRes { result = World.Err(2515, 2), status = WallOf(w, p) };
            p.WallValue = Math.Min(w.WallMax(p), p.WallValue + w.Cfg.IntParam("wallRepairValue"));
            p.WallReady = w.Now + w.Cfg.IntParam("wallRepairTime");
            return new ModifyWallRes { result = World.Ok(), status = WallOf(w, p) };
        }
    }
}
