/// <summary>
/// Statistics structure Type
/// </summary>
public enum WarInfoType
{
	/// <summary>
	/// Values are explicit, so keep existing numbers unchanged when adding types.
	/// </summary>
	MonsterCombat=0,  //battle with monsters
	ResourceCollection=1,    //Harvest
	PVPResourceCombat=2,//PVP  Occupy resource point
	PVPPlayerCombat=3,//PVP other player castle
}
