/*
 * Shows the details of one war report. While the view is enabled it listens for
 * MSG_Report_InfoDetail, and RecvMsg passes the WarInfoData to InitDetailInfo. InitDetailInfo
 * hides the optional parts, then builds sections for the report type from pooled prefabs under the
 * top table. The battle-detail panel is built lazily on the first detail click. Dormancy
 * unsubscribes, returns every pooled object under the key it was taken with, and clears the
 * report. Start must have run before a report arrives, because the handlers use the widgets it
 * looks up.
 */
using UnityEngine;
using System.Collections.Generic;

[UIAttribute(Layer = UILayer.Default)]
public class WarInfoDetailView : View, IMessage
{
	#region 信息详情
	/// <summary>
	/// Top scroll table that pooled report sections are parented to and laid out by.
	/// </summary>
	private UITable table;

	private UILabel Lbl_Title;

	private GameObject ImgWin;
	private UILabel Lbl_Win;
	private GameObject ImgLose;
	private UILabel Lbl_Lose;

    private GameObject ImgLittleTitle;
	private UILabel Lbl_Little;

	private UISprite Img_WarInfo;

	private GameObject resourceInfo;
	private GameObject resistRewardInfo;
    private GameObject resourceCollection;
	/// <summary>
	/// Player comparison rows taken from the pool for the current report; Dormancy returns them.
	/// </summary>
	private List<GameObject> WarInfoDetailView_PlayerInfo_list;


	private GameObject btn_Detail;
	private GameObject btn_Delete;
	private GameObject btn_MiddleDelete;
	private UILabel lbl_Detail;
	private UILabel lbl_Delete;
	private UILabel lbl_MiddleDelete;

	/// <summary>
	/// Current report, set by InitDetailInfo and cleared in Dormancy; the reward and delete
	/// handlers send its Id.
	/// </summary>
	private WarInfoData data;
	#endregion

	#region 战斗详情
	/// <summary>
	/// Component of the resist-reward section, kept so OnclickGetReward can swap its labels.
	/// </summary>
	private WarInfoDetailView_ResistRewardInfo info;

	public GameObject Center;
	public UITable battleTable;

	public UILabel Lbl_BattleTitle;
	public UILabel Lbl_ExampleTitle;
	public UILabel Lbl_Dispatch;
	public UILabel Lbl_Die;
	public UILabel Lbl_Hurt;
	public UILabel Lbl_Revival;

	/// <summary>
	/// Being non-null also marks the battle-detail panel as built for the current report.
	/// </summary>
	private GameObject roleAttacker;
	private GameObject roleDefencer;
	private List<GameObject> playerNameList;
	private List<GameObject> soldierInfoList;

	/// <summary>
	/// Items of one battle-detail build, in display order; only used for parenting, pool return
	/// goes through playerNameList and soldierInfoList.
	/// </summary>
	private List<GameObject> attackerList;
	private List<GameObject> defencerList;
	#endregion
	/// <summary>
	/// Creates the tracking lists, looks up widgets by hierarchy path, fills static labels with
	/// localized text and wires the button clicks.
	/// </summary>
	protected override void Start()
	{
		WarInfoDetailView_PlayerInfo_list = new List<GameObject>();
		playerNameList = new List<GameObject>();
		soldierInfoList = new List<GameObject>();
        table = GetChild("Top/Scroll View/Table").GetComponent<UITable>();
		Lbl_Title = GetChild("Top/Lbl_Title").GetComponent<UILabel>();
		ImgWin = GetChild("Top/ImgWin");
		Lbl_Win = GetChild("Top/ImgWin/Lbl_Win").GetComponent<UILabel>();
		ImgLose = GetChild("Top/ImgLose");
		Lbl_Lose = GetChild("Top/ImgLose/Lbl_Lose").GetComponent<UILabel>();
        ImgLittleTitle = GetChild("Top/ImgLittleTitle");
        Lbl_Little = GetChild("Top/ImgLittleTitle/Lbl_Little").GetComponent<UILabel>();
        Img_WarInfo = GetChild("Top/Scroll View/Table/Img_WarInfo").GetComponent<UISprite>();

		lbl_Detail = GetChild("Bottom/Btn_WarInfoDetail/Lbl_Title").GetComponent<UILabel>();
		lbl_Delete = GetChild("Bottom/Btn_Delete/Lbl_Title").GetComponent<UILabel>();
		lbl_MiddleDelete = GetChild("Bottom/Btn_DeleteMiddle/Lbl_Title").GetComponent<UILabel>();

		Lbl_BattleTitle = GetChild("Center/BattleDetailPanel/ImgBattleDetail/Lbl_BattleTitle").GetComponent<UILabel>();
		Lbl_ExampleTitle = GetChild("Center/BattleDetailPanel/SampleInfo/Lbl_ExampleTitle").GetComponent<UILabel>();
		Lbl_Dispatch = GetChild("Center/BattleDetailPanel/SampleInfo/ImgDispatch/Lbl_Dispatch").GetComponent<UILabel>();
		Lbl_Die = GetChild("Center/BattleDetailPanel/SampleInfo/ImgDie/Lbl_Die").GetComponent<UILabel>();
		Lbl_Hurt = GetChild("Center/BattleDetailPanel/SampleInfo/ImgHurt/Lbl_Hurt").GetComponent<UILabel>();
		Lbl_Revival = GetChild("Center/BattleDetailPanel/SampleInfo/ImgRevival/Lbl_Revival").GetComponent<UILabel>();
		 
		Center = GetChild("Center");
		battleTable = GetChild("Center/BattleDetailPanel/Scroll View/Table").GetComponent<UITable>();

        Lbl_Win.text = LanguageManager.Instance.GetLanguage("Win");
        Lbl_Lose.text = LanguageManager.Instance.GetLanguage("Lose");
        lbl_Detail.text = LanguageManager.Instance.GetLanguage("BattleDetail");
        lbl_Delete.text = LanguageManager.Instance.GetLanguage("DELETE");
        lbl_MiddleDelete.text = LanguageManager.Instance.GetLanguage("DELETE");

        Lbl_BattleTitle.text = LanguageManager.Instance.GetLanguage("BattleDetail");
        Lbl_ExampleTitle.text = LanguageManager.Instance.GetLanguage("Example");
        Lbl_Dispatch.text = LanguageManager.Instance.GetLanguage("Dispatch");
        Lbl_Die.text = LanguageManager.Instance.GetLanguage("Die");
        Lbl_Hurt.text = LanguageManager.Instance.GetLanguage("Hurt");
        Lbl_Revival.text = LanguageManager.Instance.GetLanguage("Revival");

		btn_Detail = GetChild("Bottom/Btn_WarInfoDetail");
		btn_Delete = GetChild("Bottom/Btn_Delete");
        btn_MiddleDelete = GetChild("Bottom/Btn_DeleteMiddle");

		// The panel background closes the battle-detail panel, and both delete buttons share one
		// handler; only one of them is shown per report type.
		UIEventListener.Get(GetChild("TopLeft/Btn_Back")).onClick = OnclickBackToWarInfoView;
		UIEventListener.Get(btn_Detail).onClick = OnclickToBattleDetail;
		UIEventListener.Get(GetChild("Center/BattleDetailPanel/Frame/BG")).onClick = OnclickToWarInfoDetail;

		UIEventListener.Get(btn_Delete).onClick = OnclickDelete;
        UIEventListener.Get(btn_MiddleDelete).onClick = OnclickDelete;
	}

	/// <summary>
	/// Subscribes only while enabled, so reports arriving while the view is dormant are ignored.
	/// </summary>
	protected override void Enable()
	{
		Message.instance.Add((int)MessageId.MSG_Report_InfoDetail, this);
	}

	/// <summary>
	/// Returns pooled objects under the same keys used by GetAtPool, then nulls or replaces the
	/// references so the next report starts empty.
	/// </summary>
	protected override void Dormancy()
	{
		Message.instance.Remove((int)MessageId.MSG_Report_InfoDetail, this);
        for (int i = 0; i < WarInfoDetailView_PlayerInfo_list.Count; i++)
        {
            PoolManager.Instance.AddToPool("WarInfoDetailView_PlayerInfo", WarInfoDetailView_PlayerInfo_list[i]);
        }
        // A new list is assigned rather than cleared, so the returned objects are no longer
        // referenced here.
        WarInfoDetailView_PlayerInfo_list = new List<GameObject>();

		if(resourceInfo != null)
		{
			PoolManager.Instance.AddToPool("WarInfoDetailView_ResourceInfo", resourceInfo);
			resourceInfo = null;
		}

		if(resistRewardInfo != null)
		{
			PoolManager.Instance.AddToPool("WarInfoDetailView_ResistRewardInfo", resistRewardInfo);
			resistRewardInfo = null;
		}

		// Nulling roleAttacker lets SetBattleDetailInfo rebuild the panel for the next report.
		if(roleAttacker != null)
		{
			PoolManager.Instance.AddToPool("BattleDetail_Role", roleAttacker);
			roleAttacker = null;
		}

		if(roleDefencer != null)
		{
			PoolManager.Instance.AddToPool("BattleDetail_Role", roleDefencer);
			roleDefencer = null;
		}

		for(int i = 0; i < playerNameList.Count; i++)
		{
			PoolManager.Instance.AddToPool("BattleDetail_PlayerName", playerNameList[i]);
		}
		playerNameList = new List<GameObject>();

		for(int i = 0; i < soldierInfoList.Count; i++)
		{
			PoolManager.Instance.AddToPool("BattleDetail_SoldierInfo", soldierInfoList[i]);
		}
		soldierInfoList = new List<GameObject>();

		if(resourceCollection != null)
		{
			PoolManager.Instance.AddToPool("WarInfoDetailView_ResourceCollection", resourceCollection);
			resourceCollection = null;
		}

		data = null;
		info = null;

		// Repositions both tables after their children were pooled away, so the layout matches the
		// now-empty content.
		battleTable.Reposition();
		table.Reposition();
	}

	/// <summary>
	/// Hides every optional part first, so a reused view shows nothing left over from a previous
	/// report type. MonsterCombat and any unlisted type stay in this hidden state, and their title
	/// is not set.
	/// </summary>
	public void InitDetailInfo(WarInfoData data)
	{
		this.data = data;

		ImgWin.SetActive(false);
		ImgLose.SetActive(false);
        ImgLittleTitle.SetActive(false);
		btn_Detail.SetActive(false);
		btn_Delete.SetActive(false);
        btn_MiddleDelete.SetActive(false);

		switch (data.Type)
		{
		case WarInfoType.PVPResourceCombat:
		case WarInfoType.PVPPlayerCombat:
			SetPVPDetail();
			break;
        case WarInfoType.ResourceCollection:
			SetResourceCollection();
			break;
		case WarInfoType.MonsterCombat:
			break;
		}
	}

	/// <summary>
	/// Shows the detail and delete buttons and the win or lose badge, then adds the resource,
	/// resist-reward and player sections in that order.
	/// </summary>
	private void SetPVPDetail()
	{
		btn_Detail.SetActive(true);
		btn_Delete.SetActive(true);

		Lbl_Title.text = data.WarInfoName;
		if (data.IsWinner)
		{
			ImgWin.SetActive(true);
			Img_WarInfo.spriteName = "win";
		}
		else
		{
			ImgLose.SetActive(true);
			Img_WarInfo.spriteName = "lose";
        }
		SetResourceInfo();
		SetResistRewardInfo();
		SetPlayerInfo();
	}

	/// <summary>
	/// A collection report has no battle detail, so only the middle delete button and the
	/// collection subtitle are shown.
	/// </summary>
	private void SetResourceCollection()
	{
        ImgLittleTitle.SetActive(true);
        Lbl_Little.text = LanguageManager.Instance.GetLanguage("RESOURCE_COLLECTION_SUCCEED");
		btn_MiddleDelete.SetActive(true);
		Lbl_Title.text = data.WarInfoName;
		Img_WarInfo.spriteName = "collection";
		SetResourceCollectionInfo();
	}

	/// <summary>
	/// Shows the report list before hiding this view.
	/// </summary>
	private void OnclickBackToWarInfoView(GameObject go)
	{
		UIManager.Instance.ShowView<WarInfoView>("WarInfoView");
		UIManager.Instance.HideView<WarInfoDetailView>("WarInfoDetailView");
	}

	/// <summary>
	/// Opens the centre panel; SetBattleDetailInfo builds its content only on the first open per
	/// report.
	/// </summary>
	private void OnclickToBattleDetail(GameObject go)
	{
		Center.SetActive(true);
		SetBattleDetailInfo();
	}

	private void OnclickToWarInfoDetail(GameObject go)
	{
		Center.SetActive(false);
	}

	/// <summary>
	/// Greys the button and disables its collider so it cannot be clicked twice, swaps the labels,
	/// then sends the claim; the UI changes before any server reply.
	/// </summary>
	private void OnclickGetReward(GameObject go)
	{
		go.GetComponent<UISprite>().atlas = ResourceManager.instance.GetAtlas("Common", "CommonGrey");
		go.GetComponent<BoxCollider>().enabled = false;
		info.Lbl_HasGotReward.gameObject.SetActive(true);
		info.Lbl_Get.gameObject.SetActive(false);

		Client.Instance.ClientSender.SendDrawWarReport(data.Id);
	}

	/// <summary>
	/// Sends the delete request for the current report, then returns to the report list.
	/// </summary>
	private void OnclickDelete(GameObject go)
	{
		Client.Instance.ClientSender.SendWarReportDel(data.Id);
		UIManager.Instance.HideView<WarInfoDetailView>("WarInfoDetailView");
		UIManager.Instance.ShowView<WarInfoView>("WarInfoView");
	}
	#region 消息详情界面
	/// <summary>
	/// The section is added only when at least one resource entry exists.
	/// </summary>
	private void SetResourceInfo()
	{
		if (data.ResourceAdd.Count > 0)
		{
			resourceInfo = PoolManager.Instance.GetAtPool("View", "WarInfoDetailView_ResourceInfo", null);
			WarInfoDetailView_ResourceInfo resourceInfoScript = resourceInfo.GetComponent<WarInfoDetailView_ResourceInfo>();
			resourceInfoScript.Init(data.ResourceAdd, data.IsAttacker, data.RewardRate);
			TransformUtil.Reset(resourceInfo.transform, table.transform);
			table.Reposition();
		}
	}

	/// <summary>
	/// Resets the button atlas, collider and labels because a pooled section may come back still
	/// greyed out from an earlier claim.
	/// </summary>
	private void SetResistRewardInfo()
	{
		if (data.IsResistReward)
		{
			resistRewardInfo = PoolManager.Instance.GetAtPool("View", "WarInfoDetailView_ResistRewardInfo", null);
			TransformUtil.Reset(resistRewardInfo.transform, table.transform);
			table.Reposition();
			info = resistRewardInfo.GetComponent<WarInfoDetailView_ResistRewardInfo>();
			info.Lbl_Count.text = data.ResistDamond.ToString();
			info.Btn_GetReward.GetComponent<UISprite>().atlas = ResourceManager.instance.GetAtlas("Common", "Common");
			info.Btn_GetReward.GetComponent<BoxCollider>().enabled = true;
			info.Lbl_HasGotReward.gameObject.SetActive(false);
            info.Lbl_Get.gameObject.SetActive(true);
			UIEventListener.Get(info.Btn_GetReward).onClick = OnclickGetReward;
		}
	}

	/// <summary>
	/// Builds one row per index up to the longer side. For example, 3 attackers and 1 defender give
	/// 3 rows, and rows 2 and 3 hide the defender panel.
	/// </summary>
	private void SetPlayerInfo()
	{
		int count = data.AttackerList.Count <= data.DefenderList.Count ? data.DefenderList.Count : data.AttackerList.Count;

		for (int i = 0; i < count; i++)
		{
			List<string> player1Values = new List<string>();
			List<string> player2Values = new List<string>();
			PlayerInfo player1 = null;
			if (i < data.AttackerList.Count)
			{
				player1 = data.AttackerList[i];
			}
			PlayerInfo player2 = null;
			if (i < data.DefenderList.Count)
			{
				player2 = data.DefenderList[i];
			}

			GameObject warInfoDetailView_PlayerInfo = PoolManager.Instance.GetAtPool("View", "WarInfoDetailView_PlayerInfo", null);
            WarInfoDetailView_PlayerInfo_list.Add(warInfoDetailView_PlayerInfo);
			TransformUtil.Reset(warInfoDetailView_PlayerInfo.transform, table.transform);
			table.Reposition();
			WarInfoDetailView_PlayerInfo script = warInfoDetailView_PlayerInfo.GetComponent<WarInfoDetailView_PlayerInfo>();

			if (data.IsAttacker)
			{
				SetPlayerInfoShow(player1, player1Values, ref script.player1XY, script.playerInfo1);
				SetPlayerInfoShow(player2, player2Values, ref script.player2XY, script.playerInfo2);
			}
			else
			{
				SetPlayerInfoShow(player2, player2Values, ref script.player2XY, script.playerInfo2);
				SetPlayerInfoShow(player1, player1Values, ref script.player1XY, script.playerInfo1);
			}
			// Values go into labels by index: name, position, fight, dispatch, die, hurt, revival.
			// A hidden panel gets an empty list, so its labels are left untouched.
			for (int j = 0; j < player1Values.Count; j++)
			{
				script.player1Values[j].text = player1Values[j];
			}
			for (int j = 0; j < player2Values.Count; j++)
			{
				script.player2Values[j].text = player2Values[j];
			}
		}
	}

	/// <summary>
	/// For a missing player it hides the panel and adds nothing. Otherwise it appends exactly seven
	/// strings in the label order used by WarInfoDetailView_PlayerInfo. It writes the castle
	/// position through ref so a click on the position can jump there.
	/// </summary>
	private void SetPlayerInfoShow(PlayerInfo playerInfo, List<string> values, ref Vector2 posXY, GameObject go)
	{
		if (playerInfo == null)
		{
			go.SetActive(false);
			return;
		}
		go.SetActive(true);

		string allianceName = playerInfo.AllianceName;
		string nikeName = playerInfo.NikeName;
		// With an alliance the name is prefixed, e.g. alliance "ABC" and nick "Tom" give
		// "[ABC]Tom".
		if (allianceName != string.Empty)
		{
			allianceName = string.Format("[{0}]", allianceName);
			values.Add(allianceName + nikeName);
		}
		else
		{
			values.Add(nikeName);
		}

		// Underlined with NGUI markup; position (120, 45) gives "[u]X:120 Y:45[/u]".
		string castlePos = string.Format("[u]{0}[/u]", "X:" + playerInfo.CastlePos.x + " " + "Y:" + playerInfo.CastlePos.y);
		posXY = playerInfo.CastlePos;
		values.Add(castlePos);

		string fight = LanguageManager.Instance.GetLanguage("Fight") + ":";
        // A positive value shows as a loss, e.g. 500 gives "Fight: -500"; zero or below shows the
        // localized "None".
        if (playerInfo.FightValue > 0)
        {
            fight += " -" + playerInfo.FightValue;
        }
        else
        {
            fight += " " + LanguageManager.Instance.GetLanguage("None");
        }
		values.Add(fight);

        // ArmyStatus must hold at least four entries, read as dispatch, die, hurt and revival.
        string dispatch = MathUtil.SetDiamondNum(playerInfo.ArmyStatus[0]);
		values.Add(dispatch);

		string die = MathUtil.SetDiamondNum(playerInfo.ArmyStatus[1]);
		values.Add(die);

		string hurt = MathUtil.SetDiamondNum(playerInfo.ArmyStatus[2]);
		values.Add(hurt);

		string revival = MathUtil.SetDiamondNum(playerInfo.ArmyStatus[3]);
		values.Add(revival);
	}
	#endregion

	#region 战斗详情
	/// <summary>
	/// Returns early if the panel was already built for this report. Otherwise it collects the
	/// attacker items and then the defender items, and parents each one to the battle table,
	/// repositioning after every item.
	/// </summary>
	private void SetBattleDetailInfo()
	{
		if(roleAttacker != null)
		{
			return;
		}
		GetAttackerInfoList();
		GetDefencerInfoList();

		for(int i = 0; i < attackerList.Count; i++)
		{
			TransformUtil.Reset(attackerList[i].transform, battleTable.transform);
			battleTable.Reposition();
		}

		for(int i = 0; i < defencerList.Count; i++)
		{
			TransformUtil.Reset(defencerList[i].transform, battleTable.transform);
			battleTable.Reposition();
		}
	}

	/// <summary>
	/// roleAttacker is null whenever this runs from SetBattleDetailInfo, so the localized role
	/// header always comes first, followed by each attacker's rows.
	/// </summary>
	private void GetAttackerInfoList()
	{
		attackerList = new List<GameObject>();
		if(roleAttacker == null)
		{
			roleAttacker = PoolManager.Instance.GetAtPool("View", "BattleDetail_Role", null);
			roleAttacker.transform.GetChild(0).GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("Attacker");
			attackerList.Add(roleAttacker);
		}
		for(int i = 0; i < data.AttackerList.Count; i++)
		{
			SetPlayerSoldierInfo(data.AttackerList[i], attackerList);
		}
	}

	/// <summary>
	/// Same layout as the attacker side: a defender header, then each defender's name and soldier
	/// rows.
	/// </summary>
	private void GetDefencerInfoList()
	{
		defencerList = new List<GameObject>();
		if(roleDefencer == null)
		{
			roleDefencer = PoolManager.Instance.GetAtPool("View", "BattleDetail_Role", null);
			roleDefencer.transform.GetChild(0).GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("Defencer");
			defencerList.Add(roleDefencer);
		}
		for(int i = 0; i < data.DefenderList.Count; i++)
		{
			SetPlayerSoldierInfo(data.DefenderList[i], defencerList);
		}
	}

	/// <summary>
	/// Sorts the army ids ascending with a pairwise exchange, e.g. keys {5, 2, 9} become 2, 5, 9.
	/// Adds a name row, then one soldier row per id. Every id must exist in ArmyConfigs, and each
	/// count list needs indices 0 to 3.
	/// </summary>
	private void SetPlayerSoldierInfo(PlayerInfo playerInfo, List<GameObject> itemList)
	{
		int temp = 0;
		List<int> Ids = new List<int>(playerInfo.ArmyList.Keys);
		for(int i = 0; i < Ids.Count; i++)
		{
			for(int j = i+1; j < Ids.Count; j++)
			{
				if(Ids[i] > Ids[j])
				{
					temp = Ids[i];
					Ids[i] = Ids[j];
					Ids[j] = temp;
				}
			}
		}

		GameObject playerName = PoolManager.Instance.GetAtPool("View", "BattleDetail_PlayerName", null);
		playerName.transform.GetChild(0).GetComponent<UILabel>().text = playerInfo.NikeName;
		itemList.Add(playerName);
		// Also tracked here so Dormancy can return it to the pool.
		playerNameList.Add(playerName);

		GameObject soldierInfo = null;
		List<int> list = new List<int>();
		for(int i = 0; i < Ids.Count; i++)
		{
			soldierInfo = PoolManager.Instance.GetAtPool("View", "BattleDetail_SoldierInfo", null);
			BattleDetail_SoldierInfo script = soldierInfo.GetComponent<BattleDetail_SoldierInfo>();
			ArmyConfig armyConfig = DatabaseManager.ArmyDatabase.ArmyConfigs[Ids[i]];
			list = playerInfo.ArmyList[Ids[i]];

			script.Img_Soldier.spriteName = ConfigManager.Instance.GetConfig<ArtsConfig>(armyConfig.res2).pathWithName;
			script.Lbl_Level.text = "Lv." + armyConfig.level;
			script.Lbl_Dispatch.text = list[0].ToString();
			script.Lbl_Die.text = list[1].ToString();
			script.Lbl_Hurt.text = list[2].ToString();
			script.Lbl_Revival.text = list[3].ToString();
            
			itemList.Add(soldierInfo);
			soldierInfoList.Add(soldierInfo);
		}
	}
	#endregion

    #region 资源采集
    /// <summary>
    /// Adds one collection section showing the dispatched army count. It sets the icon and "+count"
    /// per resource type; other types leave the pooled section's icon and count unchanged.
    /// </summary>
    private void SetResourceCollectionInfo()
    {
        resourceCollection = PoolManager.Instance.GetAtPool("View", "WarInfoDetailView_ResourceCollection", null);
        WarInfoDetailView_ResourceCollection script = resourceCollection.GetComponent<WarInfoDetailView_ResourceCollection>();
        TransformUtil.Reset(resourceCollection.transform, table.transform);
        table.Reposition();

        string needDispatch = MathUtil.SetDiamondNum(data.ArmyDispatchNum);
        string collectionCount = MathUtil.SetDiamondNum(data.ResourceCollectionNum);

        script.Lbl_Dispatched.text = LanguageManager.Instance.GetLanguage("ARMY_DISPATCHED") + ":" + needDispatch;

        switch (data.PropertyType)
        {
            case eProperty.Gold:
                script.Img_Resource.spriteName = "collection_Gold";
                script.Lbl_Count.text = "+" + collectionCount;
                break;
            case eProperty.Wood:
                script.Img_Resource.spriteName = "collection_Wood";
                script.Lbl_Count.text = "+" + collectionCount;
                break;
            case eProperty.Stone:
                script.Img_Resource.spriteName = "collection_Stone";
                script.Lbl_Count.text = "+" + collectionCount;
                break;
            case eProperty.IronOre:
                script.Img_Resource.spriteName = "collection_Iron";
                script.Lbl_Count.text = "+" + collectionCount;
                break;
            case eProperty.Currency:
                script.Img_Resource.spriteName = "collection_Demand";
                script.Lbl_Count.text = "+" + collectionCount;
                break;
        }
    }
    #endregion

    /// <summary>
    /// Only MSG_Report_InfoDetail is handled; data[0] must be a WarInfoData, or the cast throws.
    /// </summary>
    public void RecvMsg(int cmd, params object[] data)
    {
        MessageId msgItem = (MessageId)cmd;

        switch (msgItem)
        {
            case MessageId.MSG_Report_InfoDetail:
                InitDetailInfo((WarInfoData)data[0]);
                break;
            default:
                break;
        }
    }
}
