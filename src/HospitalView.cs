/*
 * Shows the wounded troops of ArmyDatabase, one pooled row per army type, with the gold price to
 * cure each type and all of them, and a button for soldiers already cured. initData keeps the
 * building and asks the server for the hospital state; RefreshData rebuilds the rows from the
 * database each time it runs. The rows dictionary maps each row back to its army type so a row's
 * Cure button can find its troop. Cure requests go through ClientSender; a single cure short of
 * gold first offers to buy the difference.
 */
using UnityEngine;
using System.Collections.Generic;
using Dragon;

/// <summary>
/// 医院：列出受伤的士兵，用金币治疗一个兵种或全部，领取自动治疗好的士兵
/// </summary>
[UIAttribute(Layer = UILayer.Secondary, CommandType = typeof(HospitalViewCommand))]
public class HospitalView : View
{
    private UILabel mLabTitle;
    private UILabel mLabCapacity;
    private UILabel mLabEmpty;
    private UIGrid mGrid;
    private GameObject mItem;
    private UILabel mLabCureAllPrice;
    private GameObject mBtnReceive;
    private UILabel mLabReceive;

    private BuildingData mBuildData;
    // 每行对应的兵种
    private Dictionary<GameObject, eArmyType> rows = new Dictionary<GameObject, eArmyType>();

    protected override void Start()
    {
        mLabTitle = GetChild("Top/Title").GetComponent<UILabel>();
        mLabCapacity = GetChild("Top/Lab_Capacity").GetComponent<UILabel>();
        mGrid = GetChild("Center/ScrollView/Grid").GetComponent<UIGrid>();
        mItem = GetChild("Center/ScrollView/ArmyItem");
        // The template stays hidden; rows are pooled copies activated in RefreshData.
        mItem.SetActive(false);
        mLabEmpty = GetChild("Center/Lab_Empty").GetComponent<UILabel>();
        mLabEmpty.text = LanguageManager.Instance.GetLanguage("HOSPITAL_EMPTY");

        GameObject cureAll = GetChild("Bottom/Btn_CureAll");
        cureAll.transform.FindChild("Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("CURE_ALL");
        mLabCureAllPrice = cureAll.transform.FindChild("Price").GetComponent<UILabel>();
        mBtnReceive = GetChild("Bottom/Btn_Receive");
        mLabReceive = mBtnReceive.transform.FindChild("Label").GetComponent<UILabel>();

        UIEventListener.Get(cureAll).onClick = OnClickCureAll;
        UIEventListener.Get(mBtnReceive).onClick = OnClickReceive;
    }

    protected override void Enable()
    {
        UIManager.Instance.ShowView<ResourceTitleView>("ResourceTitleView");
        ResourceTitleCallback fun = delegate()
        {
            UIManager.Instance.HideView<HospitalView>("HospitalView");
            UIManager.Instance.ShowView<MainUIView>("MainUIView");
        };
        // The resource bar's back action closes this view and returns to the main UI.
        SendNotification("ShowResTitle", fun);
    }

    /// <summary>
    /// 点击医院的治疗按钮：显示当前的伤兵，并向服务器取最新的医院状态
    /// </summary>
    public void initData(BuildingData data)
    {
        mBuildData = data;
        mLabTitle.text = data.Name + " Lv." + data.Level;
        // Draws what the database holds now, before the server's reply arrives.
        RefreshData();
        Client.Instance.ClientSender.HospitalState(0);
    }

    /// <summary>
    /// 按ArmyDatabase的伤兵重建列表
    /// </summary>
    public void RefreshData()
    {
        ArmyDatabase army = DatabaseManager.ArmyDatabase;
        // Every old row is pooled first, so no army type is listed twice.
        foreach (GameObject go in rows.Keys)
        {
            PoolManager.Instance.PoolGo(go);
        }
        rows.Clear();

        int hurtCount = 0;
        int allCost = 0;
        List<ArmyData> hurts = new List<ArmyData>(army.HurtArmys.Values);
        // Sorted by type so the rows keep a fixed order between refreshes.
        hurts.Sort(ArmyData.SortByType);
        for (int i = 0; i < hurts.Count; i++)
        {
            ArmyData data = hurts[i];
            // Each row prices its whole wounded count; the sum of these is the cure-all price.
            int cost = army.CureArmyCost(data, data.Number);
            hurtCount += data.Number;
            allCost += cost;

            GameObject go = PoolManager.Instance.GetGo(mItem, mGrid.transform);
            go.name = data.ArmyType.ToString();
            go.SetActive(true);
            go.transform.FindChild("Lab_Name").GetComponent<UILabel>().text = data.Name;
            go.transform.FindChild("Lab_Num").GetComponent<UILabel>().text = data.Number.ToString();
            go.transform.FindChild("Lab_Price").GetComponent<UILabel>().text = MathUtil.SetDiamondNum(cost);
            GameObject btn = go.transform.FindChild("Btn_Cure").gameObject;
            btn.transform.FindChild("Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("Cure");
            // Assigned with = rather than +=, so a reused row keeps a single handler.
            UIEventListener.Get(btn).onClick = OnClickCure;
            rows.Add(go, data.ArmyType);
        }
        mGrid.Reposition();
        mLabEmpty.gameObject.SetActive(hurtCount == 0);

        // 伤兵容量是医院的第一个参数
        int capacity = mBuildData != null ? (int)mBuildData.config.parameter[0] : 0;
        // HOSPITAL_WOUNDED gets the wounded total and the capacity, e.g. 30 of 100; before
        // initData has set a building the capacity reads 0.
        mLabCapacity.text = string.Format(LanguageManager.Instance.GetLanguage("HOSPITAL_WOUNDED"), hurtCount, capacity);
        mLabCureAllPrice.text = MathUtil.SetDiamondNum(allCost);

        // 已经自动治疗好、等待领取的士兵
        int cured = 0;
        foreach (int num in army.HaveCuredArmyDict.Values)
        {
            cured += num;
        }
        mLabReceive.text = string.Format(LanguageManager.Instance.GetLanguage("HOSPITAL_CURED"), cured);
        // Values 3 and 2 in HaveCuredArmyDict show 5 and the button; with none waiting the button
        // hides.
        mBtnReceive.SetActive(cured > 0);
    }

    private void OnClickCure(GameObject go)
    {
        ArmyData data;
        // The Cure button is a direct child of its row, so its parent is the dictionary key; a
        // type no longer wounded sends nothing.
        if (!DatabaseManager.ArmyDatabase.HurtArmys.TryGetValue(rows[go.transform.parent.gameObject], out data))
        {
            return;
        }
        Soldier soldier = new Soldier();
        soldier.soldier_id = (int)data.ArmyType;
        soldier.soldier_num = data.Number;
        int needGold = DatabaseManager.ArmyDatabase.CureArmyCost(data, data.Number);
        int curGold = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);
        // A 500 gold cure with 300 gold held opens the purchase of 200 gold, whose confirmation
        // sends the cure with the extra argument 1.
        if (curGold >= needGold)
        {
            Client.Instance.ClientSender.CureSolider(soldier);
        }
        else
        {
            // 金币不够：买下差额后治疗
            UIManager.Instance.ShowView<BuyLackPropertyView>("BuyLackPropertyView");
            System.Action yesFun = delegate()
            {
                Client.Instance.ClientSender.CureSolider(soldier, 1);
            };
            List<Item> items = new List<Item>();
            Item item = new Item();
            item.item_id = (int)eProperty.Gold;
            item.item_num = needGold - curGold;
            items.Add(item);
            SendNotification("buy_lack_res", items, yesFun);
        }
    }

    private void OnClickCureAll(GameObject go)
    {
        ArmyDatabase army = DatabaseManager.ArmyDatabase;
        if (army.HurtArmys.Count == 0)
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("HOSPITAL_EMPTY"));
            return;
        }
        int needGold = 0;
        foreach (ArmyData data in army.HurtArmys.Values)
        {
            needGold += army.CureArmyCost(data, data.Number);
        }
        // Unlike the single cure, cure-all offers no purchase: short gold only shows an alert.
        if (DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold) < needGold)
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("GOLD_NOT_ENOUGH"));
            return;
        }
        Client.Instance.ClientSender.CureAllSolider();
    }

    private void OnClickReceive(GameObject go)
    {
        Client.Instance.ClientSender.GetAutoCureCompleteSolider();
    }
}
