/*
 * Shows a popup for speeding up a march and sends the speed-up request. Message 2201 delivers a
 * BattleData, and SetData fills the price and remaining-uses labels. SetData also starts a
 * repeating timer that updates the countdown and progress bar until the march's end time passes,
 * and then the view hides itself. The button checks the remaining uses and the diamond balance
 * before it sends a request chosen by the march type. Dormancy unregisters the message, removes
 * the timer and clears the data, so each opening starts from nothing.
 */
using System;
using System.Collections.Generic;
using Dragon;

[UIAttribute(Layer = UILayer.Pupop)]
public class BattleAccView : View, IMessage
{
    private UILabel accMsgLab;
    private UISlider progress;
    private UILabel timeLab;
    private UILabel accNumLab;
    private UISprite accBtnSp;
    private UILabel accBtnLab;

    /// <summary>
    /// Maximum number of speed-ups, read once in Start from the parameter table and compared
    /// against battleData.times.
    /// </summary>
    private int accNum;

    private BattleData battleData;

    /// <summary>
    /// Id of the repeating timer, or 0 when none is running; SetData checks for 0 so a repeated
    /// 2201 does not register a second timer.
    /// </summary>
    private int timeId;

    protected override void Start()
    {
        UILabel title = GetChild("Center/Bg/Spr_Title/Title").GetComponent<UILabel>();
        title.text = LanguageManager.Instance.GetLanguage("BattleAccTitle");

        accMsgLab = GetChild("Center/AccMsg").GetComponent<UILabel>();

        progress = GetChild("Center/Progress").GetComponent<UISlider>();
        timeLab = GetChild("Center/Progress/Time").GetComponent<UILabel>();

        title = GetChild("Center/AccLabel").GetComponent<UILabel>();
        title.text = LanguageManager.Instance.GetLanguage("BattleAccNumLab");
        accNumLab = GetChild("Center/AccNum").GetComponent<UILabel>();

        accBtnLab = GetChild("Center/AccBtn/Label").GetComponent<UILabel>();
        UnityEngine.GameObject accBtn = GetChild("Center/AccBtn");
        UIEventListener.Get(accBtn).onClick = OnClickAcc;
        accBtnSp = accBtn.GetComponent<UISprite>();
        
        UnityEngine.GameObject btnMask = GetChild("Center/Mask");
        UIEventListener.Get(btnMask).onClick = OnClickBack;

        accNum = int.Parse(LanguageManager.Instance.GetParameter("worldMapSpeedUpTimes"));
    }

    protected override void Enable()
    {
        // The view is registered only while enabled, so a 2201 sent while it is hidden is not
        // received.
        Message.instance.Add(2201, this);
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(2201, this);
        
        // The timer is removed before battleData is cleared, so TimeCallBack does not run against
        // a null battleData.
        TimerManager.instance.Remove(timeId);
        timeId = 0;

        this.battleData = null;
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 2201)
        {
            SetData((BattleData)data[0]);
        }
    }

    private void SetData(BattleData data)
    {
        this.battleData = data;

        string addSpeedPrice = LanguageManager.Instance.GetParameter("addSpeedPrice");
        accMsgLab.text = string.Format(LanguageManager.Instance.GetLanguage("BattleAccMsg"), addSpeedPrice);

        accBtnLab.text = addSpeedPrice;

        // Remaining uses are the limit minus the uses already spent: with accNum 5 and times 2 the
        // label shows 3.
        accNumLab.text = string.Format(LanguageManager.Instance.GetLanguage("BattleAccNum"), accNum - battleData.times);
        // The button sprite switches once times reaches accNum; the click handler applies the same
        // limit.
        accBtnSp.spriteName = battleData.times >= accNum ? "bt_hui" : "bt_huang";

        if (timeId == 0)
        {
            // The timer starts only on the first 2201 of an opening; later messages only refresh
            // the labels.
            timeId = TimerManager.instance.Add(TimeCallBack, 1, int.MaxValue, true);
        }
    }

    private void TimeCallBack(int value)
    {
        float curTime = DatabaseManager.SysTimeMS;
        float remain = battleData.last - curTime;
        if (remain > 0)
        {
            timeLab.text = TimerUtil.SecondsToFormatTime((int)remain);
            // Progress is the share of the span from startTime to last that has elapsed: startTime
            // 0, last 100 and a current time of 25 give 0.25.
            progress.value = (curTime - battleData.startTime) / (battleData.last - battleData.startTime);
        }
        else
        {
            // The view hides itself once the end time has passed, and Dormancy then removes this
            // timer.
            UIManager.Instance.HideView<BattleAccView>("BattleAccView");
        }
    }

    private void OnClickBack(UnityEngine.GameObject go)
    {
        UIManager.Instance.HideView<BattleAccView>("BattleAccView");
    }

    private void OnClickAcc(UnityEngine.GameObject go)
    {
        if (battleData != null)
        {
            if (battleData.times < accNum)
            {
                // The price is read again at click time, and a request is sent only when
                // CheckUpDiamond passes and the type is Battle or Back; any other type does
                // nothing.
                string addSpeedPrice = LanguageManager.Instance.GetParameter("addSpeedPrice");
                if (MathUtil.CheckUpDiamond(int.Parse(addSpeedPrice)))
                {
                    if (battleData.type == BattleState.Battle)
                    {
                        Client.Instance.ClientSender.SendAccMarch(battleData.gfbID);
                    }
                    else if (battleData.type == BattleState.Back)
                    {
                        Client.Instance.ClientSender.SendAccCallBackMarch(battleData.gfbID);
                    }
                }
            }
            else
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("BattleAccLimit"));
            }
        }
    }
}
