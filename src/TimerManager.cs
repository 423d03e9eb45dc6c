/*
 * Runs repeating callbacks on real time through a shared instance: Add registers each entity in a
 * code-keyed dictionary and a list, Update fires due callbacks with the number of elapsed periods,
 * and Remove only flags entries for Update to drop.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 计时管理器
/// </summary>
public class TimerManager {
    public static readonly TimerManager instance = new TimerManager();

    private Dictionary<int, TimerEntity> timerDic;
    private List<TimerEntity> timerList;

    private int count; // 计时器个数

    public TimerManager() {
        timerDic = new Dictionary<int, TimerEntity>();
        timerList = new List<TimerEntity>();
    }

    // 轮询调用
    public void Update() {
        if (count > 0) {
            float nowTime = Time.realtimeSinceStartup;

            int dt = 0;

            TimerEntity t;
            int i = 0;
            while (i < count) {
                t = timerList[i];

                // 移除
                if (t.isRemove) {
                    // RemoveTimer shifts later entries down, so i is not advanced.
                    RemoveTimer(t, i);
                    continue;
                }

                // Whole periods elapsed since the last firing; with delay 0.5 and 1.3 seconds
                // passed, dt is 2.
                dt = (int)((nowTime - t.oldTime) / t.delay);
                // 触发
                if (dt > 0) {
                    t.maxCount -= dt;
                    // Advancing by whole periods rather than to nowTime keeps the 0.3-second
                    // remainder, so later firings stay on schedule.
                    t.oldTime += dt * t.delay;
                    t.callBack(dt);

                    // 执行次数已满 移除
                    if (t.maxCount <= 0) {
                        RemoveTimer(t, i);
                        continue;
                    }
                }

                ++i;
            }
        }
    }

    // 添加计时器
    public int Add(TimerCallBack callBack, float delay, int maxCount = int.MaxValue, bool immediate = false) {
        TimerEntity t = new TimerEntity(delay, callBack, maxCount);

        // 是否立即执行一次
        if (immediate)
            callBack(1);

        timerDic.Add(t.code, t);
        timerList.Add(t);
        ++count;
        return t.code;
    }

    // 移除计时器
    public void Remove(int code) {
        TimerEntity t;
        // Only flags the entry; Update removes it on its next pass, so the list is not changed
        // from here.
        if (timerDic.TryGetValue(code, out t))
            t.isRemove = true;
    }

    private void RemoveTimer(TimerEntity timer, int index) {
        timer.callBack = null;

        timerDic.Remove(timer.code);
        timerList.RemoveAt(index);
        --count;
    }
}
