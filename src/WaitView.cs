/*
 * Shows a spinning loading icon while the view is open, but only after it has been open for half a
 * second. Enable records the start time and registers one repeating timer; Dormancy removes it.
 */
using System;
using UnityEngine;

[UIAttribute(Layer = UILayer.TipAndWraning)]
public class WaitView : View
{
    private Transform loading;
    private bool isShow = false;
    private float startTime = 0;
    private int timeId = -1;

    #region 创建

    protected override void Start()
    {
        this.loading = GetChild("Center/Loading").transform;
    }

    #endregion

    protected override void Enable()
    {
        startTime = Time.realtimeSinceStartup;
        isShow = false;
        this.loading.gameObject.SetActive(isShow);
        // The -1 check keeps a second Enable from adding another timer while one is registered.
        if (timeId == -1)
        {
            timeId = TimerManager.instance.Add(TimerCallBack, 0.035f, Int32.MaxValue, true);
        }
    }

    protected override void Dormancy()
    {
        TimerManager.instance.Remove(timeId);
        timeId = -1;
    }

    //防止这个界面刚打开就有打开一个界面，然后立刻就关闭而看起来闪了一下的效果;
    //如果超过0.5秒再关闭这个窗口，再显示显示区域,否则还隐藏区域;
    private void TimerCallBack(int value)
    {
        if (!isShow && Time.realtimeSinceStartup - startTime > 0.5f)
        {
            isShow = true;
            this.loading.gameObject.SetActive(isShow);
        }

        if (isShow)
        {
            Quaternion q = loading.localRotation;
            Vector3 v3 = q.eulerAngles;
            // Six degrees per 0.035-second tick turns the icon about 171 degrees a second.
            v3.z -= 6;
            q.eulerAngles = v3;
            loading.localRotation = q;
        }
    }
}
