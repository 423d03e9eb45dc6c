/// <summary>
/// The buttons of BuildingView's ring over a tapped building; HomeBuildOperate picks them and
/// runs what each one does.
/// </summary>
public enum eBuildSelect
{
    Cancel,
    Info,
    Upgrade,
    SpeedUpProp,
    SpeedUpCurrency,
    HarvestRes,
    Increase,
    IncreaseCurrency,
    Cure,
    Technology,
    Train,
    DiamondAccTrain,
    ItemAccTrain,
    Wish,
    Defence,
    AddArrow,
    ArrowFull,
}
