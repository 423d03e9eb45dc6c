using Dragon;

/// <summary>
/// The city's arrows (bolts of the arsenal): how many are stored and how many fit.
/// </summary>
public class GuardDatabase
{
    public int currentArrowCount;
    public int ArrowLimit;

    /// From the login reply and the troop return push; a missing status leaves the counts.
    public void SetFullArrow(BoltStatus status)
    {
        if (status != null)
        {
            SetFullArrow(status.current, status.limit);
        }
    }

    public void SetFullArrow(int current, int limit)
    {
        currentArrowCount = current;
        ArrowLimit = limit;
    }

    /// <summary>
    /// Gold to fill the arrows up: the missing arrows times the gold cost of one arrow, which is
    /// the train cost of the current arrow type (ChariotFire), e.g. 40 missing at 5 gold = 200.
    /// </summary>
    public int AddArrowCostGold()
    {
        int lack = ArrowLimit - currentArrowCount;
        ArmyConfig cfg = DatabaseManager.ArmyDatabase.GetArmyCfgByType(eArmyType.ChariotFire);
        if (lack <= 0 || cfg == null || cfg.trainCost == null || !cfg.trainCost.ContainsKey("1"))
        {
            return 0;
        }
        return lack * cfg.trainCost["1"][2];
    }
}
