/*
 * Builds the button list for a tapped building and answers its presses. SetOperate stores the
 * HomeBuild and its BuildingData, fills the shared list from the building's state and type, and
 * sends it to the building ring with mAction as the callback. mAction later reads the same stored
 * fields, so each press acts on the building from the latest SetOperate. A press opens another
 * view with a notification carrying the building, sends a request through ClientSender or
 * BuildingDatabase, or opens the speed-up item view through ShowSpeedUpItem. Dispose drops the
 * stored building and empties the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The ring of buttons over a tapped building: which buttons it shows (by the building's type and
/// job) and what each one opens or requests.
/// </summary>
public class HomeBuildOperate
{
    private HomeBuild homeBuild;
    private BuildingData buildingData;
    /// <summary>
    /// One list serves every building: SetOperate and Dispose clear it rather than making a new
    /// one.
    /// </summary>
    private List<eBuildSelect> list = new List<eBuildSelect>();

    /// <summary>
    /// A building at work offers cancel and the two speed-ups; an idle one its details, the upgrade
    /// while there is a next level, and the buttons of its type. BuildingView lays out at most five.
    /// </summary>
    public void SetOperate(HomeBuild homeBuild)
    {
        this.homeBuild = homeBuild;
        buildingData = homeBuild.buildingData;
        BuildingDatabase database = DatabaseManager.BuildingDatabase;
        list.Clear();
        // Any state other than Normal means a job is running, so only cancel and the two speed-ups
        // are offered and the type buttons are left out.
        if (buildingData.State != eBuildingState.Normal)
        {
            list.Add(eBuildSelect.Cancel);
            list.Add(eBuildSelect.SpeedUpProp);
            list.Add(eBuildSelect.SpeedUpCurrency);
        }
        else
        {
            list.Add(eBuildSelect.Info);
            // An upgradeTo of zero or less marks the top level, which gets no Upgrade button.
            if (buildingData.config.upgradeTo > 0)
            {
                list.Add(eBuildSelect.Upgrade);
            }
            switch (buildingData.Type)
            {
                case eBuildingType.GoldOre:
                case eBuildingType.Sawmill:
                case eBuildingType.Quarry:
                case eBuildingType.IronOre:
                    list.Add(eBuildSelect.HarvestRes);
                    // Compares the boost end with server time: resLastTime 1000 at SysTime 900
                    // shows Increase, a state only; once SysTime reaches 1000 the paid
                    // IncreaseCurrency button shows instead.
                    list.Add(buildingData.resLastTime > DatabaseManager.SysTime ? eBuildSelect.Increase : eBuildSelect.IncreaseCurrency);
                    break;
                case eBuildingType.Training:
                    list.Add(eBuildSelect.Train);
                    AddAccButtons(database.trainingTime);
                    break;
                case eBuildingType.Laboratory:
                    list.Add(eBuildSelect.Technology);
                    AddAccButtons(database.laboratoryTime);
                    break;
                case eBuildingType.Hospital:
                    list.Add(eBuildSelect.Cure);
                    break;
                case eBuildingType.Wish:
                    list.Add(eBuildSelect.Wish);
                    break;
                case eBuildingType.Castle:
                    list.Add(eBuildSelect.Defence);
                    break;
                case eBuildingType.Arsenal:
                    GuardDatabase guard = DatabaseManager.GuardDatabase;
                    // Below the limit arrows can be bought; at or above it only the full state
                    // shows.
                    list.Add(guard.currentArrowCount < guard.ArrowLimit ? eBuildSelect.AddArrow : eBuildSelect.ArrowFull);
                    break;
            }
        }
        // The method group needs the explicit Action<eBuildSelect> cast to be passed among the
        // object parameters of the notification.
        UIManager.Instance.SendNotification("BuildingSelectInitButtonList", buildingData.Name, list,
            (Action<eBuildSelect>)mAction, homeBuild.transform, buildingData);
    }

    /// <summary>
    /// Only Training and Laboratory call this; the two acceleration buttons appear only when the
    /// given job timer is set.
    /// </summary>
    private void AddAccButtons(BuildTimeData time)
    {
        if (time != null)
        {
            list.Add(eBuildSelect.DiamondAccTrain);
            list.Add(eBuildSelect.ItemAccTrain);
        }
    }

    private void mAction(eBuildSelect type)
    {
        BuildingDatabase database = DatabaseManager.BuildingDatabase;
        ClientSender sender = Client.Instance.ClientSender;
        UIManager ui = UIManager.Instance;
        // Increase (a boost running) and ArrowFull only show a state.
        if (type == eBuildSelect.Increase || type == eBuildSelect.ArrowFull)
        {
            return;
        }
        // Every other press closes the ring before acting.
        ui.HideView<BuildingView>("BuildingView");
        switch (type)
        {
            case eBuildSelect.Info:
                ui.ShowView<BuildingDetailsView>("BuildingDetailsView");
                ui.SendNotification("BuildingSelect", buildingData, homeBuild.gameObject);
                break;
            case eBuildSelect.Upgrade:
                ui.ShowView<BuildingLevelUpView>("BuildingLevelUpView");
                ui.SendNotification("BuildSelect_levelUp", buildingData);
                break;
            case eBuildSelect.Cancel:
                // Cancel is only offered outside Normal, so any state that is neither Construction
                // nor Levelup is cancelled as a demolition.
                BuildRequestCommand cancel = buildingData.State == eBuildingState.Construction ? BuildRequestCommand.CancleBuild
                    : buildingData.State == eBuildingState.Levelup ? BuildRequestCommand.CancleLevelUp : BuildRequestCommand.CancleDestroy;
                sender.BuildReferrenceSend((int)cancel, (int)buildingData.Type, buildingData.ID);
                break;
            case eBuildSelect.SpeedUpCurrency:
                // IsFree chooses the free finish request, otherwise the paid speed-up request.
                if (buildingData.IsFree)
                    database.ReqsBuildFree(buildingData);
                else
                    database.ReqsBuildSpeedRef(buildingData);
                break;
            case eBuildSelect.SpeedUpProp:
                // Passes the job's whole length and its end time; ShowSpeedUpItem turns the end
                // into time left.
                ShowSpeedUpItem(eSpeedUpType.Building, BuildingTimeLogic.JobTime(buildingData), buildingData.lastTime);
                break;
            case eBuildSelect.HarvestRes:
                // Nothing is sent when no resource is stored.
                if (buildingData.ResCurrent > 0)
                    database.ReqsHarvest(buildingData);
                break;
            case eBuildSelect.IncreaseCurrency:
                // The price BuildingView shows on the button, two diamonds a level; acc_type 2 pays
                // with diamonds (1 uses an item).
                if (MathUtil.CheckUpDiamond(buildingData.Level * 2))
                    sender.ResourceAcc(buildingData.ID, 2, null);
                break;
            case eBuildSelect.Train:
                ui.ShowView("TrainSoldierView");
                ui.SendNotification("Soldier_list", buildingData);
                break;
            case eBuildSelect.Cure:
                ui.ShowView("HospitalView");
                ui.SendNotification("Select_CureButton", buildingData);
                break;
            case eBuildSelect.Technology:
                ui.ShowView("TechnologyView");
                break;
            case eBuildSelect.Wish:
                ui.ShowView("WishPoolView");
                break;
            case eBuildSelect.Defence:
                ui.ShowView("CastleDefenceView");
                break;
            case eBuildSelect.AddArrow:
                sender.SendAddArrow();
                break;
            case eBuildSelect.DiamondAccTrain:
                bool isTraining = buildingData.Type == eBuildingType.Training;
                // Only Training and Laboratory add this button, so any other type here is the
                // laboratory and prices its research.
                int price = isTraining ? DatabaseManager.ArmyDatabase.SpeedUpCostDiamond() : DatabaseManager.TechnologyDatabase.SpeedUpCostDiamond();
                if (MathUtil.CheckUpDiamond(price))
                {
                    if (isTraining)
                        sender.AccTrainSoldier(2, null);
                    else
                        sender.TechnologyAccUpgrade(2, null);
                }
                break;
            case eBuildSelect.ItemAccTrain:
                BuildTimeData time = buildingData.Type == eBuildingType.Training ? database.trainingTime : database.laboratoryTime;
                // The timer may be gone by the time of the press; then no view opens.
                if (time != null)
                    ShowSpeedUpItem(buildingData.Type == eBuildingType.Training ? eSpeedUpType.Training : eSpeedUpType.Technology,
                        time.endTime - time.startTime, time.endTime);
                break;
        }
    }

    private void ShowSpeedUpItem(eSpeedUpType type, int allTime, int endTime)
    {
        UIManager.Instance.ShowView<UseSpeedUpItemView>("UseSpeedUpItemView");
        // Time left is endTime minus SysTime, so endTime 1300 at SysTime 1000 sends 300;
        // buildingID, ID and the state as an int go along.
        UIManager.Instance.SendNotification("InitAccData", type, allTime, endTime - DatabaseManager.SysTime,
            buildingData.buildingID, buildingData.ID, (int)buildingData.State);
    }

    public void Dispose()
    {
        // After this, mAction and ShowSpeedUpItem have no building until SetOperate runs again.
        homeBuild = null;
        buildingData = null;
        list.Clear();
    }
}
