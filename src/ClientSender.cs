/*
 * Turns client actions into outgoing server requests. Each public method fills one Dragon protocol
 * message from its arguments, wraps it in a Packet tagged with a client-server message type, and
 * passes it to the Client given at construction. The class keeps no state except that Client, so
 * calls are independent and nothing here enforces an order between them. Every Packet gets 0 as
 * its first argument and the NONE service type, so the message type alone selects the request.
 * Names, declarations, chat and search text are converted with GameUtils.StringToBytes, while
 * accounts and ids are set as strings.
 */
using UnityEngine;
using Dragon;
using System.Collections.Generic;

public class ClientSender
{
    /// <summary>
    /// Every request goes out through this Client, which is only set in the constructor. If a null
    /// Client is passed in, each later send throws.
    /// </summary>
    Client _client;
    public ClientSender(Client client)
    {
        _client = client;
    }

    //登陆验证账号
    public void Login(string account, string password)
    {
        Dragon.AccountLoginRequest proto = new Dragon.AccountLoginRequest();
        proto.account = account;
        proto.password = password;
        // Login and RegisterGame both send AccountLoginRequest under ACCOUNT_LOGIN_REQUEST. This
        // eLoginType value is the only thing that tells a login apart from a registration.
        proto.type = (int)eLoginType.SERVER;

        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                                (short)eClientServerMessageType.ACCOUNT_LOGIN_REQUEST, proto);
        _client.Send(p);
    }

    //注册账户
    public void RegisterGame(string account, string password)
    {
        Dragon.AccountLoginRequest proto = new Dragon.AccountLoginRequest();
        proto.account = account;
        proto.password = password;
        // The registration kind comes from eRegisterType rather than eLoginType, both cast to int.
        // If the two values were equal, this request would look the same on the wire as a Login
        // with the same account and password.
        proto.type = (int)eRegisterType.GAMESERVER;

        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                                (short)eClientServerMessageType.ACCOUNT_LOGIN_REQUEST, proto);
        // The log line is written before Send, so it appears even if sending then throws.
        Debug.Log("Send Register");
        _client.Send(p);
    }

    //主cs登陆
    public void SendGameInfoRequest(string openId, string version, int type, string language, HardwareInfo hardware)
    {
        // Sends a LoginRequest under the SERVERLIST_REQUEST message type. It carries the open id,
        // client version, login type, language and hardware description exactly as the caller
        // passes them.
        Dragon.LoginRequest proto = new Dragon.LoginRequest();
        proto.openid = openId;
        proto.type = type;
        proto.client_version = version;
        // os is fixed at 1 here and no argument changes it.
        proto.os = 1;
        proto.language = language;
        // The HardwareInfo instance is attached as given. A null argument leaves the field null.
        proto.hardware = hardware;

        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.SERVERLIST_REQUEST, proto);
        _client.Send(p);
    }
    //资源采集
    public void ResourceDraw(int areaId)
    {
        // Only the area id is sent. No readiness check is made before the request goes out.
        Dragon.DrawResource proto = new Dragon.DrawResource();
        proto.areaID = areaId;
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.RESOURCE_DRAW_REQUEST, proto);
        _client.Send(p);
    }
    //资源加速
    public void ResourceAcc(int areaId, int accType, Dragon.Item item)
    {
        // The caller's Item instance is placed in the message as is, unlike ItemsUse, which builds
        // its own Item.
        Dragon.AccResource proto = new Dragon.AccResource();
        proto.areaID = areaId;
        proto.acc_type = accType;
        proto.item = item;
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.RESOURCE_ACC_REQUEST, proto);
        _client.Send(p);
    }
    //使用道具
    public void ItemsUse(int id, int num)
    {
        Dragon.ItemsUse proto = new Dragon.ItemsUse();
        // A new Item is built from the id and count, so callers need no Item object. Example:
        // ItemsUse(3, 2) sends item_id 3 with item_num 2.
        proto.item = new Item();
        proto.item.item_id = id;
        proto.item.item_num = num;
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.ITEM_USE_REQUEST, proto);
        _client.Send(p);
    }
    //道具合成
    public void ItemsCombine(int combineId, int num)
    {
        Dragon.ItemCombine proto = new Dragon.ItemCombine();
        // combineId goes into cid and num into num with no bounds check, so a zero or negative
        // count reaches the server unchanged.
        proto.cid = combineId;
        proto.num = num;
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.ITEM_COMBINE_REQUEST, proto);
        _client.Send(p);
    }
    //购物车道具
    public void BuyGoods(int goodId, int num)
	{
		// Sends the goods id as gid with the quantity. Neither value is validated before sending.
		Dragon.BuyGoods proto = new Dragon.BuyGoods();
		proto.gid = goodId;
		proto.num = num;
		Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
		                      (short)eClientServerMessageType.BUY_GOODS_REQUEST, proto);
		_client.Send(p);
    }

    //训练士兵
    public void TrainSoldier(int trainType, eArmyType armyType, int oper = 0)
    {
        Dragon.Training proto = new Dragon.Training();
        proto.train_type = trainType;
        // The eArmyType value is sent as its underlying int. oper is 0 when the caller omits it.
        proto.soldier_type = (int)armyType;
        proto.oper = oper;

        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.TRAINING_REQUEST, proto);
        _client.Send(p);
    }

    //加速训练
    public void AccTrainSoldier(int accType, Dragon.Item item)
    {
        Dragon.AccTraining proto = new Dragon.AccTraining();
        // The acceleration kind goes into acc_type, and the optional item is attached by
        // reference.
        proto.acc_type = accType;
        proto.item = item;
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.ACC_TRAINING_REQUEST, proto);
        _client.Send(p);
    }
    //取消训练
    public void CancelTrainSoldier()
    {
        // CancelTraining carries no fields, so the message type alone states the request. The log
        // line is written only after Send returns.
        Dragon.CancelTraining proto = new Dragon.CancelTraining();
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.CANCELTRAINING_REQUEST, proto);
        _client.Send(p);
        Debug.Log("CancelTrainSoldier  ");
    }
    //收集士兵
    public void RequestReceiveSoldier()
    {
        // RecvSoldier is sent empty; collecting finished soldiers needs no arguments.
        RecvSoldier proto = new RecvSoldier();
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.RECVSOLDIER_REQUEST, proto);
        _client.Send(p);
    }
    //祈祷
    public void Wish(int wishType, int resourceType)
    {
        // Both values are logged before the message is built. stype receives the wish kind and
        // rtype the resource kind.
        Debug.LogFormat("wishType {0} resourceType {1}", wishType, resourceType);
        Supplication proto = new Supplication();
        proto.stype = wishType;
        proto.rtype = resourceType;

        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.SUPPLICATION_REQUEST, proto);
        _client.Send(p);
    }

    //调试用，打指令
    public void Cmd(params string[] data)
    {
        // The parameters are passed to the server's debug command handler in the order given.
        Dragon.DebugCmd req = new Dragon.DebugCmd();
        // Each string is appended in order, so Cmd("a", "b") sends the list [a, b]. Calling Cmd
        // with no arguments sends an empty list, but passing an explicit null array throws at
        // data.Length.
        for (int i = 0; i < data.Length; i++)
        {
            var propValue = data[i];
            req.parameters.Add(propValue);
        }
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.DEBUGCMD, req);
        _client.Send(p);
    }
    //开通土地权限
    public void CostTeam()
    {
        // OpenPayList is sent with no fields set.
        Dragon.OpenPayList proto = new Dragon.OpenPayList();

        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.OPENPAYLIST_REQUEST, proto);
        _client.Send(p);
    }

    //建造
    public void BuildReferrenceSend(int option, int btype, int areaID, Dragon.Item itemList = null, int cost = 0)
    {
        Dragon.Building proto = new Dragon.Building();
        // One message type covers every building action. option selects the action, and btype and
        // areaID say what and where.
        proto.option = option;
        proto.areaID = areaID;
        proto.btype = btype;
        // When itemList is omitted the item field stays null, and cost stays 0 unless given.
        proto.item = itemList;
        proto.cost = cost;

        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.BUILDING_REQUEST, proto);
        _client.Send(p);
    }

    public void BuildReferrenceCompleteSend(int option)
    {

    }

    //请求联盟信息
    public void RequestAllianceInfo()
    {
        Debug.Log("RequestAllianceInfo");
        // Uses the Packet overload that takes no message body, so the request type alone carries
        // the meaning.
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.ALLIANCE_INFO_REQUEST);
        _client.Send(p);
    }

    //创建联盟
    public void CreateAlliance(string allianceName, string declaration)
    {
        CreateAllianceRequest proto = new CreateAllianceRequest();
        // The name and the declaration both become byte arrays, so their wire encoding is whatever
        // GameUtils.StringToBytes produces.
        proto.a_name = GameUtils.StringToBytes(allianceName);
        proto.declaration = GameUtils.StringToBytes(declaration);
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.CREATE_ALLIANCE_REQUEST, proto);
        _client.Send(p);
        Debug.Log("CreateAlliance");
    }
    //推荐联盟
    public void RecommendAlliance()
    {
        // Sent without a body; the server chooses the recommendations. The log line follows Send.
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.RECOMMEND_ALLIANCE_REQUEST);
        _client.Send(p);
        Debug.Log("RecommendAlliance");
    }
    //搜索联盟
    public void SearchAlliance(string input)
    {
        SearchAllianceRequest proto = new SearchAllianceRequest();
        // The search text is converted and sent in full. No check is made here for empty input.
        proto.input = GameUtils.StringToBytes(input);
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                            (short)eClientServerMessageType.SEARCH_ALLIANCE_REQUEST, proto);
        _client.Send(p);
        Debug.Log("SearchAlliance " + input);
    }
    //加入联盟
    public void JoinAlliance(string id, string msg)
    {
        JoinAllianceRequest proto = new JoinAllianceRequest();
        // The alliance id is set as a string, while the free-text application message is converted
        // to bytes.
        proto.a_id = id;
        proto.apply_msg = GameUtils.StringToBytes(msg);
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                            (short)eClientServerMessageType.JOIN_ALLIANCE_REQUEST, proto);
        _client.Send(p);
        Debug.LogFormat("JoinAlliance id {0} msg {1}", id, msg);
    }
    //任命副盟主
    public void AppointViceLeader(long uid)
    {
        SetViceLeaderRequest proto = new SetViceLeaderRequest();
        // uid names the member to promote. This and the following role changes each carry a single
        // uid and log it after sending.
        proto.uid = uid;
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                            (short)eClientServerMessageType.SET_VICELEADER_REQUEST, proto);
        _client.Send(p);
        Debug.LogFormat("AppointViceLeader id {0}", uid);
    }
    //副盟主降为成员
    public void DemotedToMember(long uid)
    {
        CancelViceLeaderRequest proto = new CancelViceLeaderRequest();
        // Uses the separate CancelViceLeaderRequest message rather than a flag on the promote
        // request.
        proto.uid = uid;
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                            (short)eClientServerMessageType.CANCEL_VICELEADER_REQUEST, proto);
        _client.Send(p);
        Debug.LogFormat("DemotedToMember id {0}", uid);
    }
    //转让盟主
    public void TransferLeader(long uid)
    {
        ChangeLeaderRequest proto = new ChangeLeaderRequest();
        // uid is the member who is to become leader.
        proto.uid = uid;
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                            (short)eClientServerMessageType.CHANGE_LEADER_REQUEST, proto);
        _client.Send(p);
        Debug.LogFormat("TransferLeader id {0}", uid);
    }

    //查看成员详情
    public void MembereMessage()
    {

    }

    //访问领土
    public void AccessMember()
    {

    }

    //踢出联盟
    public void KickOutAlliance(long uid)
    {
        KickOutAllianceRequest proto = new KickOutAllianceRequest();
        // uid names the member to remove from the alliance.
        proto.uid = uid;
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                            (short)eClientServerMessageType.KICK_ALLIANCE_REQUEST, proto);
        _client.Send(p);
        Debug.LogFormat("KickOutAlliance id {0}", uid);
    }
    //退出/解散联盟
    public void QuitAlliance(long uid)
    {
        RemoveAllianceRequest proto = new RemoveAllianceRequest();
        // Like the other role requests, this one carries only a uid; nothing else in the message
        // distinguishes the cases.
        proto.uid = uid;
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                            (short)eClientServerMessageType.REMOVE_ALLIANCE_REQUEST, proto);
        _client.Send(p);
        Debug.LogFormat("QuitAlliance id {0}", uid);
    }

    //自荐盟主
    public void ReplaceLeader(long uid)
    {
        ReplaceLeaderRequest proto = new ReplaceLeaderRequest();
        // Sends the uid given, under REPLACE_LEADER_REQUEST.
        proto.uid = uid;
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                            (short)eClientServerMessageType.REPLACE_LEADER_REQUEST, proto);
        _client.Send(p);
        Debug.LogFormat("ReplaceLeader id {0}", uid);
    }

    #region 联盟信息修改
    /// <summary>
    /// 联盟开放叫人
    /// </summary>
    /// <param name="openCall"></param>
    public void AllianceOpenCall(bool openCall)
    {
        // Every setting method in this region reuses AllianceSettingRequest and
        // ALLIANCE_SETTING_REQUEST. setting_type names the one field that matters, and the other
        // fields are left unset.
        Dragon.AllianceSettingRequest proto = new AllianceSettingRequest();
        // true turns the open call on and false turns it off, both under the CALLFORHELP setting
        // type.
        proto.is_public_apply = openCall;
        proto.setting_type = (int)eAllianceSettingType.CALLFORHELP;

        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.ALLIANCE_SETTING_REQUEST, proto);
        _client.Send(p);
    }

    public void AlliancePowerRequired(int power)
    {
        Dragon.AllianceSettingRequest proto = new AllianceSettingRequest();
        // The required power is sent without checks, so zero or negative values reach the server.
        proto.apply_power = power;
        proto.setting_type = (int)eAllianceSettingType.APPLY_POWER;

        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.ALLIANCE_SETTING_REQUEST, proto);
        _client.Send(p);
    }
    //修改名称
    public void AllianceModifyName(string name)
    {
        Dragon.AllianceSettingRequest proto = new AllianceSettingRequest();
        // The new name is converted to bytes and placed in a_name, under the NAME setting type.
        proto.a_name = GameUtils.StringToBytes(name);
        proto.setting_type = (int)eAllianceSettingType.NAME;

        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                    (short)eClientServerMessageType.ALLIANCE_SETTING_REQUEST, proto);
        _client.Send(p);
    }

    //修改缩略名
    public void AllianceModifyShortName(string name)
    {
        Dragon.AllianceSettingRequest proto = new AllianceSettingRequest();
        // The short name travels in the same a_name field as AllianceModifyName. Only setting_type
        // SHORT_NAME tells the two requests apart.
        proto.a_name = GameUtils.StringToBytes(name);
        proto.setting_type = (int)eAllianceSettingType.SHORT_NAME;

        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                    (short)eClientServerMessageType.ALLIANCE_SETTING_REQUEST, proto);
        _client.Send(p);
    }

    //修改宣言
    public void AllianceModifyDeclaration(string declaration)
    {
        Dragon.AllianceSettingRequest proto = new AllianceSettingRequest();
        // The declaration is converted to bytes like the alliance name.
        proto.declaration = GameUtils.StringToBytes(declaration);
        proto.setting_type = (int)eAllianceSettingType.DECLARATION;

        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                    (short)eClientServerMessageType.ALLIANCE_SETTING_REQUEST, proto);
        _client.Send(p);
    }

    //修改旗帜
    public void AllianceModifyFlag(int flag)
    {
        Dragon.AllianceSettingRequest proto = new AllianceSettingRequest();
        // The flag id is sent as an int under the ICON setting type.
        proto.flag = flag;
        proto.setting_type = (int)eAllianceSettingType.ICON;

        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                    (short)eClientServerMessageType.ALLIANCE_SETTING_REQUEST, proto);
        _client.Send(p);
    }

    //修改语言
    public void AllianceModifyLanguage(string language)
    {
        Dragon.AllianceSettingRequest proto = new AllianceSettingRequest();
        // The alliance language is converted to bytes, whereas SendGameInfoRequest assigns its
        // language as a string.
        proto.language = GameUtils.StringToBytes(language);
        proto.setting_type = (int)eAllianceSettingType.LANGUAGE;

        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                    (short)eClientServerMessageType.ALLIANCE_SETTING_REQUEST, proto);
        _client.Send(p);
    }
    #endregion

    //联盟新闻
    public void RequestAllianceNews()
    {
        // Sent without a body; the reply holds the news.
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                    (short)eClientServerMessageType.ALLIANCE_NEWS_REQUEST);
        _client.Send(p);
    }

    //允许加入申请
    public void RequestAllowAllianceApply(long uid, bool agree)
    {
        AllowAllianceApplyRequest proto = new AllowAllianceApplyRequest();
        proto.uid = uid;
        // true accepts the applicant with this uid and false refuses them.
        proto.apply_res = agree;
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                   (short)eClientServerMessageType.ALLOW_ALLIANCE_APPLY_REQUEST, proto);
        // This method logs before Send, unlike most methods here, which log afterwards.
        Debug.LogFormat("RequestAllowAllianceApply uid {0} agree {1}",uid,agree);
        _client.Send(p);
    }

    //搜索玩家
    public void RequestSearchPlayer(string name)
    {
        SearchPlayer proto = new SearchPlayer();
        // The nickname search text is sent as bytes, like the alliance search.
        proto.nickname = GameUtils.StringToBytes(name);
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                   (short)eClientServerMessageType.SEARCH_PLAYER_REQUEST, proto);
        _client.Send(p);
    }

    //刷新推荐玩家
    public void RequestRefreshRecommendList()
    {
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                   (short)eClientServerMessageType.REFRESH_RECOMMEND_PLAYER_REQUEST);
        _client.Send(p);
    }

    //帮助联盟成员
    public void RequestSendAllianceHelp(int id, int type)
    {
        SendAllianceHelpRequest proto = new SendAllianceHelpRequest();
        // help_id and help_type together identify what help is asked for. Both are forwarded
        // unchanged.
        proto.help_id = id;
        proto.help_type = type;

        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                   (short)eClientServerMessageType.SEND_ALLIANCE_HELP_REQUEST, proto);
        _client.Send(p);
        Debug.Log("Request Send Help");
    }

    //请求帮助列表
    public void RequestAllianceHelpList()
    {
        // The request has no body; only the message type asks for the help list.
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                           (short)eClientServerMessageType.ALLIANCE_HELP_LIST_REQUEST);
        _client.Send(p);
        Debug.Log("Request Help List");
    }

    //帮助联盟玩家
    public void RequestHelpAlliancePlayer(string hid)
    {
        HelpAllianceMemberRequest proto = new HelpAllianceMemberRequest();
        // hid identifies the help entry to answer, and it is sent even when empty.
        proto.hid = hid;
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                   (short)eClientServerMessageType.HELP_ALLIANCE_MEMBER_REQUEST, proto);
        _client.Send(p);
		// The track point is updated only after Send and depends on hid alone. A null or empty hid
		// sets AllianceHelp to (0, 0), and any other value sets it to (1, -1).
		if (string.IsNullOrEmpty(hid)) {
			DatabaseManager.TrackPointDatabase.SetPoint (ePointType.AllianceHelp, 0, 0);
		} else {
			DatabaseManager.TrackPointDatabase.SetPoint (ePointType.AllianceHelp, 1, -1);
		}
    }

    //联盟邀请列表
    public void RequestInviteList()
    {
        // An empty InviteList asks for the current invitation list.
        InviteList proto = new InviteList();
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                   (short)eClientServerMessageType.INVITE_LIST_REQUEST, proto);
        _client.Send(p);
    }

    //有请求发来邀请，已通过
	public void RequestInvitePlayer(long uid)
	{
		InvitePlayer proto = new InvitePlayer();
		// uid is the player being invited.
		proto.uid = uid;
		Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
		                      (short)eClientServerMessageType.INVITE_PLAYER_REQUEST, proto);
		_client.Send(p);
	}

	//刷新邀请列表
    public void RequestRefreshInviteList()
    {
        // FreshInvite is sent with no fields; the server does the refresh.
        Dragon.FreshInvite proto = new Dragon.FreshInvite();

        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                   (short)eClientServerMessageType.FRESH_INVITE_REQUEST, proto);
        _client.Send(p);
    }

    //加速刷新邀请
    public void RequestAccInviteFresh()
    {
        // AccInviteFresh is sent with no fields.
        AccInviteFresh proto = new AccInviteFresh();
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                           (short)eClientServerMessageType.ACC_INVITE_FRESH_REQUEST, proto);
        _client.Send(p);
    }

    //任务
    //请求任务列表
    public void SendTaskList()
    {
        // An empty TaskList asks for the whole task list.
        Dragon.TaskList proto = new Dragon.TaskList();
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.TASK_LIST_REQUEST, proto);
        _client.Send(p);
    }

    //请求领取任务
    public void SendTaskDraw(int questTableId, int type)
    {
        Dragon.TaskDraw proto = new Dragon.TaskDraw();
        // tid holds the quest table id and type the claim kind, both sent as given.
        proto.tid = questTableId;
        proto.type = type;
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.TASK_DRAW_REQUEST, proto);
        _client.Send(p);
    }

    //科技
    public void TechnologyUpgrade(int oper, int armyType, int ctl)
    {
        Dragon.TechnologyUp proto = new Dragon.TechnologyUp();
        // oper, armyType and ctl are forwarded unchanged. The log line is written before Send.
        proto.oper = oper;
        proto.armyType = armyType;
        proto.ctl = ctl;
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.TECHNOLOGYUP_REQUEST, proto);
        Debug.Log("Send technology upgrade");
        _client.Send(p);
    }

    public void TechnologyAccUpgrade(int accType, Dragon.Item item)
    {
        Dragon.AccTechnologyUp proto = new Dragon.AccTechnologyUp();
        // The acceleration kind is written into the message's oper field, whereas AccTrainSoldier
        // and ResourceAcc write theirs into acc_type.
        proto.oper = accType;
        proto.item = item;
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.ACC_TECHNOLOGYUP_REQUEST, proto);
        Debug.Log("Send TechnologyAccUpgrade");
        _client.Send(p);
    }

    public void TechnologyCancel()
    {
        // Cancelling research uses the CancelUpdate message under CANCEL_UPDATE_REQUEST.
        Dragon.CancelUpdate proto = new Dragon.CancelUpdate();
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.CANCEL_UPDATE_REQUEST, proto);
        Debug.Log("Send TechnologyCancel");
        _client.Send(p);
    }

    public void TechnologyComplete(int areaId)
    {

    }

    //交换建筑物位置
    public void BuildChangePosSend(int pos1, int pos2, int type)
    {
        Dragon.BuildExchange proto = new Dragon.BuildExchange();
        // Argument order matters: pos1 becomes the source srcID and pos2 the target tarID, and
        // type goes into oper.
        proto.srcID = pos1;
        proto.tarID = pos2;
        proto.oper = type;
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.BUILD_EXCHANGE_REQUEST, proto);
        _client.Send(p);
    }

    //修改头像
    public void ChangeIcon(int iconId, bool isHaveItem)
    {
        Dragon.ModifyIcon proto = new Dragon.ModifyIcon();
        proto.iconID = iconId;
        // The flag becomes oper 1 when true and 2 when false, so 0 is never sent. Example:
        // ChangeIcon(5, false) sends iconID 5 with oper 2.
        proto.oper = isHaveItem ? 1 : 2;
        Debug.Log(proto.oper);
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.ICON_REQUEST, proto);
        _client.Send(p);
    }

    //改名
    public void ChangeName(string name, bool nameChanged, bool isHaveItem, bool isInputComplete)
    {
        Dragon.NameRequest proto = new Dragon.NameRequest();
        proto.nickname = GameUtils.StringToBytes(name);
        // Each flag becomes an EItemUseType value, but not all in the same direction. A true
        // nameChanged gives isfirst ITEM_NO, a true isHaveItem gives useItem ITEM_YES, and a true
        // isInputComplete gives ready ITEM_NO. Example: (name, false, true, true) sends isfirst
        // ITEM_YES, useItem ITEM_YES and ready ITEM_NO.
        proto.isfirst = nameChanged ? (int)EItemUseType.ITEM_NO : (int)EItemUseType.ITEM_YES;
        proto.useItem = isHaveItem ? (int)EItemUseType.ITEM_YES : (int)EItemUseType.ITEM_NO;
        proto.ready = isInputComplete ? (int)EItemUseType.ITEM_NO : (int)EItemUseType.ITEM_YES;
        Debug.Log(proto.useItem);
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.NAME_REQUEST, proto);
        _client.Send(p);
    }

    //请求医院信息
    public void HospitalState(int oper)
    {
        // An empty HospitalReq is sent; the message type alone asks for the hospital state.
        Dragon.HospitalReq proto = new Dragon.HospitalReq();
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.HOSPITAL_REQUEST, proto);
        _client.Send(p);
    }
    //治疗士兵
    public void CureSolider(Dragon.Soldier soldier, int oper = 0)
    {
        Dragon.CureSoldier proto = new Dragon.CureSoldier();
        // The caller's Soldier object says which soldiers to cure, and oper is 0 unless given.
        proto.soldier = soldier;
        proto.oper = oper;
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.CURE_REQUEST, proto);
        _client.Send(p);
    }
    //一键治疗士兵
    public void CureAllSolider()
    {
        // Curing everything needs no fields, so CureAllSoldier is sent empty.
        Dragon.CureAllSoldier proto = new Dragon.CureAllSoldier();
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.CURE_ALL_REQUEST, proto);
        _client.Send(p);
    }
    //治疗完毕
    public void GetAutoCureCompleteSolider()
    {
        // An empty DrawCureSoldier collects soldiers whose cure has finished.
        Dragon.DrawCureSoldier proto = new Dragon.DrawCureSoldier();
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.DRAW_CURE_REQUEST, proto);
        _client.Send(p);
    }

    //大地图城主详情
    public void LargeMapOwnerDetail(long id)
    {

    }

    public void SendAddArrow(int oper = 0)
    {
        //oper 1:使用道具一次加100 2：gems加速 
        Dragon.AddBolt proto = new Dragon.AddBolt();
        // oper is 0 when omitted and is sent unchanged.
        proto.oper = oper;
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.ADD_BOLT_REQUEST, proto);
        _client.Send(p);
        Debug.Log("SendAddArrow");
    }

    public void FasterBuy(int resType, int resId, int num)
    {
        Dragon.FasterBuy proto = new Dragon.FasterBuy();
        // rtype, rid and num are forwarded unchanged, with no check on the quantity.
        proto.rtype = resType;
        proto.rid = resId;
        proto.num = num;
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.FASTER_BUY_REQUEST, proto);
        _client.Send(p);
    }

    #region 聊天
    public void SendChat(ChatType type, string msg)
    {
        Dragon.UserChat proto = new Dragon.UserChat();
        // The ChatType value is narrowed to a byte, so only its low 8 bits reach the wire. The
        // text goes through StringToBytes.
        proto.type = (byte)type;
        proto.message = GameUtils.StringToBytes(msg);
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.USER_CHAT_REQUEST, proto);
        _client.Send(p);
    }
    public void AllianceChatMsgReq()
    {
        // Sends only when the local player record holds a non-empty alliance id. Without one the
        // call does nothing.
        if (!string.IsNullOrEmpty(DatabaseManager.PlayerDatabase.Player.allianceId))
        {
            Dragon.AllianceChatMsgReq proto = new Dragon.AllianceChatMsgReq();
            Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                                  (short)eClientServerMessageType.ALLIANCE_CHAT_MSG_REQUEST, proto);
            // This is the only call in the class that passes false as Send's second argument.
            _client.Send(p, false);
        }
    }

    public void SetMsgLock(ChatType type)
    {
        Dragon.SetMsgLock proto = new Dragon.SetMsgLock();
        // The lock state is the ChatType value narrowed to a byte, the same conversion SendChat
        // uses.
        proto.msg_lock = (byte)type;
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.SET_MSG_LOCK, proto);
        _client.Send(p);
    }

    #endregion

    #region 好友
    public void AddFriend(long uid)
    {
        Dragon.AddFriend proto = new Dragon.AddFriend();
        // uid is the player asked to become a friend.
        proto.uid = uid;
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.ADD_FRIEND, proto);
        _client.Send(p);
    }

    public void AccecpFriendRequest(long uid)
    {
        Dragon.AccecpFriendRequest proto = new Dragon.AccecpFriendRequest();
        // uid is the player whose friend request is accepted, sent under ACCEPT_FRIEND.
        proto.uid = uid;
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.ACCEPT_FRIEND, proto);
        _client.Send(p);
    }

    public void DelFriend(long uid)
    {
        Dragon.DelFriend proto = new Dragon.DelFriend();
        // uid is the friend to remove.
        proto.uid = uid;
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.DEL_FRIEND, proto);
        _client.Send(p);
    }
    #endregion

    #region 暴兵着火

    public void SendOutFire()
    {
        // OutFire is sent with no fields.
        Dragon.OutFire proto = new Dragon.OutFire();
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.OUT_FIRE_REQUEST, proto);
        _client.Send(p);
    }

    public void SendModifyWall()
    {
        // ModifyWall is sent with no fields.
        Dragon.ModifyWall proto = new Dragon.ModifyWall();
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.MODIFY_WALL_REQUEST, proto);
        _client.Send(p);
    }

    #endregion

    #region 大地图使用
    //进入视野区域
    public void SendQueryMapInfo(Position start, Position end, Position center)
    {
        Dragon.QueryMapInfo proto = new Dragon.QueryMapInfo();
        // The caller supplies all three positions. No ordering between start and end is checked,
        // and center is not derived from them.
        proto.start = start;
        proto.end = end;
        proto.center = center;
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.QUERY_MAP_INFO_REQUEST, proto);
        _client.Send(p);
    }
    //离开视野区域
    public void SendLeaveMap()
    {
        // LeaveMap has no fields.
        Dragon.LeaveMap proto = new Dragon.LeaveMap();
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.LEAVE_MAP_REQUEST, proto);
        _client.Send(p);
    }
    //移城
    public void SendMoveCity(int posX, int posY)
    {
        Dragon.MoveCity proto = new Dragon.MoveCity();
        // posX goes into x and posY into y, both sent as given.
        proto.x = posX;
        proto.y = posY;
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.MOVE_REQUEST, proto);
        _client.Send(p);
    }
    //重建
    public void SendRebuildCity()
    {
        // Rebuilding is sent with no fields under RERESHBUILD_REQUEST.
        Dragon.RebuildCity proto = new Dragon.RebuildCity();
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.RERESHBUILD_REQUEST, proto);
        _client.Send(p);
    }

    /// <summary>
    /// 大地图协议
    /// </summary>
    /// <param name="uid">被攻打玩家ID</param>

    public void SendGoForBattle(string mid, long uid, List<Dragon.BattleSoldier> army, int type = 0)
    {
        Dragon.GoForBattle proto = new Dragon.GoForBattle();
        proto.mid = mid;

        // type is 0 when the caller omits it.
        proto.uid = uid;
        proto.type = type;
        // A null army leaves the message's army list as constructed. Otherwise each entry is
        // appended in order, so later adds or removes on the caller's list do not change this
        // message's list.
        if (army != null)
        {
            var length = army.Count;
            for (int i = 0; i < length; i++)
            {
                proto.army.Add(army[i]);
            }
        }
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.GO_TO_ATTACK_REQUEST, proto);
        _client.Send(p);
    }


    /// <summary>
    /// 大地图协议
    /// </summary>

    public void SendAccMarch(string gfbID)
    {
        Dragon.AccMarch proto = new Dragon.AccMarch();
        // gfbID identifies the march to speed up.
        proto.gfbID = gfbID;
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.ACC_MARCH_REQUEST, proto);
        _client.Send(p);
    }


    /// <summary>
    /// 大地图协议
    /// </summary>

    public void SendCallBackMarch(string gfbID)
    {
        Dragon.CallBackMarch proto = new Dragon.CallBackMarch();
        // gfbID identifies the march to call back.
        proto.gfbID = gfbID;
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.CALLBACK_MARCH_REQUEST, proto);
        _client.Send(p);
    }

    //加速撤回
    public void SendAccCallBackMarch(string gfbID)
    {
        Dragon.AccCallBackMarch proto = new Dragon.AccCallBackMarch();
        // Uses the same gfbID as SendCallBackMarch to speed up a march that is returning.
        proto.gfbID = gfbID;
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.ACC_CALLBACK_MARCH_REQUEST, proto);
        _client.Send(p);
    }

    /// <summary>
    /// 大地图协议
    /// </summary>

    public void SendQueryLordInfo(long uid)
    {
        Dragon.QueryLordInfo proto = new Dragon.QueryLordInfo();
        // uid is the lord whose details are requested.
        proto.uid = uid;
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.QUERY_LORD_INFO_REQUEST, proto);
        _client.Send(p);
    }

    public void SendQueryArmyInfo(string gfbID)
    {
        Dragon.QueryArmyInfo proto = new Dragon.QueryArmyInfo();
        // gfbID identifies the army whose information is requested.
        proto.gfbID = gfbID;
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.QUERY_ARMY_INFO_REQUEST, proto);
        _client.Send(p);
    }

    /// <summary>
    /// 大地图侦察信息界面
    /// </summary>
    public void SpyInfoReq()
    {
        // An empty SpyInfoReq asks for the spy information list.
        Dragon.SpyInfoReq proto = new Dragon.SpyInfoReq();
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.SPY_INFO_REQUEST, proto);
        _client.Send(p);
    }

    /// <summary>
    /// 大地图读取侦查某军情报
    /// </summary>
    public void ReadSpyInfoReq(string id)
    {
        Dragon.ReadSpyInfoReq proto = new Dragon.ReadSpyInfoReq();
        // spy_id picks the report to read.
        proto.spy_id = id;
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.READ_SPY_INFO_REQUEST, proto);
        _client.Send(p);
    }

    public void DelSpyInfoReq(string id)
    {
        Dragon.DelSpyInfoReq proto = new Dragon.DelSpyInfoReq();
        // spy_id picks the report to delete, using the same id as ReadSpyInfoReq.
        proto.spy_id = id;
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.DEL_SPY_INFO_REQUEST, proto);
        _client.Send(p);
    }

    public void SendRequireBuyedDiamond(string curGoogleOrderId)
    {
        Dragon.PayInfo proto = new Dragon.PayInfo();
        // The order id string is forwarded under MAKE_SURE_PAY without local checks.
        proto.orderID = curGoogleOrderId;
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.MAKE_SURE_PAY, proto);
        _client.Send(p);
    }

    public void SendBattleResult()
    {
        // BattleResult is sent with no fields.
        Dragon.BattleResult proto = new Dragon.BattleResult();
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.ASK_FOR_BATTLE_RESULT, proto);
        _client.Send(p);
    }
    //删除简报
    public void SendWarReportDel(string id)
    {
        Dragon.WarReportDel proto = new Dragon.WarReportDel();
        // The report id is sent in the key field.
        proto.key = id;
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.WAR_REPORT_DEL, proto);
        _client.Send(p);
    }
    //读取简报
    public void SendDrawWarReport(string id)
    {
        Dragon.DrawWarReport proto = new Dragon.DrawWarReport();
        // The report id is sent in the key field, the same field the delete request uses.
        proto.key = id;
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.DRAW_WAR_REPORT, proto);
        _client.Send(p);
    }

    public void SendWarSituation()
    {
        // An empty WarSituation asks for the current war situation.
        Dragon.WarSituation proto = new Dragon.WarSituation();
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.WAR_SITUATION_REQUEST, proto);
        _client.Send(p);
    }
    #endregion

    #region Gcm
    public void SendGCMId(string gcmid)
    {
        GcmRegister proto = new GcmRegister();
        // The registration id from the gcmid argument is sent in deviceid.
        proto.deviceid = gcmid;
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.GCM_REGISTER, proto);
        _client.Send(p);
    }
    #endregion

    #region 账号系统
    public void RequsetAccountStatus()
    {
        // AccountStatus carries no fields.
        AccountStatus proto = new AccountStatus();

        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                          (short)eClientServerMessageType.ACCOUNT_STATUS, proto);
        _client.Send(p);
    }
    public void RequsetBindAccount(string userId, int bindType)
    {
        AccountBind proto = new AccountBind();
        // userId goes into toaccount and bindType into type.
        proto.toaccount = userId;
        proto.type = bindType;

        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                          (short)eClientServerMessageType.ACCOUNT_BIND_REQUEST, proto);
        _client.Send(p);
    }
    public void RequsetAccountSwitch(string userId, int bindType)
    {
        SwitchAccount proto = new SwitchAccount();
        // The target account id goes into openid with its bind type.
        proto.openid = userId;
        proto.type = bindType;
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                          (short)eClientServerMessageType.SWITCH_ACCOUNT, proto);
        _client.Send(p);
        // The user id is logged after Send returns.
        Debug.Log("printuserid:" + userId);
    }
    public void RequestAccountUnbind(int bindType)
    {
        AccountUnBind proto = new AccountUnBind();
        // Only the bind type is sent, since the server knows the current account.
        proto.type = bindType;
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.ACCOUNT_UNBIND_REQUEST, proto);
        _client.Send(p);
    }
    public void RequestNewGame(int bindType, string deviceId)
    {
        NewGame proto = new NewGame();
        proto.type = bindType;
        // The device id is sent in the openid field.
        proto.openid = deviceId;

        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                              (short)eClientServerMessageType.NEW_GAME, proto);
        _client.Send(p);
    }
    public void RequsetServerTime()
    {
        // An empty SystenTime message asks for the server time under SYSTEM_TIME.
        SystenTime proto = new SystenTime();
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                          (short)eClientServerMessageType.SYSTEM_TIME, proto);
        _client.Send(p);
    }
    #endregion
    #region 调试用读取服务器缓存接口
    public void SendClearTest()
    {
        // ClearTest is sent with no fields.
        ClearTest proto = new ClearTest();
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                           (short)eClientServerMessageType.CLEAR_TEST, proto);
        _client.Send(p);
    }
    #endregion
    #region 邀请请求
    //请求进入邀请列表
    public void SendRequestInvite()
    {
        // An empty RequestInvite asks to enter the invitation list.
        RequestInvite proto = new RequestInvite();
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                           (short)eClientServerMessageType.REQUEST_INVITE, proto);
        _client.Send(p);
    }
    //请求同意进入邀请列表（非盟主）
    public void SendAcceptInvite(string aid)
    {
        AcceptInvite proto = new AcceptInvite();
        // aid identifies the alliance whose invitation is accepted.
        proto.aid = aid;
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                           (short)eClientServerMessageType.ACCEPT_INVITE, proto);
        _client.Send(p);
    }
    //拒绝邀请被玩家申请（盟主）
    public void SendRefuseInvite(string aid)
    {
        RefuseInvite proto = new RefuseInvite();
        // aid identifies the alliance whose invitation is refused.
        proto.aid = aid;
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                           (short)eClientServerMessageType.REFUSE_INVITE, proto);
        _client.Send(p);
    }
    #endregion

    #region 排行榜、点赞
    public void RequestUserRank()
    {
        // UserRank is sent with no fields.
        UserRank proto = new UserRank();
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                           (short)eClientServerMessageType.USER_RANK, proto);
        _client.Send(p);
    }
    public void RequestPraiseUser(long uid)
    {
        PraiseUser proto = new PraiseUser();
        // uid is the player who gets the praise.
        proto.uid = uid;
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                           (short)eClientServerMessageType.PRAISE_USER, proto);
        _client.Send(p);
    }
    public void RequestAllianceRank()
    {
        // AllianceRank is sent with no fields.
        AllianceRank proto = new AllianceRank();
        Packet p = new Packet(0, (short)eClientServerServiceType.NONE,
                           (short)eClientServerMessageType.ALLIANCE_RANK, proto);
        _client.Send(p);
    }
    #endregion
}
