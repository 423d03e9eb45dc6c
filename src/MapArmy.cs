using UnityEngine;

/// <summary>
/// A march on the world map: it walks from its start to its target on its way out (Battle), and back
/// from the target to its start on its way home (Back).
/// </summary>
public class MapArmy : MonoBehaviour
{
    public BattleData battleData;

    public static MapArmy Create(BattleData battleData, Transform parent)
    {
        GameObject obj = GameObject.Instantiate(Resources.Load("Prefabs/Map/MapArmy")) as GameObject;
        obj.name = "Army_" + battleData.startX + "_" + battleData.startY + "-" + battleData.endX + "_" + battleData.endY;
        obj.transform.parent = parent;
        MapArmy army = obj.AddComponent<MapArmy>();
        army.SetData(battleData);
        return army;
    }

    public void SetData(BattleData battleData)
    {
        this.battleData = battleData;
        Update();
    }

    /// <summary>
    /// Share of the way done at a server time: 0 at the start time, 1 at arrival (last).
    /// </summary>
    public static float Progress(BattleData data, float time)
    {
        float all = data.last - data.startTime;
        return all <= 0 ? 1f : Mathf.Clamp01((time - data.startTime) / all);
    }

    void Update()
    {
        if (battleData == null)
        {
            return;
        }
        float t = Progress(battleData, DatabaseManager.SysTimeMS);
        if (battleData.type == BattleState.Battle)
        {
            transform.position = Vector3.Lerp(battleData.startPos, battleData.endPos, t);
        }
        else if (battleData.type == BattleState.Back)
        {
            transform.position = Vector3.Lerp(battleData.endPos, battleData.startPos, t);
        }
    }
}
