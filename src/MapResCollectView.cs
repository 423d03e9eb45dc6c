/*
 * Shows a popup for a resource point with its name and level, remaining amount, hourly collection
 * speed, collected amount and the soldiers stationed there. Message 9010 delivers the map data;
 * the first delivery starts a repeating timer that refreshes the two amounts, and every delivery
 * rebuilds the soldier rows from pooled ArmyItem prefabs. Dormancy unsubscribes, returns all rows
 * to the pool and stops the timer. Clicking the background mask hides the view.
 */
using System.Collections.Generic;
using Dragon;
using UnityEngine;
[UIAttribute(Layer = UILayer.Pupop)]
public class MapResCollectView : View, IMessage
{

    private GameObject mBtnBack;
    private UILabel mLabTitle;
    private UILabel mLabRes;
    private UILabel mLabSpeedValue;
    private UILabel mLabSpeedMsg; 
    private UILabel mLabCollect;
    private UIScrollView mScroll;
    private UITable mTable;
    /// <summary>
    /// -1 means no refresh timer; SetData starts one only in that state, and Dormancy resets it.
    /// </summary>
    private int timeId = -1;
    private MapResData resData;
    /// <summary>
    /// All three sprites show the same property icon of the resource type.
    /// </summary>
    private UISprite[] mSprRes = new UISprite[3];

    /// <summary>
    /// Rows taken from the pool; each is returned through Dispose before the list is cleared.
    /// </summary>
    private List<ArmyItem> itemList = new List<ArmyItem>();

    protected override void Start()
    {
        mBtnBack = GetChild("Center/Mask");
        mLabTitle = GetChild("Center/Bg/Spr_Title/Label").GetComponent<UILabel>();
        mLabRes = GetChild("Center/Bg/Value_Res").GetComponent<UILabel>();
        mLabSpeedValue = GetChild("Center/Bg/Value_Speed").GetComponent<UILabel>();
        mLabSpeedMsg = GetChild("Center/Bg/Lab_Speed").GetComponent<UILabel>();
        mLabCollect = GetChild("Center/Bg/Value_Collect").GetComponent<UILabel>();

        mSprRes[0] = GetChild("Center/Bg/Spr_Res1").GetComponent<UISprite>();
        mSprRes[1] = GetChild("Center/Bg/Spr_Res2").GetComponent<UISprite>();
        mSprRes[2] = GetChild("Center/Bg/Spr_Res3").GetComponent<UISprite>();

        mScroll = GetChild("Center/UIScrollView").GetComponent<UIScrollView>();
        mTable = GetChild("Center/UIScrollView/UITable").GetComponent<UITable>();

        UIEventListener.Get(mBtnBack).onClick = OnClickBack;


        UILabel labTitle = GetChild("Center/Bg/Spr_title/Label").GetComponent<UILabel>();
        labTitle.text = LanguageManager.Instance.GetLanguage("ArmyDetail");
        labTitle = GetChild("Center/Bg/Lab_Res").GetComponent<UILabel>();
        labTitle.text = LanguageManager.Instance.GetLanguage("MapCollectResNum");

        labTitle = GetChild("Center/Bg/Lab_Collect").GetComponent<UILabel>();
        labTitle.text = LanguageManager.Instance.GetLanguage("MapCollectValue");

        base.Start();
    }

    protected override void Enable()
    {
        Message.instance.Add(9010,this);
        base.Enable();
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(9010, this);
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].Dispose();
        }
        itemList.Clear();
        // Stopping the timer here keeps TimeCallback from touching labels while hidden, and -1
        // lets the next SetData start a new one.
        TimerManager.instance.Remove(timeId);
        timeId = -1;
        base.Dormancy();
    }

    #region IMessage 成员

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 9010) SetData((MapData)data[0]);
    }

    #endregion

    private void SetData(MapData data) 
    {
        resData = data.mapRes;

        if (timeId == -1)
        {
            // Interval is 1/collectSpeed seconds; a speed of 0.25 per second refreshes every 4 s.
            timeId = TimerManager.instance.Add(TimeCallback, 1f / resData.collectSpeed,int.MaxValue, false);
        }
        ShowInfo();
    }

    /// <summary>
    /// Reads resData again on every tick, so the labels follow the live Current and Colloect
    /// values; the timer's argument is ignored.
    /// </summary>
    private void TimeCallback(int value) 
    {
        int num = resData.Current;
        mLabCollect.text = MathUtil.SetDiamondNum(resData.Colloect);
        mLabRes.text = (MathUtil.SetDiamondNum(num));
    }

    private void ShowInfo()
    {
        mLabTitle.text = string.Format("{0} Lv.{1}", resData.resName, resData.config.level);
        mLabRes.text = MathUtil.SetDiamondNum(resData.Current);

        mSprRes[0].spriteName = mSprRes[1].spriteName = mSprRes[2].spriteName = LanguageManager.Instance.GetPropertyIcon((int)MapUtils.ToProperty(resData.type));

        mLabSpeedMsg.text = string.Format(LanguageManager.Instance.GetLanguage("MapCollectSpeed"), LanguageManager.Instance.GetPropertyName((int)MapUtils.ToProperty(resData.type)));

        // collectSpeed is per second, so multiplying by 3600 gives an hourly rate: 0.5 gives 1800.
        // The int cast truncates any fraction.
        mLabSpeedValue.text = MathUtil.SetDiamondNum((int)(resData.collectSpeed * 3600));

        mLabCollect.text = MathUtil.SetDiamondNum(resData.Colloect);

        // Returning the old rows first keeps a repeated 9010 message from duplicating entries.
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].Dispose();
        }
        itemList.Clear();
        List<Dragon.Soldier> list = resData.armys;
        for (int i = 0; i < list.Count; i++)
        {
            // Entries with zero or negative soldiers get no row.
            if (list[i].soldier_num <= 0) continue;
            GameObject itemObj = PoolManager.Instance.GetAtPool("View", "ArmyItem",mTable.transform);
            itemObj.transform.localScale = Vector3.one * 0.8f;
            ArmyItem item = new ArmyItem(itemObj);
            item.SetData(list[i]);
            itemList.Add(item);
        }
        // The table is repositioned after all rows exist, and the scroll view is reset to its
        // start.
        mTable.Reposition();
        mScroll.ResetPosition();
    }

    #region event
    
    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("MapResCollectView");
    }

    #endregion 
}

/// <summary>
/// Wraps one pooled row prefab; SetData fills its icon, level and count from a soldier entry, and
/// Dispose gives the object back to the pool.
/// </summary>
public class ArmyItem
{
    private GameObject gameObject;
    private Transform transform;

    private UISprite mSprIcon;
    private UILabel mLabLevel;
    private UILabel mLabNum;

    public ArmyItem(GameObject go)
    {
        gameObject = go;
        transform = gameObject.transform;
        this.mSprIcon = transform.FindChild("Icon").GetComponent<UISprite>();
        this.mLabLevel = transform.FindChild("Level/Label").GetComponent<UILabel>();
        this.mLabNum = transform.FindChild("Lab_Num").GetComponent<UILabel>();
    }

    public void SetData(Dragon.Soldier army) 
    {
        // soldier_id is cast to the army type to find its config, whose res2 entry names the art
        // config that gives the icon sprite.
        ArmyConfig config = DatabaseManager.ArmyDatabase.GetArmyCfgByType((eArmyType)army.soldier_id);
        mSprIcon.spriteName = ConfigManager.Instance.GetConfig<ArtsConfig>(config.res2).pathWithName;
        mLabLevel.text = string.Format("{0} {1}", LanguageManager.Instance.GetLanguage("LEVEL"), config.level);
        mLabNum.text = MathUtil.SetDiamondNum(army.soldier_num);
    }

    public void Dispose() 
    {
        PoolManager.Instance.AddToPool("ArmyItem",this.gameObject);
    }
}
