// Stand-in for the game's server: tasks (TaskConfig main tasks by the state of buildings and trained troops,
// DailyConfig tasks counted from the day's actions, daily score rewards, achievements) with push 2103, chat (world lines
// to every player online, alliance lines to the alliance, both through push 2301), the chat lock, finding players,
// friends (request push 2404) and the rank boards.
using System;
using System.Collections.Generic;
using System.Linq;
using Dragon;

namespace StandIn
{
    static class MiscHandlers
    {
        static readonly int[] ScoreSteps = { 20, 40, 60, 80, 100 };
        const int PraisesADay = 3;

        static int Progress(World w, PlayerState p, Row t)
        {
            int type = t.Int("buildingType");
            switch (t.Int("condition"))
            {
                case 1: return p.Areas.Count(a => a.Value / 100 == type && !(p.Build != null && p.Build.Type == 1 && p.Build.Area == a.Key));
                case 2: return w.LevelOf(p, type);
                case 3: return p.Trained.TryGetValue(type, out int n) ? n : 0;
            }
            return 0;
        }

        static Task TaskOf(int id, int current, int limit, bool claimed)
        {
            return new Task { tid = id, current = Math.Min(current, limit), limit = limit, open = 1, status = claimed ? 2 : current >= limit ? 1 : 0 };
        }

        public static IEnumerable<Task> MainTasks(World w, PlayerState p)
        {
            return w.Cfg.Task.Values.Select(t => TaskOf(t.Int("id"), Progress(w, p, t), t.Int("num"), p.ClaimedMain.Contains(t.Int("id"))));
        }

        static void NewDay(World w, PlayerState p)
        {
            int day = w.Now / 86400;
            if (p.DailyDay == day) return;
            p.DailyDay = day;
            p.DailyCount.Clear();
            p.ClaimedScore.Clear();
            p.Score = 0;
        }

        public static IEnumerable<Task> DailyTasks(World w, PlayerState p)
        {
            NewDay(w, p);
            return w.Cfg.Daily.Values.Select(d => TaskOf(d.Int("id"), p.DailyCount.TryGetValue(d.Int("id"), out int n) ? n : 0, d.Int("times"), false));
        }

        public static IEnumerable<TaskScore> ScoreTasks(PlayerState p)
        {
            return ScoreSteps.Select(v => new TaskScore { tid = v, status = p.ClaimedScore.Contains(v) ? 2 : p.Score >= v ? 1 : 0 });
        }

        /// <summary>Each star of an achievement group, its level the count to reach: group 1 (Master Builder) counts the
        /// buildings built, group 2 (Commander) the soldiers trained.</summary>
        public static IEnumerable<Task> Achievements(World w, PlayerState p)
        {
            return w.Cfg.Achievement.Values.Select(a => TaskOf(a.Int("id"), a.Int("group") == 1 ? p.Built : a.Int("group") == 2 ? p.Trained.Values.Sum() : 0,
                Math.Max(1, a.Int("starlv")), p.ClaimedAchievement.Contains(a.Int("id"))));
        }

        /// <summary>Push 2103: the tasks as they now stand.</summary>
        public static void PushTasks(World w, PlayerState p)
        {
            TaskStatus push = new TaskStatus { result = World.Ok() };
            push.main_task.AddRange(MainTasks(w, p));
            push.daily.AddRange(DailyTasks(w, p));
            push.achieve.AddRange(Achievements(w, p));
            push.score = p.Score;
            w.Push(p, 2103, push);
        }

        /// <summary>An action that daily tasks count (DailyConfig skip: where its "go" leads); a finished task adds its score.</summary>
        public static void Did(World w, PlayerState p, eTaskSkip skip)
        {
            NewDay(w, p);
            foreach (Row d in w.Cfg.Daily.Values.Where(d => d.Int("skip") == (int)skip))
            {
                int id = d.Int("id"), n = p.DailyCount.TryGetValue(id, out int c) ? c : 0;
                if (n >= d.Int("times")) continue;
                p.DailyCount[id] = n + 1;
                if (n + 1 == d.Int("times")) p.Score += d.Int("score");
            }
            PushTasks(w, p);
        }

        [Msg(2101)]
        static ProtoBuf.IExtensible TaskList(Session s, TaskList r)
        {
            World w = s.World;
            PlayerState p = s.P;
            TaskListRes res = new TaskListRes { result = World.Ok() };
            res.main_task.AddRange(MainTasks(w, p));
            res.daily.AddRange(DailyTasks(w, p));
            res.daily_score_status.AddRange(ScoreTasks(p));
            res.task_score = p.Score;
            res.achievement.AddRange(Achievements(w, p));
            return res;
        }

        /// <summary>2102: claims a finished task's reward: type 1 main task, 2 daily score step, 3 achievement (diamonds).</summary>
        [Msg(2102)]
        static ProtoBuf.IExtensible TaskDraw(Session s, TaskDraw r)
        {
            World w = s.World;
            PlayerState p = s.P;
            var before = World.Snap(p);
            Row row = r.type == 1 ? w.Cfg.Task.Get(r.tid) : r.type == 3 ? w.Cfg.Achievement.Get(r.tid) : null;
            Row level = w.Cfg.Exp.Get(p.Level);
            bool ok = false;
            if (r.type == 1 && row != null && !p.ClaimedMain.Contains(r.tid) && Progress(w, p, row) >= row.Int("num"))
            {
                w.Give(p, row.Lists("reward"));
                ok = p.ClaimedMain.Add(r.tid);
            }
            else if (r.type == 2 && ScoreSteps.Contains(r.tid) && p.Score >= r.tid && level != null && !p.ClaimedScore.Contains(r.tid))
            {
                w.Give(p, level.Lists("dailyReward" + r.tid));
                ok = p.ClaimedScore.Add(r.tid);
            }
            else if (r.type == 3 && row != null && !p.ClaimedAchievement.Contains(r.tid) && Achievements(w, p).Any(a => a.tid == r.tid && a.status == 1))
            {
                p.Add(100, row.Int("reward"));
                ok = p.ClaimedAchievement.Add(r.tid);
            }
            return new TaskDrawRes { result = ok ? World.Ok() : World.Err(2102, 2), tid = r.tid, type = r.type, add = World.Gains(p, before) };
        }

        // ---- chat ----

        /// <summary>2302: a chat line; it reaches every player of the channel, the sender too, as push 2301.</summary>
        [Msg(2302)]
        static ProtoBuf.IExtensible Chat(Session s, UserChat r)
        {
            World w = s.World;
            PlayerState p = s.P;
            AllianceState a = w.AllianceOf(p);
            string text = GameUtils.BytesToString(r.message);
            if (text.Trim().Length == 0) return new UserChatRes { result = World.Err(2302, 2), type = r.type };
            if ((ChatType)r.type == ChatType.Alliance && a == null) return new UserChatRes { result = World.Err(2302, 3), type = r.type };
            if ((ChatType)r.type != ChatType.World && (ChatType)r.type != ChatType.Alliance) return new UserChatRes { result = World.Err(2302, 2), type = r.type };
            ChatMessage line = new ChatMessage { uid = p.Uid, nickname = p.NameBytes, icon = p.Icon, alliance_shorname = GameUtils.StringToBytes(a?.ShortName), message = r.message, timestamp = w.Now };
            IEnumerable<PlayerState> to = (ChatType)r.type == ChatType.World ? w.ByUid.Values : w.Members(a);
            if (a != null && (ChatType)r.type == ChatType.Alliance)
            {
                a.Chat.Add(line);
                if (a.Chat.Count > 50) a.Chat.RemoveAt(0);
            }
            foreach (PlayerState q in to.ToList())
                w.Push(q, 2301, new WorldChat { messages = line, type = r.type });
            return new UserChatRes { result = World.Ok(), type = r.type };
        }

        [Msg(2553)]
        static ProtoBuf.IExtensible AllianceChat(Session s, AllianceChatMsgReq r)
        {
            AllianceState a = s.World.AllianceOf(s.P);
            AllianceChatMsgRsp res = new AllianceChatMsgRsp { result = a == null ? World.Err(2553, 2) : World.Ok() };
            if (a != null) res.chats.AddRange(a.Chat);
            return res;
        }

        [Msg(2808)]
        static ProtoBuf.IExtensible SetMsgLock(Session s, SetMsgLock r)
        {
            s.P.MsgLock = r.msg_lock;
            return new SetMsgLockRes { result = World.Ok(), msg_lock = r.msg_lock };
        }

        // ---- players and friends ----

        /// <summary>2021: the player of that name (else the first whose name holds it).</summary>
        [Msg(2021)]
        static ProtoBuf.IExtensible SearchPlayer(Session s, SearchPlayer r)
        {
            string name = GameUtils.BytesToString(r.nickname).Trim();
            PlayerState q = s.World.ByUid.Values.FirstOrDefault(x => x.Name == name)
                ?? s.World.ByUid.Values.FirstOrDefault(x => name.Length > 0 && x.Name.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0);
            return new SearchPlayerRes { result = q == null ? World.Err(2021, 2) : World.Ok(), info = q == null ? null : LoginHandlers.BaseInfoOf(q) };
        }

        /// <summary>2022: players without an alliance, to recommend for inviting.</summary>
        [Msg(2022)]
        static ProtoBuf.IExtensible RecommendPlayers(Session s)
        {
            World w = s.World;
            AllianceRefreshRecommendUserListResponse res = new AllianceRefreshRecommendUserListResponse();
            res.info.AddRange(w.ByUid.Values.Where(q => q != s.P && w.AllianceOf(q) == null).OrderByDescending(q => w.Power(q)).Take(20)
                .Select(q => new RecommendUser { uid = q.Uid, user_name = q.NameBytes, user_icon = q.Icon, user_power = w.Power(q) }));
            return res;
        }

        /// <summary>2401: asks a player to be friends (push 2404 to them); 2402: accepts such a request. Either way the
        /// asking side counts the other as a friend, as the client does.</summary>
        [Msg(2401)]
        static ProtoBuf.IExtensible AddFriend(Session s, AddFriend r)
        {
            World w = s.World;
            PlayerState p = s.P;
            if (!w.ByUid.TryGetValue(r.uid, out PlayerState q) || q == p) return new AddFriendRes { result = World.Err(2401, 2) };
            p.Friends.Add(q.Uid);
            if (!q.Friends.Contains(p.Uid) && q.FriendAsks.Add(p.Uid))
                w.Push(q, 2404, new AddFriendRequest { info = LoginHandlers.BaseInfoOf(p) });
            return new AddFriendRes { result = World.Ok() };
        }

        [Msg(2402)]
        static ProtoBuf.IExtensible AcceptFriend(Session s, AccecpFriendRequest r)
        {
            PlayerState p = s.P;
            if (!p.FriendAsks.Remove(r.uid) || !s.World.ByUid.TryGetValue(r.uid, out PlayerState q)) return new AddFriendRes { result = World.Err(2402, 2) };
            p.Friends.Add(q.Uid);
            q.Friends.Add(p.Uid);
            return new AddFriendRes { result = World.Ok() };
        }

        [Msg(2403)]
        static ProtoBuf.IExtensible DelFriend(Session s, DelFriend r)
        {
            if (!s.P.Friends.Remove(r.uid)) return new DelFriendRes { result = World.Err(2403, 2) };
            if (s.World.ByUid.TryGetValue(r.uid, out PlayerState q)) q.Friends.Remove(s.P.Uid);
            return new DelFriendRes { result = World.Ok() };
        }

        // ---- rank boards ----

        public static int PraiseLeft(World w, PlayerState p)
        {
            int day = w.Now / 86400;
            if (p.PraiseDay != day) { p.PraiseDay = day; p.Praised.Clear(); }
            return PraisesADay - p.Praised.Count;
        }

        /// <summary>2901: the players by battle power.</summary>
        [Msg(2901)]
        static ProtoBuf.IExtensible UserRank(Session s, UserRank r)
        {
            World w = s.World;
            PlayerState p = s.P;
            List<PlayerState> all = w.ByUid.Values.OrderByDescending(q => w.Power(q)).ThenBy(q => q.Uid).ToList();
            UserRankRes res = new UserRankRes { result = World.Ok(), rank = all.IndexOf(p) + 1, last = PraiseLeft(w, p), prase_num = p.Praised.Count };
            res.users.AddRange(all.Select((q, i) => new RankUser { uid = q.Uid, rank = i + 1, praise = p.Praised.Contains(q.Uid) ? 1 : 0, nickname = q.NameBytes, level = q.Level }));
            return res;
        }

        /// <summary>2902: praises a player, a few times a day; the praise earns the level row's rewards.</summary>
        [Msg(2902)]
        static ProtoBuf.IExtensible Praise(Session s, PraiseUser r)
        {
            World w = s.World;
            PlayerState p = s.P;
            var before = World.Snap(p);
            if (!w.ByUid.TryGetValue(r.uid, out PlayerState q) || PraiseLeft(w, p) <= 0 || !p.Praised.Add(r.uid))
                return new PraiseUserRes { result = World.Err(2902, 2), uid = r.uid, last = PraiseLeft(w, p) };
            q.PraisedMe++;
            Row level = w.Cfg.Exp.Get(p.Level);
            if (level != null) w.Give(p, level.Lists("rewards"));
            Did(w, p, eTaskSkip.RankList);
            return new PraiseUserRes { result = World.Ok(), uid = r.uid, add = World.Gains(p, before), last = PraiseLeft(w, p) };
        }

        /// <summary>2903: the alliances by their members' battle power.</summary>
        [Msg(2903)]
        static ProtoBuf.IExtensible AllianceRank(Session s, AllianceRank r)
        {
            World w = s.World;
            List<AllianceState> all = w.Alliances.Values.OrderByDescending(a => w.Members(a).Sum(m => w.Power(m))).ToList();
            AllianceRankRes res = new AllianceRankRes { result = World.Ok() };
            res.rank.AddRange(all.Select((a, i) => RankOf(w, a, i + 1)));
            AllianceState mine = w.AllianceOf(s.P);
            if (mine != null) res.user = RankOf(w, mine, all.IndexOf(mine) + 1);
            return res;
        }

        static RankAlliance RankOf(World w, AllianceState a, int rank)
        {
            PlayerState leader = w.Members(a).FirstOrDefault(m => a.Members[m.Uid] == 1);
            return new RankAlliance { aid = a.Id, aname = GameUtils.StringToBytes(a.Name), icon = a.Flag, current = a.Members.Count, limit = AllianceHandlers.MemberLimit, honor = w.Members(a).Sum(m => w.Power(m)), rank_last = rank, rank_now = rank, nickname = leader?.NameBytes };
        }
    }
}
