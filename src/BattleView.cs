/*
 * Builds one pooled row with an amount input for each idle unit type that has troops when a tile
 * arrives by message, and turns those inputs into a march request. SetData fills the rows and the
 * unit list in one loop, so row i stands for unit i. GetCount, OnClickMax and OnClickMarch read
 * both by the same index. Listening runs from Enable to Dormancy, and Dormancy also gives the rows
 * back to the pool.
 */
using System.Collections.Generic;
using Dragon;
using UnityEngine;

/// <summary>
/// The troop choice for a march on a map tile (2200 brings the tile): how many of each idle unit go,
/// while the marches under way are fewer than the limit (ArmyDatabase.MaxArmyNum); the march sets out
/// by GoForBattle. The server tells attack, collect and capture apart by the tile.
/// </summary>
[UIAttribute(Layer = UILayer.Pupop)]
public class BattleView : View, IMessage
{
    private UILabel targetLab;
    private UILabel limitLab;
    private UIGrid grid;
    private GameObject itemTemplate;
    private List<GameObject> items = new List<GameObject>();
    private List<ArmyData> armys;
    private MapData mapData;

    protected override void Start()
    {
        GetChild("Center/Bg/Spr_Title/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("BattleTitle");
        targetLab = GetChild("Center/Bg/Lab_Target").GetComponent<UILabel>();
        limitLab = GetChild("Center/Bg/Lab_Limit").GetComponent<UILabel>();
        grid = GetChild("Center/Bg/Grid").GetComponent<UIGrid>();
        itemTemplate = GetChild("Center/Bg/Grid/ArmyItem");
        GetChild("Center/Bg/Btn_Max/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("BattleMax");
        GetChild("Center/Bg/Btn_March/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("BattleMarch");
        UIEventListener.Get(GetChild("Center/Mask")).onClick = OnClickBack;
        UIEventListener.Get(GetChild("Center/Bg/Btn_Max")).onClick = OnClickMax;
        UIEventListener.Get(GetChild("Center/Bg/Btn_March")).onClick = OnClickMarch;
    }

    protected override void Enable()
    {
        // The view listens only while it is shown, so a tile sent while it is hidden is never
        // picked up.
        Message.instance.Add(MsgCMD.Battle, this);
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(MsgCMD.Battle, this);
        // The rows go back to the pool and the tile is dropped, so the next SetData starts with no
        // rows.
        for (int i = 0; i < items.Count; i++)
        {
            PoolManager.Instance.PoolGo(items[i]);
        }
        items.Clear();
        mapData = null;
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == MsgCMD.Battle)
        {
            SetData((MapData)data[0]);
        }
    }

    private void SetData(MapData data)
    {
        mapData = data;
        // A player's tile shows the nickname; any other tile shows the resource name and level, so
        // the label reads like "Name Lv.3 (X:12 Y:40)".
        string name = data.type == eMapType.User ? data.mapUser.nickname : data.mapRes.resName + " Lv." + data.mapRes.config.level;
        targetLab.text = string.Format("{0} (X:{1} Y:{2})", name, data.posX, data.posY);
        // Marches under way against the limit; OnClickMarch compares the same two numbers before
        // it sends.
        limitLab.text = string.Format(LanguageManager.Instance.GetLanguage("BattleLimit"), DatabaseManager.BattleDatabase.GetQueues().Count, DatabaseManager.ArmyDatabase.MaxArmyNum());
        // A unit type with no idle troops gets no row.
        armys = DatabaseManager.ArmyDatabase.GetIdleArmys().FindAll(a => a.Number > 0);
        for (int i = 0; i < armys.Count; i++)
        {
            GameObject item = PoolManager.Instance.GetGo(itemTemplate, grid.transform);
            item.name = "Army" + i;
            Transform tf = item.transform;
            tf.FindChild("Icon").GetComponent<UISprite>().spriteName = armys[i].Icon;
            tf.FindChild("Lab_Name").GetComponent<UILabel>().text = armys[i].Name + " Lv." + armys[i].config.level;
            tf.FindChild("Lab_Num").GetComponent<UILabel>().text = MathUtil.SetDiamondNum(armys[i].Number);
            // Every row starts at zero, so pressing march without typing anything sends nothing.
            tf.FindChild("Input").GetComponent<UIInput>().value = "0";
            items.Add(item);
        }
        grid.Reposition();
    }

    /// <summary>
    /// The chosen number of each unit, each cut to what is idle.
    /// </summary>
    private int GetCount(int i)
    {
        int num;
        // TryParse leaves num at 0 for text that is not a number.
        int.TryParse(items[i].transform.FindChild("Input").GetComponent<UIInput>().value, out num);
        // For example, "500" with 300 idle gives 300, and "-5" gives 0.
        return Mathf.Clamp(num, 0, armys[i].Number);
    }

    private void OnClickMax(GameObject go)
    {
        for (int i = 0; i < items.Count; i++)
        {
            items[i].transform.FindChild("Input").GetComponent<UIInput>().value = armys[i].Number.ToString();
        }
    }

    private void OnClickMarch(GameObject go)
    {
        List<BattleSoldier> army = new List<BattleSoldier>();
        for (int i = 0; i < items.Count; i++)
        {
            int num = GetCount(i);
            if (num > 0)
            {
                BattleSoldier soldier = new BattleSoldier();
                soldier.armyType = (int)armys[i].ArmyType;
                soldier.armyID = armys[i].config.id;
                soldier.armyNum = num;
                army.Add(soldier);
            }
        }
        // An empty choice only raises an alert; no request is sent.
        if (army.Count == 0)
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("BattleNoArmy"));
            return;
        }
        // The limit is checked again here because marches may have started or ended since SetData
        // showed the count.
        if (DatabaseManager.BattleDatabase.GetQueues().Count >= DatabaseManager.ArmyDatabase.MaxArmyNum())
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("MapBattleLimit"));
            return;
        }
        // The target is the player's uid on a user tile and the resource's ruid on any other tile.
        long targetId = mapData.type == eMapType.User ? mapData.mapUser.uid : mapData.mapRes.ruid;
        Client.Instance.ClientSender.SendGoForBattle(mapData.mid, targetId, army);
        // The chosen troops are marked as gone right after the request is sent, without waiting
        // for the reply.
        DatabaseManager.ArmyDatabase.GotoBattle(army);
        UIManager.Instance.HideView(WindowName.BattleView);
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView(WindowName.BattleView);
    }
}
