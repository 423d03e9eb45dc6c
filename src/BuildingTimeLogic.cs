using UnityEngine;

/// <summary>
/// The time bar over one building: the building's own job (build, upgrade, demolish) first, else
/// the hospital's, laboratory's or training's BuildTimeData, whose callBack runs when it ends.
/// </summary>
public class BuildingTimeLogic
{
    private const string BarPath = "Prefabs/Building/BuildingTimeBar";

    public BuildingData buildingData;
    private Transform parent;
    private GameObject timeBar;
    // The bar's widgets, found once each time a bar is taken from the pool.
    private UISlider barSlider;
    private UILabel barTimeLab;
    private UISprite barIconSpr;
    private bool isBuildTime;

    public BuildingTimeLogic(Transform parent)
    {
        this.parent = parent;
    }

    /// <summary>
    /// A job lasts the config's time, the next level's for an upgrade and half of it for a
    /// demolition (as BuildingDatabase.GetThisBuildNeedDiamond prices it).
    /// </summary>
    public static int JobTime(BuildingData building)
    {
        BuildingConfig config = building.config;
        if (building.State == eBuildingState.Levelup)
        {
            config = DatabaseManager.BuildingDatabase.GetBuildingConfig(config.upgradeTo) ?? config;
        }
        return building.State == eBuildingState.Destroy ? config.time / 2 : config.time;
    }

    public void CheckBuilding()
    {
        if (buildingData.State != eBuildingState.Normal)
        {
            Show(buildingData.lastTime - JobTime(buildingData), buildingData.lastTime, "Icon_TiSu");
            isBuildTime = true;
        }
        else if (isBuildTime)
        {
            Hide();
        }
    }

    public void CheckHospital()
    {
        CheckTime(DatabaseManager.BuildingDatabase.hospitalTime);
    }

    public void CheckLaboratory()
    {
        CheckTime(DatabaseManager.BuildingDatabase.laboratoryTime);
    }

    public void CheckTraining()
    {
        CheckTime(DatabaseManager.BuildingDatabase.trainingTime);
    }

    private void CheckTime(BuildTimeData data)
    {
        if (isBuildTime)
        {
            return;
        }
        if (data == null)
        {
            Hide();
        }
        else if (DatabaseManager.SysTime >= data.endTime)
        {
            Hide();
            if (data.callBack != null)
            {
                data.callBack();
            }
        }
        else
        {
            Show(data.startTime, data.endTime, data.icon);
        }
    }

    private void Show(int startTime, int endTime, string icon)
    {
        if (timeBar == null)
        {
            timeBar = PoolManager.Instance.GetAtPool(BarPath, parent);
            Transform t = timeBar.transform;
            barSlider = t.FindChild("Slider").GetComponent<UISlider>();
            barTimeLab = t.FindChild("Lbl_Time").GetComponent<UILabel>();
            barIconSpr = t.FindChild("Spr_Icon").GetComponent<UISprite>();
        }
        int allTime = Mathf.Max(endTime - startTime, 1);
        int lastTime = Mathf.Max(endTime - DatabaseManager.SysTime, 0);
        barSlider.value = 1 - (float)lastTime / allTime;
        barTimeLab.text = TimerUtil.SecondsToFormatTime(lastTime);
        barIconSpr.spriteName = icon;
    }

    private void Hide()
    {
        isBuildTime = false;
        if (timeBar != null)
        {
            PoolManager.Instance.AddToPool(BarPath, timeBar);
            timeBar = null;
        }
    }

    public void Dispose()
    {
        Hide();
        buildingData = null;
        parent = null;
    }
}
