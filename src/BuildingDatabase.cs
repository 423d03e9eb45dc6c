/*
 * Keeps the client-side model of a city's buildings, keyed by area ID, and fills it from server
 * data: area lists, build queue timers, resource fields and wall defence status. The constructor
 * loads the grid, building and amount configs, then builds a per-type lookup and two grid
 * orderings from game parameters. Request methods (ReqsBuildRef, ReqsBuildFree, ReqsBuildSpeedRef,
 * ReqsHarvest) either send a build command or open a view instead. Reply handlers (BuildRef,
 * BuildComplete, ResourceDraw) update the same BuildingData objects and broadcast UI messages.
 * Server times arrive as remaining seconds and are stored as absolute times by adding
 * DatabaseManager.SysTime.
 */
using System;
using System.Collections.Generic;
using Dragon;
using UnityEngine;

public class BuildingDatabase
{
    /// <summary>
    /// Grid config by ID; GetGridConfig reads its gridType and falls back to Other when the ID is
    /// unknown.
    /// </summary>
    private Dictionary<int, GridConfig> gridDic;
    private Dictionary<int, BuildingConfig> configDic;
    /// <summary>
    /// One starting config per building type, filled only by InitBuildingTypeConfig from the
    /// "initBuildFirst" parameter.
    /// </summary>
    private Dictionary<eBuildingType, BuildingConfig> typeConfigDic;
    /// <summary>
    /// Keyed by castle building ID; each entry's buildNum maps a building type, as a string, to how
    /// many of that type the castle allows.
    /// </summary>
    private Dictionary<int, BuildingAmountConfig> amountDic;

    /// <summary>
    /// Area ID to building; an area whose buildingID is 0 stays in the map as an empty plot.
    /// </summary>
    private Dictionary<int, BuildingData> buildingDic;
    private List<eBuildingType> initCityBuildList;
    private List<eBuildingType> initResBuildList;

    /// <summary>
    /// First Castle found by SetBuildings; GetCastleBuildingCount returns 0 while this is null.
    /// </summary>
    private BuildingData castleBuilding;
    /// <summary>
    /// Holds at most one queued job; while it is non-null, IsLevelUp refuses and ReqsBuildRef turns
    /// new build, level-up and destroy requests into a speed-up prompt.
    /// </summary>
    public UpdateBuilding buildQueue;
    public BuildTimeData buildingTime;
    public BuildTimeData hospitalTime;
    public BuildTimeData laboratoryTime;
    public BuildTimeData trainingTime;
    public bool isHospitalPao = false;
    public BuildingCallBack hospitalCallBack;
    public bool isLaboratoryPao = false;
    public bool isTrainingPao = false;
    public BuildingCallBack trainingCallBack;
    public bool isRankPao = false;
    //城墙防御数据
    public WallStatus castleDefenceData;
    //当前操作的建筑Id
    public int operateBuildID = 0;
    /// <summary>
    /// The order matters: configDic must be loaded, and the type dictionary and lists created,
    /// before InitBuildingTypeConfig fills them.
    /// </summary>
    public BuildingDatabase()
    {
        gridDic = ConfigManager.Instance.GetConfigs<GridConfig>();
        configDic = ConfigManager.Instance.GetConfigs<BuildingConfig>();
        amountDic = ConfigManager.Instance.GetConfigs<BuildingAmountConfig>();
        
        typeConfigDic = new Dictionary<eBuildingType, BuildingConfig>();
        buildingDic = new Dictionary<int, BuildingData>();
        initCityBuildList = new List<eBuildingType>();
        initResBuildList = new List<eBuildingType>();
        // Only buildingTime is created here; the hospital, laboratory and training timers start as
        // null.
        buildingTime = new BuildTimeData();
        InitBuildingTypeConfig();
    }

    /// <summary>
    /// Existing areas are updated in place by SetBuilding, so references held elsewhere stay valid.
    /// InitOtherBuilding runs even when areas is null.
    /// </summary>
    public void SetBuildings(List<CityArea> areas)
    {
        if (areas != null)
        {
            for (int i = 0, len = areas.Count; i < len; i++)
            {
                SetBuilding(areas[i].areaID, areas[i].buildingID);
            }
            // Takes the first Castle in dictionary enumeration order; castleBuilding keeps its old
            // value when none is found.
            List<BuildingData> castleList = this.GetBuildings(eBuildingType.Castle);
            if (castleList.Count > 0)
            {
                castleBuilding = castleList[0];
            }
        }
        InitOtherBuilding();
    }
    /// <summary>
    /// Turns the queue's remaining time into an absolute end time and copies it, with the queue
    /// type cast to a state, onto the building; a null queue or a non-positive time resets the
    /// building to Normal.
    /// </summary>
    public void SetBuildInfo(BuildingData buildingData, UpdateBuilding buildQueue) {
        if (buildQueue != null)
        {
            this.buildQueue = buildQueue;
            if (buildQueue.lastTime > 0)
            {
                // This changes the passed queue object itself. For example, lastTime 120 with
                // SysTime 1000 becomes 1120 on both the queue and the building.
                buildQueue.lastTime += DatabaseManager.SysTime;
                buildingData.lastTime = buildQueue.lastTime;
                buildingData.State = (eBuildingState)buildQueue.type;
            }
            else
            {
                buildingData.lastTime = 0;
                buildingData.State = eBuildingState.Normal;
            }
        }
        else {
            this.buildQueue = null;
            buildingData.lastTime = 0;
            buildingData.State = eBuildingState.Normal;
        }
    }
    public void SetResources(List<ResourceInfo> resources)
    {
        for (int i = 0, len = resources.Count; i < len; i++)
        {
            SetResource(resources[i]);
        }
    }

    /// <summary>
    /// Copies the current amount and limit onto the area's building and stores resLastTime as an
    /// absolute time, or 0 when the server sends no remaining time.
    /// </summary>
    public void SetResource(ResourceInfo info)
    {
        var bData = GetBuilding(info.areaID);
        bData.ResCurrent = info.current;
        bData.resLimit = info.limit;
        if (info.last_time > 0)
        {
            bData.resLastTime = DatabaseManager.SysTime + info.last_time;
        }
        else {
            bData.resLastTime = 0;
        }
    }

    public void ReqsHarvest(BuildingData buildingData) {
        Client.Instance.ClientSender.ResourceDraw(buildingData.ID);
    }

    /// <summary>
    /// value comes from the last finance entry whose type is gold, wood, stone or iron ore. proType
    /// is left as the type of the last entry in the list. The harvest message is sent only when
    /// value is positive.
    /// </summary>
    public void ResourceDraw(ResourceInfo info, List<FinanceInfo> finance) {
        SetResource(info);
        int value = 0;
        eProperty proType = eProperty.Gold;
        for (int i = 0, len = finance.Count; i < len; i++)
        {
            proType = (eProperty)finance[i].type;
            if (proType == eProperty.Gold || proType == eProperty.Wood || proType == eProperty.Stone || proType == eProperty.IronOre) {
                value = finance[i].value;
            }
        }
        if (value > 0)
        {
            Message.instance.Send(MessageTypeClient.BuildingHarvest, 
            info.areaID,value,info.limit,proType);
        }
    }

    public void ResourceAcc(ResourceInfo info) {
        SetResource(info);
    }

    /// <summary>
    /// Creates the area entry on first use and otherwise reuses the same object. Passing buildingId
    /// 0 keeps the area as an empty plot rather than removing it.
    /// </summary>
    public BuildingData SetBuilding(int areaId, int buildingId)
    {
        BuildingData bData;
        if (!buildingDic.TryGetValue(areaId, out bData))
        {
            bData = new BuildingData(areaId, buildingId);
            buildingDic.Add(areaId, bData);
        }
        bData.SetBuilding(buildingId);
        return bData;
    }

    public BuildingData GetBuilding(int areaId)
    {
        BuildingData data = null;
        buildingDic.TryGetValue(areaId, out data);
        return data;
    }

    /// <summary>
    /// Returns the first built match in enumeration order, or null when the type has no built area.
    /// </summary>
    public BuildingData GetBuilding(eBuildingType type) {
        BuildingData data;
        foreach (var item in buildingDic.Values)
        {
            data = item;
            if (data.buildingID > 0 &&  data.Type == type) {
                return data;
            }
        }
        return null;
    }
    public List<BuildingData> GetBuildings()
    {
        List<BuildingData> list = new List<BuildingData>();
        foreach (var d in buildingDic)
        {
            if (d.Value.buildingID > 0)
            {
                list.Add(d.Value);
            }
        }
        return list;
    }

    public List<BuildingData> GetBuildings(eBuildingType type)
    {
        List<BuildingData> list = new List<BuildingData>();
        foreach (var d in buildingDic)
        {
            if (d.Value.buildingID > 0 && d.Value.Type == type)
            {
                list.Add(d.Value);
            }
        }
        return list;
    }

    /// <summary>
    /// Unlike the other lookups, this does not skip areas whose buildingID is 0, so empty plots of
    /// the grid are included.
    /// </summary>
    public List<BuildingData> GetBuildings(eBuildingGrid grid)
    {
        List<BuildingData> list = new List<BuildingData>();
        foreach (var d in buildingDic)
        {
            if (d.Value.Grid == grid)
            {
                list.Add(d.Value);
            }
        }
        return list;
    }

    public bool HasBuilding(eBuildingType type) {
        BuildingData data;
        foreach (var item in buildingDic.Values)
        {
            data = item;
            if (data.buildingID > 0 && data.Type == type)
            {
                return true;
            }
        }
        return false;
    }

    public bool HasBuilding(int areaId) {
        BuildingData data;
        return buildingDic.TryGetValue(areaId, out data) && data.buildingID > 0;
    }

    /// <summary>
    /// Scans every area, built or not, and keeps the highest Level of the type; on a tie the one
    /// seen first wins. It returns null when no area has the type.
    /// </summary>
    public BuildingData GetSuperLevelBuilding(eBuildingType type) {
        BuildingData bData = null;
        foreach (var data in buildingDic)
        {
            if (data.Value.Type == type)
            {
                if (bData == null)
                {
                    bData = data.Value;
                }
                else {
                    if (bData.Level < data.Value.Level) {
                        bData = data.Value;
                    }
                }
            }
        }
        return bData;
    }

    public List<BuildingData> GetMoveBuildings() {
        List<BuildingData> move = new List<BuildingData>();
        foreach (var data in buildingDic)
        {
            if (data.Value.IsMove) {
                move.Add(data.Value);
            }
        }
        return move;

    }

    /// <summary>
    /// The type must have a positive allowance at the current castle level. Each condition entry, a
    /// type ID as a string mapped to a minimum level, must then be met by the highest-level
    /// building of that type. For example, {"3": 5} fails unless some type-3 building is level 5 or
    /// higher.
    /// </summary>
    public bool IsBuildCondition(BuildingConfig config) {
        if (GetCastleBuildingCount(config.buildingType) <= 0) {
            return false;
        }
        if (config.condition != null)
        {
            foreach (var c in config.condition)
            {
                // int.Parse throws if a condition key is not numeric.
                BuildingData bData = GetSuperLevelBuilding((eBuildingType)int.Parse(c.Key));
                if (bData == null || bData.Level < c.Value)
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Checks in order: a valid building, no queued job, a next config via upgradeTo, enough
    /// resources for it, and its conditions. Any failed step returns false.
    /// </summary>
    public bool IsLevelUp(BuildingData building) {
        if (building != null && building.ID > 0)
        {
            if (buildQueue != null)
            {
                return false;
            }
            BuildingConfig next = GetBuildingConfig(building.config.upgradeTo);
            if (next != null)
            {
                if (IsBuildExpend(next))
                {
                    return IsBuildCondition(next);
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Handles the server's reply to a build command. Level-up and cancel-level-up reuse the
    /// existing area; every other command creates or updates the area with data.bid first.
    /// </summary>
    public void BuildRef(BuildingRes data) {
        BuildRequestCommand type = (BuildRequestCommand)(data.option);
        BuildingData bData;
        if (type == BuildRequestCommand.LevelUp || type == BuildRequestCommand.CancleLevelUp)
        {
            bData = GetBuilding(data.areaID);
        }
        else {
            bData = SetBuilding(data.areaID, data.bid);
        }
        // Immediate commands skip the queue update, so the building's state and end time are not
        // taken from data.free for them.
        if (type != BuildRequestCommand.LevelUpImmediate && type != BuildRequestCommand.BuildImmediate) {
            SetBuildInfo(bData, data.free);
        }
        //更新魔法门防御值
        if (type == BuildRequestCommand.LevelUpImmediate || type == BuildRequestCommand.LevelUpSpeed)
        {
            // Runs before the switch so that castle wall defence reflects the new level before any
            // UI reacts.
            AddWallValue(bData);
        }
        if (data.resource != null)
        {
            if (data.add != null)
            {
                // With gained finance, ResourceDraw also stores the resource fields and may raise
                // the harvest message; otherwise only the fields are stored.
                ResourceDraw(data.resource,data.add.finance);
            }
            else {
                SetResource(data.resource);
            }
        }
        switch (type)
        {
            case BuildRequestCommand.Build:
                Message.instance.Send(MessageTypeClient.SetHero, bData);//刷新编队界面英雄小头像显示正在运送的状态
                Message.instance.Send(MessageTypeClient.BuildNumber);
                break;
            case BuildRequestCommand.BuildImmediate://立即建造
                BuildingLevelUpdate(bData);//建筑升级效果
                Message.instance.Send(MessageTypeClient.SetHero, bData);//刷新编队界面英雄小头像显示正在运送的状态
                Message.instance.Send(MessageTypeClient.RefreshZOrder, bData.ID);
                BuildingCompleteTip(eBuildingState.Construction,bData);
                UIManager.Instance.ShowView<BuildingLevelUpView>("BuildingLevelUpView");
                UIManager.Instance.SendNotification("BuildSelect_levelUp", bData);
                break;
            case BuildRequestCommand.BuildSpeed:
                BuildingLevelUpdate(bData);//建筑升级效果
                Message.instance.Send(MessageTypeClient.SetHero, bData);//刷新编队界面英雄小头像显示正在运送的状态
                Message.instance.Send(MessageTypeClient.RefreshZOrder, bData.ID);
                BuildingCompleteTip(eBuildingState.Construction, bData);
                break;
            case BuildRequestCommand.BuildItem:
                BuildingCompleteTip(eBuildingState.Construction, bData);
                break;
            case BuildRequestCommand.LevelUp:
                Message.instance.Send(MessageTypeClient.SetHero, bData);//刷新编队界面英雄小头像显示正在运送的状态
                Message.instance.Send(MessageTypeClient.BuildingLevelUp);
                Message.instance.Send(MsgCMD.RefreshLevelUpView, bData);//刷新升级界面
                BuildStartCountDown(bData);
                break;
            case BuildRequestCommand.LevelUpImmediate://立即升级
                BuildingLevelUpdate(bData);//建筑升级效果
                Message.instance.Send(MessageTypeClient.SetHero, bData);//刷新编队界面英雄小头像显示正在运送的状态
                Message.instance.Send(MessageTypeClient.RefreshCityBackground, bData);
                Message.instance.Send(MessageTypeClient.RefreshZOrder, bData.ID);
                Message.instance.Send(MsgCMD.RefreshLevelUpView, bData);//刷新升级界面
                BuildingCompleteTip(eBuildingState.Levelup, bData);
                break;
            case BuildRequestCommand.LevelUpSpeed:
                DatabaseManager.AllianceDatabase.RemoveHelp(1, bData.ID);
                BuildingLevelUpdate(bData);//建筑升级效果
                Message.instance.Send(MessageTypeClient.SetHero, bData);//刷新编队界面英雄小头像显示正在运送的状态
                Message.instance.Send(MessageTypeClient.RefreshZOrder, bData.ID);
                BuildingCompleteTip(eBuildingState.Levelup, bData);
                break;
            case BuildRequestCommand.LevelUpItem:
                BuildingCompleteTip(eBuildingState.Levelup, bData);
                break;
            case BuildRequestCommand.Destroy:
                BuildingLevelUpdate(bData);//建筑升级效果
                Message.instance.Send(MessageTypeClient.SetHero, bData);//刷新编队界面英雄小头像显示正在运送的状态
                Message.instance.Send(MessageTypeClient.BuildingLevelUp);
                break;
            case BuildRequestCommand.DestroySpeed:
                BuildingLevelUpdate(bData);//建筑升级效果
                BuildingCompleteTip(eBuildingState.Destroy, bData);
                // bData is the same object SetBuilding clears, so bData.ID is still the area ID
                // for the message that follows.
                SetBuilding(data.areaID, 0);
                Message.instance.Send(MessageTypeClient.CompleteBuilding, bData.ID);
                break;
            case BuildRequestCommand.DestroyItem:
                BuildingCompleteTip(eBuildingState.Destroy, bData);
                break;
            case BuildRequestCommand.CancleBuild:
                SetBuilding(data.areaID, 0);
                Message.instance.Send(MessageTypeClient.CompleteBuilding, bData.ID);
                break;
            case BuildRequestCommand.CancleLevelUp:
                DatabaseManager.AllianceDatabase.RemoveHelp(1, bData.ID);
                Message.instance.Send(MessageTypeClient.SetHero, bData);//刷新编队界面英雄小头像显示正在运送的状态
                break;
            case BuildRequestCommand.CancleDestroy:
                Message.instance.Send(MessageTypeClient.SetHero, bData);//刷新编队界面英雄小头像显示正在运送的状态
                break;
        }
    }

    /// <summary>
    /// Server push when a queued job finishes. oper 1, 2 and 3 pick the construction, level-up and
    /// destroy paths, going by the tips each shows. The state is reset to Normal before branching,
    /// and the queue is cleared on every path, even when the area is unknown.
    /// </summary>
    public void BuildComplete(CopmleteBuildPush data) {
        // Closes the speed-up and building views only when the finished area is the one the player
        // is working on.
        if (data.areaID == operateBuildID) {
            UIManager.Instance.HideView("SpeedUpTipView");
            UIManager.Instance.HideView("BuildingView");
            
        }
        if (data.resource != null) {
            SetResource(data.resource);
        }
        BuildingData bData = GetBuilding(data.areaID);
        if (bData != null)
        {
            bData.State = eBuildingState.Normal;
            if (data.oper == 1)
            {
                Message.instance.Send(MessageTypeClient.SetHero, bData);
                Message.instance.Send(MessageTypeClient.RefreshZOrder, bData.ID);
                BuildingCompleteTip(eBuildingState.Construction, bData);
            }
            else if(data.oper == 2){
                DatabaseManager.AllianceDatabase.RemoveHelp(1, bData.ID);
                // The new config ID must be set before AddWallValue, which reads the previous
                // config as buildingID - 1.
                bData.SetBuilding(data.bid);
                Message.instance.Send(MessageTypeClient.SetHero, bData);
                Message.instance.Send(MessageTypeClient.RefreshZOrder, bData.ID);
                BuildingCompleteTip(eBuildingState.Levelup, bData);
                //增加魔法门防御值（通过升级）
                AddWallValue(bData);
            }
            else if (data.oper == 3)
            {
                bData.SetBuilding(0);
                Message.instance.Send(MessageTypeClient.CompleteBuilding, data.areaID);
                BuildingCompleteTip(eBuildingState.Destroy, bData);
            }
            BuildingLevelUpdate(bData);
        }
        buildQueue = null;
    }
    /// <summary>
    /// States other than Construction, Levelup and Destroy show no alert.
    /// </summary>
    private void BuildingCompleteTip(eBuildingState type,BuildingData buildingData) {
        switch (type)
        {
            case eBuildingState.Construction:
                UIManager.AlertView(string.Format(LanguageManager.Instance.GetLanguage("ConstructionComplete"), buildingData.Name));
                break;
            case eBuildingState.Levelup:
                UIManager.AlertView(string.Format(LanguageManager.Instance.GetLanguage("LevelComplete"), buildingData.Name));
                break;
            case eBuildingState.Destroy:
                UIManager.AlertView(string.Format(LanguageManager.Instance.GetLanguage("DestoryComplete"), buildingData.Name));
                break;
        }
    }

    /// <summary>
    /// While a job is queued, build, level-up and destroy requests send nothing and open the
    /// speed-up prompt for the queued building. Build and level-up also open the purchase view when
    /// resources run short. Only when neither applies is the command sent.
    /// </summary>
    public void ReqsBuildRef(BuildRequestCommand type, int areaId, BuildingConfig config) {
        List<Item> propertys = null;
        Item propItem = null;
        if ((type == BuildRequestCommand.Build || type == BuildRequestCommand.LevelUp ||
            type == BuildRequestCommand.Destroy) 
            && buildQueue != null) {
            // Looks the building up through the global DatabaseManager instance, not through this
            // object.
            BuildingData bData = DatabaseManager.BuildingDatabase.GetBuilding(buildQueue.areaID);
            if (bData != null)
            {
                this.ReqsBuildSpeedRef(bData);
            }
            return;
        }
        if (type == BuildRequestCommand.Build || type == BuildRequestCommand.LevelUp) {
            GetBuildExpend(config, out propertys, out propItem);
            if (propertys.Count > 0 || propItem != null)
            {
                UIManager.Instance.ShowView<BuyLackPropertyView>("BuyLackPropertyView");
                UIManager.Instance.SendNotification("buy_lack_buildref", type, areaId, config, propertys, propItem);
                return;
            }
        }
        Client.Instance.ClientSender.BuildReferrenceSend((int)type, config.buildingType, areaId);
    }

    /// <summary>
    /// Maps the building's current job to its speed-up command and sends it straight away, with no
    /// prompt; a Normal building sends nothing.
    /// </summary>
    public void ReqsBuildFree(BuildingData buildingData) {
        BuildRequestCommand type;
        if (buildingData.State == eBuildingState.Construction)
        {
            type = BuildRequestCommand.BuildSpeed;
        }
        else if (buildingData.State == eBuildingState.Levelup)
        {
            type = BuildRequestCommand.LevelUpSpeed;
        }
        else if (buildingData.State == eBuildingState.Destroy)
        {
            type = BuildRequestCommand.DestroySpeed;
        }
        else {
            return;
        }
        Client.Instance.ClientSender.BuildReferrenceSend((int)type, 
        (int)buildingData.Type, buildingData.ID);
    }

    /// <summary>
    /// The send is wrapped in an action that SpeedUpTipView receives, so the command goes out only
    /// if the view invokes it. For any other state, msgStr stays empty and requestType stays None.
    /// </summary>
    public void ReqsBuildSpeedRef(BuildingData buildingData) {
        string msgStr = string.Empty;
        BuildRequestCommand requestType = BuildRequestCommand.None;
        if (buildingData.State == eBuildingState.Construction)
        {
            msgStr = string.Format(LanguageManager.Instance.GetLanguage("SpeedUpBuildComplete"), buildingData.Name);
            requestType = BuildRequestCommand.BuildSpeed;
        }
        else if (buildingData.State == eBuildingState.Levelup)
        {
            msgStr = string.Format(LanguageManager.Instance.GetLanguage("SpeedUpLevelUpComplete"), buildingData.Name);
            requestType = BuildRequestCommand.LevelUpSpeed;
        }
        else if (buildingData.State == eBuildingState.Destroy)
        {
            msgStr = string.Format(LanguageManager.Instance.GetLanguage("SpeedUpDestroyComplete"), buildingData.Name);
            requestType = BuildRequestCommand.DestroySpeed;
        }
        int costDiamond = GetThisBuildNeedDiamond(buildingData);
        System.Action action = () =>
        {
            Client.Instance.ClientSender.BuildReferrenceSend((int)requestType, 
            (int)buildingData.Type, buildingData.ID);
        };
        this.SpeedUpTip(msgStr, costDiamond, action, buildingData.IsFree);
    }

    void SpeedUpTip(string msgStr, int costDiamond, System.Action action, bool isFree) {
        UIManager.Instance.ShowView<SpeedUpTipView>("SpeedUpTipView");
        Message.instance.Send(MessageTypeClient.SpeedUpTip, msgStr, costDiamond, action,isFree);
    }

    /// <summary>
    /// Expense entries are keyed "1" to "Count" as strings, each holding [type, ID, amount]. Only
    /// type 1, a player property, is checked; the method fails as soon as one property is below its
    /// amount. Keys outside that range are never read.
    /// </summary>
    private bool IsBuildExpend(BuildingConfig config)
    {
        if (config.buildingExpend != null) {
            Player player = DatabaseManager.PlayerDatabase.Player;
            for (int i = 1, len = config.buildingExpend.Count; i <= len; i++)
            {
                List<int> expend;
                if (config.buildingExpend.TryGetValue(i.ToString(), out expend))
                {
                    int type = expend[0];
                    int value = expend[1];
                    int count = expend[2];
                    if (type == 1)
                    {
                        if (player.GetPropertyValue((eProperty)value) < count)
                        {
                            return false;
                        }
                    }
                    else if (type == 2)
                    {
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Uses the same key scheme as IsBuildExpend but collects every shortfall rather than stopping
    /// at the first. For example, a need of 500 with 320 held adds an Item with item_num 180.
    /// </summary>
    private void GetBuildExpend(BuildingConfig config,
    out List<Item> propertys,out Item propItem) {
        propertys = new List<Item>();
        propItem = null;
        if (config.buildingExpend != null)
        {
            Player player = DatabaseManager.PlayerDatabase.Player;
            for (int i = 1, len = config.buildingExpend.Count; i <= len; i++)
            {
                List<int> expend;
                if (config.buildingExpend.TryGetValue(i.ToString(), out expend))
                {
                    int type = expend[0];
                    int value = expend[1];
                    int count = expend[2];
                    if (type == 1)
                    {
                        if (player.GetPropertyValue((eProperty)value) < count)
                        {
                            Item item = new Item();
                            item.item_id = value;
                            item.item_num = count - player.GetPropertyValue((eProperty)value);
                            propertys.Add(item);
                        }
                    }
                    else if (type == 2)
                    {
                    }
                }
            }
        }
    }

    /// <summary>
    /// A finished Training or Laboratory change can unlock technology, so the check is rerun;
    /// Castle changes trigger the DoomsDayClock message.
    /// </summary>
    private void BuildingLevelUpdate(BuildingData building) {
        if (building.Type == eBuildingType.Training ||
            building.Type == eBuildingType.Laboratory) {
            DatabaseManager.TechnologyDatabase.CheckUnlockTech();
        }
        if (building.Type == eBuildingType.Castle) {
            Message.instance.Send(MessageTypeClient.DoomsDayClock);
        }
    }
    /// <summary>
    /// Called when a level-up starts; for the Hospital it drops the stored hospital timer.
    /// </summary>
    private void BuildStartCountDown(BuildingData building) {
        if (building.Type == eBuildingType.Hospital) {
            hospitalTime = null;
        }
    }
    #region Dictionary
    public eBuildingGrid GetGridConfig(int id)
    {
        GridConfig config;
        if (gridDic.TryGetValue(id, out config))
        {
            return (eBuildingGrid)config.gridType;
        }
        return eBuildingGrid.Other;
    }

    public BuildingConfig GetBuildingConfig(int id)
    {
        BuildingConfig config = null;
        configDic.TryGetValue(id, out config);
        return config;
    }
    /// <summary>
    /// Only resolves the starting configs loaded from "initBuildFirst", not any config for the
    /// type.
    /// </summary>
    public BuildingConfig GetBuildingConfig(eBuildingType type)
    {
        BuildingConfig config = null;
        typeConfigDic.TryGetValue(type, out config);
        return config;
    }

    /// <summary>
    /// Fea uses the city order and Res the resource order, so the list follows those parameters.
    /// Types with no starting config are skipped, and any other grid returns an empty list.
    /// </summary>
    public List<BuildingConfig> GetBuildingConfigs(eBuildingGrid grid)
    {
        BuildingConfig config = null;
        List<BuildingConfig> list = new List<BuildingConfig>();
        switch (grid)
        {
            case eBuildingGrid.Fea:
                for (int i = 0; i < this.initCityBuildList.Count; i++)
                {
                    if (typeConfigDic.TryGetValue(initCityBuildList[i], out config))
                    {
                        list.Add(config);
                    }
                }
                break;
            case eBuildingGrid.Res:
                for (int i = 0; i < this.initResBuildList.Count; i++)
                {
                    if (typeConfigDic.TryGetValue(initResBuildList[i], out config))
                    {
                        list.Add(config);
                    }
                }
                break;
            
        }
        return list;
    }
    /// <summary>
    /// 根据城市建筑数量获取建筑数量
    /// </summary>
    /// <param name="buildingType">Building type.</param>
    public int GetCastleBuildingCount(int buildingType) {
        int num = 0;
        BuildingAmountConfig amount;
        if (castleBuilding != null)
        {
            if (this.amountDic.TryGetValue(castleBuilding.buildingID, out amount))
            {
                amount.buildNum.TryGetValue(buildingType.ToString(), out num);
            }
        }
        return num;
    }
    /// <summary>
    /// Returns the key of the first amount entry, in dictionary enumeration order, that allows more
    /// of the type than the current castle does. It returns -100 when no entry does.
    /// </summary>
    private int GetCastIDByBuildNextCount(int buildingType) 
    {
        int buildCount = GetCastleBuildingCount(buildingType);
        int nextBuildCount = 0;
        foreach (var c in this.amountDic)
        {
            foreach (var n in c.Value.buildNum)
            {
                if (n.Key == buildingType.ToString())
                { 
                    nextBuildCount = n.Value;
                    if (nextBuildCount > buildCount)
                    {
                        return c.Key;
                    }
                }
            }
        }
        return -100;
    }

    /// <summary>
    /// 根据建筑类型获取城市建筑数量中的对应的城市等级
    /// </summary>
    /// <returns>The castle level by build next count.</returns>
    /// <param name="buildingType">Building type.</param>
    public int GetCastleLevelByBuildNextCount(int buildingType) {
        int id = GetCastIDByBuildNextCount(buildingType);
        if (id > 0)
        {
            BuildingConfig b = null;
            if (this.configDic.TryGetValue(id,out b))
            {
                return b.level;
            }
        }
        return -100;
    }

    /// <summary>
    /// 获取军队容量上限
    /// </summary>
    /// <returns>The wigwam army count.</returns>
    public int GetWigwamArmyCount() {
        int num = 10;
        foreach (var d in buildingDic.Values)
        {
            if (d.buildingID > 0 && d.Type == eBuildingType.Wigwam)
            {
                num += (int)(d.config.parameter[0]);
            }
        }
        return num;
    }
    #endregion
    /// <summary>
    /// Reads three parameters as JSON: an object whose values are config IDs, then two arrays of
    /// type numbers. Convert.ToInt32 handles the numeric types the JSON parser returns.
    /// </summary>
    private void InitBuildingTypeConfig()
    {
        string str = LanguageManager.Instance.GetParameter("initBuildFirst");
        //应该是基础建筑的id
        var dic = MiniJSON.Json.Deserialize(str) as Dictionary<string, object>;
        BuildingConfig config = null;
        //确保一个建筑类型的id唯一性
        foreach (var item in dic)
        {
            int id = Convert.ToInt32(item.Value);
            if (configDic.TryGetValue(id, out config))
            {
                // Dictionary.Add throws if two listed IDs resolve to the same building type.
                typeConfigDic.Add((eBuildingType)(config.buildingType), config);
            }
            else
            {
                Debug.LogError("this buildingID is null" + id);
            }
        }

        str = LanguageManager.Instance.GetParameter("cityGridOrder");
        var list = MiniJSON.Json.Deserialize(str) as List<object>;
        for (int i = 0; i < list.Count; i++)
        {
            int value = Convert.ToInt32(list[i]);
            initCityBuildList.Add((eBuildingType)value);
        }

        str = LanguageManager.Instance.GetParameter("resGridOrder");
        list = MiniJSON.Json.Deserialize(str) as List<object>;
        for (int i = 0; i < list.Count; i++)
        {
            int value = Convert.ToInt32(list[i]);
            initResBuildList.Add((eBuildingType)value);
        }
    }

    /// <summary>
    /// The remaining seconds are lastTime minus SysTime. Construction prices them against the
    /// current config's time, level-up against the next config's time, and destroy against half the
    /// current time plus one diamond. Any other state costs 0.
    /// </summary>
    public int GetThisBuildNeedDiamond(BuildingData data)
    {
        int needDia = 0;
        BuildingConfig nextConfig = this.GetBuildingConfig(data.config.upgradeTo);
        switch (data.State)
        {
            case eBuildingState.Construction:
                needDia = MathUtil.QuickTimeToDiamond(data.config.time, 
                data.lastTime - DatabaseManager.SysTime);
                break;
            case eBuildingState.Levelup:
                // nextConfig is null when upgradeTo has no config; only this branch reads it.
                needDia = MathUtil.QuickTimeToDiamond(nextConfig.time,
                data.lastTime - DatabaseManager.SysTime);
                break;
            case eBuildingState.Destroy:
                needDia = MathUtil.QuickTimeToDiamond(data.config.time / 2, 
                data.lastTime - DatabaseManager.SysTime) + 1;
                break;
        }
        return needDia;
    }

    /// <summary>
    /// True only when the queued job's config ID equals the type's starting config, that is, when
    /// the first level of that type is being built.
    /// </summary>
    public bool IsConstructionThisBuild(eBuildingType buildType) {
        if (this.buildQueue != null)
        {
            var config = this.GetBuildingConfig(buildType);
            if (config.id == this.buildQueue.bid)
                return true;
            else
                return false;
        }
        else
            return false;
    }

    public BuildingData CastleBuilding {
        get {
            return castleBuilding;
        }
    }

    //设置防御数据
    public void SetCastleDefenceData(WallStatus data)
    {
        castleDefenceData = data;
        if (castleDefenceData != null)
        {
            int sysTime = DatabaseManager.SysTime;
            castleDefenceData.last += sysTime;
            castleDefenceData.modifyWall += sysTime;
        }
    }
    /// <summary>
    /// Does the same time conversion as SetCastleDefenceData, then applies the cost through the
    /// player database even when status is null.
    /// </summary>
    public void CastleOutFire(WallStatus status, ResourceData cost)
    {
        castleDefenceData = status;
        if (castleDefenceData != null)
        {
            int sysTime = DatabaseManager.SysTime;
            castleDefenceData.last += sysTime;
            castleDefenceData.modifyWall += sysTime;
        }
        DatabaseManager.PlayerDatabase.SetResourceData(cost);
    }

    //城建升级后增加魔法门防御值（通过升级）
    private void AddWallValue(BuildingData building) {
        if (building.Type == eBuildingType.Castle)
        {
            // Requires the previous level's config ID to be exactly one less. For example, if
            // parameter[1] is 500 at the new ID and 450 at the previous one, wallValue rises by
            // 50.
            BuildingConfig forntBuildConfig = GetBuildingConfig(building.buildingID - 1);//获取升级前配置信息
            int addValue = (int)(building.config.parameter[1] - forntBuildConfig.parameter[1]);//获取两配置中参数1的差值
            castleDefenceData.wallValue += addValue;//城墙防御值加上相应的值
        }
    }

    public List<BuildingData> otherBuildings;
    /// <summary>
    /// Built only once. The parameter is split on commas and semicolons into type and prefab pairs,
    /// and the entries get area IDs 1, 3, 5 and so on from i + 1. They are kept apart from
    /// buildingDic, so area lookups never return them.
    /// </summary>
    private void InitOtherBuilding()
    {
        if (this.otherBuildings == null)
        {
            this.otherBuildings = new List<BuildingData>();
            BuildingData bData;
            string str = LanguageManager.Instance.GetParameter("OtherBuildingConfig");
            string[] strArrary = str.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0, len = strArrary.Length; i < len; i += 2)
            {
                bData = new BuildingData(i + 1, 0);
                bData.Type = (eBuildingType)(int.Parse(strArrary[i]));
                bData.Prefab = strArrary[i + 1];
                this.otherBuildings.Add(bData);
            }
        }
    }
    /// <summary>
    /// Resets per-session state only; the configs, grid orders, otherBuildings and buildingTime
    /// remain for the next session.
    /// </summary>
    public void Clear() {
        this.buildingDic.Clear();
        castleBuilding = null;
        buildQueue = null;
        hospitalTime = null;
        laboratoryTime = null;
        trainingTime = null;
        isHospitalPao = false;
        hospitalCallBack = null;
        isLaboratoryPao = false;
        isTrainingPao = false;
        trainingCallBack = null;
        castleDefenceData = null;
        operateBuildID = 0;
    }
}
