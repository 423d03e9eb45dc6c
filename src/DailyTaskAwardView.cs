/*
 * Popup that lists the rewards of one daily score milestone and lets the player claim it. SetData
 * picks a reward table from the current player-exp config by task ID, SetRewards drops entries
 * gated by castle level, and ShowInfo spawns pooled rows and sets the button sprite and titles
 * from the task status. Dormancy returns every row to the pool and nulls the task. SetData must
 * run after each reopening before a click handler reads data.
 */
using UnityEngine;
using System.Collections.Generic;

[UI(Layer = UILayer.Pupop, CommandType = typeof(DailyTaskAwardViewCommand))]
public class DailyTaskAwardView : View
{
    private GameObject m_Mask;

    UILabel mLabTitle0;
    UILabel mLabTitle1;

    private UISprite m_Btn_Award;
    UILabel mLabClaim;

    UIScrollView mScroll;
    UIGrid mGrid;
    GameObject DailyRawardItem;

    /// <summary>
    /// Null while dormant; set by SetData.
    /// </summary>
    DailyRewordTask data ;
    PlayerExpConfig playExpCfg;

    /// <summary>
    /// In each inner list, index 0 is tested against 1 to decide whether a row is shown, index 1 is
    /// passed as the property id for name and icon, and index 2 is the amount.
    /// </summary>
    List<List<int>> rewards;

    protected override void Start()
    {
        m_Mask = GetChild("Center/Mask");
        mLabTitle0 = GetChild("Center/Group/Label_Title0").GetComponent<UILabel>();
        mLabTitle1 = GetChild("Center/Group/Label_Title1").GetComponent<UILabel>();
        m_Btn_Award = GetChild<UISprite>("Btn_Award");
        mLabClaim = GetChild("Center/Group/LabClaim").GetComponent<UILabel>();
        mScroll = GetChild("Center/Group/UIScrollView").GetComponent<UIScrollView>();
        mGrid = mScroll.transform.FindChild("UIGrid").GetComponent<UIGrid>();
        DailyRawardItem = mScroll.transform.FindChild("DailyRawardItem").gameObject;
        // The template stays hidden; rows are pooled copies of it.
        DailyRawardItem.SetActive(false);

        UIEventListener.Get(m_Mask).onClick += OnClickClose;
        UIEventListener.Get(m_Btn_Award.gameObject).onClick += OnClickRaward;

        mLabTitle0.text = LanguageManager.Instance.GetLanguage("TaskAwardTitle0");
        mLabTitle1.text = LanguageManager.Instance.GetLanguage("TaskAwardTitle1");
        mLabClaim.text = LanguageManager.Instance.GetLanguage("Claimed");
    }

    protected override void Enable()
    {
        base.Enable();
    }

    protected override void Dormancy()
    {
        data = null;
        // Children are visited from the last index down, so the loop stays valid if pooling moves
        // each child out of the grid.
        for (int i = mGrid.transform.childCount - 1; i >= 0; i--)
        {
            PoolManager.Instance.PoolGo(mGrid.transform.GetChild(i).gameObject);
        }
        base.Dormancy();
    }

    public void SetData(DailyRewordTask task)
    {
        data = task;
        playExpCfg = DatabaseManager.PlayerDatabase.GetCurrentPlayExpCfg();
        // The task ID is cast to the milestone enum to pick one of five tables; an ID matching
        // none leaves rewards as the previous call left it.
        switch ((TaskView.eIntegralType)data.ID)
        {
            case TaskView.eIntegralType.One:
                // Copying Values into a new outer list means the removals in SetRewards do not
                // touch the config dictionary.
                rewards = new List<List<int>>(playExpCfg.dailyReward20.Values);
                break;
            case TaskView.eIntegralType.Two:
                rewards = new List<List<int>>(playExpCfg.dailyReward40.Values);
                break;
            case TaskView.eIntegralType.Three:
                rewards = new List<List<int>>(playExpCfg.dailyReward60.Values);
                break;
            case TaskView.eIntegralType.Four:
                rewards = new List<List<int>>(playExpCfg.dailyReward80.Values);
                break;
            case TaskView.eIntegralType.Five:
                rewards = new List<List<int>>(playExpCfg.dailyReward100.Values);
                break;            
        }
        SetRewards();

        ShowInfo();
    }

    void SetRewards()
    {
        // Uses the highest-level castle; when none is found, nothing is removed.
        var build = DatabaseManager.BuildingDatabase.GetSuperLevelBuilding(eBuildingType.Castle);
        if (build != null)
        {
            int lv = build.Level;
            // Only the first matching entry goes in each pass, because of the break. E.g. level 12
            // removes the 104 entry only, and level 8 removes both the 104 and 103 entries.
            if (lv < 15)
            {
                for (int i = 0; i < rewards.Count; i++)
                {
                    if (rewards[i][1] == 104)
                    {
                        rewards.Remove(rewards[i]);
                        break;
                    }
                }
            }
            if (lv < 10)
            {
                for (int i = 0; i < rewards.Count; i++)
                {
                    if (rewards[i][1] == 103)
                    {
                        rewards.Remove(rewards[i]);
                        break;
                    }
                }
            }
        }
    }

    void ShowInfo()
    {
        if (rewards != null)
        {
            for (int i = 0; i < rewards.Count; i++)
            {
                // Entries whose kind is not 1 get no row.
                if (rewards[i][0] == 1)
                {
                    var go = PoolManager.Instance.GetGo(DailyRawardItem, mGrid.transform);
                    mGrid.AddChild(go.transform);
                    go.transform.FindChild("Lab_name").GetComponent<UILabel>().text = LanguageManager.Instance.GetPropertyName(rewards[i][1]);
                    go.transform.FindChild("Lab_num").GetComponent<UILabel>().text = string.Format("X {0}", MathUtil.SetDiamondNum(rewards[i][2]));
                    go.transform.FindChild("Spr_icon").GetComponent<UISprite>().spriteName =
                        LanguageManager.Instance.GetPropertyIcon(rewards[i][1]);
                }
            } 
            // Layout runs once after all rows are added, then the scroll returns to its start.
            mGrid.Reposition();
            mScroll.ResetPosition();
        }
        
        // The button is grey unless the task is Complete. In shows title 0, Complete shows title
        // 1, and any other status shows neither.
        m_Btn_Award.spriteName = data.Status != eTaskStatus.Complete ? "bt_hui" : "bt_lv"; ;
        mLabTitle0.gameObject.SetActive(data.Status == eTaskStatus.In);
        mLabTitle1.gameObject.SetActive(data.Status == eTaskStatus.Complete);
    }

    void OnClickClose(GameObject go)
    {
        UIManager.Instance.HideView<DailyTaskAwardView>("DailyTaskAwardView");
    }

    void OnClickRaward(GameObject go)
    {
        // Only a Complete task sends the draw. Otherwise the NeedScroe text, formatted with the
        // task ID as {0}, is shown in an alert.
        if (data.Status == eTaskStatus.Complete)
        {
            Client.Instance.ClientSender.SendTaskDraw(data.ID, (int)data.TaskType);
        }
        else
        {
            string str =string.Format(LanguageManager.Instance.GetLanguage("NeedScroe"), data.ID);
            UIManager.AlertView(str);
        }
    }
}
