/*
 * Shows a label counting down the seconds left until local midnight, ticking once a second while
 * the object is enabled.
 */
using UnityEngine;
using System;

/// <summary>
/// 联盟推荐好友刷新时间倒计时
/// </summary>
public class UIRefreshFriCountDown : MonoBehaviour
{
    private UILabel mLabShowCountDown;    // 显示倒计时

    private int remainderTime;            // 剩余时间（秒）
    private DateTime mTime;               // 当前时间

    void Awake()
    {
        mLabShowCountDown = transform.GetComponentInChildren<UILabel>();
    }

    // 初始化时间
    void OnEnable()
    {
        mTime = DateTime.Now;
        // Seconds until midnight: at 13:30:00 this is 86400 - 48600 = 37800, and each tick
        // subtracts one before showing it.
        remainderTime = 86400 - (mTime.Hour * 3600 + mTime.Minute * 60 + mTime.Second);

        InvokeRepeating("CountDown", 0.0f, 1.0f);
    }
    // 倒计时
    void CountDown()
    {
        remainderTime -= 1;
        mLabShowCountDown.text = string.Format("好友推荐将在{0}后刷新",TimerUtil.SecondsToFormatTime(remainderTime));
        
    }
    public void OnDisable()
    {
        CancelInvoke("CountDown");
    }
}
