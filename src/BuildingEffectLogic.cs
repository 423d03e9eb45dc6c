using UnityEngine;

/// <summary>
/// The lasting effect on one building: the laboratory glows while a research runs, the watchtower
/// while scout reports are unread.
/// </summary>
public class BuildingEffectLogic
{
    public BuildingData buildingData;
    private Transform parent;
    private ParticleEntity effect;

    public BuildingEffectLogic(Transform parent)
    {
        this.parent = parent;
    }

    public void CheckLaboratory()
    {
        SetEffect("Eft_Laboratory", DatabaseManager.BuildingDatabase.laboratoryTime != null);
    }

    public void CheckOverlook()
    {
        SetEffect("Eft_Overlook", DatabaseManager.TrackPointDatabase.GetPoint(ePointType.Investigation) > 0);
    }

    private void SetEffect(string id, bool isShow)
    {
        if (isShow && effect == null)
        {
            // A negative time keeps the effect until it is removed here.
            effect = ParticleManager.instance.Add("Prefabs/Effect", id, -1f, parent, Vector3.zero, false);
        }
        else if (!isShow && effect != null)
        {
            ParticleManager.instance.Remove(effect);
            effect = null;
        }
    }

    public void Dispose()
    {
        SetEffect(null, false);
        buildingData = null;
        parent = null;
    }
}
