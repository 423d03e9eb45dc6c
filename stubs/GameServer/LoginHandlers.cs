// Stand-in for the game's server: account and login requests (1001 account check/registration, 1002 game login with
// every database the client fills from it), the player's name and icon, the account binding requests and the debug
// command; the purchase confirmation (8888) gives the diamonds of the pack a paid store order names.
using System;
using System.Linq;
using Dragon;

namespace StandIn
{
    static class LoginHandlers
    {
        const int UnknownAccount = 2100101;

        /// <summary>1001: type eLoginType.SERVER checks the account, eRegisterType.GAMESERVER registers it.</summary>
        [Msg(1001)]
        static ProtoBuf.IExtensible AccountLogin(Session s, AccountLoginRequest r)
        {
            World w = s.World;
            AccountLoginResponse res = new AccountLoginResponse { type = r.type };
            PlayerState p;
            bool known = w.Accounts.TryGetValue(r.account ?? "", out p);
            if (r.type == (int)eRegisterType.GAMESERVER && !known && !string.IsNullOrEmpty(r.account))
                p = w.NewPlayer(r.account, r.password ?? "");
            else if (!known)
            {
                res.status = UnknownAccount;
                return res;
            }
            else if (p.Password != (r.password ?? ""))
            {
                res.status = World.Err(1001, 2).no;
                return res;
            }
            res.status = 0;
            res.openid = p.Openid;
            return res;
        }

        /// <summary>1002: the game login; the reply holds the player's whole state.</summary>
        [Msg(1002)]
        static ProtoBuf.IExtensible Login(Session s, LoginRequest r)
        {
            World w = s.World;
            PlayerState p;
            if (!w.ByOpenid.TryGetValue(r.openid ?? "", out p))
                return new LoginResponse { result = World.Err(1002, 1), baseInfo = new BaseInfo(), train_status = new TrainStatus(), tech_status = new TechnologyStatus(), bolt_status = new BoltStatus(), hospital_status = new HospitalStatus(), pos = new Position(), notify = new NotifyMessage(), wallStatus = new WallStatus(), guild = "" };
            if (p.Session != null && p.Session != s)
            {
                p.Session.Send(1005, new OtherLogin { result = World.Ok() });
                p.Session.P = null;
            }
            p.Session = s;
            s.P = p;
            if (!string.IsNullOrEmpty(r.language)) p.Language = r.language;
            // Friend requests that came while the player was away.
            foreach (long uid in p.FriendAsks)
                if (w.ByUid.TryGetValue(uid, out PlayerState q)) w.Push(p, 2404, new AddFriendRequest { info = BaseInfoOf(q) });
            return LoginReply(w, p);
        }

        static LoginResponse LoginReply(World w, PlayerState p)
        {
            AllianceState a = w.AllianceOf(p);
            LoginResponse res = new LoginResponse
            {
                result = World.Ok(),
                baseInfo = BaseInfoOf(p),
                tech_status = new TechnologyStatus { armyID = p.Research?.Bid ?? 0, last = p.Research?.Left(w) ?? 0 },
                train_status = ArmyHandlers.TrainStatusOf(w, p),
                bolt_status = new BoltStatus { current = p.Bolts, limit = w.BoltLimit(p) },
                hospital_status = ArmyHandlers.HospitalOf(w, p),
                task_score = p.Score,
                pos = new Position { x = p.X, y = p.Y },
                exile = p.Exiled ? 2 : 0,
                notify = new NotifyMessage(),
                wallStatus = BuildingHandlers.WallOf(w, p),
                floor = 0,
                guild = p.AllianceId,
                alliance_name = GameUtils.StringToBytes(a?.Name),
                alliance_flag = a?.Flag ?? 0,
                unread_war_report_num = (uint)p.Reports.Count(x => !x.is_read),
                alliance_help_num = (uint)(a == null ? 0 : AllianceHandlers.HelpsFor(w, p, a).Count),
                war_situation_num = (uint)MapHandlers.SituationOf(w, p).Count,
                invite_num = p.Invites.Count,
                msg_lock = p.MsgLock,
                spy_num = p.Spies.Count,
                praise = MiscHandlers.PraiseLeft(w, p),
            };
            res.finance.AddRange(World.Finance(p));
            foreach (var area in p.Areas.OrderBy(x => x.Key))
            {
                res.areas.Add(new CityArea { areaID = area.Key, buildingID = area.Value });
                ResourceInfo info = w.PlotInfo(p, area.Key);
                if (info != null) res.resources.Add(info);
                // The wish pool's data: its limit is the free wishes left today.
                if (area.Value / 100 == (int)eBuildingType.Wish) res.resources.Add(new ResourceInfo { areaID = area.Key, limit = BuildingHandlers.FreeWishes(w, p) });
            }
            if (p.Build != null)
                res.free = new UpdateBuilding { areaID = p.Build.Area, bid = p.Build.Bid, lastTime = p.Build.Left(w), type = p.Build.Type };
            res.items.AddRange(p.Items.Where(i => i.Value > 0).Select(i => new Item { item_id = i.Key, item_num = i.Value }));
            res.tech.AddRange(p.Tech.Select(t => new TechInfo { armyID = t.Value, armyType = t.Key }));
            res.soldiers.AddRange(ArmyHandlers.SoldiersOf(p));
            res.main_task.AddRange(MiscHandlers.MainTasks(w, p));
            res.daily.AddRange(MiscHandlers.DailyTasks(w, p));
            res.daily_score_status.AddRange(MiscHandlers.ScoreTasks(p));
            res.achievement.AddRange(MiscHandlers.Achievements(w, p));
            res.march.AddRange(w.Marches.Values.Where(m => m.Info.attacker == p.Uid).Select(m => MapHandlers.InfoNow(w, m)));
            if (a != null)
            {
                res.a_build_helps.AddRange(AllianceHandlers.OwnHelps(a, p, 1));
                res.a_tech_helps.AddRange(AllianceHandlers.OwnHelps(a, p, 2));
            }
            return res;
        }

        public static BaseInfo BaseInfoOf(PlayerState p)
        {
            return new BaseInfo { uid = p.Uid, nickname = p.NameBytes, level = p.Level, exp = p.Exp, icon = p.Icon, mflag = p.Mflag, language = GameUtils.StringToBytes(p.Language) };
        }

        /// <summary>1003: ready 0 only checks the name; otherwise renames (free the first time, then changeNamePrice diamonds).</summary>
        [Msg(1003)]
        static ProtoBuf.IExtensible ChangeName(Session s, NameRequest r)
        {
            World w = s.World;
            PlayerState p = s.P;
            string name = GameUtils.BytesToString(r.nickname).Trim();
            NameRes res = new NameRes { isfirst = r.isfirst, useItem = r.useItem, ready = r.ready, result = World.Ok() };
            if (name.Length == 0 || w.ByUid.Values.Any(q => q != p && q.Name == name))
                res.result = World.Err(1003, 1);
            else if (r.ready != 0)
            {
                var before = World.Snap(p);
                if (p.Mflag != 0 && !w.PayDiamonds(p, w.Cfg.IntParam("changeNamePrice")))
                    res.result = World.Err(1003, 2);
                else
                {
                    p.Name = name;
                    p.Mflag = 1;
                }
                res.cost = World.Losses(p, before);
            }
            return res;
        }

        /// <summary>1004: the new head icon; oper 1 uses an item (the item table has none for it), 2 costs changeIconPrice
        /// diamonds, the price ThaneChangeIconView shows.</summary>
        [Msg(1004)]
        static ProtoBuf.IExtensible ChangeIcon(Session s, ModifyIcon r)
        {
            var before = World.Snap(s.P);
            Result result = r.oper != 2 ? World.Err(1004, 2) : !s.World.PayDiamonds(s.P, s.World.Cfg.IntParam("changeIconPrice")) ? World.Err(1004, 1) : World.Ok();
            if (result.no == 0) s.P.Icon = r.iconID;
            return new ModifyIconRes { result = result, iconID = r.iconID, oper = r.oper, cost = World.Losses(s.P, before) };
        }

        /// <summary>1000: debug command "property value [property value ...]" adds resources; the reply carries the new totals.</summary>
        [Msg(1000)]
        static ProtoBuf.IExtensible Debug(Session s, DebugCmd r)
        {
            PlayerState p = s.P;
            var before = World.Snap(p);
            for (int i = 0; i + 1 < r.parameters.Count; i += 2)
                if (int.TryParse(r.parameters[i], out int type) && int.TryParse(r.parameters[i + 1], out int value) && type >= 100 && type <= 104)
                    p.Add(type, value);
            ResourceData changed = new ResourceData();
            changed.finance.AddRange(World.Finance(p).Where(f => !before.TryGetValue(f.type, out int b) || b != f.value));
            return new DebugCmdRes { result = changed.finance.Count > 0 ? World.Ok() : World.Err(1000, 1), add = changed };
        }

        [Msg(2601)]
        static ProtoBuf.IExtensible GcmRegister(Session s, GcmRegister r)
        {
            s.P.Gcm = r.deviceid;
            return World.Ok();
        }

        /// <summary>8888: a paid order ("GPA.&lt;RechargeConfig id&gt;.&lt;guid&gt;", as the store stand-in names it) gives its
        /// pack's rewardGem, plus fristGive (which RechargeView shows) the first time that pack is bought; an order id
        /// that names no pack, or one already granted, gives nothing.</summary>
        [Msg(8888)]
        static ProtoBuf.IExtensible PayInfo(Session s, PayInfo r)
        {
            string[] order = (r.orderID ?? "").Split('.');
            Row pack = order.Length == 3 && order[0] == "GPA" && int.TryParse(order[1], out int id) ? s.World.Cfg.Recharge.Get(id) : null;
            if (pack == null || !s.P.Orders.Add(r.orderID)) return new PayInfoRes { result = World.Err(8888, pack == null ? 2 : 3), add = 0 };
            bool first = !s.P.Orders.Any(o => o != r.orderID && o.Split('.')[1] == order[1]);
            int add = pack.Int("rewardGem") + (first ? pack.Int("fristGive") : 0);
            s.P.Add(100, add);
            return new PayInfoRes { result = World.Ok(), add = add };
        }

        // ---- account binding ----

        [Msg(2704)]
        static ProtoBuf.IExtensible AccountStatus(Session s, AccountStatus r)
        {
            AccountStatusRes res = new AccountStatusRes { result = World.Ok() };
            res.account.Add(new Dragon.AccountType { type = (int)global::AccountType.ClearTest, openid = s.P.Account, bind = 0 });
            res.account.AddRange(s.P.Binds.Select(b => new Dragon.AccountType { type = b.Key, openid = b.Value, bind = 1 }));
            return res;
        }

        /// <summary>2701: binds another account (e.g. Facebook) to the player; 1001 then knows it too.</summary>
        [Msg(2701)]
        static ProtoBuf.IExtensible Bind(Session s, AccountBind r)
        {
            World w = s.World;
            if (string.IsNullOrEmpty(r.toaccount)) return new AccountBindRes { result = World.Err(2701, 2) };
            if (w.Accounts.TryGetValue(r.toaccount, out PlayerState other) && other != s.P)
                return new AccountBindRes { result = World.Err(2270301) };
            s.P.Binds[r.type] = r.toaccount;
            w.Accounts[r.toaccount] = s.P;
            return new AccountBindRes { result = World.Ok() };
        }

        [Msg(2703)]
        static ProtoBuf.IExtensible Unbind(Session s, AccountUnBind r)
        {
            if (!s.P.Binds.TryGetValue(r.type, out string account)) return new AccountUnBindRes { result = World.Err(2703, 1) };
            s.P.Binds.Remove(r.type);
            s.World.Accounts.Remove(account);
            return new AccountUnBindRes { result = World.Ok() };
        }

        /// <summary>2705: the player bound to that account, to switch to; the openid answered is that account, which 1001 knows.</summary>
        [Msg(2705)]
        static ProtoBuf.IExtensible Switch(Session s, SwitchAccount r)
        {
            PlayerState q = s.World.ByUid.Values.FirstOrDefault(x => x.Binds.TryGetValue(r.type, out string acc) && acc == r.openid);
            if (q == null) return new SwitchAccountRes { result = World.Err(2270501), type = r.type };
            return new SwitchAccountRes { result = World.Ok(), type = r.type, openid = r.openid, nickname = q.NameBytes, level = q.Level };
        }

        /// <summary>2702: a new game for the device account; the old player stays with its bound accounts.</summary>
        [Msg(2702)]
        static ProtoBuf.IExtensible NewGame(Session s, NewGame r)
        {
            World w = s.World;
            string account = string.IsNullOrEmpty(r.openid) ? s.P.Account : r.openid;
            if (w.Accounts.TryGetValue(account, out PlayerState old) && old.Account == account)
                old.Account = "";
            w.NewPlayer(account, "");
            return new NewGameRes { result = World.Ok() };
        }

        [Msg(2706)]
        static ProtoBuf.IExtensible ServerTime(Session s, SystenTime r)
        {
            return new SystenTimeRes { timestr = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") };
        }

        /// <summary>2707: the debug hook that drops the server's cached session; the client logs in again.</summary>
        [Msg(2707)]
        static ProtoBuf.IExtensible ClearTest(Session s, ClearTest r)
        {
            s.P.Session = null;
            s.P = null;
            return new ClearTestRes { result = World.Ok() };
        }
    }
}
