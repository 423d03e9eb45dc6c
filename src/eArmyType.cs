/// <summary>
/// ArmyConfig.armyType, also the soldier ids of the server. Kept apart from eBuildingType values,
/// since TaskView looks a main task's buildingType up as both (TaskView.cs:316-320).
/// </summary>
public enum eArmyType
{
    None = 0,
    Warrior = 21,
    Knight = 22,
    Magician = 23,
    EvilArcher = 24,
    FaerieDragon = 25,
    SiegeBeast = 26,
    ChariotFire = 27,
}
