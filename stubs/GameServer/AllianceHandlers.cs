// Stand-in for the game's server: alliances (create, list, search, join or apply, roles, settings, news with push 2019,
// kick and refusal pushes 2000), alliance help (requests, help that shortens a member's build or research with pushes
// 1505 and 2034, the help count push 2535) and invitations.
using System;
using System.Collections.Generic;
using System.Linq;
using Dragon;

namespace StandIn
{
    static class AllianceHandlers
    {
        public const int MemberLimit = 50;
        const int HelpSeconds = 60, RenamePrice = 200;   // RenamePrice: the diamonds ModifyDeclarationView asks for a new name or short name
        const int Leader = 1, Assistant = 2, Member = 3;

        static AllianceInfo InfoOf(World w, AllianceState a, PlayerState viewer)
        {
            AllianceInfo info = new AllianceInfo { a_id = a.Id, a_name = GameUtils.StringToBytes(a.Name), flag = a.Flag, declaration = GameUtils.StringToBytes(a.Declaration), applied = a.Applicants.ContainsKey(viewer.Uid),
                short_name = GameUtils.StringToBytes(a.ShortName), language = GameUtils.StringToBytes(a.Language), is_public_apply = a.Public, apply_power = a.ApplyPower };
            info.member_info.AddRange(a.Members.Select(m => new AllianceMember { uid = m.Key, position = m.Value, name = w.ByUid[m.Key].NameBytes, power = w.Power(w.ByUid[m.Key]) }));
            return info;
        }

        static int Position(AllianceState a, PlayerState p) { return a != null && a.Members.TryGetValue(p.Uid, out int pos) ? pos : 0; }
        static bool Manager(AllianceState a, PlayerState p) { int pos = Position(a, p); return pos == Leader || pos == Assistant; }

        static void News(World w, AllianceState a, AllianceNewsInfo news)
        {
            news.time = w.Now;
            news.allianceid = a.Id;
            a.News.Add(news);
            if (a.News.Count > 50) a.News.RemoveAt(0);
            foreach (PlayerState m in w.Members(a).ToList()) w.Push(m, 2019, new AllianceNewsPush { one_news = news });
        }

        static void Join(World w, PlayerState p, AllianceState a)
        {
            foreach (AllianceState other in w.Alliances.Values) other.Applicants.Remove(p.Uid);
            p.Invites.Clear();
            a.Members[p.Uid] = Member;
            p.AllianceId = a.Id;
            p.MsgLock = (int)ChatType.Alliance;   // a new alliance locks chat to its channel, leaving sets it back to world
            News(w, a, new AllianceNewsInfo { new_type = 8, b_uid = p.Uid, b_name = p.NameBytes });
            MiscHandlers.Did(w, p, eTaskSkip.Alliance);
        }

        /// <summary>The player leaves (and is invited by the Iron Wolves); a leader hands over to the next in rank, the last
        /// member ends the alliance.</summary>
        static void Leave(World w, PlayerState p, AllianceState a)
        {
            bool leader = Position(a, p) == Leader;
            a.Members.Remove(p.Uid);
            a.Helps.RemoveAll(h => h.uid == p.Uid);
            p.AllianceId = "";
            p.MsgLock = (int)ChatType.World;
            if (w.Wolves != null && w.Wolves != a && !p.Invites.Any(i => i.aid == w.Wolves.Id))
                p.Invites.Add(new AllianceInvite { aid = w.Wolves.Id, aname = GameUtils.StringToBytes(w.Wolves.Name), xt = w.Now });
            if (a.Members.Count == 0) w.Alliances.Remove(a.Id);
            else if (leader) a.Members[a.Members.OrderBy(m => m.Value).First().Key] = Leader;
        }

        [Msg(2001)]
        static ProtoBuf.IExtensible Info(Session s)
        {
            AllianceState a = s.World.AllianceOf(s.P);
            return new GetAllianceResponse { have_or_not = a != null, info = a == null ? new AllianceInfo { a_id = "" } : InfoOf(s.World, a, s.P) };
        }

        /// <summary>2002: a new alliance led by the player; free from castle level freeBuildGuildCastleLevel, else buildGuildPrice diamonds.</summary>
        [Msg(2002)]
        static ProtoBuf.IExtensible Create(Session s, CreateAllianceRequest r)
        {
            World w = s.World;
            PlayerState p = s.P;
            var before = World.Snap(p);
            string name = GameUtils.BytesToString(r.a_name).Trim();
            int castle = w.CastleCfg(p).Int("level");
            CreateAllianceResponse res = new CreateAllianceResponse { result = World.Ok() };
            if (w.AllianceOf(p) != null || name.Length == 0) res.result = World.Err(2002, 2);
            else if (w.Alliances.Values.Any(a => a.Name == name)) res.result = World.Err(23008);
            else if (castle < w.Cfg.IntParam("buildGuildCastleLevel")) res.result = World.Err(2002, 3);
            else if (castle < w.Cfg.IntParam("freeBuildGuildCastleLevel") && !w.PayDiamonds(p, w.Cfg.IntParam("buildGuildPrice"))) res.result = World.Err(2002, 1);
            else
            {
                AllianceState a = new AllianceState { Id = w.NewId("a"), Name = name, ShortName = name.Substring(0, Math.Min(3, name.Length)).ToUpperInvariant(), Declaration = GameUtils.BytesToString(r.declaration),
                    Language = p.Language == "CN" ? "Chinese" : "English", Flag = w.Cfg.Flag.Get(1).Int("icon") };
                w.Alliances[a.Id] = a;
                Join(w, p, a);
                a.Members[p.Uid] = Leader;
                res.info = InfoOf(w, a, p);
            }
            res.add = World.Gains(p, before);
            res.cost = World.Losses(p, before);
            return res;
        }

        static AllianceListResponse List(World w, PlayerState p, Func<AllianceState, bool> which)
        {
            AllianceListResponse res = new AllianceListResponse();
            res.info.AddRange(w.Alliances.Values.Where(which).OrderByDescending(a => a.Members.Count).Take(20).Select(a => InfoOf(w, a, p)));
            return res;
        }

        [Msg(2003)]
        static ProtoBuf.IExtensible Recommend(Session s)
        {
            return List(s.World, s.P, a => a.Id != s.P.AllianceId && a.Members.Count < MemberLimit);
        }

        /// <summary>2004: alliances whose name or short name holds the input, or whose id it is.</summary>
        [Msg(2004)]
        static ProtoBuf.IExtensible Search(Session s, SearchAllianceRequest r)
        {
            string input = GameUtils.BytesToString(r.input).Trim();
            return List(s.World, s.P, a => input.Length > 0 && (a.Id == input || a.Name.IndexOf(input, StringComparison.OrdinalIgnoreCase) >= 0 || a.ShortName.IndexOf(input, StringComparison.OrdinalIgnoreCase) >= 0));
        }

        /// <summary>2005: joins an open alliance (joinGuildReward diamonds; add holds the new totals) or applies to a closed one.</summary>
        [Msg(2005)]
        static ProtoBuf.IExtensible Apply(Session s, JoinAllianceRequest r)
        {
            World w = s.World;
            PlayerState p = s.P;
            AllianceState a;
            JoinAllianceResponse res = new JoinAllianceResponse { result = World.Ok(), apply_msg = r.apply_msg, user_info = new RecommendUser { uid = p.Uid, user_name = p.NameBytes, user_icon = p.Icon, user_power = w.Power(p) } };
            if (!w.Alliances.TryGetValue(r.a_id ?? "", out a)) res.result = World.Err(23004);
            else if (w.AllianceOf(p) != null) res.result = World.Err(2005, 2);
            else if (a.Members.Count >= MemberLimit) res.result = World.Err(23001);
            else if (w.Power(p) < a.ApplyPower) res.result = World.Err(2005, 3);
            else if (a.Public)
            {
                Join(w, p, a);
                p.Add(100, w.Cfg.IntParam("joinGuildReward"));
            }
            else
            {
                a.Applicants[p.Uid] = GameUtils.BytesToString(r.apply_msg);
                AllianceNewsInfo news = new AllianceNewsInfo { new_type = 1, a_uid = p.Uid, a_name = p.NameBytes, apply_msg = r.apply_msg, time = w.Now, allianceid = a.Id };
                a.News.Add(news);
                foreach (PlayerState m in w.Members(a).Where(m => Manager(a, m)).ToList()) w.Push(m, 2019, new AllianceNewsPush { one_news = news });
            }
            if (a != null) res.info = InfoOf(w, a, p);
            res.add = World.Totals(p);
            return res;
        }

        /// <summary>2006-2009: roles and kicking, by the leader (an assistant may kick members); bare Result replies.</summary>
        [Msg(2006)]
        static ProtoBuf.IExtensible SetVice(Session s, SetViceLeaderRequest r) { return Role(s, r.uid, Member, Assistant); }

        [Msg(2007)]
        static ProtoBuf.IExtensible CancelVice(Session s, CancelViceLeaderRequest r) { return Role(s, r.uid, Assistant, Member); }

        [Msg(2008)]
        static ProtoBuf.IExtensible ChangeLeader(Session s, ChangeLeaderRequest r)
        {
            Result res = Role(s, r.uid, 0, Leader);
            if (res.no == 0) s.World.AllianceOf(s.P).Members[s.P.Uid] = Member;
            return res;
        }

        static Result Role(Session s, long uid, int from, int to)
        {
            AllianceState a = s.World.AllianceOf(s.P);
            int pos = Position(a, s.P);
            if (pos != Leader) return World.Err(2006, 4);
            if (uid == s.P.Uid || !a.Members.TryGetValue(uid, out int now) || (from != 0 && now != from)) return World.Err(2006, 2);
            a.Members[uid] = to;
            return World.Ok();
        }

        [Msg(2009)]
        static ProtoBuf.IExtensible Kick(Session s, KickOutAllianceRequest r)
        {
            World w = s.World;
            AllianceState a = w.AllianceOf(s.P);
            int pos = Position(a, s.P);
            if (a == null || !a.Members.TryGetValue(r.uid, out int target) || r.uid == s.P.Uid) return World.Err(2009, 2);
            if (pos != Leader && !(pos == Assistant && target == Member)) return World.Err(2009, 4);
            PlayerState q = w.ByUid[r.uid];
            Leave(w, q, a);
            w.Push(q, 2000, new AlliancePush { result = World.Ok(), pushtype = 4, opr_name = s.P.NameBytes });
            return World.Ok();
        }

        /// <summary>2010: the player leaves (the last one ends the alliance).</summary>
        [Msg(2010)]
        static ProtoBuf.IExtensible Quit(Session s, RemoveAllianceRequest r)
        {
            AllianceState a = s.World.AllianceOf(s.P);
            if (a == null) return World.Err(2010, 2);
            Leave(s.World, s.P, a);
            return World.Ok();
        }

        /// <summary>2011: the player takes the lead from the leader uid.</summary>
        [Msg(2011)]
        static ProtoBuf.IExtensible ReplaceLeader(Session s, ReplaceLeaderRequest r)
        {
            AllianceState a = s.World.AllianceOf(s.P);
            if (a == null || Position(a, s.P) == Leader || !a.Members.TryGetValue(r.uid, out int pos) || pos != Leader)
                return new ReplaceLeaderResponse { result = World.Err(2011, 2), cost = new ResourceData() };
            a.Members[r.uid] = Member;
            a.Members[s.P.Uid] = Leader;
            return new ReplaceLeaderResponse { result = World.Ok(), cost = new ResourceData() };
        }

        /// <summary>2015: one setting (eAllianceSettingType), echoed with set_type.</summary>
        [Msg(2015)]
        static ProtoBuf.IExtensible Setting(Session s, AllianceSettingRequest r)
        {
            World w = s.World;
            AllianceState a = w.AllianceOf(s.P);
            var before = World.Snap(s.P);
            AllianceSettingResponse res = new AllianceSettingResponse { result = World.Ok(), set_type = r.setting_type };
            string text = GameUtils.BytesToString(r.a_name).Trim();
            if (!Manager(a, s.P)) res.result = World.Err(2015, 4);
            else switch ((eAllianceSettingType)r.setting_type)
                {
                    case eAllianceSettingType.NAME:
                        if (text.Length == 0 || w.Alliances.Values.Any(x => x != a && x.Name == text)) res.result = World.Err(23008);
                        else if (!w.PayDiamonds(s.P, RenamePrice)) res.result = World.Err(2015, 1);
                        else a.Name = text;
                        break;
                    case eAllianceSettingType.SHORT_NAME:
                        if (text.Length == 0 || w.Alliances.Values.Any(x => x != a && x.ShortName == text)) res.result = World.Err(23019);
                        else if (!w.PayDiamonds(s.P, RenamePrice)) res.result = World.Err(2015, 1);
                        else a.ShortName = text;
                        break;
                    case eAllianceSettingType.ICON:
                        // r.flag is the AllianceFlagConfig id; the alliance keeps the flag's icon, for its price.
                        Row flag = w.Cfg.Flag.Get(r.flag);
                        if (flag == null || !w.PayDiamonds(s.P, flag.Int("price"))) res.result = World.Err(2015, 1);
                        else a.Flag = flag.Int("icon");
                        break;
                    case eAllianceSettingType.DECLARATION: a.Declaration = GameUtils.BytesToString(r.declaration); break;
                    case eAllianceSettingType.CALLFORHELP: a.Public = r.is_public_apply; break;
                    case eAllianceSettingType.APPLY_POWER: a.ApplyPower = r.apply_power; break;
                    case eAllianceSettingType.LANGUAGE: a.Language = GameUtils.BytesToString(r.language); break;
                    default: res.result = World.Err(2015, 2); break;
                }
            if (a != null)
            {
                res.a_name = GameUtils.StringToBytes(a.Name);
                res.a_short_name = GameUtils.StringToBytes(a.ShortName);
                res.flag = a.Flag;
                res.declaration = GameUtils.StringToBytes(a.Declaration);
                res.is_public_apply = a.Public;
                res.apply_power = a.ApplyPower;
                res.language = GameUtils.StringToBytes(a.Language);
            }
            res.cost = World.Losses(s.P, before);
            return res;
        }

        [Msg(2016)]
        static ProtoBuf.IExtensible NewsList(Session s)
        {
            AllianceState a = s.World.AllianceOf(s.P);
            AllianceNewsResponse res = new AllianceNewsResponse();
            if (a != null) res.info.AddRange(a.News);
            return res;
        }

        /// <summary>2017: a manager accepts or refuses an application (refusal: push 2000 type 5 to the applicant).</summary>
        [Msg(2017)]
        static ProtoBuf.IExtensible Allow(Session s, AllowAllianceApplyRequest r)
        {
            World w = s.World;
            AllianceState a = w.AllianceOf(s.P);
            if (!Manager(a, s.P)) return World.Err(2017, 4);
            if (!a.Applicants.ContainsKey(r.uid) || !w.ByUid.TryGetValue(r.uid, out PlayerState q)) return World.Err(23004);
            a.Applicants.Remove(r.uid);
            // The application's news now tells the answer (1 let in, 2 refused).
            foreach (AllianceNewsInfo n in a.News.Where(n => n.new_type == 1 && n.a_uid == r.uid && n.apply_res == 0)) n.apply_res = r.apply_res ? 1 : 2;
            if (!r.apply_res)
            {
                w.Push(q, 2000, new AlliancePush { result = World.Ok(), pushtype = 5, opr_name = GameUtils.StringToBytes(a.Name) });
                return World.Ok();
            }
            if (w.AllianceOf(q) != null) return World.Err(23004);
            if (a.Members.Count >= MemberLimit) return World.Err(23001);
            Join(w, q, a);
            return World.Ok();
        }

        // ---- help ----

        /// <summary>The player's open help requests of a type (1 build: the area, 2 research: the army type).</summary>
        public static IEnumerable<allianceHelp> OwnHelps(AllianceState a, PlayerState p, int type)
        {
            return a.Helps.Where(h => h.uid == p.Uid && h.help_type == type).Select(h => new allianceHelp { buildid = h.help_id });
        }

        static Job JobOf(World w, AllianceHelpInfo h)
        {
            PlayerState owner = w.ByUid[h.uid];
            Job job = h.help_type == 1 ? owner.Build : owner.Research;
            return job != null && job.Area == h.help_id && job.Bid == h.bid && job.Left(w) > 0 ? job : null;
        }

        /// <summary>Requests of the other members, still running, that the player has not helped yet.</summary>
        public static List<AllianceHelpInfo> HelpsFor(World w, PlayerState p, AllianceState a)
        {
            a.Helps.RemoveAll(h => JobOf(w, h) == null);
            return a.Helps.Where(h => h.uid != p.Uid && !(a.Helped.TryGetValue(h.hid, out var by) && by.Contains(p.Uid))).ToList();
        }

        /// <summary>2030: asks the alliance to help the running build (type 1, area) or research (type 2, army type).</summary>
        [Msg(2030)]
        static ProtoBuf.IExtensible AskHelp(Session s, SendAllianceHelpRequest r)
        {
            World w = s.World;
            PlayerState p = s.P;
            AllianceState a = w.AllianceOf(p);
            Job job = r.help_type == 1 ? p.Build : r.help_type == 2 ? p.Research : null;
            SendAllianceHelpResponse res = new SendAllianceHelpResponse { result = World.Ok() };
            if (a == null || job == null || job.Area != r.help_id || job.Left(w) == 0) res.result = World.Err(2030, 2);
            else if (a.Helps.Any(h => h.uid == p.Uid && h.help_type == r.help_type && h.help_id == r.help_id)) res.result = World.Err(2030, 3);
            else
            {
                int level = r.help_type == 1 ? w.BuildingCfg(job.Bid).Int("level") : w.Cfg.Army[job.Bid].Int("level");
                a.Helps.Add(new AllianceHelpInfo { hid = w.NewId("h"), uid = p.Uid, name = p.NameBytes, help_id = r.help_id, help_type = r.help_type, help_times = 0, help_level = level, bid = job.Bid });
                foreach (PlayerState m in w.Members(a).Where(m => m != p).ToList())
                    w.Push(m, 2535, new AllianceHelpNumPush { total_num = HelpsFor(w, m, a).Count });
                MiscHandlers.Did(w, p, eTaskSkip.Alliance);
            }
            if (a != null)
            {
                res.a_build_helps.AddRange(OwnHelps(a, p, 1));
                res.a_tech_helps.AddRange(OwnHelps(a, p, 2));
            }
            return res;
        }

        [Msg(2031)]
        static ProtoBuf.IExtensible HelpList(Session s)
        {
            AllianceState a = s.World.AllianceOf(s.P);
            GetAllianceHelpListResponse res = new GetAllianceHelpListResponse();
            if (a != null) res.help_info.AddRange(HelpsFor(s.World, s.P, a));
            return res;
        }

        /// <summary>2032: helps one request (hid) or, with no hid, all; each takes HelpSeconds off the job (pushes 1505, 2034 to its owner).</summary>
        [Msg(2032)]
        static ProtoBuf.IExtensible Help(Session s, HelpAllianceMemberRequest r)
        {
            World w = s.World;
            PlayerState p = s.P;
            AllianceState a = w.AllianceOf(p);
            if (a == null) return World.Err(2032, 2);
            List<AllianceHelpInfo> helps = HelpsFor(w, p, a).Where(h => string.IsNullOrEmpty(r.hid) || h.hid == r.hid).ToList();
            if (helps.Count == 0) return World.Err(2032, 2);
            foreach (AllianceHelpInfo h in helps)
            {
                PlayerState owner = w.ByUid[h.uid];
                Job job = JobOf(w, h);
                if (!a.Helped.TryGetValue(h.hid, out var by)) a.Helped[h.hid] = by = new HashSet<long>();
                by.Add(p.Uid);
                h.help_times++;
                job.End = Math.Max(w.Now, job.End - HelpSeconds);
                w.Schedule(job);
                w.Push(owner, 1505, new AllianceHelpUpPush { Help_up_info = new AlliancehelpUpInfo { type = h.help_type, cell_id = h.help_id, target_id = h.bid, lastTime = job.Left(w) } });
                w.Push(owner, 2034, new AllianceHelpList { help_info = h, goodman_name = p.NameBytes });
            }
            return World.Ok();
        }

        // ---- invitations ----

        static List<InviteUser> Invitable(World w, AllianceState a)
        {
            return w.ByUid.Values.Where(q => w.AllianceOf(q) == null).OrderByDescending(q => w.Power(q)).Take(20)
                .Select(q => new InviteUser { uid = q.Uid, nickname = q.NameBytes, battle = w.Power(q), icon = q.Icon, invite = q.Invites.Any(i => i.aid == a.Id) ? 1 : 0 }).ToList();
        }

        [Msg(2801)]
        static ProtoBuf.IExtensible InviteList(Session s, InviteList r)
        {
            World w = s.World;
            AllianceState a = w.AllianceOf(s.P);
            InviteListRes res = new InviteListRes { result = Manager(a, s.P) ? World.Ok() : World.Err(2280202) };
            if (a != null) { res.iu.AddRange(Invitable(w, a)); res.last = Math.Max(0, a.InviteRefresh - w.Now); }
            return res;
        }

        /// <summary>2802: a new look at the players to invite, free once every ten minutes.</summary>
        [Msg(2802)]
        static ProtoBuf.IExtensible FreshInvite(Session s, FreshInvite r)
        {
            World w = s.World;
            AllianceState a = w.AllianceOf(s.P);
            if (!Manager(a, s.P)) return new FreshInviteRes { result = World.Err(2280202) };
            if (a.InviteRefresh > w.Now) return new FreshInviteRes { result = World.Err(2802, 3), last = a.InviteRefresh - w.Now };
            a.InviteRefresh = w.Now + 600;
            FreshInviteRes res = new FreshInviteRes { result = World.Ok(), last = 600 };
            res.iu.AddRange(Invitable(w, a));
            return res;
        }

        /// <summary>2803: ends the refresh wait for addSpeedPrice diamonds.</summary>
        [Msg(2803)]
        static ProtoBuf.IExtensible AccFreshInvite(Session s, AccInviteFresh r)
        {
            World w = s.World;
            PlayerState p = s.P;
            var before = World.Snap(p);
            AllianceState a = w.AllianceOf(p);
            if (!Manager(a, p)) return new AccInviteFreshRes { result = World.Err(2280202) };
            if (a.InviteRefresh > w.Now && !w.PayDiamonds(p, w.Cfg.IntParam("addSpeedPrice"))) return new AccInviteFreshRes { result = World.Err(2803, 1) };
            a.InviteRefresh = w.Now;
            return new AccInviteFreshRes { result = World.Ok(), cost = World.Losses(p, before), last = 0 };
        }

        /// <summary>2804: invites a player without alliance; the invitee's invite red point rises (push 2536).</summary>
        [Msg(2804)]
        static ProtoBuf.IExtensible Invite(Session s, InvitePlayer r)
        {
            World w = s.World;
            AllianceState a = w.AllianceOf(s.P);
            if (!Manager(a, s.P)) return new InvitePlayerRes { result = World.Err(2280202) };
            if (!w.ByUid.TryGetValue(r.uid, out PlayerState q) || w.AllianceOf(q) != null || q.Invites.Any(i => i.aid == a.Id)) return new InvitePlayerRes { result = World.Err(2804, 2) };
            q.Invites.Add(new AllianceInvite { aid = a.Id, aname = GameUtils.StringToBytes(a.Name), xt = w.Now });
            w.Push(q, 2536, new RedPointInfoPush { type = (int)ePointType.AllianceInvite, status = 1 });
            return new InvitePlayerRes { result = World.Ok() };
        }

        [Msg(2805)]
        static ProtoBuf.IExtensible Invitations(Session s, RequestInvite r)
        {
            RequestInviteRes res = new RequestInviteRes { result = World.Ok() };
            res.invs.AddRange(s.P.Invites.Where(i => s.World.Alliances.ContainsKey(i.aid)));
            return res;
        }

        [Msg(2806)]
        static ProtoBuf.IExtensible Accept(Session s, AcceptInvite r)
        {
            World w = s.World;
            PlayerState p = s.P;
            if (!p.Invites.Any(i => i.aid == r.aid) || !w.Alliances.TryGetValue(r.aid, out AllianceState a)) return new AcceptInviteRes { result = World.Err(23004), aid = r.aid };
            if (w.AllianceOf(p) != null) return new AcceptInviteRes { result = World.Err(2806, 2), aid = r.aid };
            if (a.Members.Count >= MemberLimit) return new AcceptInviteRes { result = World.Err(23001), aid = r.aid };
            Join(w, p, a);
            return new AcceptInviteRes { result = World.Ok(), aid = r.aid };
        }

        [Msg(2807)]
        static ProtoBuf.IExtensible Refuse(Session s, RefuseInvite r)
        {
            int n = s.P.Invites.RemoveAll(i => i.aid == r.aid);
            return new RefuseInviteRes { result = n > 0 ? World.Ok() : World.Err(2807, 2), aid = r.aid };
        }
    }
}
