/// <summary>
/// What a group of troops is doing.
/// </summary>
public enum eArmyState
{
    Idle,
    Training,
    Cure,
}
