/*
 * Binds one achievement task to a reusable scroll-list row. Awake caches the child widgets and
 * localized captions once, and SetData fills name, description, stars, progress and reward from
 * the TaskData each time the row is reused. The row keeps that task so the claim button can send a
 * draw request for it, and Clear hides the row before the base list item's own clearing. Task
 * status decides the widgets: claimed rows show only the completion label, and complete rows show
 * the claim button in place of the progress bar and text.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchievementItem : ScrollItem
{
    private UILabel m_Label_AchievementName;

    private UILabel m_Label_AchievementDescribe;

    private UISprite m_AchievementIcon;

    private UILabel m_Label_AchievementReword;

    private UISlider m_AchievementPregress;

    private UILabel m_Label_Pregress;

    private GameObject m_Btn_Receive;
    UILabel mLabReceiveAll;

    Transform mWidgetIsReward;

    void Awake()
    {
        // Children are found by name; if one is missing, FindChild returns null and the
        // GetComponent call throws.
        m_Label_AchievementName = transform.FindChild("Label_AchievementName").GetComponent<UILabel>();
        m_Label_AchievementDescribe = transform.FindChild("Label_AchievementDescribe").GetComponent<UILabel>();
        mWidgetIsReward = transform.FindChild("Widget_IsReward");
        m_AchievementIcon = mWidgetIsReward.FindChild("AchievementIcon").GetComponent<UISprite>();
        m_Label_AchievementReword = mWidgetIsReward.FindChild("Label_AchievementReword").GetComponent<UILabel>();
        m_AchievementPregress = mWidgetIsReward.FindChild("AchievementPregress").GetComponent<UISlider>();
        m_Label_Pregress = mWidgetIsReward.FindChild("Label_Pregress").GetComponent<UILabel>();
        m_Btn_Receive = mWidgetIsReward.FindChild("Btn_Receive").gameObject;
        mLabReceiveAll = transform.FindChild("Lab_ReceiveAll").GetComponent<UILabel>();

        // The stars are added in order, so index i in starts is star i+1; ShowStar relies on that
        // order.
        starts.Add(transform.FindChild("Star1").GetComponent<UISprite>());
        starts.Add(transform.FindChild("Star2").GetComponent<UISprite>());
        starts.Add(transform.FindChild("Star3").GetComponent<UISprite>());
        // onClick is assigned rather than added, so this replaces any handler already on the
        // button.
        UIEventListener.Get(m_Btn_Receive).onClick = OnClickReciveAchievement;
        mLabReceiveAll.text = LanguageManager.Instance.GetLanguage("AchievementComplete");
        m_Btn_Receive.GetComponentInChildren<UILabel>().text = LanguageManager.Instance.GetLanguage("Claimed");
        mWidgetIsReward.FindChild("Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("REWARD");

    }

    TaskData task;

    public override void SetData(ScrollData data)
    {
        task = data.data as TaskData;
        m_Label_AchievementName.text = task.Name;
        // Description is used as a format string with Limit as {0}; SetDes may overwrite this text
        // right after.
        m_Label_AchievementDescribe.text = string.Format(task.Description, task.Limit);
        SetDes(task);
        bool isReward = task.Status == eTaskStatus.Claimed;

        mLabReceiveAll.gameObject.SetActive(isReward);
        mWidgetIsReward.gameObject.SetActive(!isReward);

        // Claimed rows show the full star level and others one fewer; e.g. starlv 3 lights 3 stars
        // once claimed and 2 before.
        showStar = isReward ? task.achievementCfg.starlv : task.achievementCfg.starlv - 1;
        ShowStar(showStar);

        bool isComplete = task.Status == eTaskStatus.Complete;
        m_Btn_Receive.gameObject.SetActive(isComplete);
        m_AchievementPregress.gameObject.SetActive(!isComplete);
        m_Label_Pregress.gameObject.SetActive(!isComplete);

        m_Label_Pregress.text = string.Format("{0}/{1}", task.Current, task.Limit);
        // Float division gives the slider fill; e.g. Current 3 and Limit 4 give 0.75.
        m_AchievementPregress.value = (float)task.Current / (float)task.Limit;

        m_Label_AchievementReword.text = string.Format("X{0}", task.achievementCfg.reward);
        gameObject.SetActive(true);
    }

    void SetDes(TaskData task)
    {
        // For config group 8 the description is reformatted with starlv * 10 in place of Limit;
        // e.g. starlv 2 shows 20.
        if (task.achievementCfg.group == 8)
        {
            m_Label_AchievementDescribe.text = string.Format(task.Description, task.achievementCfg.starlv * 10);
        }       
    }

    public override void Clear()
    {
        gameObject.SetActive(false);
        base.Clear();
    }

    void OnClickReciveAchievement(GameObject go)
    {
        // Uses the task cached by the last SetData call for this row.
        Client.Instance.ClientSender.SendTaskDraw(task.ID, (int)task.TaskType);
    }

    List<UISprite> starts = new List<UISprite>();
    int showStar;
    void ShowStar(int num)
    {
        // Star i shows when i < num, so stars light from the first; 0 or less hides all, 3 or more
        // shows all three.
        for (int i = 0; i < starts.Count; i++)
        {
            starts[i].gameObject.SetActive(i < num);
        }
    }
}
