/// <summary>
/// What a speed-up item view is speeding up; given by the opener of UseSpeedUpItemView.
/// </summary>
public enum eSpeedUpType
{
    Building,
    Training,
    Technology,
}
