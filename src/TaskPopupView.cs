/*
 * Shows one daily task in a popup with its title, description and a status block of score and
 * progress, and closes when the mask is tapped. ResetData must run before the goto button is used,
 * because OnClickGoto reads the stored task's dailyCfg.skip to choose where to send the player.
 */
using UnityEngine;

[UI(Layer = UILayer.Pupop, CommandType = typeof(TaskPopupViewCommand))]
public class TaskPopupView : View {
    UISprite m_Mask;
    UILabel mLabTitle;
    UILabel m_Label_Describe;
    UILabel m_Label_Status;
    UIButton m_Btn_Goto;
    TaskData task;
    protected override void Start() {
        m_Mask = GetChild<UISprite>("Mask");
        mLabTitle = GetChild<UILabel>("Label_Title0");
        m_Label_Describe = GetChild<UILabel>("Label_Describe");
        m_Label_Status = GetChild<UILabel>("Label_Status");
        m_Btn_Goto = GetChild<UIButton>("Btn_Goto");

        UIEventListener.Get(m_Mask.gameObject).onClick += OnClickClose;
        UIEventListener.Get(m_Btn_Goto.gameObject).onClick += OnClickGoto;
        m_Btn_Goto.transform.GetComponentInChildren<UILabel>().text = LanguageManager.Instance.GetLanguage("SKIP");
    }
    protected override void Enable() {
        base.Enable();
    }

    protected override void Dormancy() {
        base.Dormancy();
    }

    public void ResetData(TaskData task) {
        this.task = task;
        mLabTitle.text = string.Format(task.Name,task.Limit); 
        m_Label_Describe.text = task.Description.ToString();

        // Scores are progress times the per-step score, e.g. Current 2, Limit 5, score 10 give 20
        // and 50; the label lists the score line first, then progress, then score totals.
        string st1 = string.Format(LanguageManager.Instance.GetLanguage("TaskStatus"), task.Current, task.Limit);
        string st2 = string.Format(LanguageManager.Instance.GetLanguage("TaskScore"), task.Current*task.dailyCfg.score,task.Limit*task.dailyCfg.score);
        string st3 = string.Format(LanguageManager.Instance.GetLanguage("DAILYTASKGETSCORE"), task.dailyCfg.score);
        m_Label_Status.text = string.Format("{0}\n\n {1}\n {2}", st3,st1,st2);
    }

    void OnClickClose(GameObject go) {
        UIManager.Instance.HideView<TaskPopupView>("TaskPopupView");
    }
    void OnClickGoto(GameObject go) {
        eTaskSkip type = (eTaskSkip)task.dailyCfg.skip;
        // The four Map skip types close the popup, open MainUIView and call DailySkip at once.
        // Other types check the state machine: outside state 2 it is switched to 2 and the task is
        // stored in skipTask; only inside state 2 is the popup hidden and DailySkip called.
        if(type == eTaskSkip.MapGold || type == eTaskSkip.MapWood || type == eTaskSkip.MapStone || type == eTaskSkip.MapIronOre) {
            UIManager.Instance.HideView<TaskPopupView>("TaskPopupView");
            UIManager.Instance.ShowView("MainUIView");
            DatabaseManager.TaskDataBase.DailySkip(this.task);
        }else {
            if (GameMain.instance.fsm.State != 2) {
                GameMain.instance.fsm.State = 2;
                DatabaseManager.TaskDataBase.skipTask = task;
            }else {
                UIManager.Instance.HideView<TaskPopupView>("TaskPopupView");
                //先关闭视图
                DatabaseManager.TaskDataBase.DailySkip(this.task);
            }
            
        }
    }
}
