/*
 * Lets the player pick a soldier type from a drag list and train a batch of it. GetBuildData
 * stores the training building and fills the list with the army configs of type 1. The list calls
 * InitData to fill each cell and SelectedCenterCallback when a cell is centred. The selection
 * callback shows the army's stats and works out how many can be trained, the time, the gold and
 * the diamond price. It stores the unlock flag, lock text and prices in fields that the two train
 * buttons read. Enable brings up the resource title bar with a back action.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Dragon;

[UIAttribute(Layer = UILayer.Secondary, CommandType = typeof(TrainSoldierViewCommand))]
public class TrainSoldierView : View
{
    private UISprite mBtnTrainSpr;
    private UISprite mBtnNowTrainSpr;
    private UILabel mLabSelectArmyName;
    private UILabel mLabTrainCount; // 最大的可训练兵种的数量;

    private UITexture mTexture_BG;
    /// <summary>
    /// Cell wrappers keyed by GameObject name, so a cell object that the drag panel reuses keeps a
    /// single wrapper.
    /// </summary>
    private Dictionary<string, ArmyItemUI> armyItems = new Dictionary<string, ArmyItemUI>();

    private GameObject showInfoGo;
    private UILabel mLabLock;

    private UILabel _PhysicalText;
    private UILabel _LoadText;
    private UILabel _MagicText;
    private UILabel _MoveSpeedText;

    private UILabel _PhysicalValue;
    private UILabel _LoadValue;
    private UILabel _MagicValue;
    private UILabel _MoveSpeedValue;

    private UILabel mLabNowTrainText;
    private UILabel mLabTrainText;
    private UILabel mLabNowTrainUse;
    private UILabel mLabTrainUse;

	private DragPanel dragPanel;

    //点击button选择的兵种信息;
    private ArmyConfig mSelectArmyCfg;

    //兵种配置对应的list;
    private List<ArmyConfig> armyCfgs;

    private int needGold = 0;

    #region 创建

    protected override void Start()
    {
		GameObject go = GetChild("Bottom/ArmyItems");
		this.dragPanel = go.GetComponent<DragPanel>();
		// InitData fills a cell and SelectedCenterCallback reacts to the centred one; both rely on
		// mBuildData, so GetBuildData must come before any cell is shown.
		this.dragPanel.InitDragPanel(this.InitData, this.SelectedCenterCallback);
        mBtnTrainSpr = GetChild("Bottom/Prefab_Bottom/Btn_Train").GetComponent<UISprite>();
        mBtnNowTrainSpr = GetChild("Bottom/Prefab_Bottom/Btn_NowTrain").GetComponent<UISprite>();

        mLabSelectArmyName = GetChild("Top/Spr_SelectArmy/Label").GetComponent<UILabel>();
        mLabTrainCount = GetChild("Bottom/Prefab_Bottom/Spr_TarinTitle/Lab_Title").GetComponent<UILabel>();
        mTexture_BG = GetChild("Top/Texture_army").GetComponent<UITexture>();
        //属性信息;
        showInfoGo = GetChild("Bottom/Info");
        mLabLock = GetChild("Bottom/Info_bg/Lab_Lock").GetComponent<UILabel>();
        this._PhysicalText = GetChild("Bottom/Info/Label_Physical").GetComponent<UILabel>();
        this._LoadText = GetChild("Bottom/Info/Label_LoadValue").GetComponent<UILabel>();
        this._MagicText = GetChild("Bottom/Info/Label_Magic").GetComponent<UILabel>();
        this._MoveSpeedText = GetChild("Bottom/Info/Label_MoveSpeed").GetComponent<UILabel>();
        
        this._PhysicalValue = GetChild("Bottom/Info/Value_Physical").GetComponent<UILabel>();
        this._LoadValue = GetChild("Bottom/Info/Value_LoadValue").GetComponent<UILabel>();
        this._MagicValue = GetChild("Bottom/Info/Value_Magic").GetComponent<UILabel>();
        this._MoveSpeedValue = GetChild("Bottom/Info/Value_MoveSpeed").GetComponent<UILabel>();
 
        //训练时间相关;
        mLabNowTrainText = GetChild("Bottom/Prefab_Bottom/Lab_NowTrain").GetComponent<UILabel>();
        mLabTrainText = GetChild("Bottom/Prefab_Bottom/Lab_Train").GetComponent<UILabel>();
        mLabNowTrainUse = GetChild("Bottom/Prefab_Bottom/Btn_NowTrain/Price").GetComponent<UILabel>();
        mLabTrainUse = GetChild("Bottom/Prefab_Bottom/Btn_Train/Price").GetComponent<UILabel>();

        UIEventListener.Get(mBtnTrainSpr.gameObject).onClick += OnClickTrain;
        UIEventListener.Get(mBtnNowTrainSpr.gameObject).onClick += OnClickNowTrain;

        InitShow();
    }

    private void InitShow()
    {
        this._PhysicalText.text = LanguageManager.Instance.GetLanguage("HP");
        this._LoadText.text = LanguageManager.Instance.GetLanguage("LOAD");
        this._MagicText.text = LanguageManager.Instance.GetLanguage("ATK");
        this._MoveSpeedText.text = LanguageManager.Instance.GetLanguage("MOVESPEED");
        this.mLabNowTrainText.text = LanguageManager.Instance.GetLanguage("NOW_TRAIN");
    }

    #endregion

    protected override void Enable()
    {
        UIManager.Instance.ShowView<ResourceTitleView>("ResourceTitleView");
        // The title bar's back action closes this view and returns to the main UI.
        ResourceTitleCallback fun = delegate()
        {
            UIManager.Instance.HideView<TrainSoldierView>("TrainSoldierView");
            UIManager.Instance.ShowView<MainUIView>("MainUIView");
        };
        SendNotification("ShowResTitle", fun);
        base.Enable();
    }

    // 刷新训练数量的方法;
    private int RefreshTrainCount()
    {
        // The castle cap minus the soldiers owned is the room left; the count is that room or the
        // wigwam count, whichever is smaller. With a cap of 100, 90 owned and a wigwam count of
        // 20, it gives 10.
        int maxArmyCount = (int)DatabaseManager.BuildingDatabase.CastleBuilding.config.parameter[0];
        int alreadyHas = DatabaseManager.ArmyDatabase.ownSoldierCount;

        int wigwamArmyCount = DatabaseManager.BuildingDatabase.GetWigwamArmyCount(); ;

        wigwamArmyCount = (maxArmyCount - alreadyHas <= wigwamArmyCount) ? maxArmyCount - alreadyHas : wigwamArmyCount;

        string trainCountText = LanguageManager.Instance.GetLanguage("SOLDIER_TRAIN_COUNT");
        mLabTrainCount.text = string.Format("{0}:{1}", trainCountText, wigwamArmyCount);

        return wigwamArmyCount;
    }

	public void GetBuildData(BuildingData data){
		mBuildData = data;
		RestDragPanel();
	}

	private void RestDragPanel(){
		// Rebuilt from the database on each call; only configs whose type is 1 go into the list.
		armyCfgs = new List<ArmyConfig>(DatabaseManager.ArmyDatabase.CurrentArmyCfg.Values);
		List<object> armys = new List<object> ();
		for(int i = 0; i < armyCfgs.Count; i ++){
			if(armyCfgs[i].type == 1){
				armys.Add(armyCfgs[i]);
			}
		}

		this.dragPanel.SetItemInfo(armys);
		this.dragPanel.SetItemData(0);
	}

	private void InitData(GameObject go, object data){
		ArmyConfig newConfig = data as ArmyConfig;
		ArmyItemUI item = null;
		// A GameObject name seen before reuses its wrapper instead of looking up the children
		// again.
		bool isNewInit = this.armyItems.TryGetValue(go.name, out item) == false;
		if(isNewInit == true){
			item = new ArmyItemUI(go);
			this.armyItems.Add(go.name, item);
		}

		// Unlocked once the training building's level reaches the army's unLockLimit; level 3 with
		// a limit of 3 counts as unlocked.
		bool isUnlock = mBuildData.Level >= newConfig.unLockLimit;
		item.SetInfo (newConfig, isUnlock);
	}

	 private void SelectedCenterCallback(GameObject go, object data)
    {
        //点击dragPanel的回调方法;
        // 这里切换兵种;
        mSelectArmyCfg = data as ArmyConfig; 
		ArmyItemUI item = null;
		// Reads the unlock flag stored by InitData, so the centred cell must already have been
		// filled.
		this.armyItems.TryGetValue(go.name, out item);
		isUnlock = item.IsUnlock;
        showInfoGo.SetActive(isUnlock);
        mLabLock.gameObject.SetActive(!isUnlock);
        if (isUnlock)
        {
            mBtnNowTrainSpr.spriteName = "bt_huang";
            mBtnTrainSpr.spriteName = "bt_lv";
        }
        else
        {
            // 这里设置锁住兵种的属性;
			tipText = string.Format(LanguageManager.Instance.GetLanguage("NeedTrainLevel"), mSelectArmyCfg.unLockLimit);
            mLabLock.text = tipText;
            mBtnNowTrainSpr.spriteName = "bt_hui";
			mBtnTrainSpr.spriteName = "bt_hui";
        }

		mLabSelectArmyName.text = LanguageManager.Instance.GetLanguage(mSelectArmyCfg.name.ToString());

        mTexture_BG.mainTexture = DatabaseManager.ArmyDatabase.GetArmyRes (mSelectArmyCfg);

        //属性信息赋值;
        this._PhysicalValue.text = mSelectArmyCfg.hp.ToString();
        this._LoadValue.text = mSelectArmyCfg.weight.ToString();
        this._MagicValue.text = mSelectArmyCfg.atk.ToString();
        this._MoveSpeedValue.text = mSelectArmyCfg.speed.ToString();

        //训练时间相关;
        int armyCount = RefreshTrainCount();
        // Time is the per-soldier train time times the count, divided by the building's first
        // parameter and rounded up. For example, 10 seconds for 30 soldiers with a parameter of 2
        // gives 150 seconds.
        int needTime =  mSelectArmyCfg.trainTime * armyCount;
        needTime = Mathf.CeilToInt(needTime / mBuildData.config.parameter[0]);

        mLabTrainText.text = TimerUtil.SecondsToFormatTime(needTime);
        // Gold is the third value of the cost entry keyed "1", times the count. The diamond price
        // for finishing at once comes from that time and gold.
        needGold = mSelectArmyCfg.trainCost["1"][2] * armyCount;
        mLabTrainUse.text = string.Format("{0}", needGold);
        Dictionary<eProperty, int> dict = new Dictionary<eProperty,int>();
        dict.Add(eProperty.Gold, needGold);
        costDiamond = MathUtil.ImmediatelyComplete(needTime, dict);
        mLabNowTrainUse.text = costDiamond.ToString();
    }

    /// <summary>
    /// State written by SelectedCenterCallback and read by the train buttons.
    /// </summary>
    BuildingData mBuildData = null;
    string tipText;
	bool isUnlock = false;
    int costDiamond = 0;

    private void OnClickNowTrain(GameObject go)
    {
        // Mode 1 is the instant train paid in diamonds, sent only if CheckUpDiamond accepts
        // costDiamond.
        if (isUnlock)
        {
            if (MathUtil.CheckUpDiamond(costDiamond))
            {
                Client.Instance.ClientSender.TrainSoldier(1, (eArmyType)mSelectArmyCfg.armyType, 0);
            }
        }
        else
        {
            UIManager.AlertView(tipText);
        }
    }

    private void OnClickTrain(GameObject go)
    {
        if (!isUnlock)
        {
            UIManager.AlertView(tipText);
            return;
        }
        // The selection is copied here so the purchase callback below trains the army chosen at
        // click time, even if another one is centred later.
        ArmyConfig newConfig = mSelectArmyCfg;
        int curGold = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);
        if (curGold >= needGold)
        {
            // With enough gold this sends a normal train (mode 2, last argument 0) and goes back
            // to the main UI.
            Client.Instance.ClientSender.TrainSoldier(2, (eArmyType)newConfig.armyType, 0);
            UIManager.Instance.HideView<TrainSoldierView>("TrainSoldierView");
            UIManager.Instance.ShowView<MainUIView>("MainUIView");
        }
        else
        {
            UIManager.Instance.ShowView<BuyLackPropertyView>("BuyLackPropertyView");
            // If the player confirms buying the shortfall, the same train request goes out with a
            // last argument of 1.
            System.Action yesFun = delegate()
            {
                Client.Instance.ClientSender.TrainSoldier(2, (eArmyType)newConfig.armyType, 1);
                UIManager.Instance.HideView<TrainSoldierView>("TrainSoldierView");
                UIManager.Instance.ShowView<MainUIView>("MainUIView");
            };
            List<Item> items = new List<Item>();
            Item item = new Item();
            item.item_id = 101;
            // Asks for the missing gold as item 101; needing 500 with 320 held asks for 180.
            item.item_num = needGold - curGold;
            items.Add(item);
            SendNotification("buy_lack_res", items, yesFun);
        }
    }
}
