/*
 * Tracks outstanding request commands and keeps the "WaitView" screen shown while any are pending.
 * Add records a command with its start time and shows the view; Remove, Clear and the timeout
 * sweep in Update drop entries and hide the view once the list is empty. Dropped entries are
 * pushed onto a stack and reused by Add.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 请求等待管理器
/// </summary>
public class WaitManager {
    public static readonly WaitManager instance = new WaitManager();

    private List<WaitEntity> waitList;

    private Stack<WaitEntity> pools;
    public WaitManager() {
        waitList = new List<WaitEntity>();

        pools = new Stack<WaitEntity>();
    }

    // 轮询调用  每秒2次
    public void Update()
    {
        // The sweep runs only on every 30th frame, so how often it runs depends on frame rate.
        if (Time.frameCount % 30 == 0)
        {
            int count = waitList.Count;
            float nowTime = Time.realtimeSinceStartup;

            int i = 0;
            while (i < count)
            {
                // 超时10s自动删除
                if (nowTime - waitList[i].time > 10f)
                {
                    Debug.LogError("cmd=" + waitList[i].cmd + " request timeout...");

                    pools.Push(waitList[i]);
                    waitList.RemoveAt(i);
                    // RemoveAt shifts later entries down, so i stays put and the loop bound
                    // shrinks instead.
                    --count;
                }
                else
                {
                    ++i;
                }
            }

            CheckWait();
        }
    }

    // 添加指令
    public void Add(int cmd)
    {
        WaitEntity t;
        if (pools.Count > 0)
            t = pools.Pop();
        else
            t = new WaitEntity();

        t.cmd = cmd;
        t.time = Time.realtimeSinceStartup;

        waitList.Add(t);
        UIManager.Instance.ShowView("WaitView");
    }

    // 移除指令
    public void Remove(int cmd)
    {
        int count = waitList.Count;

        // Only the first entry with a matching cmd is removed; a command added twice needs two
        // Remove calls.
        for (int i = 0; i < count; ++i)
        {
            if (cmd == waitList[i].cmd)
            {
                pools.Push(waitList[i]);
                waitList.RemoveAt(i);
                break;
            }
        }

        CheckWait();
    }

    // 清空
    public void Clear()
    {
        int count = waitList.Count;

        for (int i = 0; i < count; ++i)
            pools.Push(waitList[i]);

        waitList.Clear();

        CheckWait();
    }

    // 检查等待指令是否为空
    private void CheckWait()
    {
        if (waitList.Count <= 0)
            UIManager.Instance.HideView("WaitView");
    }

    private class WaitEntity {
        public int cmd;
        public float time;
    }
}
