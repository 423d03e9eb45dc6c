/*
 * Shows the upgrade screen for one technology: the next level's name, icon, gold price and upgrade
 * time, plus the current stats with each increase appended. A ShowTechnologyInfo message renders a
 * TechnologyItem through SetTechnologyInfo. A SetInfoRecvData message carries the newly reached
 * config into UpdateTechResearchInfo, which updates the same item in place, works out its next
 * config, status and quick-upgrade amount, and then renders it again. The two upgrade buttons send
 * TechnologyUpgrade with first argument 1 or 2. When gold runs short, the gold path opens
 * BuyLackPropertyView and passes ms as the callback that continues the upgrade.
 */
using UnityEngine;
using System.Collections.Generic;

[UI(Layer = UILayer.Secondary)]
public class TechnologyResearchView : View, IMessage
{
    GameObject InfoGroup;
    GameObject ArrowInfoGroup;
    UILabel m_lbl_TechName;
    UITexture m_texture_BigIcon;

    UISprite m_Btn_CurrencyUpgrade;
    UISprite m_Btn_Upgrade;

    UILabel m_Lab_CurrencyValue;
    UILabel m_Lab_Price;
    UILabel m_Lab_CD;

    UILabel m_Lab_HPValue;
    UILabel m_Lab_AttackValue;
    UILabel m_Lab_TrainCostValue;
    UILabel m_Lab_TrainTimeValue;
    UILabel m_Lab_BurdenValue;
    UILabel m_Lab_MobilityValue;
    UILabel m_Lab_SpeedValue;
    UILabel m_Lab_ExpValue;

    UILabel m_Lab_HPValue1;
    UILabel m_Lab_AttackValue1;
    UILabel m_Lab_TrainCostValue1;
    UILabel m_Lab_ExpValue1;
    /// <summary>
    /// The item last passed to SetTechnologyInfo; the click handlers and UpdateTechResearchInfo
    /// read it and change it in place, so they rely on a ShowTechnologyInfo message having arrived
    /// first.
    /// </summary>
    private TechnologyItem technology;

    private ArmyConfig curConfig;
    private ArmyConfig nextConfig;

    /// <summary>
    /// Captured once, when the view instance is created; OnClickUpgrade reads the Gold value
    /// through this reference.
    /// </summary>
    private Player player = DatabaseManager.PlayerDatabase.Player;

    /// <summary>
    /// Replaced in Start by the database's config table; UpdateTechResearchInfo looks up the next
    /// config here by its upgradeTo key.
    /// </summary>
    private Dictionary<int, ArmyConfig> armyConfig = new Dictionary<int, ArmyConfig>();

    private Dictionary<eArmyType, ArmyConfig> CurrentArmyCfg = new Dictionary<eArmyType, ArmyConfig>();

    UILabel lbl_Title;
    UILabel lbl_UpgradeNow;
    UILabel LblAttackTitle;
    UILabel LblHPTtitle;
    UILabel LblTrainCostTitle;
    UILabel LblTrainTimeTitle;
    UILabel LblBurdenTitle;
    UILabel LblMobilityTitle;
    UILabel LblSpeedTitle;
    UILabel LblExpTitle;

    UILabel LblAttackTitle1;
    UILabel LblHPTtitle1;
    UILabel LblTrainCostTitle1;
    UILabel LblExpTitle1;
    // Use this for initialization
    protected override void Start () {
        armyConfig = DatabaseManager.ArmyDatabase.ArmyConfigs;
        InfoGroup = GetChild("Bottom/Info/InfoGroup");
        ArrowInfoGroup = GetChild("Bottom/Info/ArrowInfoGroup");
        m_lbl_TechName = GetChild("Top/BGTop/LblTechName").GetComponent<UILabel>();
        m_texture_BigIcon = GetChild("Top/ImgBigIcon").GetComponent<UITexture>();
        m_Btn_CurrencyUpgrade = GetChild("BottomLeft/BtnDamondUpgrade").GetComponent<UISprite>();
        m_Btn_Upgrade = GetChild("BottomRight/BtnUpgrade").GetComponent<UISprite>();
        m_Lab_CurrencyValue = GetChild("BottomLeft/BtnDamondUpgrade/LblDamondValue").GetComponent<UILabel>();
        m_Lab_Price = GetChild("BottomRight/BtnUpgrade/LblPrice").GetComponent<UILabel>();
        m_Lab_CD = GetChild("BottomRight/LblCD").GetComponent<UILabel>();
        m_Lab_HPValue = GetChild("Bottom/Info/InfoGroup/HPGroup/LblHPValue").GetComponent<UILabel>();
        m_Lab_AttackValue = GetChild("Bottom/Info/InfoGroup/AttackGroup/LblAttackValue").GetComponent<UILabel>();
        m_Lab_TrainCostValue = GetChild("Bottom/Info/InfoGroup/TrainCostGroup/LblTrainCostValue").GetComponent<UILabel>();
        m_Lab_TrainTimeValue = GetChild("Bottom/Info/InfoGroup/TrainTimeGroup/LblTrainTimeValue").GetComponent<UILabel>();
        m_Lab_BurdenValue = GetChild("Bottom/Info/InfoGroup/BurdenGroup/LblBurdenValue").GetComponent<UILabel>();
        m_Lab_MobilityValue = GetChild("Bottom/Info/InfoGroup/MobilityGroup/LblMobilityValue").GetComponent<UILabel>();
        m_Lab_SpeedValue = GetChild("Bottom/Info/InfoGroup/SpeedGroup/LblSpeedValue").GetComponent<UILabel>();
        m_Lab_ExpValue = GetChild("Bottom/Info/InfoGroup/ExpGroup/LblExpValue").GetComponent<UILabel>();

        m_Lab_HPValue1 = GetChild("Bottom/Info/ArrowInfoGroup/HPGroup/LblHPValue").GetComponent<UILabel>();
        m_Lab_AttackValue1 = GetChild("Bottom/Info/ArrowInfoGroup/AttackGroup/LblAttackValue").GetComponent<UILabel>();
        m_Lab_TrainCostValue1 = GetChild("Bottom/Info/ArrowInfoGroup/TrainCostGroup/LblTrainCostValue").GetComponent<UILabel>();
        m_Lab_ExpValue1 = GetChild("Bottom/Info/ArrowInfoGroup/ExpGroup/LblExpValue").GetComponent<UILabel>();

        // Click handlers are wired once; whether a button can be clicked is then controlled only
        // by its BoxCollider in SetTechnologyInfo.
        UIEventListener.Get(GetChild("TopLeft/BtnBack")).onClick = OnClickBack;
        UIEventListener.Get(m_Btn_CurrencyUpgrade.gameObject).onClick = OnClickCurrencyUpgrade;
        UIEventListener.Get(m_Btn_Upgrade.gameObject).onClick = OnClickUpgrade;



        #region 文本国际化
        lbl_Title = GetChild("Bottom/LblTitle").GetComponent<UILabel>();
        lbl_UpgradeNow = GetChild("BottomLeft/LblTitle").GetComponent<UILabel>();
        LblAttackTitle = GetChild("Bottom/Info/InfoGroup/AttackGroup/LblAttackTitle").GetComponent<UILabel>();
        LblHPTtitle = GetChild("Bottom/Info/InfoGroup/HPGroup/LblHPTtitle").GetComponent<UILabel>();
        LblTrainCostTitle = GetChild("Bottom/Info/InfoGroup/TrainCostGroup/LblTrainCostTitle").GetComponent<UILabel>();
        LblTrainTimeTitle = GetChild("Bottom/Info/InfoGroup/TrainTimeGroup/LblTrainTimeTitle").GetComponent<UILabel>();
        LblBurdenTitle = GetChild("Bottom/Info/InfoGroup/BurdenGroup/LblBurdenTitle").GetComponent<UILabel>();
        LblMobilityTitle = GetChild("Bottom/Info/InfoGroup/MobilityGroup/LblMobilityTitle").GetComponent<UILabel>();
        LblSpeedTitle = GetChild("Bottom/Info/InfoGroup/SpeedGroup/LblSpeedTitle").GetComponent<UILabel>();
        LblExpTitle = GetChild("Bottom/Info/InfoGroup/ExpGroup/LblExpTitle").GetComponent<UILabel>();

        LblAttackTitle1 = GetChild("Bottom/Info/ArrowInfoGroup/AttackGroup/LblAttackTitle").GetComponent<UILabel>();
        LblHPTtitle1 = GetChild("Bottom/Info/ArrowInfoGroup/HPGroup/LblHPTtitle").GetComponent<UILabel>();
        LblTrainCostTitle1 = GetChild("Bottom/Info/ArrowInfoGroup/TrainCostGroup/LblTrainCostTitle").GetComponent<UILabel>();
        LblExpTitle1 = GetChild("Bottom/Info/ArrowInfoGroup/ExpGroup/LblExpTitle").GetComponent<UILabel>();

        lbl_Title.text = LanguageManager.Instance.GetLanguage("DEAILS");
        lbl_UpgradeNow.text = LanguageManager.Instance.GetLanguage("UPGRADENOW");
        LblAttackTitle.text = LanguageManager.Instance.GetLanguage("ATK");
        LblHPTtitle.text = LanguageManager.Instance.GetLanguage("HP");
        LblTrainCostTitle.text = LanguageManager.Instance.GetLanguage("TRAINCOST");
        LblTrainTimeTitle.text = LanguageManager.Instance.GetLanguage("TRAINTIME");
        LblBurdenTitle.text = LanguageManager.Instance.GetLanguage("BURDEN");
        LblMobilityTitle.text = LanguageManager.Instance.GetLanguage("MOBILITY");
        LblSpeedTitle.text = LanguageManager.Instance.GetLanguage("MOVESPEED");
        LblExpTitle.text = LanguageManager.Instance.GetLanguage("EXP");

        LblAttackTitle1.text = LanguageManager.Instance.GetLanguage("ATK");
        LblHPTtitle1.text = LanguageManager.Instance.GetLanguage("HP");
        LblTrainCostTitle1.text = LanguageManager.Instance.GetLanguage("TRAINCOST");
        LblExpTitle1.text = LanguageManager.Instance.GetLanguage("EXP");
        #endregion
    }
    protected override void Enable()
    {
        // Both messages are handled only while the view is enabled; Dormancy removes exactly these
        // two registrations.
        Message.instance.Add((int)MsgID.ShowTechnologyInfo, this);
        Message.instance.Add((int)MsgID.SetInfoRecvData, this);
    }

    protected override void Dormancy()
    {
        Message.instance.Remove((int)MsgID.ShowTechnologyInfo, this);
        Message.instance.Remove((int)MsgID.SetInfoRecvData,this);
    }
    /// <summary>
    /// Any status other than Normal, including Max and both lock states, closes this view and
    /// reopens TechnologyView without rendering anything, so the rest runs only for upgradable
    /// items.
    /// </summary>
    public void SetTechnologyInfo(TechnologyItem technology)
    {
        this.technology = technology;

        if(technology.TechStatus != TechnologyState.Normal)
        {
            UIManager.Instance.HideView<TechnologyResearchView>("TechnologyResearchView");
            UIManager.Instance.ShowView<TechnologyView>("TechnologyView");
            return;

        }


        // Header, icon, price and time come from the next config, while the stat rows show the
        // current config with the increase to the next level appended.
        curConfig = technology.CurArmyConfig;
        nextConfig = technology.NextArmyConfig;

        m_lbl_TechName.text = string.Format(LanguageManager.Instance.GetLanguage("TechResearchTitle"), LanguageManager.Instance.GetLanguage(nextConfig.name.ToString()), nextConfig.level);

        m_texture_BigIcon.mainTexture = DatabaseManager.ArmyDatabase.GetArmyRes(nextConfig);

        // Both buttons are first reset to the "bt_hui" sprite with their colliders off, because
        // the view is reused between items; only the status check below turns them back on.
        m_Btn_CurrencyUpgrade.GetComponent<UISprite>().spriteName = "bt_hui";
        m_Btn_CurrencyUpgrade.GetComponent<BoxCollider>().enabled = false;
        m_Btn_Upgrade.GetComponent<UISprite>().spriteName = "bt_hui";
        m_Btn_Upgrade.GetComponent<BoxCollider>().enabled = false;

        m_Lab_CurrencyValue.text = "" + technology.Value_damond;
        // upgradeCost must hold key "1" with at least three entries; index 2 is both the displayed
        // price and the amount OnClickUpgrade compares with the player's Gold.
        List<int> list = nextConfig.upgradeCost["1"];
        m_Lab_Price.text = list[2].ToString();
        m_Lab_CD.text = TimerUtil.SecondsToFormatTime(nextConfig.upgradeTime);
        // The base texts must be written before SetAddValue runs, because SetAddValue appends to
        // the label's current text instead of replacing it.
        m_Lab_HPValue.text = curConfig.hp.ToString();
        m_Lab_AttackValue.text = curConfig.atk.ToString();

        Dictionary<string, List<int>> trainCost = curConfig.trainCost;
        List<int> curTrainCostResource = trainCost["1"];
        m_Lab_TrainCostValue.text = curTrainCostResource[2].ToString();
        m_Lab_TrainTimeValue.text = curConfig.trainTime.ToString();
        m_Lab_BurdenValue.text = curConfig.weight.ToString();
        m_Lab_MobilityValue.text = curConfig.mobility.ToString();
        m_Lab_SpeedValue.text = curConfig.speed.ToString();

        #region 显示奖励

        m_Lab_HPValue1.text = curConfig.hp.ToString();
        m_Lab_AttackValue1.text = curConfig.atk.ToString();
        m_Lab_TrainCostValue1.text = curTrainCostResource[2].ToString();

        Dictionary<string, List<int>> nextTrainCost;
        // Increases are computed as next minus current, e.g. hp 100 to 120 gives "100[76FF78]
        // +20[-]"; equal or lower values leave the label at its plain value.
        if (technology.TechStatus != TechnologyState.Max)
        {
            SetAddValue(nextConfig.hp - curConfig.hp, m_Lab_HPValue);
            SetAddValue(nextConfig.atk - curConfig.atk, m_Lab_AttackValue);

            nextTrainCost = nextConfig.trainCost;
            List<int> nextTrainCostResource = nextTrainCost["1"];
            SetAddValue(nextTrainCostResource[2] - curTrainCostResource[2], m_Lab_TrainCostValue);
            SetAddValue(nextConfig.trainTime - curConfig.trainTime, m_Lab_TrainTimeValue);
            SetAddValue(nextConfig.weight - curConfig.weight, m_Lab_BurdenValue);
            SetAddValue(nextConfig.mobility - curConfig.mobility, m_Lab_MobilityValue);
            // Exp shows only the next config's value, prefixed with "+" in the same colour tag, in
            // both panels.
            m_Lab_ExpValue.text = string.Format("[76FF78] +{0}[-]", nextConfig.exp.ToString());
            m_Lab_ExpValue1.text = string.Format("[76FF78] +{0}[-]", nextConfig.exp.ToString());
            if (technology.TechStatus == TechnologyState.Normal)
            {
                m_Btn_CurrencyUpgrade.GetComponent<UISprite>().spriteName = "bt_huang";
                m_Btn_CurrencyUpgrade.GetComponent<BoxCollider>().enabled = true;
                m_Btn_Upgrade.GetComponent<UISprite>().spriteName = "bt_lv";
                m_Btn_Upgrade.GetComponent<BoxCollider>().enabled = true;
            }
        }

        #endregion
        // Panel choice here depends on the next config's army type, whereas TechnologyInfoView
        // checks the current one.
        if (nextConfig.armyType == (int)eArmyType.ChariotFire)
        {
            ArrowInfoGroup.SetActive(true);
            InfoGroup.SetActive(false);
        }
        else
        {
            ArrowInfoGroup.SetActive(false);
            InfoGroup.SetActive(true);
        }
    }

    /// <summary>
    /// 返回到科技界面，设置科技状态
    /// </summary>
    /// <param name="go"></param>
    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView<TechnologyResearchView>("TechnologyResearchView");
        UIManager.Instance.ShowView<TechnologyView>("TechnologyView");
        // After the switch it sends SetTechnologySelect with the item's button, current config and
        // status, which UpdateTechResearchInfo may have changed.
        Message.instance.Send((int)MsgID.SetTechnologySelect, technology.Btn_TechItem,technology.CurArmyConfig,technology.TechStatus);

    }

    private void OnClickCurrencyUpgrade(GameObject go)
    {
        // TechnologyUpgrade is sent only if MathUtil.CheckUpDiamond accepts the item's
        // Value_damond; otherwise the click does nothing in this method.
        if (MathUtil.CheckUpDiamond(technology.Value_damond))
        {
            Client.Instance.ClientSender.TechnologyUpgrade(1, technology.CurArmyConfig.armyType, 1);
        }
    }

    /// <summary>
    /// 立即升级
    /// </summary>
    /// <param name="curArmyConfig"></param>
    public void UpdateTechResearchInfo(ArmyConfig curArmyConfig)
    {
        technology.CurArmyConfig = curArmyConfig;
        string str = string.Format(LanguageManager.Instance.GetLanguage("TechInstantUpgrade"), LanguageManager.Instance.GetLanguage(curArmyConfig.name.ToString()), curArmyConfig.level);
        UIManager.AlertView(str);
        // An upgradeTo of 0 marks the last level; the status becomes Max and NextArmyConfig keeps
        // its old value, so the later SetTechnologyInfo call closes the view.
        if (technology.CurArmyConfig.upgradeTo == 0)
        {
            technology.TechStatus = TechnologyState.Max;
        }
        else
        {
            // Throws KeyNotFoundException if upgradeTo names a config missing from armyConfig.
            technology.NextArmyConfig = armyConfig[technology.CurArmyConfig.upgradeTo];
            //训练营的等级
            BuildingData trainingBuildingData = DatabaseManager.BuildingDatabase.GetSuperLevelBuilding(eBuildingType.Training);
            BuildingData laboratoryBuildingData = DatabaseManager.BuildingDatabase.GetSuperLevelBuilding(eBuildingType.Laboratory);
            // With no building of a type, its level counts as 0, so any limit above 0 locks the
            // item.
            int trainingBuildingLevel = 0;
            int laboratoryBuildingLevel = 0;
            if (trainingBuildingData != null)
            {
                trainingBuildingLevel = trainingBuildingData.Level;
            }
            if (laboratoryBuildingData != null)
            {
                laboratoryBuildingLevel = laboratoryBuildingData.Level;
            }

            int trainingUnLockLimit = technology.NextArmyConfig.unLockLimit;
            int laboratoryUpgradeLimit = technology.NextArmyConfig.upgradeLimit;
            // Both limits are passed by ref, so GetUnlockLimit may rewrite them before the
            // comparison below.
            DatabaseManager.TechnologyDatabase.GetUnlockLimit(ref trainingUnLockLimit, ref laboratoryUpgradeLimit);
            // The training check wins when both buildings fall short; e.g. training 3 and
            // laboratory 1 against limits 4 and 2 gives LockByTraining, and only when training
            // passes is the laboratory limit reported.
            if (trainingBuildingLevel >= trainingUnLockLimit && laboratoryBuildingLevel >= laboratoryUpgradeLimit)
            {
                technology.TechStatus = TechnologyState.Normal;
            }
            else if (trainingBuildingLevel < trainingUnLockLimit)
            {
                technology.TechStatus = TechnologyState.LockByTraining;
            }
            else if (laboratoryBuildingLevel < laboratoryUpgradeLimit)
            {
                technology.TechStatus = TechnologyState.LockByLaboratory;
            }

            //快速升级所需要的钻石
            technology.Value_damond = MathUtil.QuickUpgradeDamond(technology.NextArmyConfig);
        }

        // A locked result closes the view here as well, because SetTechnologyInfo renders only
        // Normal items.
        SetTechnologyInfo(technology);
    }

    /// <summary>
    /// 点击升级按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnClickUpgrade(GameObject go)
    {
        // Uses the nextConfig field set by the last SetTechnologyInfo call, so the price matches
        // what the label shows.
        List<int> list = nextConfig.upgradeCost["1"];
        int needValue;
        needValue = list[2];
        int ownValue = player.GetPropertyValue(eProperty.Gold);
        // Enough gold closes the view, opens MainUIView, sends the upgrade request and records the
        // army type in curUpgradeType.
        if (ownValue >= needValue)
        {
            UIManager.Instance.HideView<TechnologyResearchView>("TechnologyResearchView");
            UIManager.Instance.ShowView<MainUIView>("MainUIView");

            Client.Instance.ClientSender.TechnologyUpgrade(2, technology.CurArmyConfig.armyType, 1);
            DatabaseManager.TechnologyDatabase.curUpgradeType = technology.CurArmyConfig.armyType;
        }
        else
        {

            // On a shortfall the request becomes a purchase prompt for the difference, e.g. need
            // 500 and own 320 gives item_num 180, with ms as the callback that finishes the
            // upgrade.
            System.Action action = ms;
            UIManager.Instance.ShowView<BuyLackPropertyView>("BuyLackPropertyView");
            //准备资源信息
            List<Dragon.Item> items = new List<Dragon.Item>();
            Dragon.Item item = new Dragon.Item();
            item.item_id = 101;
            item.item_num = needValue - ownValue;
            items.Add(item);
            SendNotification("buy_lack_res", items, action);
        }

    }
    /// <summary>
    /// Appends a coloured "+value" suffix only for positive values; zero or negative values leave
    /// the label unchanged.
    /// </summary>
    private void SetAddValue(int value, UILabel lblAdd)
    {
        if (value > 0)
        {
            lblAdd.text += string.Format("[76FF78]  +{0}[-]", value.ToString());
        }
    }

    /// <summary>
    /// data[0] must be a TechnologyItem for ShowTechnologyInfo and an ArmyConfig for
    /// SetInfoRecvData, or the cast throws; other commands are ignored.
    /// </summary>
    public void RecvMsg(int cmd, params object[] data)
    {
        switch ((MsgID)cmd)
        {
            case MsgID.ShowTechnologyInfo:

                SetTechnologyInfo((TechnologyItem)data[0]);

                break;
            case MsgID.SetInfoRecvData:
                UpdateTechResearchInfo((ArmyConfig)data[0]);
                break;
        }
    }



    /// <summary>
    /// Repeats the enough-gold branch of OnClickUpgrade, reading the shared item when the purchase
    /// view invokes it.
    /// </summary>
    private void ms()
    {
        UIManager.Instance.HideView<TechnologyResearchView>("TechnologyResearchView");
        UIManager.Instance.ShowView<MainUIView>("MainUIView");

        Client.Instance.ClientSender.TechnologyUpgrade(2, technology.CurArmyConfig.armyType, 1);
        DatabaseManager.TechnologyDatabase.curUpgradeType = technology.CurArmyConfig.armyType;
    }
}
