/*
 * Plays a three-cloud transition over the screen whenever message 1005 arrives, then runs an
 * optional callback. RecvMsg stores the callback and reads the animation type from
 * ChangeSceneManager. SetData then places the clouds and starts one timer ticking every 1/30 s.
 * TimerCallBack steps the chosen animation on each tick: Stand finishes at once, Move slides the
 * clouds in, and Alpha fades them out and closes the view. AnimComplete stops the timer and runs
 * the callback a single time, while Dormancy drops the timer, the listener and the callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[UIAttribute(Layer = UILayer.Guide)]
public class ChangeSceneView : View, IMessage
{
    private Transform[] clouds;
    private UITexture[] cloudTexs;
    private Action action;

    private float nowPos;
    private float targetPos;
    private eChangeAnim animType;

    /// <summary>
    /// Id of the running frame timer, or -1 when there is none. SetData only adds a timer while
    /// this is -1, so a second 1005 message during a run reuses the timer already going;
    /// AnimComplete and Dormancy reset it.
    /// </summary>
    private int timeId = -1;

    private float alpha = 1;

    protected override void Start()
    {
        int cloudCount = 3;

        Transform ui = mUIPrefab.transform.FindChild("Center");

        clouds = new Transform[cloudCount];
        cloudTexs = new UITexture[cloudCount];

        Texture2D texture = Resources.Load<Texture2D>("Texture/ChangSceneCloud");

        for (int i = 0; i < cloudCount; ++i)
        {
            clouds[i] = ui.FindChild("Cloud" + i);
            cloudTexs[i] = clouds[i].GetComponent<UITexture>();
            cloudTexs[i].mainTexture = texture;
        }
    }

    protected override void Enable()
    {
        Message.instance.Add(1005, this);
    }

    protected override void Dormancy()
    {
        TimerManager.instance.Remove(timeId);
        timeId = -1;
        Message.instance.Remove(1005, this);
        action = null;
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (data != null)
        {
            // When data is given, its first element must be an Action. It is kept until
            // AnimComplete runs it once or Dormancy clears it.
            action = (Action)data[0];
        }
        animType = ChangeSceneManager.instance.animType;

        SetData();
    }

    private void SetData()
    {
        if (animType == eChangeAnim.UnWorking)
        {
            // UnWorking skips the animation and closes the view. AnimComplete runs first so that
            // the callback still fires.
            AnimComplete();
            UIManager.Instance.HideView<ChangeSceneView>("ChangeSceneView");
            return;
        }
        else if (animType == eChangeAnim.Stand)
        {
            nowPos = -125;
        }
        else if (animType == eChangeAnim.Move)
        {
            nowPos = 800;
            targetPos = -125;
        }

        // Each run restarts fully opaque with every cloud at nowPos. Alpha sets no position, so
        // for a fade the clouds stay at whatever nowPos was last.
        alpha = 1;
        Vector3 v;
        for (int i = 0, max = clouds.Length; i < max; ++i)
        {
            v = clouds[i].localPosition;
            v.x = nowPos;
            clouds[i].localPosition = v;
            cloudTexs[i].alpha = alpha;
        }

        if (timeId == -1)
        {
            timeId = TimerManager.instance.Add(TimerCallBack, 1 / 30f, int.MaxValue);
        }
    }

    private void AnimComplete()
    {
        TimerManager.instance.Remove(timeId);
        timeId = -1;

        if (action != null)
        {
            action();
            action = null;
        }
    }

    private void SetMove()
    {
        bool isComplete = false;
        // The step uses the frame's deltaTime, not the timer interval. With a deltaTime of 1/30 s,
        // each tick closes about 1/6 of the gap, so going from 800 to -125 takes roughly 38 ticks
        // before the gap is under 1 and snaps to the target.
        nowPos = Mathf.Lerp(nowPos, targetPos, Time.deltaTime * 5);

        if (Mathf.Abs(nowPos - targetPos) < 1)
        {
            isComplete = true;
            nowPos = targetPos;
        }

        Vector3 v;
        for (int i = 0, max = clouds.Length; i < max; ++i)
        {
            v = clouds[i].localPosition;
            v.x = nowPos;
            clouds[i].localPosition = v;
        }

        if (isComplete)
        {
            AnimComplete();
        }
    }

    private void SetAlpha()
    {
        bool isComplete = false;
        // Going from 1 in steps of 0.05, the fade lasts about 20 ticks, roughly two thirds of a
        // second at 1/30 s. It ends by hiding the view, not through AnimComplete.
        alpha -= 0.05f;
        if (alpha <= 0)
        {
            isComplete = true;
            alpha = 0;
        }

        for (int i = 0, max = cloudTexs.Length; i < max; ++i)
        {
            cloudTexs[i].alpha = alpha;
        }

        if (isComplete)
        {
            UIManager.Instance.HideView<ChangeSceneView>("ChangeSceneView");
        }
    }

    private void TimerCallBack(int value)
    {
        switch (animType)
        {
            // Stand finishes on the first tick, so the callback runs one timer interval after the
            // clouds are placed.
            case eChangeAnim.Stand:
                AnimComplete();
                break;
            case eChangeAnim.Move:
                SetMove();
                break;
            case eChangeAnim.Alpha:
                SetAlpha();
                break;
        }
    }
}
