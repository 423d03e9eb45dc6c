/*
 * Enums for object kind flags, UI layers, and jump targets such as buildings, building grids or
 * map positions.
 */
using UnityEngine;


public enum ObjAmbig
{
    None    = 0,
    U3dObj  = 1,
    NetObj  = 2,
    /// <summary>
    /// All is U3dObj | NetObj, that is 1 | 2.
    /// </summary>
    All     = 3,
}
public enum UILayer
{
    Scene,      
    Default,
    Secondary,
    Pupop,
    Guide,
    TipAndWraning,   
}

#region vo

public enum JumpType
{
	Building,
	BuildingGrid,
	MapPos
}
#endregion
