using UnityEngine;
using System.Collections.Generic;

#if false // the copy in PlayerLogicUtil.cs is the one built
public enum TechnologyState
{ 
    Normal,
    LockByTraining,
    LockByArsenal,
    LockByLaboratory,
    Max,
}
#endif

#if false // the fuller copy, the class in TechnologyItem.cs, is the one built
public struct TechnologyItem
{

    public TechnologyItem(UISprite titleIcon, GameObject priceInfo, UISprite img_price, GameObject item, UILabel priceLable, 
                      GameObject btnInfo, UILabel lable_tip, UILabel value_damond)
    {
        TitleIcon = titleIcon;
        PriceInfo = priceInfo;
        Img_price = img_price;
        Item = item;
        PriceLable = priceLable;
        BtnInfo = btnInfo;
        Lable_Tip = lable_tip;
        Value_damond = value_damond;
    }

    public UISprite TitleIcon;
    public GameObject PriceInfo;
    public UISprite Img_price;
    public GameObject Item;
    public UILabel PriceLable;
    public GameObject BtnInfo;
    public UILabel Lable_Tip;
    public UILabel Value_damond;
    public ArmyConfig CurArmyConfig;
    public ArmyConfig NextArmyConfig;
    public TechnologyState TechStatus;
}
#endif


[UIAttribute(Layer 
    = UILayer.Secondary)]
public class TechnologyView : View,IMessage
{
    private UIGrid m_Grid;
    private Player playerProperty;

    private int trainingLevel;
    private int laboratoryLevel;
    private UILabel m_lbl_BuildingLevel;

    private Dictionary<int, ArmyConfig> armyConfig = new Dictionary<int, ArmyConfig>();

    private List<ArmyConfig> armyConfigList = new List<ArmyConfig>();

    private Dictionary<GameObject, TechnologyItem> tech_Items = new Dictionary<GameObject, TechnologyItem>();

    private Dictionary<eArmyType, ArmyConfig> CurrentArmyCfg = new Dictionary<eArmyType, ArmyConfig>();

    private UILabel lbl_Tip1;
    private UILabel lbl_Tip2;

    private string arsenalName;

    protected override void Start()
    {
        m_lbl_BuildingLevel = GetChild("Top/BGTop/LblBuildingName").GetComponent<UILabel>();
        m_Grid = GetChild("Top/Scroll View/Grid").GetComponent<UIGrid>();
        lbl_Tip1 = GetChild("Top/BGCenter/TipBG/Lbl_Tip1").GetComponent<UILabel>();
        lbl_Tip2 = GetChild("Top/BGCenter/TipBG/Lbl_Tip2").GetComponent<UILabel>();
        lbl_Tip1.text = LanguageManager.Instance.GetLanguage("TECHNOLOGY_TIP1");
        lbl_Tip2.text = LanguageManager.Instance.GetLanguage("TECHNOLOGY_TIP2");
        
        UIEventListener.Get(GetChild("TopLeft/BtnBack")).onClick = OnClickBack;
        armyConfig = DatabaseManager.ArmyDatabase.ArmyConfigs;
        playerProperty = DatabaseManager.PlayerDatabase.Player;
        BuildingConfig arsenalBcfg = DatabaseManager.BuildingDatabase.GetBuildingConfig(eBuildingType.Arsenal);
        arsenalName = LanguageManager.Instance.GetLanguage(arsenalBcfg.name.ToString());

        Init();
    }

    public override void Destroy()
    {
        // The keys are copied first, and every pooled row goes back to the pool before the base
        // class tears the view down.
        List<GameObject> gos = new List<GameObject>(tech_Items.Keys);
        for (int i = 0; i < gos.Count; i++)
        {
            PoolManager.Instance.AddToPool(PoolItemType.Technology_Item, gos[i]);
        }
        base.Destroy();
    }

    protected override void Enable()
    {
        // This view is subscribed only while it is enabled, and Dormancy removes the subscription.
        // Updates sent while it is hidden are not received; Enable rebuilds the whole list
        // instead.
        Message.instance.Add((int)MsgDefine.UpdateTechStatus, this);

        BuildingData bdTraining = DatabaseManager.BuildingDatabase.GetSuperLevelBuilding(eBuildingType.Training);
        BuildingData bdLab = DatabaseManager.BuildingDatabase.GetSuperLevelBuilding(eBuildingType.Laboratory);
        // With no Training or Laboratory building, the level counts as 0. The building label is
        // only refreshed when a Laboratory exists.
        trainingLevel = 0;
        if (bdTraining != null)
        {
            trainingLevel = bdTraining.Level;
        }
        laboratoryLevel = 0;
        if (bdLab != null)
        {
            laboratoryLevel = bdLab.Level;
            m_lbl_BuildingLevel.text = bdLab.Name + " Lv."+ laboratoryLevel.ToString();
        }
        // 重新排序一次
        ReorderTechList();
    }

    protected override void Dormancy()
    {
        Message.instance.Remove((int)MsgDefine.UpdateTechStatus, this);
    }

    private void Init()
    {
        CurrentArmyCfg = DatabaseManager.ArmyDatabase.CurrentArmyCfg;
        armyConfigList = new List<ArmyConfig>(CurrentArmyCfg.Values);
        for (int i = 0; i < armyConfigList.Count; i++)
        {
            GameObject item = PoolManager.Instance.GetAtPool(PoolManager.PoolType.View, PoolItemType.Technology_Item,null);
            item.SetActive(false);
            TransformUtil.Reset(item.transform, m_Grid.transform);
            TechnologyItem techItem = GetTechItemStruct(item);
            tech_Items.Add(item, techItem);
            UIEventListener.Get(item).onClick = OnClickItem;
            UIEventListener.Get(techItem.BtnInfo).onClick = OnClickInfo;
        }
        m_Grid.Reposition();
    }

    /// <summary>
    /// Rebinds every pooled row from the current army configs. Rows are created once in Init, one
    /// per entry of CurrentArmyCfg, so this assumes the number of current configs has not grown
    /// since then; more configs than rows would index past the end of items.
    /// </summary>
    public void ReorderTechList()
    {
        CurrentArmyCfg = DatabaseManager.ArmyDatabase.CurrentArmyCfg;
        armyConfigList = new List<ArmyConfig>(CurrentArmyCfg.Values);
        List<GameObject> items = new List<GameObject>(tech_Items.Keys);

        // 把所有的item disable起来
        for (int i = 0; i < tech_Items.Count; i++)
        {
            items[i].SetActive(false);
        }

        List<ArmyConfig> listUnlockItem, listLockItem;
        GetTechnologItemOrder(armyConfigList, out listUnlockItem, out listLockItem);

        // One shared index walks the rows, so unlocked configs fill the first rows and locked ones
        // follow. With 3 unlocked and 2 locked, rows 0-2 are unlocked and rows 3-4 are locked.
        int index = 0;
        for (int i = 0; i < listUnlockItem.Count; i++)
        {
            SetUnlockItem(items[index], listUnlockItem[i]);
            index += 1;
        }

        for (int i = 0; i < listLockItem.Count; i++)
        {
            SetLockItem(items[index], listLockItem[i]);
            index += 1;
        }
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.ShowView<MainUIView>(Config.MainUIView);
    }

    private void OnClickItem(GameObject go)
    {
        // Any non-Normal state only shows an alert explaining why and returns. Only a Normal row
        // opens the research screen.
        TechnologyItem techKV = tech_Items[go];
        if (techKV.TechStatus == TechnologyState.Max || techKV.TechStatus == TechnologyState.LockByLaboratory || techKV.TechStatus == TechnologyState.LockByTraining || techKV.TechStatus == TechnologyState.LockByArsenal)
        {
            ArmyConfig config = techKV.CurArmyConfig;
            string tip = string.Empty;
            if (techKV.TechStatus == TechnologyState.Max)
            {
                tip = string.Format(LanguageManager.Instance.GetLanguage("TECHNOLOGY_MAX_TIP"),LanguageManager.Instance.GetLanguage(config.name.ToString()));
            }
            else if (techKV.TechStatus == TechnologyState.LockByLaboratory)
            {
                tip = string.Format(LanguageManager.Instance.GetLanguage("TechLockTip1"), techKV.NextArmyConfig.upgradeLimit);
            }
            else if (techKV.TechStatus == TechnologyState.LockByTraining)
            {
                tip = string.Format(LanguageManager.Instance.GetLanguage("TechLockTip2"), techKV.NextArmyConfig.unLockLimit);
            }
            else if (techKV.TechStatus == TechnologyState.LockByArsenal) {
                tip = string.Format(LanguageManager.Instance.GetLanguage("NotFindThisBuild") , arsenalName);
            }
            UIManager.AlertView(tip);
            return;
        }

        UIManager.Instance.HideView<TechnologyView>(Config.TechnologyView);
        UIManager.Instance.ShowView<TechnologyResearchView>(Config.TechnologyResearchView);
        // 计算钻石数额
        ArmyConfig cfg = techKV.NextArmyConfig;
        // The quick-upgrade diamond cost is computed from the next level's config and stored in
        // the row (a TechnologyItem object) that is sent with the message.
        techKV.Value_damond = MathUtil.QuickUpgradeDamond(cfg);
        Message.instance.Send((int)MsgDefine.RefreshResearchVIew, techKV);
    }

    private void OnClickInfo(GameObject go)
    {
        // The info button is a direct child of the row, and tech_Items is keyed by the row object,
        // so the parent is used to look it up.
        TechnologyItem techKV = tech_Items[go.transform.parent.gameObject];
        UIManager.Instance.HideView<TechnologyView>(Config.TechnologyView);
        UIManager.Instance.ShowView<TechnologyInfoView>(Config.TechnologyInfoView);

        Message.instance.Send((int)MsgDefine.ShowTechnologyInfoView, techKV);
    }

    /// <summary>
    /// 已解锁的排在已上锁的前面；两边按军种顺序排列
    /// </summary>
    private void GetTechnologItemOrder(List<ArmyConfig> armyList, out List<ArmyConfig> listUnlockItem, out List<ArmyConfig> listLockItem)
    {
        listUnlockItem = new List<ArmyConfig>();
        listLockItem = new List<ArmyConfig>();
        ArmyConfig afterCfg = null;

        int unLockLimit, upgradeLimit;  
        for (int i = 0; i < armyList.Count; i++)
        {
            // A config with upgradeTo of 0 has nothing left to research. It counts as unlocked,
            // and SetUnlockItem shows it as Max.
            if (armyList[i].upgradeTo == 0)
            {
                listUnlockItem.Add(armyList[i]);
                continue;
            }

            afterCfg = DatabaseManager.ArmyDatabase.ArmyConfigs[armyList[i].upgradeTo];
            unLockLimit = afterCfg.unLockLimit;
            upgradeLimit = afterCfg.upgradeLimit;
            // The table limits of the next level are passed by reference, so the technology
            // database may adjust them before they are compared with the building levels.
            // SetLockItem repeats this call, so both places judge against the same numbers.
            DatabaseManager.TechnologyDatabase.GetUnlockLimit(ref unLockLimit, ref upgradeLimit);

            if (trainingLevel >= unLockLimit && laboratoryLevel >= upgradeLimit)
            {
                // 未建造evil archer，不能放在listUnlockItem里
                if (afterCfg.armyType == (int)eArmyType.EvilArcher && !DatabaseManager.BuildingDatabase.HasBuilding(eBuildingType.Arsenal))
                {
                    listLockItem.Add(armyList[i]);
                    continue;
                }
                
                listUnlockItem.Add(armyList[i]);
            }
            else
            {
                listLockItem.Add(armyList[i]);
            }
        }
        
        ArmyConfig temp = null;
        if (listUnlockItem.Count != 0)
        {
            temp = listUnlockItem[0];
            // This is a selection-style swap sort that orders by armyType ascending, which keeps
            // each list in army-type order. It is not stable, so configs with equal armyType may
            // change places.
            for (int i = 0; i < listUnlockItem.Count; i++)
            {
                for (int j = i + 1; j < listUnlockItem.Count; j++)
                {
                    if (listUnlockItem[j].armyType < listUnlockItem[i].armyType)
                    {
                        temp = listUnlockItem[i];
                        listUnlockItem[i] = listUnlockItem[j];
                        listUnlockItem[j] = temp;
                    }
                }
            }
        }

        if (listLockItem.Count != 0)
        {
            temp = listLockItem[0];
            for (int i = 0; i < listLockItem.Count; i++)
            {
                for (int j = i + 1; j < listLockItem.Count; j++)
                {
                    if (listLockItem[j].armyType < listLockItem[i].armyType)
                    {
                        temp = listLockItem[i];
                        listLockItem[i] = listLockItem[j];
                        listLockItem[j] = temp;
                    }
                }
            }
        }
    }   

    /// <summary>
    /// unlock state, the item in the first ranks
    /// </summary>
    public void SetUnlockItem(GameObject item, ArmyConfig config)
    {
        TechnologyItem itemInfo = tech_Items[item];
        itemInfo.CurArmyConfig = config;
        itemInfo.TitleIcon.atlas = ResourceManager.instance.GetAtlas("Army", "ArmyAtlas");
        itemInfo.TitleIcon.spriteName = ConfigManager.Instance.GetConfig<ArtsConfig>(config.res2).pathWithName;

        if (config.upgradeTo == 0)
        {
            itemInfo.Lable_Tip.gameObject.SetActive(true);
            itemInfo.PriceInfo.SetActive(false);
            itemInfo.Lable_Tip.text = LanguageManager.Instance.GetLanguage("Max Level");
            itemInfo.TechStatus = TechnologyState.Max;
        }
        else 
        {
            // itemInfo is the row object kept in tech_Items, so every change takes effect at once.
            itemInfo.NextArmyConfig = armyConfig[config.upgradeTo];
            ArmyConfig nextCfg = itemInfo.NextArmyConfig;
            Dictionary<string, List<int>> cost = nextCfg.upgradeCost;
            // The cost list under key "1" is read by position: index 1 is cast to eProperty to
            // give the currency, and index 2 is the amount.
            List<int> costList = cost["1"];
            int type = costList[1];
            eProperty priceType = (eProperty)type;

            itemInfo.Lable_Tip.gameObject.SetActive(false);
            itemInfo.PriceInfo.SetActive(true);

            int price = costList[2];
            string priceStr = MathUtil.SetDiamondNum(price);
            itemInfo.PriceLable.text = priceStr;
            itemInfo.TechStatus = TechnologyState.Normal;
            // When the player holds less than the price, the price is wrapped in an NGUI colour
            // tag so it shows in red. The color property is left as it is.
            if (playerProperty.GetPropertyValue(priceType) < price)
            {
                itemInfo.PriceLable.text = string.Format("[FF434A]{0}[-]", priceStr);
            }
        }
        tech_Items[item] = itemInfo;
        item.SetActive(true);
    }
    /// <summary>
    /// update info in the item which research is finished，often call after finishing an upgrading job
    /// </summary>
    public void UpdateItem(GameObject item ,ArmyConfig config, TechnologyState state)
    {
        if (state == TechnologyState.Normal || state == TechnologyState.Max)
        {
            SetUnlockItem(item, config);
        }
        else
        {
            SetLockItem(item,config);
        }
    }
    /// <summary>
    /// lock state, the item in the latter ranks
    /// </summary>
    private void SetLockItem(GameObject item, ArmyConfig config)
    {
        TechnologyItem itemInfo = tech_Items[item];
        itemInfo.CurArmyConfig = config;
        // Locked rows always look up upgradeTo. This relies on GetTechnologItemOrder never placing
        // a config with upgradeTo of 0 in the locked list.
        itemInfo.NextArmyConfig = armyConfig[config.upgradeTo];
        itemInfo.TitleIcon.atlas = ResourceManager.instance.GetAtlas("Army", "ArmyAtlasGrey");
        itemInfo.TitleIcon.spriteName = ConfigManager.Instance.GetConfig<ArtsConfig>(config.res2).pathWithName;
        itemInfo.Lable_Tip.gameObject.SetActive(true);
        itemInfo.PriceInfo.SetActive(false);
        
        ArmyConfig nextCfg = itemInfo.NextArmyConfig;
        int unlockLimit = nextCfg.unLockLimit;
        int upgradeLimit = nextCfg.upgradeLimit;
        DatabaseManager.TechnologyDatabase.GetUnlockLimit(ref unlockLimit, ref upgradeLimit);

        string tip = string.Empty;

        if (nextCfg.armyType == (int)eArmyType.EvilArcher && !DatabaseManager.BuildingDatabase.HasBuilding(eBuildingType.Arsenal))
        {
            tip = string.Format(LanguageManager.Instance.GetLanguage("NotFindThisBuild"), arsenalName);
            itemInfo.TechStatus = TechnologyState.LockByArsenal;
        }
        else
        {
            if (trainingLevel < unlockLimit)
            {
                tip = string.Format(LanguageManager.Instance.GetLanguage("TECHNOLOGY_LOCK_TRAINING"), unlockLimit);
                itemInfo.TechStatus = TechnologyState.LockByTraining;
            }
            else if (laboratoryLevel < upgradeLimit)
            {
                tip = string.Format(LanguageManager.Instance.GetLanguage("TECHNOLOGY_LOCK_LABORATORY"), upgradeLimit);
                itemInfo.TechStatus = TechnologyState.LockByLaboratory;
            }
        }

        itemInfo.Lable_Tip.text = string.Format("[FF434A]{0}[-]", tip);
        // SetUnlockItem only changes the price text, not its colour, so the white colour set here
        // carries over when the row is reused.
        itemInfo.PriceLable.color = Color.white;//白色
        tech_Items[item] = itemInfo;
        item.SetActive(true);
    }

    private TechnologyItem GetTechItemStruct(GameObject item)
    {
        TechnologyItem tItem = new TechnologyItem();

        UISprite titleIcon = item.transform.FindChild("ImgIcon").GetComponent<UISprite>();
        GameObject priceInfo = item.transform.FindChild("PriceInfo").gameObject;
        UISprite img_price = priceInfo.transform.FindChild("ImgPrice").GetComponent<UISprite>();
        UILabel priceLable = priceInfo.transform.FindChild("LblPrice").GetComponent<UILabel>();
        GameObject btnInfo = item.transform.FindChild("BtnInfo").gameObject;
        UILabel lable_tip = item.transform.FindChild("Tip").GetComponent<UILabel>();
        UILabel value_damond = null;

        tItem = new TechnologyItem(titleIcon, priceInfo, img_price, item, priceLable, btnInfo, lable_tip, value_damond);

        return tItem;
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        switch (cmd)
        {
            case (int)MsgDefine.UpdateTechStatus:
                // The payload is expected as row, config, then state boxed as an int. The unboxing
                // to int must happen before the cast to the enum.
                UpdateItem((GameObject)data[0],(ArmyConfig)data[1], (TechnologyState)((int)data[2]));
                break;
        }
    }
}
