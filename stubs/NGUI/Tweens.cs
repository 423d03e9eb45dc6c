// Replacement for the NGUI toolkit (tweens: UITweener, TweenPosition, TweenScale, TweenAlpha, TweenColor,
// TweenRotation), written from the game's calls. A tween runs while enabled: each Update moves it from `from` to `to`
// over `duration` (linear, after `delay`); at the end it disables itself and runs onFinished once.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Style { Once, Loop, PingPong }

    public static UITweener current;

    public Style style = Style.Once;
    public float delay;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    [System.NonSerialized] float mFactor;
    [System.NonSerialized] float mDir = 1f;
    [System.NonSerialized] bool mStarted;
    [System.NonSerialized] float mDelayLeft;

    /// <summary>How far the tween is, 0 (from) to 1 (to).</summary>
    public float tweenFactor { get { return mFactor; } set { mFactor = Mathf.Clamp01(value); } }

    protected void Update()
    {
        float dt = Time.deltaTime;
        if (!mStarted) { mStarted = true; mDelayLeft = delay; }
        if (mDelayLeft > 0f)
        {
            mDelayLeft -= dt;
            if (mDelayLeft > 0f) return;
            dt = -mDelayLeft;
        }
        mFactor += (duration > 0f ? dt / duration : 1f) * mDir;
        if (style == Style.Loop)
        {
            if (mFactor > 1f) mFactor -= 1f;
            else if (mFactor < 0f) mFactor += 1f;
        }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1f) { mFactor = 2f - mFactor; mDir = -mDir; }
            else if (mFactor < 0f) { mFactor = -mFactor; mDir = -mDir; }
        }
        else if ((mDir > 0f && mFactor >= 1f) || (mDir < 0f && mFactor <= 0f))
        {
            mFactor = Mathf.Clamp01(mFactor);
            OnUpdate(mFactor);
            enabled = false;
            current = this;
            try { EventDelegate.Execute(onFinished); }
            finally { current = null; }
            return;
        }
        OnUpdate(Mathf.Clamp01(mFactor));
    }

    /// <summary>Applies the value at factor f (0 = from, 1 = to).</summary>
    protected abstract void OnUpdate(float f);

    public void Play(bool forward)
    {
        mDir = forward ? 1f : -1f;
        enabled = true;
    }

    public void PlayForward() { Play(true); }
    public void PlayReverse() { Play(false); }

    /// <summary>Back to the start of the current direction (from when forward, to when reversed), applied at once.</summary>
    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = mDir < 0f ? 1f : 0f;
        OnUpdate(mFactor);
    }

    /// <summary>Local addition of this project: reset to the beginning and play forward.</summary>
    public void RePlay()
    {
        mDir = 1f;
        ResetToBeginning();
        enabled = true;
    }

    /// <summary>Applies the start value (from) to the object.</summary>
    public void SetCurrentValueToStart() { OnUpdate(0f); }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;
    protected override void OnUpdate(float f) { transform.localPosition = Vector3.Lerp(from, to, f); }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;
    protected override void OnUpdate(float f) { transform.localScale = Vector3.Lerp(from, to, f); }
}

public class TweenRotation : UITweener
{
    public Vector3 from;
    public Vector3 to;
    protected override void OnUpdate(float f) { transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, f)); }
}

/// <summary>Tweens the alpha of the widget or panel on its object (or the first one below it).</summary>
public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;
    protected override void OnUpdate(float f)
    {
        UIRect rect = GetComponent<UIRect>();
        if (rect == null) rect = GetComponentInChildren<UIRect>();
        if (rect != null) rect.alpha = from + (to - from) * f;
    }
}

/// <summary>Tweens the colour of the widget on its object.</summary>
public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;
    protected override void OnUpdate(float f)
    {
        UIWidget w = GetComponent<UIWidget>();
        if (w != null)
            w.color = new Color(from.r + (to.r - from.r) * f, from.g + (to.g - from.g) * f, from.b + (to.b - from.b) * f, from.a + (to.a - from.a) * f);
    }
}
