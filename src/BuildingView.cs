/*
 * Shows a popup ring of action buttons for one selected building and reports which button was
 * pressed. Start finds each button under Container, gives it its localized label, routes its click
 * to OnClickBtn, hides it and stores it in bttons under its eBuildSelect key. SetData must come
 * after Start. It shows only the requested keys along an arc, fills prices and icons through
 * SetButton, and makes the container follow the building's transform. RecvMsg rescales the menu
 * while it is enabled, and Dormancy hides and resets every button and stops the countdown timer.
 */
using Dragon;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 建筑物菜单界面
/// </summary>
[UI(Layer = UILayer.Pupop, CommandType = typeof(BuildingViewCommand))]
public class BuildingView : View, IMessage
{
    /// <summary>
    /// Buttons sit on a circle of this radius, INTERVAL apart horizontally. OFFSET and the literal
    /// 95 in SetData shift that circle vertically.
    /// </summary>
    private static readonly float RADIUS = 260f;
    private static readonly float INTERVAL = 108f;
    private static readonly float OFFSET = 28f;

    /// <summary>
    /// Keeps the container over the building's transform. It stays disabled until SetData supplies
    /// a target.
    /// </summary>
    private FollowPosition followPos;
    private UILabel buildNameLab;
    private UILabel increaseLab;
    private UISprite increaseIcon;
    private UIPanel panel;

    /// <summary>
    /// Callback from the caller, invoked from OnClickBtn with the key of the pressed button. Each
    /// SetData call replaces it.
    /// </summary>
    private System.Action<eBuildSelect> mAction;
    /// <summary>
    /// Building the menu was opened for. SetButton and IncreaseTime read it, and Dormancy clears it
    /// only after CheckBuilding has used it.
    /// </summary>
    private BuildingData buildingData;

    /// <summary>
    /// Id of the one-second countdown timer for the Increase button. 0 means none is running, and
    /// SetButton checks for that before adding another.
    /// </summary>
    private int timeId = 0;
    /// <summary>
    /// Holds the buttons registered in Start, keyed by the action each stands for. SetData,
    /// SetButton, SetButtonState and SetLabelInfo index it directly, so any key they use must be
    /// one registered here.
    /// </summary>
    private Dictionary<eBuildSelect, GameObject> bttons = new Dictionary<eBuildSelect, GameObject>();

    protected override void Start()
    {
        var container = GetChild("Container").transform;

        followPos = container.GetComponent<FollowPosition>();
        // Disabled so the container stays put until SetData gives it a target.
        followPos.enabled = false;

        buildNameLab = container.FindChild("Title/Label_BuildName").GetComponent<UILabel>();
        // increaseLab receives the countdown text from IncreaseTime. increaseIcon is the resource
        // icon on the IncreaseCurrency button that SetButton swaps.
        increaseLab = container.FindChild("Btn_Increase/Label_Increase").GetComponent<UILabel>();
        increaseIcon = container.FindChild("Btn_IncreaseCurrency/Sprite").GetComponent<UISprite>();
        panel = container.GetComponent<UIPanel>();
        // With StartAt, the panel draws from the fixed queue number set below instead of being
        // ordered automatically.
        panel.renderQueue = UIPanel.RenderQueue.StartAt;
        panel.startingRenderQueue = 2010;

        //取消建造
        GameObject cancle = GetChild("Container/Btn_Cancel");
        cancle.transform.FindChild("Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_21");
        UIEventListener.Get(cancle.gameObject).onClick = OnClickBtn;
        cancle.gameObject.SetActive(false);
        // Dictionary.Add throws on a repeated key, so each button registered in this method must
        // use a different eBuildSelect value.
        bttons.Add(eBuildSelect.Cancel, cancle);

        //查看详情
        GameObject info = GetChild("Container/Btn_Info");
        info.transform.FindChild("Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("DEAILS");
        UIEventListener.Get(info.gameObject).onClick = OnClickBtn;
        info.gameObject.SetActive(false);
        bttons.Add(eBuildSelect.Info, info);

        //升级
        GameObject upgrade = GetChild("Container/Btn_Upgrade");
        upgrade.transform.FindChild("Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("LEVEL_UP");
        UIEventListener.Get(upgrade.gameObject).onClick = OnClickBtn;
        upgrade.gameObject.SetActive(false);
        bttons.Add(eBuildSelect.Upgrade, upgrade);

        //使用道具加速
        GameObject speedUpProp = GetChild("Container/Btn_SpeedUpProp");
        speedUpProp.transform.FindChild("Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("SPEEDUP");
        UIEventListener.Get(speedUpProp.gameObject).onClick = OnClickBtn;
        speedUpProp.gameObject.SetActive(false);
        bttons.Add(eBuildSelect.SpeedUpProp, speedUpProp);

        //使用钻石加速
        GameObject speedUpCurrency = GetChild("Container/Btn_SpeedUpCurrency");
        speedUpCurrency.transform.FindChild("Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("SPEEDUP");
        UIEventListener.Get(speedUpCurrency.gameObject).onClick = OnClickBtn;
        speedUpCurrency.gameObject.SetActive(false);
        bttons.Add(eBuildSelect.SpeedUpCurrency, speedUpCurrency);

        //收获资源
        GameObject harvestRes = GetChild("Container/Btn_HarvestRes");
        harvestRes.transform.FindChild("Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("Harvest");
        UIEventListener.Get(harvestRes.gameObject).onClick = OnClickBtn;
        harvestRes.gameObject.SetActive(false);
        bttons.Add(eBuildSelect.HarvestRes, harvestRes);

        //免费资源
        GameObject increase = GetChild("Container/Btn_Increase");
        increase.gameObject.SetActive(false);
        bttons.Add(eBuildSelect.Increase, increase);

        //资源增产
        GameObject increaseCurrency = GetChild("Container/Btn_IncreaseCurrency");
        increaseCurrency.transform.FindChild("Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("Increase");
        UIEventListener.Get(increaseCurrency.gameObject).onClick = OnClickBtn;
        increaseCurrency.gameObject.SetActive(false);
        bttons.Add(eBuildSelect.IncreaseCurrency, increaseCurrency);
       
        //治疗
        GameObject cure = GetChild("Container/Btn_Cure");
        cure.transform.FindChild("Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("Cure");
        UIEventListener.Get(cure.gameObject).onClick = OnClickBtn;
        cure.gameObject.SetActive(false);
        bttons.Add(eBuildSelect.Cure, cure);

        //科技
        GameObject technology = GetChild("Container/Btn_Technology");
        technology.transform.FindChild("Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("TECHNOLOGY");
        UIEventListener.Get(technology.gameObject).onClick = OnClickBtn;
        technology.gameObject.SetActive(false);
        bttons.Add(eBuildSelect.Technology, technology);

        //训练
        GameObject train = GetChild("Container/Btn_Train");
        train.transform.FindChild("Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("TRAIN");
        UIEventListener.Get(train.gameObject).onClick = OnClickBtn;
        train.gameObject.SetActive(false);
        bttons.Add(eBuildSelect.Train, train);

        //使用钻石加速训练
        GameObject diamondAccTrain = GetChild("Container/Btn_AccTrain");
        diamondAccTrain.transform.FindChild("Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("SPEEDUP");
        UIEventListener.Get(diamondAccTrain.gameObject).onClick = OnClickBtn;
        diamondAccTrain.gameObject.SetActive(false);
        bttons.Add(eBuildSelect.DiamondAccTrain, diamondAccTrain);

        //使用道具加速训练
        GameObject itemAccTrain = GetChild("Container/Btn_ItemAccTrain");
        itemAccTrain.transform.FindChild("Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("SPEEDUP");
        UIEventListener.Get(itemAccTrain.gameObject).onClick = OnClickBtn;
        itemAccTrain.gameObject.SetActive(false);
        bttons.Add(eBuildSelect.ItemAccTrain, itemAccTrain);

        //祈祷
        GameObject wish = GetChild("Container/Btn_Wish");
        wish.transform.FindChild("Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("Wish");
        UIEventListener.Get(wish.gameObject).onClick = OnClickBtn;
        wish.gameObject.SetActive(false);
        bttons.Add(eBuildSelect.Wish, wish);

        //最低防御值
        GameObject defence = GetChild("Container/Btn_Defence");
        defence.transform.FindChild("Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("DEFENCEWALL");
        UIEventListener.Get(defence.gameObject).onClick = OnClickBtn;
        defence.gameObject.SetActive(false);
        bttons.Add(eBuildSelect.Defence, defence);

        //添加箭塔
        GameObject addArrow = GetChild("Container/Btn_AddArrow");
        addArrow.transform.FindChild("Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("2060009");
        UIEventListener.Get(addArrow.gameObject).onClick = OnClickBtn;
        addArrow.gameObject.SetActive(false);
        bttons.Add(eBuildSelect.AddArrow, addArrow);

        //箭塔已达上限
        GameObject arrowFull = GetChild("Container/Btn_ArrowFull");
        arrowFull.transform.FindChild("Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("ArrowFull");
        UIEventListener.Get(arrowFull.gameObject).onClick = OnClickBtn;
        arrowFull.gameObject.SetActive(false);
        bttons.Add(eBuildSelect.ArrowFull, arrowFull);
       
    }

    protected override void Enable()
    {
        // Subscribes so RecvMsg can rescale the menu while it is shown. Dormancy removes the
        // subscription.
        Message.instance.Add((int)EMessageID.TopViewChanged, this);
    }

    protected override void Dormancy()
    {
        // Positions are reset to zero as well as hidden, since SetData only moves the buttons it
        // shows.
        foreach (var value in bttons.Values)
        {
            value.SetActive(false);
            value.transform.localPosition = Vector3.zero;
        }
        // CheckBuilding reads buildingData, so it has to run before the field is cleared below.
        CheckBuilding();
        Message.instance.Remove((int)EMessageID.TopViewChanged, this);
        followPos.enabled = false;
        buildingData = null;
        // Stops the Increase countdown. Resetting timeId to 0 lets the next SetButton start a
        // fresh timer.
        TimerManager.instance.Remove(timeId);
        timeId = 0;
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        // Every TopViewChanged message only rescales the menu, whatever its data.
        SetScale();
    }

    /// <summary>
    /// Needs Start to have run and building to be non-null, and every key in list must be
    /// registered in bttons. An empty list still records the building and the title, but shows no
    /// buttons and leaves the container not following anything.
    /// </summary>
    public void SetData(string buildingName, List<eBuildSelect> list, Action<eBuildSelect> action, Transform target, BuildingData building)
    {
        foreach (var value in bttons.Values)
        {
            value.SetActive(false);
        }

        // Records the building being acted on in the shared building database before any button is
        // set up.
        DatabaseManager.BuildingDatabase.operateBuildID = building.ID;
        buildingData = building;
        buildNameLab.text = buildingName;
        mAction = action;

        if (list.Count > 0)
        {
            int count = list.Count;
            bool isSingular = count % 2 != 0;
            float offsetX;
            if (isSingular)
            {
                // Odd counts put the middle button at x = 0. For 3 buttons, (3 - 1) / 2 is integer
                // 1, so x starts at -108 and steps to 0 and 108.
                offsetX = -(count - 1) / 2 * INTERVAL;
            }
            else
            {
                // Even counts straddle the center by half an interval. For 4 buttons, -4 / 2 * 108
                // = -216, plus 54 gives -162, then -54, 54 and 162.
                offsetX = -count / 2 * INTERVAL - (-INTERVAL / 2);
            }

            for (int i = 0; i < count; i++)
            {
                var type = list[i];
                // SetButton runs before the button is positioned and shown, and it relies on
                // buildingData set above.
                SetButton(type);

                // Places each button on the lower arc of a 260-radius circle centered 137 (260 -
                // 95 - 28) above the origin. At x = 0 the button sits at y = -123, and at x = ±108
                // at about -99.5, so outer buttons sit higher. The square root stays real only
                // while |x| ≤ 260, which holds for up to five buttons, whose outermost x is ±216.
                float tmp = RADIUS - 95f - OFFSET;
                float y = Mathf.Sqrt(RADIUS * RADIUS - offsetX * offsetX) - tmp;
                bttons[type].transform.localPosition = new Vector3(offsetX, -y);
                bttons[type].gameObject.SetActive(true);

                offsetX += INTERVAL;
            }

            // The container follows the target only when at least one button is shown.
            followPos.target = target;
            followPos.enabled = true;
            SetScale();
        }
    }

    /// <summary>
    /// Fills prices, icons and greyed atlases according to the building's state. Button types
    /// without a case here keep the label set in Start, and states not listed change nothing.
    /// </summary>
    private void SetButton(eBuildSelect type)
    {
        switch (buildingData.State)
        {
            case eBuildingState.Normal:
                {
                    switch (type)
                    {
                        case eBuildSelect.SpeedUpProp:
                            {

                            }
                            break;

                        case eBuildSelect.DiamondAccTrain:
                            {
                                int price = 0;
                                // Training buildings show the army speed-up price and a Laboratory
                                // shows the technology one. Any other building type shows 0.
                                if (buildingData.Type == eBuildingType.Training)
                                {
                                    price = DatabaseManager.ArmyDatabase.SpeedUpCostDiamond();
                                }
                                else if (buildingData.Type == eBuildingType.Laboratory)
                                {
                                    price = DatabaseManager.TechnologyDatabase.SpeedUpCostDiamond();
                                }
                                SetLabelInfo(type, "Lab_Value", price.ToString());
                            }
                            break;

                        case eBuildSelect.Increase:
                            {
                                // The Increase button is always greyed. Its timer is added only if
                                // none is running, so repeated SetData calls do not stack timers.
                                SetButtonState(type, ResourceManager.instance.GetAtlas("Common", "CommonGrey"));
                                if (timeId == 0)
                                {
                                    timeId = TimerManager.instance.Add(IncreaseTime, 1, int.MaxValue, true);
                                }
                            }
                            break;

                        case eBuildSelect.IncreaseCurrency:
                            {
                                // Only the four resource buildings change the icon. Other types
                                // keep whatever sprite it already had.
                                switch (buildingData.Type)
                                {
                                    case eBuildingType.GoldOre: increaseIcon.spriteName = "Icon_ResGold"; break;
                                    case eBuildingType.Sawmill: increaseIcon.spriteName = "Icon_ResWood"; break;
                                    case eBuildingType.Quarry: increaseIcon.spriteName = "Icon_ResStone"; break;
                                    case eBuildingType.IronOre: increaseIcon.spriteName = "Icon_ResIronOre"; break;
                                }
                                // Cost is twice the building level, e.g. level 5 shows 10.
                                int price = buildingData.Level * 2;
                                SetLabelInfo(type, "Lab_Value", price.ToString());
                            }
                            break;
                        case eBuildSelect.HarvestRes:
                            {
                                var sp = bttons[type].transform.FindChild("Sprite").GetComponent<UISprite>();
                                sp.spriteName = LanguageManager.Instance.GetPropertyIcon(buildingData.config.output);
                                // The icon matches the building's configured output. The button is
                                // greyed while nothing is stored (ResCurrent ≤ 0) and uses the
                                // normal atlas otherwise.
                                UIAtlas atlas = ResourceManager.instance.GetAtlas("Common", buildingData.ResCurrent <= 0 ? "CommonGrey" : "Common");
                                SetButtonState(type, atlas);
                            }
                            break;
                        case eBuildSelect.ArrowFull:
                            {
                                // The full-arrow notice is always greyed.
                                SetButtonState(type, ResourceManager.instance.GetAtlas("Common", "CommonGrey"));
                            }
                            break;
                        case eBuildSelect.AddArrow:
                            {
                                int e = DatabaseManager.GuardDatabase.AddArrowCostGold();
                                // Shows the gold cost in the shortened resource format from
                                // MathUtil.
                                SetLabelInfo(type, "Lab_Value", MathUtil.ResourceCountConversion(e));
                            }
                            break;
                    }
                }
                break;

            // Upgrading, demolishing and constructing share one branch, in which only the currency
            // speed-up gets a price.
            case eBuildingState.Levelup:
            case eBuildingState.Destroy:
            case eBuildingState.Construction:
                {
                    switch (type)
                    {
                        case eBuildSelect.SpeedUpProp:
                            {

                            }
                            break;
                        case eBuildSelect.SpeedUpCurrency:
                            {
                                int price = 0;
                                // Free jobs show 0 instead of asking the database for a diamond
                                // cost.
                                if (!buildingData.IsFree)
                                {
                                    price = DatabaseManager.BuildingDatabase.GetThisBuildNeedDiamond(buildingData);
                                }
                                SetLabelInfo(type, "Lab_Value", price.ToString());
                            }
                            break;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Scans bttons for the key whose button is the clicked object, then passes that key to the
    /// caller's callback. Nothing happens if no callback is set.
    /// </summary>
    private void OnClickBtn(GameObject go)
    {
        foreach (var pair in bttons)
        {
            if (pair.Value == go)
            {
                if (mAction != null)
                    mAction(pair.Key);
            }
        }
    }

    /// <summary>
    /// Timer callback, once a second. Remaining seconds are resLastTime minus server time; e.g. 125
    /// is shown formatted. Once the remainder reaches 0 or less, the whole menu is hidden.
    /// </summary>
    private void IncreaseTime(int value)
    {
        // buildingData is null after Dormancy, so a tick arriving then does nothing.
        if (buildingData != null)
        {
            int time = buildingData.resLastTime - DatabaseManager.SysTime;
            if (time > 0)
                increaseLab.text = TimerUtil.SecondsToFormatTime(time);
            else
                UIManager.Instance.HideView<BuildingView>("BuildingView");
        }
    }

    /// <summary>
    /// Scales the whole prefab uniformly by the scene controller's current scale factor.
    /// </summary>
    private void SetScale()
    {
        float scale = GameMain.instance.SceneCtl.GetScale();
        mUIPrefab.transform.localScale = Vector3.one * scale;
    }

    /// <summary>
    /// Sets the atlas on the button's own sprite and on every sprite under it. This is how buttons
    /// are switched between greyed and normal.
    /// </summary>
    private void SetButtonState(eBuildSelect type, UIAtlas atlas)
    {
        var sprites = bttons[type].transform.GetComponentsInChildren<UISprite>();
        foreach (var sp in sprites)
        {
            sp.atlas = atlas;
        }
    }

    /// <summary>
    /// If the button has no child with that name, FindChild returns null and the GetComponent call
    /// fails. Every caller here passes Lab_Value.
    /// </summary>
    private void SetLabelInfo(eBuildSelect type, string childName, string info)
    {
        UILabel lab = bttons[type].transform.FindChild(childName).GetComponent<UILabel>();
        lab.text = info;
    }

    /// <summary>
    /// 检查建筑物状态
    /// </summary>
    private void CheckBuilding()
    {
        // Only a Laboratory triggers the technology unlock check when the menu closes.
        if (buildingData != null && buildingData.Type == eBuildingType.Laboratory)
        {
            DatabaseManager.TechnologyDatabase.CheckUnlockTech();
        }
    }
}
