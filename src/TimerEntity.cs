using UnityEngine;

/// <summary>
/// One timer of TimerManager: fires callBack every delay seconds until maxCount runs out.
/// </summary>
public class TimerEntity
{
    private static int nextCode;

    public int code;
    public float delay;
    public int maxCount;
    public float oldTime;
    public bool isRemove;
    public TimerCallBack callBack;

    public TimerEntity(float delay, TimerCallBack callBack, int maxCount)
    {
        code = ++nextCode;
        this.delay = delay;
        this.callBack = callBack;
        this.maxCount = maxCount;
        oldTime = Time.realtimeSinceStartup;
    }
}
