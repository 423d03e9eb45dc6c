/*
 * Serializable config row with id, name, icon and storage maximum, tagged with its table name.
 */
using System;

[Serializable]
public class PropertyConfig : Config
{
    public int id;
    public int name;
	public int icon;
    public int storageMax;
    public PropertyConfig()
	{
		tableName = "PropertyConfig";
	}
}
