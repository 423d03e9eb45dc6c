/*
 * Turns server messages into client state. Each public method tagged with Packet(id) decodes its
 * byte payload with UnitySocket.Deserialize into a response type. It then writes the result into
 * the DatabaseManager stores, raises UIManager notifications or Message commands, or sends
 * follow-up requests through Client.Instance.ClientSender. RegisterPacket binds these methods to
 * the client given at construction by reflection, so a new handler only needs a public instance
 * method of the (short, byte[]) shape and a Packet attribute. Most handlers follow one pattern:
 * ignore a null packet, act when result.no is 0, and otherwise pass the code to ErrorCode for a
 * localized alert. Private comparers order invite and rank lists in place before those lists reach
 * the views.
 */
using Dragon;
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Holds one handler method per server message id. Subclasses can add their own [Packet] methods
/// because RegisterPacket scans the runtime type. They can also replace the whole registration,
/// since RegisterPacket is virtual.
/// </summary>
public class ClientReceiver
{
    /// <summary>
    /// The client whose message table RegisterPacket fills. In this class the field is read only
    /// during registration; the handlers reach the client through Client.Instance instead.
    /// </summary>
    protected Client _client;

    /// <summary>
    /// Only stores the client. None of the [Packet] methods here is bound to it until
    /// RegisterPacket runs.
    /// </summary>
    public ClientReceiver(Client client)
    {
        this._client = client;
    }

    /// <summary>
    /// Shared failure path for most handlers. The numeric code is turned into its decimal string
    /// and used as the language key, so code 23001 looks up the text stored under "23001". The raw
    /// code is written to the error log before the alert opens, so it stays visible even when the
    /// language table has no entry for it.
    /// </summary>
    private void ErrorCode(int code)
    {
        var text = LanguageManager.Instance.GetLanguage(code.ToString());
        UnityEngine.Debug.LogError("errorCode=" + code);
        UIManager.AlertView(text);
    }

    public virtual void RegisterPacket()
    {
        // base.GetType() returns the runtime type, so in a subclass this also sees that subclass's
        // public instance methods, inherited public ones included. Private, protected and static
        // methods are never scanned, so a handler declared with any of those never receives
        // messages.
        MethodInfo[] methods = base.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public);
        for (int i = 0; i < methods.Length; i++)
        {
            MethodInfo methodInfo = methods[i];
            // Attributes are read with inherit set to false. An override in a subclass is
            // therefore registered only if it carries its own [Packet] attribute. A method with no
            // attribute yields an empty array and is skipped.
            PacketAttribute[] attributes = methodInfo.GetCustomAttributes(typeof(PacketAttribute), false) as PacketAttribute[];
            if (attributes.Length != 0)
            {
                try
                {
                    // One delegate is built per method and bound to this instance. CreateDelegate
                    // throws when the method's parameters or return type don't fit
                    // SocketMessageHandler, and the catch below turns that into a message naming
                    // the method.
                    SocketMessageHandler socketMessageHandler = (SocketMessageHandler)Delegate.CreateDelegate(typeof(SocketMessageHandler), this, methodInfo);
                    // A method with several attributes is registered once per id with the same
                    // delegate. AddFriendRes, tagged 2401 and 2402, ends up under both ids.
                    for (int j = 0; j < attributes.Length; j++)
                    {
                        PacketAttribute packetAttribute = attributes[j];
                        this._client.RegisterMessage(packetAttribute.MessageId, socketMessageHandler);
                    }
                }
                catch (Exception ex)
                {
                    // The message names the type and method, e.g. "ClientReceiver.ReciveLogin"
                    // plus the inner message. Throwing ends the loop at the first bad method, so
                    // methods after it in the reflection order stay unregistered.
                    var name = base.GetType().FullName + "." + methodInfo.Name;
                    throw new Exception("Unable to register PacketHandler " + name + ".\n" + ex.Message);
                }
            }
        }
    }

    #region login

    /// <summary>
    /// Answers the account login. Status 0 hands the returned openid to
    /// connectLogic.RegisterComplete, status 2100101 makes connectLogic run Register, and any other
    /// status is only written to the error log. A null payload does nothing.
    /// </summary>
    [Packet(1001)]
    public void ReciveLogin(short messsageId, byte[] data)
    {
        AccountLoginResponse accountLoginResponse = UnitySocket.Deserialize<AccountLoginResponse>(data);
        if (accountLoginResponse != null)
        {
            if (accountLoginResponse.status == 0)
            {
                GameMain.instance.connectLogic.RegisterComplete(accountLoginResponse.openid);
            }
            else if (accountLoginResponse.status == 2100101)
            {
                GameMain.instance.connectLogic.Register();
            }
            else
            {
                UnityEngine.Debug.LogError("Recive server login state :" + accountLoginResponse.status);
            }
        }
    }

    /// <summary>
    /// Loads the whole player state after login and then switches the game state to the main city.
    /// Stores are filled in a fixed order, and nothing is written if the result carries an error.
    /// </summary>
    [Packet(1002)]
    public void SendGameInfoRequest(short messageId, byte[] data)
    {
        // Runs before decoding, so connectLogic is cleared for every 1002 message. This includes
        // messages whose payload decodes to null and messages whose result is a failure.
        GameMain.instance.connectLogic.Clear();
        LoginResponse loginResponse = UnitySocket.Deserialize<LoginResponse>(data);
        if (loginResponse != null)
        {
            // A missing result object counts as success. Only a present, nonzero result.no shows
            // the error and returns before any store is touched.
            if (loginResponse.result != null && loginResponse.result.no != 0)
            {
                this.ErrorCode(loginResponse.result.no);
                return;
            }
            // The uid is handed to BuglyAgent only in release builds.
            if (GameMain.isRelease)
            {
                BuglyAgent.SetUserId(loginResponse.baseInfo.uid.ToString());
            }
            // Player, finance and alliance fields are written first. The alliance name arrives as
            // bytes and is decoded by GameUtils.BytesToString; the same decoding is used for every
            // byte-array name in this class.
            DatabaseManager.PlayerDatabase.SetPlayer(loginResponse.baseInfo);
            DatabaseManager.PlayerDatabase.SetPropertys(loginResponse.finance);
            DatabaseManager.PlayerDatabase.SetPlayerAllianceId(loginResponse.guild);
            DatabaseManager.PlayerDatabase.SetPlayerAllianceName(GameUtils.BytesToString(loginResponse.alliance_name));
            DatabaseManager.PlayerDatabase.SetPlayerAllianceFlag(loginResponse.alliance_flag);
            DatabaseManager.BuildingDatabase.SetBuildings(loginResponse.areas);

            BuildingData building;
            // 免费升级
            if (loginResponse.free != null)
            {
                // The record replaces the building in areaID with bid only while lastTime is above
                // zero and type is 1. For example, lastTime 0 or type 2 leave the area as loaded
                // from areas. In every case, the area's building is fetched afterwards and
                // receives the free record through SetBuildInfo.
                if (loginResponse.free.lastTime > 0 && loginResponse.free.type == 1)
                {
                    DatabaseManager.BuildingDatabase.SetBuilding(loginResponse.free.areaID, loginResponse.free.bid);
                }
                building = DatabaseManager.BuildingDatabase.GetBuilding(loginResponse.free.areaID);
                DatabaseManager.BuildingDatabase.SetBuildInfo(building, loginResponse.free);
            }

            // Resources and items are replaced only when present, so a null list keeps whatever
            // the stores already held.
            if (loginResponse.resources != null)
            {
                DatabaseManager.BuildingDatabase.SetResources(loginResponse.resources);
            }
            if (loginResponse.items != null)
            {
                DatabaseManager.ItemDatabase.SetItems(loginResponse.items);
            }
            // Technology data is set unconditionally. Soldiers need both the soldier list and
            // train_status to be present before InitArmyData runs; if either is null, the army
            // store keeps its previous data.
            DatabaseManager.ArmyDatabase.InitTechnologyData(loginResponse.tech);
            if (loginResponse.soldiers != null && loginResponse.train_status != null)
            {
                DatabaseManager.ArmyDatabase.InitArmyData(loginResponse.soldiers, loginResponse.train_status);
            }
            if (loginResponse.hospital_status != null)
            {
                DatabaseManager.ArmyDatabase.ResetHospitalData(loginResponse.hospital_status);
            }
            if (loginResponse.bolt_status != null)
            {
                DatabaseManager.GuardDatabase.SetFullArrow(loginResponse.bolt_status);
            }
            // With armyID 0 no research timer is restored. Otherwise this makes the same
            // TechnologyDatabase.UpdateTechnology call that ReceiveTechnologyUpgrade makes, but
            // with the operation fixed at 2 and the remaining time taken from last.
            if (loginResponse.tech_status.armyID != 0)
            {
                DatabaseManager.TechnologyDatabase.UpdateTechnology(loginResponse.tech_status.armyID, 2, loginResponse.tech_status.last);//设置科技升级倒计时
            }

            // The task score is set first. The main, daily and achievement lists are then reset,
            // and the daily reward state is initialised from daily_score_status.
            DatabaseManager.TaskDataBase.currentScore = loginResponse.task_score;

            DatabaseManager.TaskDataBase.ResetMainTask(loginResponse.main_task);
            DatabaseManager.TaskDataBase.ResetDailyTask(loginResponse.daily);
            DatabaseManager.TaskDataBase.ResetAchievementTask(loginResponse.achievement);

            DatabaseManager.TaskDataBase.InitDailyRewardTask(loginResponse.daily_score_status);

            if (loginResponse.notify != null)
            {
                DatabaseManager.TextTipDataBase.InitData(loginResponse.notify);
            }
            if (loginResponse.wallStatus != null)
            {
                DatabaseManager.BuildingDatabase.SetCastleDefenceData(loginResponse.wallStatus);
            }
            DatabaseManager.PlayerDatabase.SetMapPosition(loginResponse.pos);
            // 联盟协助数据
            DatabaseManager.AllianceDatabase.SetHelp(1, loginResponse.a_build_helps);
            DatabaseManager.AllianceDatabase.SetHelp(2, loginResponse.a_tech_helps);
            // 是否已流亡
            DatabaseManager.MapDatabase.isExile = loginResponse.exile == 2;
            // 红点状态
            DatabaseManager.TrackPointDatabase.SetPoint(ePointType.WarInfo, (int)loginResponse.unread_war_report_num);
            // Like the war report count before it, the help and war situation counts are cast to
            // int. The invite and spy counts are passed to SetPoint as they are.
            DatabaseManager.TrackPointDatabase.SetPoint(ePointType.AllianceHelp, (int)loginResponse.alliance_help_num);
            DatabaseManager.TrackPointDatabase.SetPoint(ePointType.Military, (int)loginResponse.war_situation_num);
            DatabaseManager.TrackPointDatabase.SetPoint(ePointType.AllianceInvite, loginResponse.invite_num);
            DatabaseManager.TrackPointDatabase.SetPoint(ePointType.Investigation, loginResponse.spy_num);

            // The chat lock channel is msg_lock cast straight to ChatType. SetMsgLockRes, alliance
            // create, join and quit, and the kick push change it later.
            DatabaseManager.ChatDatabase.LockType = (ChatType)loginResponse.msg_lock;

            // Alliance chat is requested right after the stores are filled, while still inside
            // this handler.
            Client.Instance.ClientSender.AllianceChatMsgReq();

            // The switch to MainCity is set only after every store has been written.
            GameMain.instance.fsm.State = (int)eGameState.MainCity;

            // Only after a successful Google Play setup is GoogleAndroidConsumeItem called with an
            // empty string, followed by ANDROID_FUNC_REGISTRAR_GCM through ExtendManager.
            if (PlatformSDKManager.isGooglePlaySetupSuccess)
            {
                Singleton<PlatformSDKManager>.Instance.GoogleAndroidConsumeItem(String.Empty);
                ExtendManager.instance.Call(ExtendManager.ANDROID_FUNC_REGISTRAR_GCM);
            }
            // isRankPao is true only when praise is above zero: praise 1 sets it, 0 clears it.
            // RecievePraiseUser recomputes the same flag later from its own last field.
            DatabaseManager.BuildingDatabase.isRankPao = loginResponse.praise > 0;
        }
    }

    /// <summary>
    /// Pushed when the account logs in elsewhere. Result 0 hands control to
    /// connectLogic.OtherLogin; any other code goes to ErrorCode.
    /// </summary>
    [Packet(1005)]
    public void RecvOtherLogin(short messageId, byte[] data)
    {
        OtherLogin loginResponse = UnitySocket.Deserialize<OtherLogin>(data);
        if (loginResponse != null)
        {
            if (loginResponse.result.no == 0)
            {
                GameMain.instance.connectLogic.OtherLogin();
            }
            else
            {
                ErrorCode(loginResponse.result.no);
            }
        }
    }

    /// <summary>
    /// Same shape as RecvOtherLogin, but success makes connectLogic run UpdateVersion.
    /// </summary>
    [Packet(1006)]
    public void VersionLowPush(short messageId, byte[] data)
    {
        VersionLowPush loginResponse = UnitySocket.Deserialize<VersionLowPush>(data);
        if (loginResponse != null)
        {
            if (loginResponse.result.no == 0)
            {
                GameMain.instance.connectLogic.UpdateVersion();
            }
            else
            {
                ErrorCode(loginResponse.result.no);
            }
        }
    }

    #endregion

    #region sourceBuild

    /// <summary>
    /// Collects produced resources. The whole add is applied as a gain, and when info names a
    /// building, BuildingDatabase.ResourceDraw also receives the finance part of the same addition.
    /// </summary>
    [Packet(1201)]
    public void ResourceDraw(short messsageId, byte[] data)
    {
        DrawResourceRes packet = UnitySocket.Deserialize<DrawResourceRes>(data);
        if (packet != null)
        {
            if (packet.result.no != 0)
            {
                this.ErrorCode(packet.result.no);
            }
            // Throughout this class, the second argument of SetResourceData is true for add lists
            // and false for cost lists. Calls that leave it out fall back to the method's own
            // default.
            DatabaseManager.PlayerDatabase.SetResourceData(packet.add, true);
            if (packet.info != null)
            {
                DatabaseManager.BuildingDatabase.ResourceDraw(packet.info, packet.add.finance);
            }
        }
    }

    /// <summary>
    /// A production speed-up charges cost as a spend (false). When info is present, the named
    /// building is then updated through BuildingDatabase.ResourceAcc.
    /// </summary>
    [Packet(1202)]
    public void ResourceAcc(short messsageId, byte[] data)
    {
        AccResourceRes packet = UnitySocket.Deserialize<AccResourceRes>(data);
        if (packet != null)
        {
            if (packet.result.no != 0)
            {
                this.ErrorCode(packet.result.no);
            }
            DatabaseManager.PlayerDatabase.SetResourceData(packet.cost, false);
            if (packet.info != null)
            {
                DatabaseManager.BuildingDatabase.ResourceAcc(packet.info);
            }
        }
    }

    #endregion

    #region items

    /// <summary>
    /// Using an item writes the item's new state and applies what the item added. The use window
    /// and the backpack are then told to refresh, in that order.
    /// </summary>
    [Packet(1301)]
    public void ReciveItemsUse(short messsageId, byte[] data)
    {
        ItemsUseRes packet = UnitySocket.Deserialize<ItemsUseRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                DatabaseManager.ItemDatabase.SetItem(packet.item);
                DatabaseManager.PlayerDatabase.SetResourceData(packet.add, true);
                UIManager.Instance.SendNotification("UseWin");
                UIManager.Instance.SendNotification("UpdataBackPack");
            }
            else
            {
                ErrorCode(packet.result.no);
            }
        }
    }

    [Packet(1302)]
    public void ReciveItemsCombine(short messsageId, byte[] data)
    {
        ItemCombineRes packet = UnitySocket.Deserialize<ItemCombineRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                // Every item in the reply is written back one by one before the compound window
                // and the backpack refresh. An empty list still sends both notifications.
                for (int i = 0; i < packet.items.Count; i++)
                {
                    DatabaseManager.ItemDatabase.SetItem(packet.items[i]);
                }
                UIManager.Instance.SendNotification("CompoundWin");
                UIManager.Instance.SendNotification("UpdataBackPack");
            }
            else
            {
                ErrorCode(packet.result.no);
            }
        }
    }

    #endregion

    #region market

    /// <summary>
    /// A purchase writes the bought item, charges the cost, and then refreshes the buy window, the
    /// backpack and the currency display in that order.
    /// </summary>
    [Packet(1701)]
    public void ReciveBuyGoods(short messsageId, byte[] data)
    {
        BuyGoodsRes packet = UnitySocket.Deserialize<BuyGoodsRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                DatabaseManager.ItemDatabase.SetItem(packet.item);
                DatabaseManager.PlayerDatabase.SetResourceData(packet.cost, false);
                UIManager.Instance.SendNotification("BuyWin");
                UIManager.Instance.SendNotification("UpdataBackPack");
                UIManager.Instance.SendNotification("UpdataCurrency");
            }
            else
            {
                ErrorCode(packet.result.no);
            }
        }
    }

    #endregion

    #region other

    /// <summary>
    /// Debug command replies apply the finance part through SetPropertys with true and the whole
    /// add through SetResourceData with its default. A failure only logs the server's message text.
    /// </summary>
    [Packet(1000)]
    public void ReciveDebugCmd(short messsageId, byte[] data)
    {
        DebugCmdRes packet = UnitySocket.Deserialize<DebugCmdRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                DatabaseManager.PlayerDatabase.SetPropertys(packet.add.finance, true);
                DatabaseManager.PlayerDatabase.SetResourceData(packet.add);
            }
            else
            {
                UnityEngine.Debug.Log(packet.result.msg);
            }
        }
    }

    #endregion

    #region army

    /// <summary>
    /// A null packet and a nonzero result both fall into the same error log. On success,
    /// ArmyDatabase receives the whole response.
    /// </summary>
    [Packet(1401)]
    public void ReciveTrainSoldier(short messsageId, byte[] data)
    {
        TrainingRes packet = UnitySocket.Deserialize<TrainingRes>(data);
        if (packet != null && packet.result.no == 0)
        {
            DatabaseManager.ArmyDatabase.TrainingRes(packet);
        }
        else
        {
            UnityEngine.Debug.LogError("士兵训练失败(训练场等级不够？)");
        }
    }

    [Packet(1402)]
    public void ReciveAccTrainSoldier(short messsageId, byte[] data)
    {
        AccTrainingRes packet = UnitySocket.Deserialize<AccTrainingRes>(data);
        if (packet != null && packet.result.no == 0)
        {
            // A speed-up by items sends the count of the item left.
            DatabaseManager.ItemDatabase.SetItem(packet.item);
            // The item count is written before ArmyDatabase handles the speed-up. A failed or null
            // reply is dropped with no log and no alert.
            DatabaseManager.ArmyDatabase.AccTrainingRes(packet);
        }
    }

    /// <summary>
    /// Cancelling training passes the whole response to ArmyDatabase. Nothing happens on failure.
    /// </summary>
    [Packet(1403)]
    public void ReciveCancelTrainSoldier(short messsageId, byte[] data)
    {
        CancelTrainingRes packet = UnitySocket.Deserialize<CancelTrainingRes>(data);
        if (packet != null && packet.result.no == 0)
        {
            DatabaseManager.ArmyDatabase.CancelTrainingRes(packet);
        }
    }

    /// <summary>
    /// Collecting trained soldiers hands the whole response to ArmyDatabase. Failure and null both
    /// end in a log line only.
    /// </summary>
    [Packet(1404)]
    public void ReciveTrainedSoldier(short messsageId, byte[] data)
    {
        RecvSoldierRes packet = UnitySocket.Deserialize<RecvSoldierRes>(data);
        if (packet != null && packet.result.no == 0)
        {
            DatabaseManager.ArmyDatabase.RecvSoldierRes(packet);
        }
        else
        {
            UnityEngine.Debug.Log("领取士兵失败");
        }
    }

    /// <summary>
    /// The completion push passes no fields on. On success ArmyDatabase.CompleteTrainPush is called
    /// with no arguments.
    /// </summary>
    [Packet(1405)]
    public void CompleteTrainedSoldier(short messsageId, byte[] data)
    {
        CompleteTrainPush packet = UnitySocket.Deserialize<CompleteTrainPush>(data);
        if (packet != null && packet.result.no == 0)
        {
            DatabaseManager.ArmyDatabase.CompleteTrainPush();
        }
        else
        {
            this.ErrorCode(packet.result.no);
        }
    }

    #endregion

    #region technology

    /// <summary>
    /// A successful wish sends free, pay and add, in that order, to the wish view as one object
    /// array. It then books add as a gain and cost as a spend.
    /// </summary>
    [Packet(1601)]
    public void ReciveWish(short messsageId, byte[] data)
    {
        SupplicationRes packet = UnitySocket.Deserialize<SupplicationRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                Result result = packet.result;
                UIManager.Instance.SendNotification("Wish_Refresh", new object[]
                {
                    packet.free,
                    packet.pay,
                    packet.add
                });
                DatabaseManager.PlayerDatabase.SetResourceData(packet.add, true);
                DatabaseManager.PlayerDatabase.SetResourceData(packet.cost, false);
            }
            else
            {
                UnityEngine.Debug.Log(packet.result.msg);
            }
        }
    }

    #endregion

    #region build

    [Packet(1101)]
    public void ReciveCostTeam(short messsageId, byte[] data)
    {
        OpenPayListRes packet = UnitySocket.Deserialize<OpenPayListRes>(data);
        if (packet != null)
        {
        }
    }

    /// <summary>
    /// A building action applies gains, costs, level and experience, battle power and the remaining
    /// item first. BuildingDatabase.BuildRef then reads the same packet.
    /// </summary>
    [Packet(1102)]
    public void ReciveBuildRef(short messsageId, byte[] data)
    {
        BuildingRes packet = UnitySocket.Deserialize<BuildingRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                DatabaseManager.PlayerDatabase.SetResourceData(packet.add, true);
                DatabaseManager.PlayerDatabase.SetResourceData(packet.cost, false);
                DatabaseManager.PlayerDatabase.SetLevelExp(packet.level, packet.exp);
                DatabaseManager.PlayerDatabase.SetBattle(packet.battle);
                // A speed-up by items sends the count of the item left.
                DatabaseManager.ItemDatabase.SetItem(packet.item);
                DatabaseManager.BuildingDatabase.BuildRef(packet);
            }
            else
            {
                this.ErrorCode(packet.result.no);
            }
        }
    }

    /// <summary>
    /// The completion push updates the building first, then the player's level, experience and
    /// battle value. The current resources are passed without the gain or cost flag.
    /// </summary>
    [Packet(1104)]
    public void ReciveBuildComplete(short messsageId, byte[] data)
    {
        CopmleteBuildPush packet = UnitySocket.Deserialize<CopmleteBuildPush>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                DatabaseManager.BuildingDatabase.BuildComplete(packet);
                DatabaseManager.PlayerDatabase.SetLevelExp(packet.level, packet.exp);
                DatabaseManager.PlayerDatabase.SetBattle(packet.battle_balue);
                DatabaseManager.PlayerDatabase.SetResourceData(packet.current);
            }
            else
            {
                this.ErrorCode(packet.result.no);
            }
        }
    }
    #endregion

    #region technology

    /// <summary>
    /// Starting research applies the resource, level and battle changes. TechnologyDatabase then
    /// receives the army id, the operation code oper and last_time.
    /// </summary>
    [Packet(1501)]
    public void ReceiveTechnologyUpgrade(short messsageId, byte[] data)
    {
        TechnologyUpRes packet = UnitySocket.Deserialize<TechnologyUpRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                DatabaseManager.PlayerDatabase.SetResourceData(packet.add, true);
                DatabaseManager.PlayerDatabase.SetResourceData(packet.cost, false);
                DatabaseManager.PlayerDatabase.SetLevelExp(packet.level, packet.exp);
                DatabaseManager.PlayerDatabase.SetBattle(packet.battle);
                DatabaseManager.TechnologyDatabase.UpdateTechnology(packet.armyID, packet.oper, packet.last_time);
            }
            else
            {
                this.ErrorCode(packet.result.no);
            }
        }
    }

    /// <summary>
    /// Same as ReceiveTechnologyUpgrade, plus the item left after the speed-up, and with
    /// AccelerateTechnology in place of UpdateTechnology. The receipt is logged even when the
    /// payload is null.
    /// </summary>
    [Packet(1502)]
    public void ReceiveTechnologyAccUpgrade(short messsageId, byte[] data)
    {
        AccTechnologyUpRes packet = UnitySocket.Deserialize<AccTechnologyUpRes>(data);
        UnityEngine.Debug.Log("Receive TechnologyAccUpgrade");
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                DatabaseManager.PlayerDatabase.SetResourceData(packet.add, true);
                DatabaseManager.PlayerDatabase.SetResourceData(packet.cost, false);
                DatabaseManager.PlayerDatabase.SetLevelExp(packet.level, packet.exp);
                DatabaseManager.PlayerDatabase.SetBattle(packet.battle);
                DatabaseManager.ItemDatabase.SetItem(packet.item);
                DatabaseManager.TechnologyDatabase.AccelerateTechnology(packet.armyID, packet.oper, packet.last_time);
            }
            else
            {
                this.ErrorCode(packet.result.no);
            }
        }
    }

    /// <summary>
    /// Cancelling research applies add as a gain and clears the research through CancelTechnology.
    /// No cost is applied here.
    /// </summary>
    [Packet(1503)]
    public void ReceiveTechnologyCancel(short messsageId, byte[] data)
    {
        CancelUpdateRes packet = UnitySocket.Deserialize<CancelUpdateRes>(data);
        UnityEngine.Debug.Log("Receive TechnologyCancel");
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                DatabaseManager.PlayerDatabase.SetResourceData(packet.add, true);
                DatabaseManager.TechnologyDatabase.CancelTechnology();
            }
            else
            {
                this.ErrorCode(packet.result.no);
            }
        }
    }

    [Packet(1504)]
    public void ReceiveTechnologyComplete(short messsageId, byte[] data)
    {

    }

    #endregion

    #region alliance

    /// <summary>
    /// These are server error codes compared against result.no. The name code is checked only in
    /// ReciveCreateAlliance and the short-name code only in ReciveAllianceSetting. The two FB codes
    /// are checked in ReceiveBindAccount and ReceiveAccountSwitch.
    /// </summary>
    private const int MODIFY_ALLIANCE_NAME_ERROR = 23008;
    private const int MODIFY_ALLIANCE_SHORTNAME_ERROR = 23019;
    private const int FB_BIND_ANOTHER_ACCOUNT = 2270301;
    private const int FB_NOT_BIND_ACCOUNT = 2270501;

    /// <summary>
    /// Stores the whole response as MyAllianceData, then opens the join view or the alliance view
    /// depending on have_or_not. In both cases the main UI is hidden at the end.
    /// </summary>
    [Packet(2001)]
    public void ReciveAllianceInfo(short messsageId, byte[] data)
    {
        GetAllianceResponse packet = UnitySocket.Deserialize<GetAllianceResponse>(data);
        if (packet == null)
        {
            return;
        }
        DatabaseManager.AllianceDatabase.MyAllianceData = packet;
        if (!DatabaseManager.AllianceDatabase.MyAllianceData.have_or_not)
        {
            // Without an alliance, the stored alliance id is cleared to an empty string, and a
            // recommendation list is requested after the join view opens.
            DatabaseManager.PlayerDatabase.SetPlayerAllianceId(String.Empty);
            // 显示 JoinAllianceView
            UIManager.Instance.ShowView<JoinAllianceView>("JoinAllianceView");
            Client.Instance.ClientSender.RecommendAlliance();
        }
        else
        {
            // With an alliance, its id, decoded name and flag are copied into the player store
            // before AllianceView opens and Alliance_Info is sent.
            DatabaseManager.PlayerDatabase.SetPlayerAllianceId(packet.info.a_id);
            DatabaseManager.PlayerDatabase.SetPlayerAllianceName(GameUtils.BytesToString(packet.info.a_name));
            DatabaseManager.PlayerDatabase.SetPlayerAllianceFlag(packet.info.flag);
            // 显示 AllianceView

            UIManager.Instance.ShowView<AllianceView>("AllianceView");
            UIManager.Instance.SendNotification("Alliance_Info");
        }
        UIManager.Instance.HideView<MainUIView>("MainUIView");
    }

    /// <summary>
    /// A successful create swaps the join and create views for the main UI, books gains and costs,
    /// requests fresh alliance info, copies the name and flag, and locks chat to the alliance
    /// channel. The alliance id itself is not written here; ReciveAllianceInfo and
    /// ReciveAllianceNewsPush are the handlers that set it.
    /// </summary>
    [Packet(2002)]
    public void ReciveCreateAlliance(short messsageId, byte[] data)
    {
        CreateAllianceResponse packet = UnitySocket.Deserialize<CreateAllianceResponse>(data);
        if (packet == null)
        {
            return;
        }
        if (packet.result.no == 0)
        {
            UnityEngine.Debug.Log("CreateAlliance Succeed");
            UIManager.Instance.HideView<JoinAllianceView>("JoinAllianceView");
            UIManager.Instance.HideView<CreateAllianceView>("CreateAllianceView");
            UIManager.Instance.ShowView<MainUIView>("MainUIView");
            DatabaseManager.PlayerDatabase.SetResourceData(packet.add, true);
            DatabaseManager.PlayerDatabase.SetResourceData(packet.cost, false);
            Client.Instance.ClientSender.RequestAllianceInfo();
            DatabaseManager.PlayerDatabase.SetPlayerAllianceName(GameUtils.BytesToString(packet.info.a_name));
            DatabaseManager.PlayerDatabase.SetPlayerAllianceFlag(packet.info.flag);
            DatabaseManager.ChatDatabase.LockType = ChatType.Alliance;
        }
        else if (packet.result.no == MODIFY_ALLIANCE_NAME_ERROR)
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("ALLIANCE_CREATE_ERROR_REPEATNAME"));
        }
        else
        {
            UnityEngine.Debug.LogError(packet.result.msg);
        }
    }

    /// <summary>
    /// The recommend and search handlers both overwrite SearchAllianceData, the list that
    /// ReciveAlliancePush later searches by name. They differ only in the notification they send.
    /// </summary>
    [Packet(2003)]
    public void ReciveRecommendAlliance(short messsageId, byte[] data)
    {
        AllianceListResponse packet = UnitySocket.Deserialize<AllianceListResponse>(data);
        List<AllianceInfo> alliances = packet.info;
        DatabaseManager.AllianceDatabase.SearchAllianceData = alliances;
        UIManager.Instance.SendNotification("Recommend_Alliance_Info", new object[]
        {
            alliances
        });
        UnityEngine.Debug.LogFormat("ReciveRecommendAlliance  alliances {0}", alliances.Count);
    }

    [Packet(2004)]
    public void ReciveSearchAlliance(short messsageId, byte[] data)
    {
        AllianceListResponse packet = UnitySocket.Deserialize<AllianceListResponse>(data);
        List<AllianceInfo> alliances = packet.info;
        DatabaseManager.AllianceDatabase.SearchAllianceData = alliances;
        // The same list object that was just stored is sent, so the view and AllianceDatabase
        // share one list.
        UIManager.Instance.SendNotification("Search_Alliance_Info", new object[]
        {
            DatabaseManager.AllianceDatabase.SearchAllianceData
        });
        UnityEngine.Debug.LogFormat("ReciveSearchAlliance  alliances {0}", alliances.Count);
    }

    /// <summary>
    /// Join results: 23004 alerts and refreshes alliance info, 23001 only alerts, other nonzero
    /// codes only log, and result 0 goes through the success path below.
    /// </summary>
    [Packet(2005)]
    public void ReciveJoinAlliance(short messsageId, byte[] data)
    {
        JoinAllianceResponse packet = UnitySocket.Deserialize<JoinAllianceResponse>(data);
        if (packet == null)
        {
            return;
        }
        int no = packet.result.no;
        switch (no)
        {
            case 23004:
                {
                    UIManager.AlertView(LanguageManager.Instance.GetLanguage("ALLIANCE_JOIN_FAILED_DES"));
                    Client.Instance.ClientSender.RequestAllianceInfo();
                    break;
                }
            case 23001:
                {
                    UIManager.AlertView(LanguageManager.Instance.GetLanguage("ALLIANCE_JOIN_FAILED_FULL"));
                    break;
                }
            default:
                {
                    if (no != 0)
                    {
                        UnityEngine.Debug.LogError(packet.result.msg);
                    }
                    else
                    {
                        // Success applies add with the default flag, logs, and tells the view the
                        // application went through.
                        DatabaseManager.PlayerDatabase.SetResourceData(packet.add);
                        UnityEngine.Debug.Log("Apply Join Succeed");
                        UIManager.Instance.SendNotification("Alliance_Apply_Response");
                        // The success alert and the info request happen only while isOpenCall is
                        // set. The name, flag and alliance chat lock are applied either way.
                        if (DatabaseManager.AllianceDatabase.isOpenCall)
                        {
                            UIManager.AlertView(LanguageManager.Instance.GetLanguage("ALLIANCE_JOIN_SUC"));
                            Client.Instance.ClientSender.RequestAllianceInfo();
                        }
                        DatabaseManager.PlayerDatabase.SetPlayerAllianceName(GameUtils.BytesToString(packet.info.a_name));
                        DatabaseManager.PlayerDatabase.SetPlayerAllianceFlag(packet.info.flag);
                        DatabaseManager.ChatDatabase.LockType = ChatType.Alliance;
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Appointing a vice leader, demoting, transferring leadership and kicking a member all answer
    /// with a bare Result. On success they only request alliance info again; on failure they log
    /// the message.
    /// </summary>
    [Packet(2006)]
    public void ReciveAppointViceLeader(short messsageId, byte[] data)
    {
        Result result = UnitySocket.Deserialize<Result>(data);
        if (result.no == 0)
        {
            UnityEngine.Debug.Log("AppointViceLeader Succeed");
            Client.Instance.ClientSender.RequestAllianceInfo();
        }
        else
        {
            UnityEngine.Debug.LogError(result.msg);
        }
    }

    [Packet(2007)]
    public void ReciveDemotedToMember(short messsageId, byte[] data)
    {
        Result result = UnitySocket.Deserialize<Result>(data);
        if (result.no == 0)
        {
            UnityEngine.Debug.Log("DemotedToMember Succeed");
            Client.Instance.ClientSender.RequestAllianceInfo();
        }
        else
        {
            UnityEngine.Debug.LogError(result.msg);
        }
    }

    [Packet(2008)]
    public void ReciveTransferLeader(short messsageId, byte[] data)
    {
        Result result = UnitySocket.Deserialize<Result>(data);
        if (result.no == 0)
        {
            UnityEngine.Debug.Log("TransferLeader Succeed");
            Client.Instance.ClientSender.RequestAllianceInfo();
        }
        else
        {
            UnityEngine.Debug.LogError(result.msg);
        }
    }

    [Packet(2009)]
    public void ReciveKickOutAlliance(short messsageId, byte[] data)
    {
        Result result = UnitySocket.Deserialize<Result>(data);
        if (result.no == 0)
        {
            UnityEngine.Debug.Log("KickOutAlliance Succeed");
            Client.Instance.ClientSender.RequestAllianceInfo();
        }
        else
        {
            UnityEngine.Debug.LogError(result.msg);
        }
    }

    /// <summary>
    /// Leaving clears the alliance id, closes the manage and alliance views, and shows the main UI.
    /// The help red point then drops to 0 and chat returns to World, the same last two steps
    /// ReciveAlliancePush takes for pushtype 4.
    /// </summary>
    [Packet(2010)]
    public void ReciveQuitAlliance(short messsageId, byte[] data)
    {
        Result result = UnitySocket.Deserialize<Result>(data);
        if (result.no == 0)
        {
            UnityEngine.Debug.Log("Quit Alliance Succeed");
            DatabaseManager.PlayerDatabase.SetPlayerAllianceId(String.Empty);
            UIManager.Instance.HideView<AllianceManageView>("AllianceManageView");
            UIManager.Instance.HideView<AllianceView>("AllianceView");
            UIManager.Instance.ShowView<MainUIView>("MainUIView");
            DatabaseManager.TrackPointDatabase.SetPoint(ePointType.AllianceHelp, 0);
            DatabaseManager.ChatDatabase.LockType = ChatType.World;
        }
        else
        {
            UnityEngine.Debug.LogError(result.msg);
        }
    }

    /// <summary>
    /// Replacing the leader charges cost before fresh alliance info is requested.
    /// </summary>
    [Packet(2011)]
    public void ReciveReplaceLeader(short messsageId, byte[] data)
    {
        ReplaceLeaderResponse packet = UnitySocket.Deserialize<ReplaceLeaderResponse>(data);
        if (packet.result.no == 0)
        {
            UnityEngine.Debug.Log("ReplaceLeader Succeed");
            DatabaseManager.PlayerDatabase.SetResourceData(packet.cost, false);
            Client.Instance.ClientSender.RequestAllianceInfo();
        }
        else
        {
            UnityEngine.Debug.LogError(packet.result.msg);
        }
    }

    /// <summary>
    /// A successful settings change charges cost and sends the whole packet with Alliance_Setting,
    /// then picks an alert by set_type. Power shows no alert, and Public chooses between two texts
    /// from is_public_apply.
    /// </summary>
    [Packet(2015)]
    public void ReciveAllianceSetting(short messsageId, byte[] data)
    {
        AllianceSettingResponse packet = UnitySocket.Deserialize<AllianceSettingResponse>(data);
        if (packet == null)
        {
            return;
        }
        if (packet.result.no == 0)
        {
            DatabaseManager.PlayerDatabase.SetResourceData(packet.cost, false);
            UIManager.Instance.SendNotification("Alliance_Setting", new object[]
            {
                packet
            });
            switch ((GameConstans.eAllianceSettingType)packet.set_type)
            {
                case GameConstans.eAllianceSettingType.Name:
                    UIManager.AlertView(LanguageManager.Instance.GetLanguage("ALLIANCE_SETTING_SUCCESS_1"));
                    break;
                case GameConstans.eAllianceSettingType.ShortName:
                    UIManager.AlertView(LanguageManager.Instance.GetLanguage("ALLIANCE_SETTING_SUCCESS_7"));
                    break;
                case GameConstans.eAllianceSettingType.Flag:
                    // The flag written into MyAllianceData comes from curFlagId held by the
                    // client, not from any field of this packet.
                    DatabaseManager.AllianceDatabase.MyAllianceData.info.flag = DatabaseManager.AllianceDatabase.curFlagId;
                    UIManager.AlertView(LanguageManager.Instance.GetLanguage("ALLIANCE_SETTING_SUCCESS_2"));
                    break;
                case GameConstans.eAllianceSettingType.Declar:
                    UIManager.AlertView(LanguageManager.Instance.GetLanguage("ALLIANCE_SETTING_SUCCESS_3"));
                    break;
                case GameConstans.eAllianceSettingType.Language:
                    UIManager.AlertView(LanguageManager.Instance.GetLanguage("ALLIANCE_SETTING_SUCCESS_6"));
                    break;
                case GameConstans.eAllianceSettingType.Power:
                    break;
                case GameConstans.eAllianceSettingType.Public:
                    UIManager.AlertView(packet.is_public_apply ? LanguageManager.Instance.GetLanguage("ALLIANCE_SETTING_SUCCESS_4") : LanguageManager.Instance.GetLanguage("ALLIANCE_SETTING_SUCCESS_5"));
                    break;
            }
        }
        else
        {
            // Every failure is logged by number, and only MODIFY_ALLIANCE_SHORTNAME_ERROR also
            // shows an alert.
            UnityEngine.Debug.LogError("recive error " + packet.result.no);
            if (packet.result.no == MODIFY_ALLIANCE_SHORTNAME_ERROR)
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("ALLIANCE_SETTING_FAILED_1"));
            }
        }
    }

    /// <summary>
    /// News arrives as a list that goes straight to the view; nothing is stored.
    /// </summary>
    [Packet(2016)]
    public void ReciveAllianceNews(short messsageId, byte[] data)
    {
        AllianceNewsResponse packet = UnitySocket.Deserialize<AllianceNewsResponse>(data);
        if (packet == null)
        {
            return;
        }
        UIManager.Instance.SendNotification("Alliance_News", new object[]
        {
            packet.info
        });
    }

    /// <summary>
    /// Result 0 refreshes both news and info. 23004 alerts and refreshes news only. Any other code
    /// is logged.
    /// </summary>
    [Packet(2017)]
    public void ReciveAllianceAllowApply(short messsageId, byte[] data)
    {
        Result result = UnitySocket.Deserialize<Result>(data);
        if (result == null)
        {
            return;
        }
        switch (result.no)
        {
            case 0:
                UnityEngine.Debug.Log("ReciveAllianceAllowApply Succeed");
                Client.Instance.ClientSender.RequestAllianceNews();
                Client.Instance.ClientSender.RequestAllianceInfo();
                break;
            case 23004:
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("ALLIANCE_JOIN_FAILED_DES2"));
                Client.Instance.ClientSender.RequestAllianceNews();
                break;
            default:
                UnityEngine.Debug.LogError(result.msg);
                break;
        }
    }

    [Packet(2021)]
    public void ReciveSearchPlayer(short messsageId, byte[] data)
    {
        SearchPlayerRes packet = UnitySocket.Deserialize<SearchPlayerRes>(data);
        if (packet == null)
        {
            return;
        }
        if (packet.result.no == 0)
        {
            // The found player is shown as a one-row recommend list.
            RecommendUser user = new RecommendUser();
            user.uid = packet.info.uid;
            user.user_name = packet.info.nickname;
            user.user_icon = packet.info.icon;
            UIManager.Instance.SendNotification("Search_Member_Info", new object[] { new List<RecommendUser>() { user } });
            // The friend view searches players by the same message.
            DatabaseManager.FriendDatabase.RecvSearchPlayer(packet.info);
        }
        else
        {
            this.ErrorCode(packet.result.no);
        }
    }

    /// <summary>
    /// Recommended members go straight to the view; nothing is stored.
    /// </summary>
    [Packet(2022)]
    public void ReciveRefreshRecommendList(short messsageId, byte[] data)
    {
        AllianceRefreshRecommendUserListResponse packet = UnitySocket.Deserialize<AllianceRefreshRecommendUserListResponse>(data);
        if (packet == null)
        {
            return;
        }
        UIManager.Instance.SendNotification("Recommend_Member_Info", new object[] { packet.info });
    }

    /// <summary>
    /// Each pushed news item is broadcast twice, to Message listeners and as a UI notification.
    /// Only type 8 naming this player as b_uid then writes the stored alliance id from allianceid;
    /// all other types stop after the broadcasts.
    /// </summary>
    [Packet(2019)]
    public void ReciveAllianceNewsPush(short messsageId, byte[] data)
    {
        AllianceNewsPush push = UnitySocket.Deserialize<AllianceNewsPush>(data);
        if (push == null)
        {
            return;
        }
        UnityEngine.Debug.Log("receive push news Succeed");
        Message.instance.Send((int)GameCmd.NOTIFICATION_ALLIANCE_PUSH, new object[]
        {
            push.one_news
        });
        UIManager.Instance.SendNotification("Alliance_News_Push", push.one_news);
        int new_type = push.one_news.new_type;
        if (new_type != 8) { }
        else
        {
            if (push.one_news.b_uid == DatabaseManager.PlayerDatabase.Player.uid)
            {
                DatabaseManager.PlayerDatabase.SetPlayerAllianceId(push.one_news.allianceid);
            }
        }
    }

    /// <summary>
    /// Both help lists, build and tech, are replaced from the reply before the success alert. The
    /// slot numbers come from the enum values' GetHashCode.
    /// </summary>
    [Packet(2030)]
    public void ReciveSendAllianceHelp(short messsageId, byte[] data)
    {
        SendAllianceHelpResponse response = UnitySocket.Deserialize<SendAllianceHelpResponse>(data);
        if (response.result.no == 0)
        {
            DatabaseManager.AllianceDatabase.SetHelp(eAllianceHelpType.Build.GetHashCode(), response.a_build_helps);
            DatabaseManager.AllianceDatabase.SetHelp(eAllianceHelpType.Tech.GetHashCode(), response.a_tech_helps);
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("ALLIANCE_REQUEST_HELP_SUCCESS"));
        }
        else
        {
            this.ErrorCode(response.result.no);
        }
    }

    /// <summary>
    /// The new list replaces AllianceHelpInfo before Alliance_Help_List and ALLIANCE_SET_HELP are
    /// sent, so both listeners read the new list.
    /// </summary>
    [Packet(2031)]
    public void ReciveAllianceHelpList(short messsageId, byte[] data)
    {
        GetAllianceHelpListResponse push = UnitySocket.Deserialize<GetAllianceHelpListResponse>(data);
        if (push == null)
        {
            return;
        }
        UnityEngine.Debug.Log("receive Help list Succeed");
        DatabaseManager.AllianceDatabase.AllianceHelpInfo = push.help_info;
        UIManager.Instance.SendNotification("Alliance_Help_List");
        UIManager.Instance.SendNotification("ALLIANCE_SET_HELP");
    }

    /// <summary>
    /// Helping another member shows ALLIANCE_TIP_1 and requests the help list again. A failed
    /// Result is ignored without a log.
    /// </summary>
    [Packet(2032)]
    public void ReciveHelpAlliancePlayer(short messsageId, byte[] data)
    {
        Result push = UnitySocket.Deserialize<Result>(data);
        if (push == null)
        {
            return;
        }
        if (push.no == 0)
        {
            UnityEngine.Debug.Log("receive help Alliance player Succeed");
            AllianceHelpInfo helpInfo = DatabaseManager.AllianceDatabase.CurrentHelpInfo;
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("ALLIANCE_TIP_1"));

            Client.Instance.ClientSender.RequestAllianceHelpList();
        }
    }

    /// <summary>
    /// This push is only decoded and logged by hid.
    /// </summary>
    [Packet(2033)]
    public void ReciveAllianceHelpInfoPush(short messsageId, byte[] data)
    {
        AllianceHelpInfo push = UnitySocket.Deserialize<AllianceHelpInfo>(data);
        if (push == null)
        {
            return;
        }
        UnityEngine.Debug.LogFormat("Push Alliance Help Info {0}", push.hid);
    }

    /// <summary>
    /// Announces who helped. help_type decides where the helped thing's name comes from: help_id is
    /// read as a building area for Build or as an eArmyType for Tech, and any other type leaves the
    /// name empty. The helper's decoded name is passed first to the format string and the help name
    /// second, then the help list is requested again.
    /// </summary>
    [Packet(2034)]
    public void ReciveAllianceHelpListPush(short messsageId, byte[] data)
    {
        AllianceHelpList push = UnitySocket.Deserialize<AllianceHelpList>(data);
        if (push == null)
        {
            return;
        }
        AllianceHelpInfo help = push.help_info;
        string helpName = string.Empty;
        if (help.help_type == eAllianceHelpType.Build.GetHashCode())
        {
            helpName = DatabaseManager.BuildingDatabase.GetBuilding(help.help_id).Name;
        }
        else if (help.help_type == eAllianceHelpType.Tech.GetHashCode())
        {
            helpName = DatabaseManager.ArmyDatabase.GetArmyName((eArmyType)help.help_id);
        }
        UIManager.AlertView(String.Format(LanguageManager.Instance.GetLanguage("ALLIANCE_HELP_2"), GameUtils.BytesToString(push.goodman_name), helpName));
        Client.Instance.ClientSender.RequestAllianceHelpList();
    }

    /// <summary>
    /// pushtype 4 and 5 are tested by two separate ifs; any other type is only logged.
    /// </summary>
    [Packet(2000)]
    public void ReciveAlliancePush(short messsageId, byte[] data)
    {
        AlliancePush push = UnitySocket.Deserialize<AlliancePush>(data);
        if (push == null)
        {
            return;
        }
        UnityEngine.Debug.LogFormat("ReciveAlliancePush resultno:{0} pushtype:{1}", push.result.no, push.pushtype);
        if (push.pushtype == 4)
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("ALLIANCE_KICIOUT"));
            Message.instance.Send((int)GameCmd.NOTIFICATION_EXITALLIANCE);
            DatabaseManager.TrackPointDatabase.SetPoint(ePointType.AllianceHelp, 0);
            DatabaseManager.ChatDatabase.LockType = ChatType.World;
        }
        if (push.pushtype == 5)
        {
            // Finds the first searched alliance whose name bytes equal opr_name and clears its
            // applied flag. When none matches, only the update message goes out.
            AllianceInfo one = DatabaseManager.AllianceDatabase.SearchAllianceData.Find((AllianceInfo info) => { return GameUtils.BytesEquals(info.a_name,push.opr_name); });
            if(one!=null)
            one.applied = false;
            Message.instance.Send((int)GameCmd.NOTIFICATION_ALLIANCE_UPDATE);
        }
    }

    /// <summary>
    /// The help speed-up info goes whole to AllianceDatabase.AllianceHelpUp; the result code is not
    /// checked.
    /// </summary>
    [Packet(1505)]
    public void AllianceHelpUpPush(short messsageId, byte[] data)
    {
        AllianceHelpUpPush packet = UnitySocket.Deserialize<AllianceHelpUpPush>(data);
        if (packet != null)
        {
            DatabaseManager.AllianceDatabase.AllianceHelpUp(packet.Help_up_info);
        }
    }

    /// <summary>
    /// Invite candidates are sorted in place with InviteListCompare. They are then sent together
    /// with last, passed as refreshSecond.
    /// </summary>
    [Packet(2801)]
    public void RecieveInviteList(short messsageId, byte[] data)
    {
        InviteListRes packet = UnitySocket.Deserialize<InviteListRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                List<InviteUser> users = packet.iu;
                int refreshSecond = packet.last;
                users.Sort(new Comparison<InviteUser>(InviteListCompare));
                UIManager.Instance.SendNotification("RECIEVE_INVITE_LIST", new object[] { users, refreshSecond }); ;
            }
            else
            {
                this.ErrorCode(packet.result.no);
            }
        }

    }
    /// <summary>
    /// Orders invite candidates: a null entry comes before a non-null one, higher battle comes
    /// first, and on equal battle the larger uid comes first. For example, battle 500 against 300
    /// returns -1, so 500 leads; two entries at 400 with uids 12 and 7 return -1 for 12, putting it
    /// ahead.
    /// </summary>
    private int InviteListCompare(InviteUser x, InviteUser y)
    {
        int result = 0;

        if (x == null && y == null)
        {
            return 0;
        }
        else if (x != null && y == null)
        {
            return 1;
        }
        else if (x == null && y != null)
        {
            return -1;
        }

        int xLevel = x.battle;
        int yLevel = y.battle;

        if (xLevel > yLevel)
        {
            result = -1;
        }
        else if (xLevel == yLevel)
        {
            if (x.uid > y.uid)
            {
                result = -1;
            }
            else
            {
                result = 1;
            }
        }
        else
        {
            result = 1;
        }

        return result;
    }

    /// <summary>
    /// Success alerts and requests the invite list again. ALLIANCE_INVITE_PERMISSION_ERROR shows
    /// PERMISSION_ERROR, and any other code goes to ErrorCode.
    /// </summary>
    [Packet(2804)]
    public void RecieveInvitePlayer(short messsageId, byte[] data)
    {
        InvitePlayerRes packet = UnitySocket.Deserialize<InvitePlayerRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("INVITE_USER_SUCCESS"));
                Client.Instance.ClientSender.RequestInviteList();
            }
            else
            {
                if (packet.result.no == ALLIANCE_INVITE_PERMISSION_ERROR)
                {
                    UIManager.AlertView(LanguageManager.Instance.GetLanguage("PERMISSION_ERROR"));
                }
                else
                {
                    this.ErrorCode(packet.result.no);
                }

            }
        }
    }
    /// <summary>
    /// Checked by the three invite handlers; C# allows a constant to be declared below its first
    /// use.
    /// </summary>
    private const int ALLIANCE_INVITE_PERMISSION_ERROR = 2280202;

    /// <summary>
    /// A refresh shows its own alert and then delivers the list exactly as RecieveInviteList does.
    /// The permission failure uses the refresh-specific text.
    /// </summary>
    [Packet(2802)]
    public void RecieveInviteRefresh(short messsageId, byte[] data)
    {
        FreshInviteRes packet = UnitySocket.Deserialize<FreshInviteRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("REFRESH_INVITE_USER_SUCCESS"));
                List<InviteUser> users = packet.iu;
                int refreshSecond = packet.last;
                users.Sort(new Comparison<InviteUser>(InviteListCompare));
                UIManager.Instance.SendNotification("RECIEVE_INVITE_LIST", new object[] { users, refreshSecond });
            }
            else
            {
                if (packet.result.no == ALLIANCE_INVITE_PERMISSION_ERROR)
                {
                    UIManager.AlertView(LanguageManager.Instance.GetLanguage("ALLIANCE_INVITE_REFRESH_PERMISSION_ERROR"));
                }
                else
                {
                    this.ErrorCode(packet.result.no);
                }
            }
        }
    }

    /// <summary>
    /// Paying for a refresh charges cost and asks for the list again instead of reading users from
    /// this reply.
    /// </summary>
    [Packet(2803)]
    public void RecieveAccInviteFresh(short messsageId, byte[] data)
    {
        AccInviteFreshRes packet = UnitySocket.Deserialize<AccInviteFreshRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                DatabaseManager.PlayerDatabase.SetResourceData(packet.cost, false);
                Client.Instance.ClientSender.RequestInviteList();
            }
            else
            {
                if (packet.result.no == ALLIANCE_INVITE_PERMISSION_ERROR)
                {
                    UIManager.AlertView(LanguageManager.Instance.GetLanguage("ALLIANCE_INVITE_REFRESH_PERMISSION_ERROR"));
                }
                else
                {
                    this.ErrorCode(packet.result.no);
                }
            }
        }
    }
    #endregion

    #region task
    /// <summary>
    /// The task list reaches TaskDataBase only when result.no is 0.
    /// </summary>
    [Packet(2101)]
    public void ReciveQuestList(short messageId, byte[] data)
    {
        TaskListRes packet = UnitySocket.Deserialize<TaskListRes>(data);
        if (packet != null)
        {
            if (packet.result.no != 0)
            {
                ErrorCode(packet.result.no);
            }
            else
            {
                DatabaseManager.TaskDataBase.TaskListRes(packet);
            }
        }
    }

    /// <summary>
    /// On failure, drawing a task reward logs and returns; the response reaches TaskDataBase only
    /// with result 0.
    /// </summary>
    [Packet(2102)]
    public void ReciveQuestDraw(short messageId, byte[] data)
    {
        TaskDrawRes packet = UnitySocket.Deserialize<TaskDrawRes>(data);
        if (packet.result.no != 0)
        {
            UnityEngine.Debug.LogError("领取任务失败");
            return;
        }
        DatabaseManager.TaskDataBase.TaskDrawRes(packet);
    }

    /// <summary>
    /// Task status goes to TaskDataBase without any result check.
    /// </summary>
    [Packet(2103)]
    public void ReciveQuestStatus(short messageId, byte[] data)
    {
        TaskStatus packet = UnitySocket.Deserialize<TaskStatus>(data);
        DatabaseManager.TaskDataBase.TaskStatus(packet);
    }
    #endregion

    /// <summary>
    /// Swapping building positions only charges cost in this handler.
    /// </summary>
    [Packet(1105)]
    public void ReciveChangePos(short messsageId, byte[] data)
    {
        BuildExchangeRes packet = UnitySocket.Deserialize<BuildExchangeRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                DatabaseManager.PlayerDatabase.SetResourceData(packet.cost, false);
            }
            else
            {
                this.ErrorCode(packet.result.no);
            }
        }
    }

    #region changeName
    /// <summary>
    /// Name replies come in two kinds. With ready 0 the view only gets Checking, true for result 0
    /// and false otherwise. With any other ready value, a successful rename charges cost, sets
    /// mflag to 1 and sends ChangeName.
    /// </summary>
    [Packet(1003)]
    public void ReciveChangeName(short messsageId, byte[] data)
    {
        NameRes packet = UnitySocket.Deserialize<NameRes>(data);
        if (packet != null)
        {
            if (packet.ready == 0)
            {
                UnityEngine.Debug.Log("输入未完成");
                if (packet.result.no == 0)
                {
                    UIManager.Instance.SendNotification("Checking", new object[]
                    {
                        true
                    });
                }
                else
                {
                    UIManager.Instance.SendNotification("Checking", new object[]
                    {
                        false
                    });
                }
            }
            else
            {
                if (packet.result.no == 0)
                {
                    DatabaseManager.PlayerDatabase.SetResourceData(packet.cost, false);
                    DatabaseManager.PlayerDatabase.Player.mflag = 1;
                    UIManager.Instance.SendNotification("ChangeName");
                    // When isRankChangeName is set, it is cleared first, then the rankboard opens
                    // with the ALLIANCE_RANK_TIP1 guide. Clearing the flag first means the
                    // rankboard opens only once.
                    if (DatabaseManager.PlayerDatabase.isRankChangeName)
                    {
                        DatabaseManager.PlayerDatabase.isRankChangeName = false;
                        UIManager.Instance.ShowView<RankboardView>("RankboardView");
                        UIManager.GuideView(LanguageManager.Instance.GetLanguage("ALLIANCE_RANK_TIP1"));
                    }
                }
            }
        }
    }
    #endregion

    [Packet(1004)]
    public void ReciveChangeIcon(short messsageId, byte[] data)
    {
        ModifyIconRes packet = UnitySocket.Deserialize<ModifyIconRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                // The new avatar is the player's from now on; its price comes off, and the HUD shows both.
                DatabaseManager.PlayerDatabase.Player.icon = packet.iconID;
                DatabaseManager.PlayerDatabase.SetResourceData(packet.cost, false);
                UIManager.Instance.SendNotification("MainUIView_ChangeProperty");
            }
            else
            {
                ErrorCode(packet.result.no);
            }
        }
    }

    #region healthy
    /// <summary>
    /// Hospital state replaces the stored hospital data, the same call login makes with
    /// hospital_status. A failure only logs the server's message.
    /// </summary>
    [Packet(1901)]
    public void HospitalStateRes(short messsageId, byte[] data)
    {
        HospitalRes packet = UnitySocket.Deserialize<HospitalRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                DatabaseManager.ArmyDatabase.ResetHospitalData(packet.hospital);
            }
            else
            {
                UnityEngine.Debug.LogError("医馆状态返回失败 +++ " + packet.result.msg);
            }
        }
    }

    /// <summary>
    /// Curing soldiers passes the whole response to ArmyDatabase.CureSlodersSucc; other codes go to
    /// ErrorCode.
    /// </summary>
    [Packet(1902)]
    public void CureSoliderRes(short messsageId, byte[] data)
    {
        CureSoldierRes packet = UnitySocket.Deserialize<CureSoldierRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                DatabaseManager.ArmyDatabase.CureSlodersSucc(packet);
            }
            else
            {
                ErrorCode(packet.result.no);
            }
        }
    }

    /// <summary>
    /// The auto-cure push follows the same pattern through AutoCureSuccBack.
    /// </summary>
    [Packet(1905)]
    public void AutoCureSlodiersBack(short messsageId, byte[] data)
    {
        AutoCurePush packet = UnitySocket.Deserialize<AutoCurePush>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                DatabaseManager.ArmyDatabase.AutoCureSuccBack(packet);
            }
            else
            {
                ErrorCode(packet.result.no);
            }
        }
    }

    /// <summary>
    /// Cure-all results go whole to CureAllSoldiersSuccBack.
    /// </summary>
    [Packet(1903)]
    public void CureAllSolideRes(short messsageId, byte[] data)
    {
        CureAllSoldierRes packet = UnitySocket.Deserialize<CureAllSoldierRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                DatabaseManager.ArmyDatabase.CureAllSoldiersSuccBack(packet);
            }
            else
            {
                ErrorCode(packet.result.no);
            }
        }
    }

    /// <summary>
    /// Collecting cured soldiers goes whole to GetHaveCureSoldiersSuccBack.
    /// </summary>
    [Packet(1904)]
    public void GetAutoCureSoliderRes(short messsageId, byte[] data)
    {
        DrawCureSoldierRes packet = UnitySocket.Deserialize<DrawCureSoldierRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                DatabaseManager.ArmyDatabase.GetHaveCureSoldiersSuccBack(packet);
            }
            else
            {
                ErrorCode(packet.result.no);
            }
        }
    }
    #endregion

    #region largemap


    [Packet(13348)]
    public void GetLargeMapOwnerDetailRes(short messsageId, byte[] data)
    {

    }

    #endregion

    /// <summary>
    /// Adding bolts charges cost and sets both the current count and the limit. Login and
    /// ArmyStatusPush use the one-argument SetFullArrow instead.
    /// </summary>
    [Packet(1801)]
    public void ReceiveAddArrow(short messsageId, byte[] data)
    {
        AddBoltRes response = UnitySocket.Deserialize<AddBoltRes>(data);
        if (response.result.no == 0)
        {
            DatabaseManager.PlayerDatabase.SetResourceData(response.cost, false);
            DatabaseManager.GuardDatabase.SetFullArrow(response.current, response.limit);
        }
    }

    #region market

    /// <summary>
    /// A quick buy applies gains and costs and refreshes the shop. A failure only logs.
    /// </summary>
    [Packet(1702)]
    public void FasterBuy(short messsageId, byte[] data)
    {
        FasterBuyRes packet = UnitySocket.Deserialize<FasterBuyRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                DatabaseManager.PlayerDatabase.SetResourceData(packet.add, true);
                DatabaseManager.PlayerDatabase.SetResourceData(packet.cost, false);
                UIManager.Instance.SendNotification("UpdateShop");
            }
            else
            {
                UnityEngine.Debug.LogError("快捷购买失败");
            }
        }
    }
    #endregion

    #region chat
    /// <summary>
    /// result.no is passed on whatever its value, so ChatDatabase.SendChatBack handles both success
    /// and failure.
    /// </summary>
    [Packet(2302)]
    public void UserChatRes(short messageId,byte[] data)
    {
        UserChatRes packet = UnitySocket.Deserialize<UserChatRes>(data);
        if (packet != null)
        {
            DatabaseManager.ChatDatabase.SendChatBack(packet.result.no);
        }
    }

    /// <summary>
    /// type is cast straight to ChatType, so this one handler feeds every channel that arrives
    /// under 2301.
    /// </summary>
    [Packet(2301)]
    public void WorldChatRes(short messageId, byte[] data)
    {
        WorldChat packet = UnitySocket.Deserialize<WorldChat>(data);
        if (packet != null)
        {
            DatabaseManager.ChatDatabase.RecvChat((ChatType)packet.type, packet.messages);
        }
    }

    /// <summary>
    /// Alliance chat arrives as a list and is always filed under ChatType.Alliance.
    /// </summary>
    [Packet(2553)]
    public void AllianceChatMsgRsp(short messageId, byte[] data)
    {
        AllianceChatMsgRsp packet = UnitySocket.Deserialize<AllianceChatMsgRsp>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                DatabaseManager.ChatDatabase.RecvChat(ChatType.Alliance, packet.chats);
            }
            else
            {
                ErrorCode(packet.result.no);
            }
        }
    }

    /// <summary>
    /// On success the chat lock channel is taken from msg_lock, as at login.
    /// </summary>
    [Packet(2808)]
    public void SetMsgLockRes(short messageId, byte[] data)
    {
        SetMsgLockRes packet = UnitySocket.Deserialize<SetMsgLockRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                DatabaseManager.ChatDatabase.LockType = (ChatType)packet.msg_lock;
            }
            else
            {
                ErrorCode(packet.result.no);
            }
        }
    }
    #endregion

    #region friend
    /// <summary>
    /// Adding a friend (2401) and accepting a request (2402) both answer with AddFriendRes.
    /// </summary>
    [Packet(2401)]
    [Packet(2402)]
    public void AddFriendRes(short messageId, byte[] data)
    {
        AddFriendRes packet = UnitySocket.Deserialize<AddFriendRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                DatabaseManager.FriendDatabase.AddFriendBack();
            }
            else
            {
                ErrorCode(packet.result.no);
            }
        }
    }

    /// <summary>
    /// Deleting a friend calls FriendDatabase.DelFriendBack on success.
    /// </summary>
    [Packet(2403)]
    public void DelFriendRes(short messageId, byte[] data)
    {
        DelFriendRes packet = UnitySocket.Deserialize<DelFriendRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                DatabaseManager.FriendDatabase.DelFriendBack();
            }
            else
            {
                ErrorCode(packet.result.no);
            }
        }
    }

    /// <summary>
    /// Another player asks to become a friend (pushed by the server).
    /// </summary>
    [Packet(2404)]
    public void AddFriendRequest(short messageId, byte[] data)
    {
        // Incoming requests go straight to FriendDatabase without a result check.
        AddFriendRequest packet = UnitySocket.Deserialize<AddFriendRequest>(data);
        if (packet != null)
        {
            DatabaseManager.FriendDatabase.RecvFriendRequest(packet.info);
        }
    }
    #endregion

    #region CastleDefence

    [Packet(2510)]
    public void RefreshCastleDefenceData(short messageId, byte[] data)
    {
        // Wall status pushes replace the castle defence data with status, the same store login
        // fills from wallStatus.
        WallStatusPush packet = UnitySocket.Deserialize<WallStatusPush>(data);
        if (packet != null)
        {
            DatabaseManager.BuildingDatabase.SetCastleDefenceData(packet.status);
        }
        else
        {
            ErrorCode(packet.result.no);
        }
    }
    [Packet(2514)]
    public void OutFireCastleDefence(short messageId, byte[] data)
    {
        // Putting out a fire passes both the new status and cost to CastleOutFire.
        OutFireRes packet = UnitySocket.Deserialize<OutFireRes>(data);
        if (packet != null)
        {
            DatabaseManager.BuildingDatabase.CastleOutFire(packet.status, packet.cost);
        }
        else
        {
            ErrorCode(packet.result.no);
        }
    }

    /// <summary>
    /// Wall changes replace the defence data only on success.
    /// </summary>
    [Packet(2515)]
    public void ModifyWallSuccBack(short messageId, byte[] data)
    {
        ModifyWallRes packet = UnitySocket.Deserialize<ModifyWallRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                DatabaseManager.BuildingDatabase.SetCastleDefenceData(packet.status);
            }
            else
            {
                ErrorCode(packet.result.no);
            }
        }
    }
    #endregion

    #region Map

    /// <summary>
    /// The map query stores users and resources, then marches from gfbList. Only after that are map
    /// update, army check and spy info sent, so their listeners read the new data.
    /// </summary>
    [Packet(2501)]
    public void QueryMapInfo(short messageId, byte[] data)
    {
        QueryMapInfoRes packet = UnitySocket.Deserialize<QueryMapInfoRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                DatabaseManager.MapDatabase.SetMapData(packet.map_users, packet.map_resources);
                DatabaseManager.BattleDatabase.SetBattleData(packet.gfbList);
                Message.instance.Send((int)GameCmd.NOTIFICATION_MAP_UPDATE);
                Message.instance.Send((int)GameCmd.NOTIFICATION_MAP_ARMY_CHECK);
                Message.instance.Send((int)GameCmd.NOTIFICATION_SPY_INFO);
            }
            else
            {
                ErrorCode(packet.result.no);
            }
        }
    }

    /// <summary>
    /// Single map-user changes arrive with a type that is passed through to SetMapUser.
    /// </summary>
    [Packet(2520)]
    public void MapUserPush(short messageId, byte[] data)
    {
        MapUserPush packet = UnitySocket.Deserialize<MapUserPush>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                DatabaseManager.MapDatabase.SetMapUser(packet.muser, packet.type);
            }
            else
            {
                ErrorCode(packet.result.no);
            }
        }
    }

    [Packet(2531)]
    public void LeaveMapRes(short messageId, byte[] data)
    {

    }

    /// <summary>
    /// Moving the city hands the whole response to MapDatabase.MoveCity on success.
    /// </summary>
    [Packet(2540)]
    public void MoveCityRes(short messageId, byte[] data)
    {
        MoveCityRes packet = UnitySocket.Deserialize<MoveCityRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                DatabaseManager.MapDatabase.MoveCity(packet);
            }
            else
            {
                ErrorCode(packet.result.no);
            }
        }
    }

    /// <summary>
    /// Rebuilding follows the same pattern through MapDatabase.RebuildCity.
    /// </summary>
    [Packet(2542)]
    public void RebuildCityRes(short messageId, byte[] data)
    {
        RebuildCityRes packet = UnitySocket.Deserialize<RebuildCityRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                DatabaseManager.MapDatabase.RebuildCity(packet);
            }
            else
            {
                ErrorCode(packet.result.no);
            }
        }
    }
    #endregion

    #region battle

    /// <summary>
    /// Sending troops charges cost before the march info goes to BattleDatabase.Battle.
    /// </summary>
    [Packet(2502)]
    public void GoForBattleRes(short messageId, byte[] data)
    {
        GoForBattleRes packet = UnitySocket.Deserialize<GoForBattleRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                DatabaseManager.PlayerDatabase.SetResourceData(packet.cost, false);
                DatabaseManager.BattleDatabase.Battle(packet.info);
            }
            else
            {
                ErrorCode(packet.result.no);
            }
        }
    }

    /// <summary>
    /// March pushes refresh battle data and then send army check and spy info. Unlike QueryMapInfo,
    /// they don't send the map update.
    /// </summary>
    [Packet(2521)]
    public void MarchInfoPush(short messageId, byte[] data)
    {
        MarchInfoPush packet = UnitySocket.Deserialize<MarchInfoPush>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                DatabaseManager.BattleDatabase.SetBattleData(packet.info);
                Message.instance.Send((int)GameCmd.NOTIFICATION_MAP_ARMY_CHECK);
                Message.instance.Send((int)GameCmd.NOTIFICATION_SPY_INFO);
            }
            else
            {
                ErrorCode(packet.result.no);
            }

        }
    }

    /// <summary>
    /// Speeding up a march and speeding up its return (2508) both end in BattleAcc with cost and
    /// info; the recall itself (2506) goes through BattleRecall.
    /// </summary>
    [Packet(2504)]
    public void AccMarchRes(short messageId, byte[] data)
    {
        AccMarchRes packet = UnitySocket.Deserialize<AccMarchRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                DatabaseManager.BattleDatabase.BattleAcc(packet.cost, packet.info);
            }
            else
            {
                ErrorCode(packet.result.no);
            }

        }
    }

    [Packet(2506)]
    public void CallBackMarchRes(short messageId, byte[] data)
    {
        CallBackMarchRes packet = UnitySocket.Deserialize<CallBackMarchRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                DatabaseManager.BattleDatabase.BattleRecall(packet.cost, packet.info);
            }
            else
            {
                ErrorCode(packet.result.no);
            }

        }
    }

    [Packet(2508)]
    public void AccCallBackMarchRes(short messageId, byte[] data)
    {
        AccCallBackMarchRes packet = UnitySocket.Deserialize<AccCallBackMarchRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                DatabaseManager.BattleDatabase.BattleAcc(packet.cost, packet.info);
            }
            else
            {
                ErrorCode(packet.result.no);
            }

        }
    }

    #endregion

    #region exile

    /// <summary>
    /// The exile push calls MapDatabase.Exile; at login the same store instead takes isExile from
    /// exile == 2.
    /// </summary>
    [Packet(2511)]
    public void ExilePush(short messageId, byte[] data)
    {
        ExilePush packet = UnitySocket.Deserialize<ExilePush>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                DatabaseManager.MapDatabase.Exile();
            }
            else
            {
                ErrorCode(packet.result.no);
            }
        }
    }

    #endregion

    #region info

    [Packet(2512)]
    public void QueryLordInfoRes(short messageId, byte[] data)
    {
        QueryLordInfoRes packet = UnitySocket.Deserialize<QueryLordInfoRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                // The lord's experience is shown against what the level table asks for the next level.
                int expMax = ConfigManager.Instance.GetConfig<PlayerExpConfig>(packet.level).exp;
                // The view opens before OtherThaneInitData is sent. The notification carries
                // level, exp, expMax, progress and the decoded nickname, in that order.
                UIManager.Instance.ShowView<OtherThaneDetailView>("OtherThaneDetailView");
                UIManager.Instance.SendNotification("OtherThaneInitData", packet.level, packet.exp, expMax, packet.progress, GameUtils.BytesToString(packet.nickname));
            }
            else
            {
                ErrorCode(packet.result.no);
            }
        }
    }

    /// <summary>
    /// Army details go out through Message as NOTIFICATION_HERO_INFO rather than as a UI
    /// notification.
    /// </summary>
    [Packet(2513)]
    public void QueryArmyInfoRes(short messageId, byte[] data)
    {
        QueryArmyInfoRes packet = UnitySocket.Deserialize<QueryArmyInfoRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                Message.instance.Send((int)GameCmd.NOTIFICATION_HERO_INFO, new object[]
                {
                    packet.army
                });
            }
            else
            {
                ErrorCode(packet.result.no);
            }
        }
    }

    #endregion

    #region ArmyStatusPush

    /// <summary>
    /// Returning soldiers, the bolt count and battle power are applied together in one success
    /// branch.
    /// </summary>
    [Packet(2541)]
    public void ArmyStatusPush(short messageId, byte[] data)
    {
        ArmyStatusPush packet = UnitySocket.Deserialize<ArmyStatusPush>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                DatabaseManager.ArmyDatabase.GobackBattle(packet.soldiers);
                DatabaseManager.GuardDatabase.SetFullArrow(packet.bolt);
                DatabaseManager.PlayerDatabase.SetBattle(packet.battle);
            }
            else
            {
                ErrorCode(packet.result.no);
            }
        }
    }

    #endregion

    #region ResourcePush

    /// <summary>
    /// Map resource changes arrive with a type that is passed to SetMapRes.
    /// </summary>
    [Packet(2560)]
    public void MapResourcePush(short messageId, byte[] data)
    {
        MapResourcePush packet = UnitySocket.Deserialize<MapResourcePush>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                DatabaseManager.MapDatabase.SetMapRes(packet.mresource, packet.type);
            }
            else
            {
                ErrorCode(packet.result.no);
            }
        }
    }

    #endregion

    #region Spy

    /// <summary>
    /// Spy reports replace SpyInfos wholesale without any result check.
    /// </summary>
    [Packet(2550)]
    public void SpyInfoRsp(short messageId, byte[] data)
    {
        SpyInfoRsp packet = UnitySocket.Deserialize<SpyInfoRsp>(data);
        if (packet != null)
        {
            DatabaseManager.BattleDatabase.SpyInfos = packet.spys;
        }
    }

    /// <summary>
    /// Reading a spy report marks it by spy_id in BattleDatabase.
    /// </summary>
    [Packet(2551)]
    public void ReadSpyInfoRsp(short messageId, byte[] data)
    {
        ReadSpyInfoRsp packet = UnitySocket.Deserialize<ReadSpyInfoRsp>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                DatabaseManager.BattleDatabase.ReadSpyInfo(packet.spy_id);
            }
            else
            {
                ErrorCode(packet.result.no);
            }
        }
    }

    /// <summary>
    /// Deleting a spy report removes it by spy_id.
    /// </summary>
    [Packet(2552)]
    public void DelSpyInfoRsp(short messageId, byte[] data)
    {
        DelSpyInfoRsp packet = UnitySocket.Deserialize<DelSpyInfoRsp>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                DatabaseManager.BattleDatabase.RemoveSpyInfo(packet.spy_id);
            }
            else
            {
                ErrorCode(packet.result.no);
            }
        }
    }
    #endregion

    #region deam (钻石购买)
    /// <summary>
    /// A confirmed diamond purchase adds add to the Currency property through SetPropertyValue with
    /// 1 as its third argument, then shows a fixed English dialog and notifies the recharge view.
    /// </summary>
    [Packet(8888)]
    public void RecivieRequireBuyedDiamond(short messageId, byte[] data)
    {
        PayInfoRes packet = UnitySocket.Deserialize<PayInfoRes>(data);
        UnityEngine.Debug.Log("RecivieRequireBuyedDiamond");
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                UnityEngine.Debug.Log("RecivieRequireBuyedDiamond add currency:" + packet.add);
                DatabaseManager.PlayerDatabase.Player.SetPropertyValue(eProperty.Currency, packet.add, 1);
                UIManager.Dialog("Thank you", "Buy diamonds success!");
                UIManager.Instance.SendNotification("RECHARGE_SUC_SET_DIAMONS");
            }
            else
            {
                ErrorCode(packet.result.no);
            }
        }
    }
    #endregion

    #region recivewarSitUationPush
    /// <summary>
    /// War situation updates go to MilitaryDatabase only when the packet exists and result.no is 0.
    /// </summary>
    [Packet(2503)]
    public void RecivieWarSituationPush(short messageId, byte[] data)
    {
        WarSituationPush packet = UnitySocket.Deserialize<WarSituationPush>(data);
        if (packet != null && packet.result.no == 0)
        {
            DatabaseManager.MilitaryDatabase.WarSituationPush(packet.sit);
        }
        else
        {
            ErrorCode(packet.result.no);
        }
    }
    #endregion

    #region RecivieBattleResultPush
    /// <summary>
    /// Battle results are passed with push_type to WarInfoDatabase.RequestWarInfo.
    /// </summary>
    [Packet(2509)]
    public void BattleResultPush(short messageId, byte[] data)
    {
        BattleResultPush packet = UnitySocket.Deserialize<BattleResultPush>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                DatabaseManager.WarInfoDatabase.RequestWarInfo(packet.report, packet.push_type);
            }
            else
            {
                ErrorCode(packet.result.no);
            }
        }
    }
    #endregion

    #region RecivieBaetterItemDelete

    /// <summary>
    /// A deleted report is removed from WarInfoDatabase by key.
    /// </summary>
    [Packet(2525)]
    public void BattleItemDelete(short messageId, byte[] data)
    {
        WarReportDelRes packet = UnitySocket.Deserialize<WarReportDelRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                DatabaseManager.WarInfoDatabase.DeleteWarInfoBack(packet.key);
            }
            else
            {
                ErrorCode(packet.result.no);
            }
        }
    }
    #endregion

    #region DraWingWarReport

    /// <summary>
    /// Collecting a war report applies add as a gain before DrawWarReport records the report.
    /// </summary>
    [Packet(2526)]
    public void DrawWarReport(short messageId, byte[] data)
    {
        DrawWarReportRes packet = UnitySocket.Deserialize<DrawWarReportRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                DatabaseManager.PlayerDatabase.SetResourceData(packet.add, true);
                DatabaseManager.WarInfoDatabase.DrawWarReport(packet.report);
            }
            else
            {
                ErrorCode(packet.result.no);
            }
        }
    }

    #endregion

    #region FinancePush

    /// <summary>
    /// Only a present, non-empty finance list is applied. An empty push leaves every property as it
    /// was.
    /// </summary>
    [Packet(2516)]
    public void FinanceInfoPush(short messageId, byte[] data)
    {
        FinanceInfoPush packet = UnitySocket.Deserialize<FinanceInfoPush>(data);
        if (packet != null && packet.finance != null && packet.finance.Count != 0)
        {
            DatabaseManager.PlayerDatabase.SetPropertys(packet.finance);
        }
    }

    #endregion

    #region SendGCMidRequire

    /// <summary>
    /// Only success is logged; a failure passes silently.
    /// </summary>
    [Packet(2601)]
    public void SendGCMidResponse(short messageId, byte[] data)
    {
        Result packet = UnitySocket.Deserialize<Result>(data);
        if (packet != null)
        {
            if (packet.no == 0)
            {
                UnityEngine.Debug.Log("SendGCMidResponse success");
            }
        }
    }

    #endregion

    #region RedPintPush

    /// <summary>
    /// Red point pushes go whole to TrackPointDatabase.
    /// </summary>
    [Packet(2536)]
    public void RedPointInfoPush(short messageId, byte[] data)
    {
        RedPointInfoPush packet = UnitySocket.Deserialize<RedPointInfoPush>(data);
        if (packet != null)
        {
            DatabaseManager.TrackPointDatabase.RedPointInfoPush(packet);
        }
    }

    #region AllianceHelpNumPush

    [Packet(2535)]
    public void AllianceHelpNumPush(short messageId, byte[] data)
    {
        // The help red point is set to total_num. It is the same point login fills from
        // alliance_help_num and that quitting or being kicked sets to 0.
        AllianceHelpNumPush packet = UnitySocket.Deserialize<AllianceHelpNumPush>(data);
        if (packet != null)
        {
            DatabaseManager.TrackPointDatabase.SetPoint(ePointType.AllianceHelp, packet.total_num);
        }
    }

    #endregion

    #endregion

    /// <summary>
    /// The invitation list goes to AllianceDatabase as invs on success.
    /// </summary>
    [Packet(2805)]
    public void RequestInviteRes(short messageId, byte[] data)
    {
        RequestInviteRes packet = UnitySocket.Deserialize<RequestInviteRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                DatabaseManager.AllianceDatabase.RequestInviteRes(packet.invs);
            }
            else
            {
                ErrorCode(packet.result.no);
            }
        }
    }

    /// <summary>
    /// Accepting an invitation passes only the alliance id aid on.
    /// </summary>
    [Packet(2806)]
    public void AcceptInviteRes(short messageId, byte[] data)
    {
        AcceptInviteRes packet = UnitySocket.Deserialize<AcceptInviteRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                DatabaseManager.AllianceDatabase.AcceptInviteRes(packet.aid);
            }
            else
            {
                ErrorCode(packet.result.no);
            }
        }
    }

    /// <summary>
    /// Refusing likewise passes only aid.
    /// </summary>
    [Packet(2807)]
    public void RefuseInviteRes(short messageId, byte[] data)
    {
        RefuseInviteRes packet = UnitySocket.Deserialize<RefuseInviteRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                DatabaseManager.AllianceDatabase.RefuseInviteRes(packet.aid);
            }
            else
            {
                ErrorCode(packet.result.no);
            }
        }
    }


    /// <summary>
    /// Account bindings are stored in the player store, then two notifications refresh the views
    /// that show them.
    /// </summary>
    [Packet(2704)]
    public void ReceiveAccountStatus(short messageId, byte[] data)
    {
        AccountStatusRes packet = UnitySocket.Deserialize<AccountStatusRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                List<Dragon.AccountType> types = packet.account;
                DatabaseManager.PlayerDatabase.SetAccountStatus(types);
                UIManager.Instance.SendNotification("RECEIVE_ACCOUNT_STATUS");
                UIManager.Instance.SendNotification("SET_BIND_BTN_STATUS");
            }
            else
            {
                ErrorCode(packet.result.no);
            }
        }
    }

    /// <summary>
    /// A successful bind alerts and requests account status again. FB_BIND_ANOTHER_ACCOUNT opens a
    /// dialog whose OK callback only hides DialogView.
    /// </summary>
    [Packet(2701)]
    public void ReceiveBindAccount(short messageId, byte[] data)
    {
        AccountBindRes packet = UnitySocket.Deserialize<AccountBindRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("ACCOUNT_BIND_SUC"));
                Client.Instance.ClientSender.RequsetAccountStatus();
            }
            else if(packet.result.no == FB_BIND_ANOTHER_ACCOUNT)
            {
                DialogCallBack callback = () =>
                {
                    UIManager.Instance.HideView<DialogView>("DialogView");
                };
                UIManager.Dialog(string.Empty,LanguageManager.Instance.GetLanguage("FB_BIND_ANOTHER_ACCOUNT"), LanguageManager.Instance.GetLanguage("OK"), callback);
            }
            else
            {
                ErrorCode(packet.result.no);
            }
        }
    }

    /// <summary>
    /// On success FindBindAccountView opens first, then receives the decoded nickname, the level as
    /// a string and the openid. FB_NOT_BIND_ACCOUNT gets its own alert.
    /// </summary>
    [Packet(2705)]
    public void ReceiveAccountSwitch(short messageId, byte[] data)
    {
        SwitchAccountRes packet = UnitySocket.Deserialize<SwitchAccountRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                UIManager.Instance.ShowView<FindBindAccountView>("FindBindAccountView");
                UIManager.Instance.SendNotification(FindBindAccountViewCommand.SET_INFO, new object[] { GameUtils.BytesToString(packet.nickname), packet.level.ToString(), packet.openid });
            }
            else if (packet.result.no == FB_NOT_BIND_ACCOUNT)
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("FB_NOT_BIND_ACCOUNT"));
            }
            else
            {
                ErrorCode(packet.result.no);
            }
        }
    }

    /// <summary>
    /// Unbinding mirrors binding: an alert and a fresh account status request.
    /// </summary>
    [Packet(2703)]
    public void ReceiveAccountUnbind(short messageId, byte[] data)
    {
        AccountUnBindRes packet = UnitySocket.Deserialize<AccountUnBindRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("ACCOUNT_UNBIND_SUC"));
                Client.Instance.ClientSender.RequsetAccountStatus();
            }
            else
            {
                ErrorCode(packet.result.no);
            }
        }
    }

    /// <summary>
    /// A new game writes AccountType.ClearTest and an empty fbOpenid to PlayerPrefs, and only then
    /// calls ReLogin.
    /// </summary>
    [Packet(2702)]
    public void ReceiveNewGame(short messageId, byte[] data)
    {
        NewGameRes packet = UnitySocket.Deserialize<NewGameRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                UnityEngine.PlayerPrefs.SetInt("accountType", (int)AccountType.ClearTest);
                UnityEngine.PlayerPrefs.SetString("fbOpenid", string.Empty);
                GameMain.instance.connectLogic.ReLogin();
            }
            else
            {
                ErrorCode(packet.result.no);
            }
        }
    }

    /// <summary>
    /// The server time string goes straight to the view as the single array element.
    /// </summary>
    [Packet(2706)]
    public void ReceiveServerTime(short messageId, byte[] data)
    {
        SystenTimeRes packet = UnitySocket.Deserialize<SystenTimeRes>(data);
        if (packet != null)
        {
            UIManager.Instance.SendNotification("RECEIVE_SERVER_TIME", new object[] { packet.timestr });
        }
    }

    /// <summary>
    /// The reverse of ReceiveNewGame: accountType becomes FB and fbOpenid takes
    /// PlatformSDKManager.TempOpenid before ReLogin.
    /// </summary>
    [Packet(2707)]
    public void ReceiveClearTest(short messageId, byte[] data)
    {
        ClearTestRes packet = UnitySocket.Deserialize<ClearTestRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                PlayerPrefs.SetInt("accountType", (int)AccountType.FB);
                PlayerPrefs.SetString("fbOpenid", PlatformSDKManager.TempOpenid);
                GameMain.instance.connectLogic.ReLogin();
            }
            else
            {
                ErrorCode(packet.result.no);
            }
        }
    }

    #region rankboard

    /// <summary>
    /// The user list is sorted in place by rank, and the whole packet is kept as UserRankData,
    /// which RecievePraiseUser later edits. The notification then carries the users, the player's
    /// rank value, last and prase_num.
    /// </summary>
    [Packet(2901)]
    public void RecieveUserRank(short messageId, byte[] data)
    {
        UserRankRes packet = UnitySocket.Deserialize<UserRankRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                packet.users.Sort(new Comparison<RankUser>(PersonRankCompare));
                DatabaseManager.RankboardDatabase.UserRankData = packet;
                UIManager.Instance.SendNotification("RECIEVE_PERSON_RANKLIST", new object[] { packet.users, packet.rank, packet.last,packet.prase_num});
            }
            else
            {
                ErrorCode(packet.result.no);
            }
        }
    }

    /// <summary>
    /// Puts the smaller rank first; for example, rank 3 against 5 returns -1.
    /// </summary>
    private int PersonRankCompare(RankUser x, RankUser y)
    {
        if (x.rank < y.rank)
        {
            return -1;
        }
        return 1;
    }

    /// <summary>
    /// Works on the UserRankData stored by RecieveUserRank. prase_num goes up by one, the first
    /// user with the praised uid gets praise 1, gains are applied, listeners get the uid, and
    /// isRankPao follows last &gt; 0.
    /// </summary>
    [Packet(2902)]
    public void RecievePraiseUser(short messageId, byte[] data)
    {
        PraiseUserRes packet = UnitySocket.Deserialize<PraiseUserRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                DatabaseManager.RankboardDatabase.UserRankData.prase_num++;
                RankUser user;
                foreach(RankUser one in DatabaseManager.RankboardDatabase.UserRankData.users)
                {
                    if(one.uid == packet.uid)
                    {
                        user = one;
                        user.praise = 1;
                        break;
                    }
                }
                DatabaseManager.PlayerDatabase.SetResourceData(packet.add,true);
                Message.instance.Send((int)GameCmd.NOTIFICATION_PRAISE_USER_SUCC,new object[] {packet.uid });
                DatabaseManager.BuildingDatabase.isRankPao= packet.last > 0;
            }
            else
            {
                ErrorCode(packet.result.no);
            }
        }
    }


    /// <summary>
    /// Alliance ranks are sorted in place by rank_now and sent together with user.
    /// </summary>
    [Packet(2903)]
    public void RecieveAllianceRank(short messageId, byte[] data)
    {
        AllianceRankRes packet = UnitySocket.Deserialize<AllianceRankRes>(data);
        if (packet != null)
        {
            if (packet.result.no == 0)
            {
                packet.rank.Sort(new Comparison<RankAlliance>(AllianceRankCompare));
                UIManager.Instance.SendNotification("RECIEVE_ALLIANCE_RANKLIST", new object[] { packet.rank, packet.user}); ;
            }
            else
            {
                ErrorCode(packet.result.no);
            }
        }
    }

    /// <summary>
    /// Puts the smaller rank_now first; for example, 1 against 4 returns -1.
    /// </summary>
    private int AllianceRankCompare(RankAlliance x, RankAlliance y)
    {
        if (x.rank_now < y.rank_now)
        {
            return -1;
        }
        return 1;
    }

    #endregion
}
