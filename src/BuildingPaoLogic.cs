using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The bubbles (pao) over one building, one per BuildingPaoType: each check shows or hides its own
/// bubble, taken from and given back to the pool of Prefabs/Building/BuildingPao.
/// </summary>
public class BuildingPaoLogic
{
    private const string PaoPath = "Prefabs/Building/BuildingPao";

    public BuildingData buildingData;
    private Transform parent;
    private Dictionary<BuildingPaoType, GameObject> paos = new Dictionary<BuildingPaoType, GameObject>();

    public BuildingPaoLogic(Transform parent)
    {
        this.parent = parent;
    }

    public void CheckRank()
    {
        SetPao(BuildingPaoType.Rank, DatabaseManager.BuildingDatabase.isRankPao);
    }

    /// <summary>The job of the building may be finished for free; the result is also returned.</summary>
    public bool CheckFree()
    {
        bool isFree = buildingData.IsFree;
        SetPao(BuildingPaoType.BuildFree, isFree);
        return isFree;
    }

    /// <summary>
    /// A running upgrade that is not free shows whether alliance help may still be asked (1) or was
    /// asked already (2).
    /// </summary>
    public void CheckAllianceHelp(bool isFree)
    {
        bool isJob = !isFree && buildingData.State == eBuildingState.Levelup && DatabaseManager.AllianceDatabase.MyAllianceData != null;
        bool canAsk = DatabaseManager.AllianceDatabase.IsHelp(1, buildingData.ID);
        SetPao(BuildingPaoType.AllianceHelp1, isJob && canAsk);
        SetPao(BuildingPaoType.AllianceHelp2, isJob && !canAsk);
    }

    public void CheckHarvest()
    {
        SetPao(BuildingPaoType.ResHarvest, buildingData.buildingID > 0 && buildingData.IsHarvest);
    }

    public void CheckHospital()
    {
        SetPao(BuildingPaoType.Hospital, DatabaseManager.BuildingDatabase.isHospitalPao);
    }

    public void CheckTraining()
    {
        SetPao(BuildingPaoType.Training, DatabaseManager.BuildingDatabase.isTrainingPao);
    }

    private void SetPao(BuildingPaoType type, bool isShow)
    {
        GameObject pao;
        paos.TryGetValue(type, out pao);
        if (isShow && pao == null)
        {
            pao = PoolManager.Instance.GetAtPool(PaoPath, parent);
            pao.name = type.ToString();
            paos[type] = pao;
        }
        else if (!isShow && pao != null)
        {
            PoolManager.Instance.AddToPool(PaoPath, pao);
            paos.Remove(type);
        }
    }

    public void Dispose()
    {
        foreach (GameObject pao in paos.Values)
        {
            PoolManager.Instance.AddToPool(PaoPath, pao);
        }
        paos.Clear();
        buildingData = null;
        parent = null;
    }
}
