/*
 * Keeps the home scene's building layer in step with BuildingDatabase. InitGrid registers every
 * placement grid by number. InitBuild and later BUILD and DESTROY_BUILD messages then create,
 * update or remove a HomeBuild on the grid whose number equals the building's ID. Clicks arrive
 * through ClickBuild and messages through RecvMsg, and both lead to camera moves, views and server
 * requests. The look and cancel methods share one saved camera distance, and JumpToGrid leaves a
 * config that MoveToGrid forwards to the construction view.
 */
using UnityEngine;
using System.Collections.Generic;
using Dragon;

public class HomeBuildLogic : IMessage {
	/// <summary>
	/// InitGrid expects children numbered from 1 to each count above a base, e.g. GridPosRes9301 to
	/// GridPosRes9335.
	/// </summary>
	private const int resGridCount = 35;
	private const int feaGridCount = 11;
	private const int built_inGridCount = 5;
	
	private SceneController sceneCtl;
	/// <summary>
	/// Keyed by grid number; buildDic uses the same key, since a building's ID is its grid number.
	/// </summary>
	private Dictionary<int, GridData> gridDic;
	private Dictionary<int, HomeBuild> buildDic;
	private HomeBuildOperate homeBuildOperate;
	
	private HomeBuild nowBuild;
	private GridData nowGrid;
	/// <summary>
	/// Added to a target to place the camera focus. For example, a building at (5,0,3) gives
	/// (5,1.1,0.3), and callers that zero y end at (5,0,0.3).
	/// </summary>
	private Vector3 lookOffset = new Vector3(0,1.1f,-2.7f);
	private int resNum = 9300;
	private int feaNum = 9200;
	private int butNum = 9100;
	
	/// <summary>
	/// Camera distance saved when zooming in on a building or grid. Zero means nothing is saved, so
	/// the cancel methods restore it only when it is non-zero.
	/// </summary>
	private float lookBuildDistance;
	/// <summary>
	/// Set by JumpToGrid, sent with the construction notifications in MoveToGrid, and cleared in
	/// CancelLookGrid.
	/// </summary>
	private BuildingConfig jumpBuildingConfig;
	private bool isChangeBuild;
	
	public HomeBuildLogic(SceneController sceneCtl) {
		this.sceneCtl = sceneCtl;
		gridDic = new Dictionary<int, GridData>();
		buildDic = new Dictionary<int, HomeBuild>();
		homeBuildOperate = new HomeBuildOperate();
		
		// Each registration has a matching Remove in Dispose.
		Message.instance.Add (MsgConst.EXIT_LOOK_BUILD,this);
		Message.instance.Add (MsgConst.CANCEL_LOOK_GRID,this);
		Message.instance.Add (MsgConst.BUILD, this);
		Message.instance.Add (MsgConst.DESTROY_BUILD, this);
		Message.instance.Add (MsgConst.NEAR_BUILD, this);
		Message.instance.Add (MsgConst.JUMP_BUILD, this);
		Message.instance.Add (MsgConst.JUMP_GRID, this);
		Message.instance.Add (MsgConst.HARVEST_RES, this);
		Message.instance.Add (MsgConst.SHOW_BUILD_OPERATE,this);
		Message.instance.Add (MsgConst.BUILDING_UP_LV,this);
		Message.instance.Add (MsgConst.IS_RANK, this);//拉取联盟排行
	}
	
	/// <summary>
	/// Payloads are cast by position, so senders must pass values in this order and with these
	/// types. Enums arrive as boxed ints and are unboxed to int before conversion.
	/// </summary>
	public void RecvMsg(int cmd, params object[] data) {
		if (cmd == MsgConst.NEAR_BUILD) {//建筑靠近
			NearBuild((HomeBuild)data[0]);
		} else if (cmd == MsgConst.EXIT_LOOK_BUILD) {//取消查看建筑
			CancelLookBuild();
		} else if (cmd == MsgConst.CANCEL_LOOK_GRID) {//取消查看格子
			CancelLookGrid();
		} else if (cmd == MsgConst.BUILD) {
			SetBuild((BuildingData)data[0]);
		} else if (cmd == MsgConst.DESTROY_BUILD) {
			RemoveBuild((int)data[0]);
		} else if (cmd == MsgConst.JUMP_BUILD) {
			JumpToBuild((eBuildingType)(int)data[0],(bool)data[1]);
		} else if (cmd == MsgConst.JUMP_GRID) {
			JumpToGrid((eBuildingType)(int)data[0]);
		} else if (cmd == MsgConst.HARVEST_RES) {
			HarvestRes((int)data[0],(int)data[1],(int)data[2],(eProperty)(int)data[3]);
		} else if (cmd == MsgConst.SHOW_BUILD_OPERATE) {
			ShowBuildOperate((int)data[0]);
		} else if (cmd == MsgConst.BUILDING_UP_LV) {
			BuildingUpLv((int)data[0]);
		} else if (cmd == MsgConst.IS_RANK) {//拉取联盟排行
			IsRank(eBuildingType.Rank);
		}
	}
	
	/// <summary>
	/// Must run once, before InitBuild. SetBuild ignores buildings without a registered grid, and a
	/// second run throws on duplicate keys.
	/// </summary>
	public void InitGrid() {
		Transform gridParent = GameObject.Find("ScenePos").GetComponent<Transform>();
		Transform built_inParent = gridParent.FindChild("Built_inPos");
		Transform feaParent = gridParent.FindChild("FeaPos");
		Transform resParent = gridParent.FindChild("ResPos");
		Transform otherParent = gridParent.FindChild("OtherPos");
		GridData gridData;
		Transform gridTransform;
		// Built-in grids get numbers 9101 to 9105 and the Fea type, so they share the feature
		// marker and can be picked by JumpToGrid.
		for (int i = 1; i <= built_inGridCount; i ++) {//内建
			gridTransform = built_inParent.FindChild("GridPosBuilt_in" + (i + butNum));
			gridData = gridTransform.GetComponent<GridData>();
			gridData.Num = i + butNum;
			gridData.Type = eBuildingGrid.Fea;
			gridDic.Add(gridData.Num,gridData);
		}
		
		for (int i = 1; i <= feaGridCount; i ++) {//特征
			gridTransform = feaParent.FindChild("GridPosFea" + (i + feaNum));
			gridData = gridTransform.GetComponent<GridData>();
			gridData.Num = i + feaNum;
			gridData.Type = eBuildingGrid.Fea;
			gridDic.Add(gridData.Num,gridData);
		}
		
		for (int i = 1; i <= resGridCount; i ++) {//资源
			gridTransform = resParent.FindChild("GridPosRes" + (i + resNum));
			gridData = gridTransform.GetComponent<GridData>();
			gridData.Num = i + resNum;
			gridData.Type = eBuildingGrid.Res;
			gridDic.Add(gridData.Num,gridData);
		}
		
		int otherNum = DatabaseManager.BuildingDatabase.otherBuildings.Count;
		// Other grids are numbered from 1 with no base, one for each entry in otherBuildings.
		for (int i = 1; i <= otherNum; i ++) {//其他
			gridTransform = otherParent.FindChild("GridPosOther" + i);
			gridData = gridTransform.GetComponent<GridData>();
			gridData.Num = i;
			gridData.Type = eBuildingGrid.Other;
			gridDic.Add(gridData.Num,gridData);
		}
	}
	
	public void InitBuild() {
		int i, count;
		List<BuildingData> buildings;
		buildings = DatabaseManager.BuildingDatabase.GetBuildings();
		count = buildings.Count;
		for (i = 0; i < count; i ++) {
			SetBuild(buildings[i]);
		}
		buildings = DatabaseManager.BuildingDatabase.otherBuildings;
		count = buildings.Count;
		for (i = 0; i < count; i ++) {
			SetBuild(buildings[i]);
		}
	}
	
	/// <summary>
	/// Buildings whose ID is not a registered grid number are ignored. An existing HomeBuild is
	/// reused, so a repeated BUILD message updates it instead of creating a duplicate, and the grid
	/// marker is then hidden.
	/// </summary>
	public void SetBuild(BuildingData buildingData) {
		GridData gridData;
		if (gridDic.TryGetValue(buildingData.ID,out gridData)) {
			HomeBuild homeBuild;
			if (!buildDic.TryGetValue(buildingData.ID,out homeBuild)) {
				homeBuild = HomeBuild.Create(buildingData.Prefab);
				buildDic.Add(buildingData.ID,homeBuild);
			}
			homeBuild.SetData(gridData, buildingData);
			SetGridState(gridData.Num,false);
		}
	}
	
	public void RemoveBuild(int areaId) {
		GridData gridData;
		if (gridDic.TryGetValue(areaId,out gridData)) {
			HomeBuild homeBuild;
			if (buildDic.TryGetValue(areaId,out homeBuild)) {
				buildDic.Remove(areaId);
				homeBuild.Dispose();
				homeBuild = null;
			}
			// The marker is shown again even when no HomeBuild existed for the area.
			SetGridState(gridData.Num,true);
		}
	}
	
	public void ChangeBuild(int id) {
		isChangeBuild = true;
	}
	
	public void SetGridState(int id, bool state) {
		GridData gridData;
		if (gridDic.TryGetValue(id,out gridData)) {
			// Feature grids use one marker child and all other types another; a grid lacking the
			// child is left unchanged.
			string setName = gridData.Type == eBuildingGrid.Fea ? "dige18x18_001" : "dige1x1_001";
			Transform t = gridData.transform.FindChild(setName);
			if (t != null) {
				t.gameObject.SetActive(state);
			}
		}
	}
	
	/// <summary>
	/// Empty grids, with no database entry or a buildingID of 0, open the grid view. Otherwise the
	/// first matching case wins: rank board, tower lock tip, free speed-up, free research, harvest,
	/// collecting soldiers, then the building view.
	/// </summary>
	public void ClickBuild(GameObject obj) {
		BuildingData buildingData = null;
		GridData gridData = obj.GetComponent<GridData>();
		if (gridData != null) {
			buildingData = DatabaseManager.BuildingDatabase.GetBuilding(gridData.Num);
			if (buildingData == null || (buildingData != null && buildingData.buildingID == 0)) {
				LookGrid(gridData);
				return;
			}
		}
	
		HomeBuild homeBuild = null;
		if (buildingData != null) {
			buildDic.TryGetValue(buildingData.ID, out homeBuild);
		}
		// Falls back to a HomeBuild on the clicked object when there is no grid or no tracked
		// building.
		if (homeBuild == null) {
			homeBuild = obj.GetComponent<HomeBuild>();
		}
		if (homeBuild != null) {
			buildingData = homeBuild.buildingData;
			if (IsRank(buildingData.Type)) {
				return;
			}
			//如果是箭塔，判断箭塔的解锁条件
			if (buildingData.Type == eBuildingType.Tower) {
				string lv = LanguageManager.Instance.GetParameter("TowerUnlockLevel");
				// Example: with TowerUnlockLevel "5" and a castle at level 4, the tip is shown
				// with 5 filled in and the click ends.
				if (DatabaseManager.BuildingDatabase.CastleBuilding.Level < int.Parse(lv)) {
					string ss = LanguageManager.Instance.GetLanguage("TowerLockTips");
					UIManager.AlertView(string.Format(ss,lv));
					return;
				}
			}
			
			if (buildingData.IsFree) {
				DatabaseManager.BuildingDatabase.ReqsBuildFree(buildingData);
			} else if (buildingData.Type == eBuildingType.Laboratory && DatabaseManager.TechnologyDatabase.IsFree()) {//免费科研
				Client.Instance.ClientSender.TechnologyAccUpgrade(1,null);
			} else if (buildingData.buildingID > 0 && buildingData.IsHarvest) {//资源
				DatabaseManager.BuildingDatabase.ReqsHarvest(buildingData);
			} else {
				if (buildingData.Type == eBuildingType.Laboratory) {
					// Cleared for every laboratory click reaching this branch, which then falls
					// through to LookBuild.
					DatabaseManager.BuildingDatabase.isLaboratoryPao = false;
				}
				if (buildingData.Type == eBuildingType.Training && DatabaseManager.BuildingDatabase.isTrainingPao) {
					Client.Instance.ClientSender.RequestReceiveSoldier();
				} else if (buildingData.Type == eBuildingType.Hospital && DatabaseManager.BuildingDatabase.isHospitalPao) {
					Client.Instance.ClientSender.GetAutoCureCompleteSolider();
				} else {
					LookBuild(homeBuild);
				}
			}
		}
	}
	
	/// <summary>
	/// Messages are unregistered before the dictionaries are cleared. Disposing each HomeBuild also
	/// destroys its GameObject.
	/// </summary>
	public void Dispose() {
		Message.instance.Remove (MsgConst.EXIT_LOOK_BUILD,this);
		Message.instance.Remove (MsgConst.CANCEL_LOOK_GRID,this);
		Message.instance.Remove (MsgConst.BUILD, this);
		Message.instance.Remove (MsgConst.DESTROY_BUILD, this);
		Message.instance.Remove (MsgConst.NEAR_BUILD, this);
		Message.instance.Remove (MsgConst.JUMP_BUILD, this);
		Message.instance.Remove (MsgConst.JUMP_GRID, this);
		Message.instance.Remove (MsgConst.HARVEST_RES, this);
		Message.instance.Remove (MsgConst.SHOW_BUILD_OPERATE,this);
		Message.instance.Remove (MsgConst.BUILDING_UP_LV,this);
		Message.instance.Remove (MsgConst.IS_RANK, this);//拉取联盟排行
		
		sceneCtl = null;
		if (homeBuildOperate != null) {
			homeBuildOperate.Dispose();
			homeBuildOperate = null;
		}
		nowBuild = null;
		nowGrid = null;
		if (gridDic != null) {
			gridDic.Clear();
			gridDic = null;
		}
		if (buildDic != null) {
			foreach (KeyValuePair<int, HomeBuild> pair in buildDic) {
				pair.Value.Dispose();
			}
			buildDic.Clear();
			buildDic = null;
		}
		
		jumpBuildingConfig = null;
	}
	
	//排行
	private bool IsRank(eBuildingType type) {
		// Returns true for Rank so ClickBuild stops there. When mflag is 0, the player is sent to
		// the name view with a guide tip instead of the rank board.
		if (type == eBuildingType.Rank) {
			if (DatabaseManager.PlayerDatabase.Player.mflag == 0) {
				UIManager.Instance.ShowView<ThaneChangeNameView>("ThaneChangeNameView");
				UIManager.Instance.SendNotification ("FROM_RANKBOARD");
				UIManager.GuideView(LanguageManager.Instance.GetLanguage("ALLIANCE_RANK_TIP2"));
			} else {
				UIManager.Instance.ShowView<RankboardView>("RankboardView");
			}
			return true;
		}
		return false;
	}
	
	//显示建筑操作界面
	private void ShowBuildOperate(int areaId) {
		HomeBuild homeBuild;
		if (buildDic.TryGetValue(areaId,out homeBuild)) {
			// Unlike LookBuild, this opens the view without moving the camera.
			UIManager.Instance.ShowView<BuildingView>("BuildingView");
			homeBuildOperate.SetOperate(homeBuild);
		}
	}
	
	//显示建筑升级
	private void BuildingUpLv(int areaId) {
		HomeBuild homeBuild;
		if (buildDic.TryGetValue(areaId,out homeBuild)) {
			ParticleManager.instance.Add("Prefabs/Effect", "Eft_BuildingUpLv", 0f, homeBuild.transform, true);
		}
	}
	
	/*------------------------------查看建筑--------------------------------*/
	//查看建筑（点击操作）
	private void LookBuild(HomeBuild homeBuild) {
		nowBuild = homeBuild;
		Vector3 point = homeBuild.transform.position + lookOffset;
		point.y = 0;
		sceneCtl.MoveTo(point, null);
		UIManager.Instance.ShowView<BuildingView>("BuildingView");
		homeBuildOperate.SetOperate(nowBuild);
	}
	
	//近距离查看建筑
	private void NearBuild(HomeBuild homeBuild) {
		// Saves the distance for CancelLookBuild before zooming. Grid 9101, the first built-in
		// grid, zooms to 10, and every other grid to 4.
		lookBuildDistance = sceneCtl.CameraDistance;
		sceneCtl.Point = homeBuild.transform.position + lookOffset;
		sceneCtl.SetCameraPosition(false);
		float distance = homeBuild.gridData.Num == 9101 ? 10 : 4;
		sceneCtl.MoveTo(distance, null);
	}
	
	//取消查看建筑
	private void CancelLookBuild() {
		UIManager.Instance.ShowView<MainUIView>("MainUIView");
		// Restores only after a distance was saved, and resetting it to 0 makes a second cancel
		// skip the restore. With no current building, the current focus point is offset instead.
		if (lookBuildDistance != 0) {
			Vector3 point = nowBuild == null ? sceneCtl.Point : nowBuild.transform.position;
			point += lookOffset;
			
			point.y = 0;
			sceneCtl.Point = point;
			sceneCtl.SetCameraDistance(lookBuildDistance);
			lookBuildDistance = 0;
			sceneCtl.SetCameraPosition(false);
		}
		nowBuild = null;
	}
	
	//查看格子
	public void LookGrid(GridData gridData) {
		nowGrid = gridData;
		Vector3 point = nowGrid.transform.position + lookOffset;
		point.y = 0;
		// MoveToGrid is the completion callback, so the zoom and the construction view follow the
		// pan.
		sceneCtl.MoveTo(point,MoveToGrid);
	}
	
	//执行查看格子操作
	private void MoveToGrid() {
		if (nowGrid != null) {
			// Saves the distance for CancelLookGrid and zooms to 4. Grids of type Other open the
			// view but get no notification.
			lookBuildDistance = sceneCtl.CameraDistance;
			sceneCtl.Point = nowGrid.transform.position + lookOffset;
			sceneCtl.SetCameraPosition(false);
			sceneCtl.MoveTo(4f, null);
			
			UIManager.Instance.HideView<MainUIView>("MainUIView");
			
			UIManager.Instance.ShowView<ConstructionView>("ConstructionView");
			if (nowGrid.Type == eBuildingGrid.Fea) {
				UIManager.Instance.SendNotification("Features_Construction", nowGrid, jumpBuildingConfig);
			} else if (nowGrid.Type == eBuildingGrid.Res) {
				UIManager.Instance.SendNotification("Resources_Construction", nowGrid, jumpBuildingConfig);
			}
		}
	}
	
	//取消查看格子
	private void CancelLookGrid() {
		UIManager.Instance.HideView<BuildingConstructionSecView>("BuildingConstructionSecView");
		UIManager.Instance.HideView<BuildingDetailsView>("BuildingDetailsView");
		UIManager.Instance.ShowView<MainUIView>("MainUIView");
		
		if (lookBuildDistance != 0) {
			Vector3 point = nowGrid == null ? sceneCtl.Point : nowGrid.transform.position;
			point += lookOffset;
			point.y = 0;
			sceneCtl.Point = point;
			sceneCtl.SetCameraDistance(lookBuildDistance);
			lookBuildDistance = 0;
			sceneCtl.SetCameraPosition(false);
		}
		// Clearing this keeps a jump config from carrying over to the next ordinary grid click.
		jumpBuildingConfig = null;
	}
	
	//跳转建筑
	private void JumpToBuild(eBuildingType buildingType,bool isBuild) {
		// Stays 0 when nothing matches. No grid uses 0, so buildDic never holds key 0, the lookup
		// fails and the camera stays put.
		int areaId = 0;
		if (isBuild) {
			Dragon.UpdateBuilding building = DatabaseManager.BuildingDatabase.buildQueue;
			if (building != null) {
				BuildingConfig config = DatabaseManager.BuildingDatabase.GetBuildingConfig(building.bid);
				if (config != null && config.buildingType == (int)buildingType) {
					areaId = building.areaID;
				}
			}
		} else {
			BuildingData building = DatabaseManager.BuildingDatabase.GetSuperLevelBuilding(buildingType);
			if (building != null) {
				areaId = building.ID;
			}
		}
		HomeBuild homeBuild;
		if (buildDic.TryGetValue(areaId,out homeBuild)) {
			// Cancels the current view first, so its saved distance is restored before LookBuild.
			CancelLookBuild();
			LookBuild(homeBuild);
		}
	}
	
	//跳转空格子
	private void JumpToGrid(eBuildingType buildingType) {
		BuildingDatabase buildingData = DatabaseManager.BuildingDatabase;
		jumpBuildingConfig = buildingData.GetBuildingConfig(buildingType);
		// The config's land value names the grid type to search.
		eBuildingGrid gridType = (eBuildingGrid)jumpBuildingConfig.land;
		// Picks the first free grid of that type in dictionary order. If none is free, nothing
		// moves, but jumpBuildingConfig stays set until CancelLookGrid.
		foreach (GridData gridData in gridDic.Values) {
			if (gridData.Type == gridType && !buildingData.HasBuilding(gridData.Num)) {
				CancelLookBuild();
				LookGrid(gridData);
				break;
			}
		}
	}
	
	
	//资源采集
	void HarvestRes(int areaId,int value,int limit,eProperty type) {
		HomeBuild homeBuild;
		// Unknown area IDs are ignored; the effect is parented to the building.
		if (buildDic.TryGetValue(areaId,out homeBuild)) {
			ResourceHarvestManager.Instance.CreateResourceHarvest(type,value,limit,homeBuild.transform);
		}
	}
}
