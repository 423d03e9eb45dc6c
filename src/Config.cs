/*
 * Table row types based on Config: each constructor sets tableName to its own class name, and the
 * public fields hold one row's values.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class AllianceFlagConfig : Config
{
	public int id;
	public int price;
	public int icon;
	
	
	public AllianceFlagConfig()
	{
		tableName = "AllianceFlagConfig";
	}
}

public class BuildingAmountConfig : Config
{
	public int id;
	public Dictionary <string, int> buildNum;

	
	public BuildingAmountConfig()
	{
		tableName = "BuildingAmountConfig";
	}
}
