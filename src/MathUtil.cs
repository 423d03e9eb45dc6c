using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Diamond prices and number formats. The quick-buy rates are PlayerExpConfig's for the player's
/// level: goldSpeed, woodSpeed, stoneSpeed and ironSpeed are the units of a resource, and
/// diamondSpeed the seconds, that one diamond buys.
/// </summary>
public static class MathUtil
{
    /// <summary>
    /// Thousands separated, e.g. 1234567 as "1,234,567".
    /// </summary>
    public static string SetDiamondNum(int num)
    {
        return num.ToString("#,0", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Short form for the resource bar: 950, 12.3k, 4.5m; the tenth is cut, never rounded up.
    /// </summary>
    public static string ResourceCountConversion(int num)
    {
        if (Math.Abs(num) < 1000)
            return num.ToString();
        if (Math.Abs(num) < 1000000)
            return string.Format(CultureInfo.InvariantCulture, "{0}k", Math.Truncate(num / 100.0) / 10);
        return string.Format(CultureInfo.InvariantCulture, "{0}m", Math.Truncate(num / 100000.0) / 10);
    }

    /// <summary>
    /// True when the player holds cost diamonds; otherwise offers the diamond store.
    /// </summary>
    public static bool CheckUpDiamond(int cost)
    {
        if (DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency) >= cost)
            return true;
        UIManager.Dialog(LanguageManager.Instance.GetLanguage("WARNING"), LanguageManager.Instance.GetLanguage("DiamondNotEnough"), null,
            () => UIManager.Instance.ShowView<RechargeView>("RechargeView"), true);
        return false;
    }

    public static int QuickResToDiamond(eProperty type, int count)
    {
        if (count <= 0)
            return 0;
        if (type == eProperty.Currency)
            return count;
        PlayerExpConfig cfg = DatabaseManager.PlayerDatabase.GetCurrentPlayExpCfg();
        int rate = 0;
        if (cfg != null)
        {
            switch (type)
            {
                case eProperty.Gold: rate = cfg.goldSpeed; break;
                case eProperty.Wood: rate = cfg.woodSpeed; break;
                case eProperty.Stone: rate = cfg.stoneSpeed; break;
                case eProperty.IronOre: rate = cfg.ironSpeed; break;
            }
        }
        return (int)Math.Ceiling(count / (double)Math.Max(rate, 1));
    }

    /// <summary>
    /// Price of the remainTime seconds left of a job of totalTime seconds: only what is left is paid.
    /// </summary>
    public static int QuickTimeToDiamond(int totalTime, int remainTime)
    {
        if (remainTime <= 0)
            return 0;
        PlayerExpConfig cfg = DatabaseManager.PlayerDatabase.GetCurrentPlayExpCfg();
        int rate = cfg != null ? cfg.diamondSpeed : 0;
        return (int)Math.Ceiling(remainTime / (double)Math.Max(rate, 1));
    }

    /// <summary>
    /// Price of doing a job of time seconds at once, its costs included.
    /// </summary>
    public static int ImmediatelyComplete(int time, Dictionary<eProperty, int> cost)
    {
        int diamond = QuickTimeToDiamond(time, time);
        if (cost != null)
        {
            foreach (var item in cost)
                diamond += QuickResToDiamond(item.Key, item.Value);
        }
        return diamond;
    }

    /// <summary>
    /// Price of researching the level cfg at once: its time and its upgradeCost entries
    /// [kind, property, count].
    /// </summary>
    public static int QuickUpgradeDamond(ArmyConfig cfg)
    {
        Dictionary<eProperty, int> cost = new Dictionary<eProperty, int>();
        if (cfg.upgradeCost != null)
        {
            foreach (List<int> c in cfg.upgradeCost.Values)
            {
                eProperty type = (eProperty)c[1];
                int count;
                cost.TryGetValue(type, out count);
                cost[type] = count + c[2];
            }
        }
        return ImmediatelyComplete(cfg.upgradeTime, cost);
    }

    /// <summary>
    /// Seconds to march from one map cell to another at speed cells an hour.
    /// </summary>
    public static int BattleTime(int x1, int y1, int x2, int y2, float speed)
    {
        double distance = Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
        return (int)Math.Ceiling(distance * 3600 / Math.Max(speed, 1f));
    }
}
