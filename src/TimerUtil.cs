using System;
using System.Collections.Generic;

/// <summary>
/// Countdowns on TimerManager, named by a key so that they can be cleared, and time formatting.
/// </summary>
public static class TimerUtil
{
    private static Dictionary<string, int> keyTimers = new Dictionary<string, int>();

    /// <summary>
    /// Seconds as "hh:mm:ss" (hours may pass 24); a negative time shows as 00:00:00.
    /// </summary>
    public static string SecondsToFormatTime(int seconds)
    {
        if (seconds < 0)
            seconds = 0;
        return string.Format("{0:00}:{1:00}:{2:00}", seconds / 3600, seconds / 60 % 60, seconds % 60);
    }

    public static string SecondsToFormatTime(float seconds)
    {
        return SecondsToFormatTime((int)Math.Ceiling(seconds));
    }

    /// <summary>
    /// Runs action once after delay seconds.
    /// </summary>
    public static int SetCountdown(float delay, Action action)
    {
        return TimerManager.instance.Add(delegate { action(); }, delay, 1);
    }

    /// <summary>
    /// Runs action every interval seconds, times times (-1: until cleared). A countdown already
    /// running under key is replaced.
    /// </summary>
    public static void SetCountdownRepeat(int times, float interval, string key, Action action)
    {
        ClearTimer(key);
        int code = 0;
        int left = times < 0 ? int.MaxValue : times;
        code = TimerManager.instance.Add(delegate(int count)
        {
            // Ticks missed in a slow frame are run one by one, unless the action clears its key.
            for (int i = 0; i < count && left > 0; i++)
            {
                int now;
                if (!keyTimers.TryGetValue(key, out now) || now != code)
                    return;
                if (left != int.MaxValue && --left == 0)
                    keyTimers.Remove(key);
                action();
            }
        }, interval, left);
        keyTimers[key] = code;
    }

    public static void ClearTimer(string key)
    {
        int code;
        if (keyTimers.TryGetValue(key, out code))
        {
            keyTimers.Remove(key);
            TimerManager.instance.Remove(code);
        }
    }
}
