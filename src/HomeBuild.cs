/*
 * Drives one building instance in the home scene. Create instantiates its prefab and attaches this
 * component, and SetData binds it to a grid and a BuildingData. From then on LateUpdate polls
 * three helper logic objects that share that same BuildingData. The component also keeps a
 * level-number plate and a pooled level-up arrow in step with the building's state, and Dispose
 * releases them all before destroying the object.
 */
using UnityEngine;

public class HomeBuild : MonoBehaviour {

	public GridData gridData;
	public BuildingData buildingData;
	/// <summary>
	/// Cached once in Awake and handed to each helper logic object.
	/// </summary>
	private Transform mTransform;
	private BuildingDatabase buildingDatabase;
	
	private GameObject levelPlate;
	/// <summary>
	/// renderer0 shows the only digit or the first digit of the level, and renderer1 the second
	/// digit of a two-digit level.
	/// </summary>
	private MeshRenderer renderer0;
	private MeshRenderer renderer1;
	
	private GameObject levelUpArow;
	
	private BuildingPaoLogic paoLogic;
	private BuildingTimeLogic timeLogic;
	private BuildingEffectLogic effectLogic;
	
	/// <summary>
	/// Creates the helpers that SetData later fills with BuildingData, so SetData relies on Awake
	/// having run first.
	/// </summary>
	void Awake() {
		mTransform = transform;
		paoLogic = new BuildingPaoLogic(mTransform);
		timeLogic = new BuildingTimeLogic(mTransform);
		effectLogic = new BuildingEffectLogic(mTransform);
	}
	
	void LateUpdate() {
		// Nothing runs until SetData sets buildingData. Dispose clears it, so frames before
		// destruction do no work.
		if (buildingData != null) {
			timeLogic.CheckBuilding();
			// Construction timing is checked every frame, and the other checks run on one frame in
			// 15, e.g. frames 15, 30 and 45.
			if (Time.frameCount % 15 == 0) {
				// Rank buildings get only the rank check and skip the level-up, help and per-type
				// checks.
				if (buildingData.Type == eBuildingType.Rank) {
					paoLogic.CheckRank();
				} else {
					CheckLevelUp();
					bool isFree = paoLogic.CheckFree();
					paoLogic.CheckAllianceHelp(isFree);
					// The grid test comes before the type tests, so any building on a resource
					// grid takes the harvest branch whatever its type.
					if (buildingData.Grid == eBuildingGrid.Res) {//资源类
						paoLogic.CheckHarvest();
					} else if (buildingData.Type == eBuildingType.Hospital) {//医院
						paoLogic.CheckHospital();
						timeLogic.CheckHospital();
					} else if (buildingData.Type == eBuildingType.Laboratory) {//科技
						timeLogic.CheckLaboratory();
						effectLogic.CheckLaboratory();
					} else if (buildingData.Type == eBuildingType.Training) {//兵营
						paoLogic.CheckTraining();
						timeLogic.CheckTraining();
					} else if (buildingData.Type == eBuildingType.Overlook) {//瞭望塔
						effectLogic.CheckOverlook();
					}
				}
			}
		}
	}
	
	public static HomeBuild Create(string name) {
		GameObject obj = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Building/"+name));
		HomeBuild homeBuild = obj.AddComponent<HomeBuild>();
		return homeBuild;
	}
	
	/// <summary>
	/// May be called again on the same instance, because HomeBuildLogic.SetBuild reuses it. Each
	/// call re-parents the building and refreshes the plate, but the plate itself is created only
	/// once.
	/// </summary>
	public void SetData(GridData gridData, BuildingData buildingData) {
		this.gridData = gridData;
		this.buildingData = buildingData;
		paoLogic.buildingData = buildingData;
		timeLogic.buildingData = buildingData;
		effectLogic.buildingData = buildingData;
		
		mTransform.parent = gridData.transform;
		mTransform.localRotation = Quaternion.identity;
		mTransform.position = gridData.transform.position;
		// Buildings on Other grids get no plate, so levelPlate stays null and SetLevel is never
		// called for them.
		if (buildingData.Grid != eBuildingGrid.Other) {
			CreateLevelPlate();
			SetLevel();
		}
		
		// CheckLevelUp needs this value, and it is set in the same call as buildingData, so the
		// LateUpdate null guard covers it.
		buildingDatabase = DatabaseManager.BuildingDatabase;
	}
	
	public void Dispose() {
		gridData = null;
		buildingData = null;
		renderer0 = null;
		renderer1 = null;
		if (levelPlate != null) {
			Destroy(levelPlate);
			levelPlate = null;
		}
		if (levelUpArow != null) {
			// The arrow goes back to the pool rather than being destroyed, matching GetAtPool in
			// CheckLevelUp.
			PoolManager.Instance.AddToPool("Prefabs/Building/BuildingLevelUpArow", levelUpArow);
			levelUpArow = null;
		}
		if (paoLogic != null) {
			paoLogic.Dispose();
			paoLogic = null;
		}
		if (timeLogic != null) {
			timeLogic.Dispose();
			timeLogic = null;
		}
		if (effectLogic != null) {
			effectLogic.Dispose();
			effectLogic = null;
		}
		Destroy(gameObject);
	}
	
	void CreateLevelPlate() {
		if (levelPlate == null) {
			levelPlate = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Building/BuildingLevelPlate"));
			Transform plateTransform = levelPlate.transform;
			plateTransform.parent = mTransform;
			// Castle and Tower are tested before the grid type, so those two keep their own
			// offsets even on a resource grid.
			if (buildingData.Type == eBuildingType.Castle) {
				plateTransform.localPosition = new Vector3(-2.35f,0,0.05f);
			} else if (buildingData.Type == eBuildingType.Tower) {
				plateTransform.localPosition = new Vector3(-0.62f,0,0.54f);
			} else if (buildingData.Grid == eBuildingGrid.Res) {
				plateTransform.localPosition = new Vector3(-0.7f,0,0.145f);
			} else {
				plateTransform.localPosition = new Vector3(-1f,0,-0.02f);
			}
			plateTransform.localRotation = Quaternion.identity;
			plateTransform.localScale = Vector3.one;
			renderer0 = plateTransform.FindChild("LevelNum0").GetComponent<MeshRenderer>();
			renderer1 = plateTransform.FindChild("LevelNum1").GetComponent<MeshRenderer>();
		}
	}
	
	void SetLevel() {
		// Buildings under construction hide the plate. A later SetData call with another state
		// shows it again.
		if (buildingData.State == eBuildingState.Construction) {
			levelPlate.SetActive(false);
		} else {
			int level = buildingData.Level;
			// A single digit sits at z -0.2, and two digits are spread to -0.14 and -0.26. For
			// example, level 12 loads Mat_BuildingLevel1 into renderer0 and Mat_BuildingLevel2
			// into renderer1.
			if (level < 10) {
				renderer0.transform.localPosition = new Vector3(-0.01f,0.175f,-0.2f);
				renderer0.material = Resources.Load<Material>("Materials/Mat_BuildingLevel" + level);
				renderer1.gameObject.SetActive(false);
			} else {
				renderer0.transform.localPosition = new Vector3(-0.01f,0.175f,-0.14f);
				renderer1.transform.localPosition = new Vector3(-0.01f,0.175f,-0.26f);
				renderer1.gameObject.SetActive(true);
				string levelStr = level.ToString();
				renderer0.material = Resources.Load<Material>("Materials/Mat_BuildingLevel" + levelStr.Substring(0,1));
				renderer1.material = Resources.Load<Material>("Materials/Mat_BuildingLevel" + levelStr.Substring(1,1));
			}
			levelPlate.SetActive(true);
		}
	}
	
	void CheckLevelUp() {
		// The arrow shows only for Normal buildings the database reports as upgradable. It returns
		// to the pool as soon as either condition fails.
		if (buildingData.State == eBuildingState.Normal && buildingDatabase.IsLevelUp(buildingData)) {//建筑可升级
			// Fetched once; later passes keep the existing arrow.
			if (levelUpArow == null) {
				levelUpArow = PoolManager.Instance.GetAtPool("Prefabs/Building/BuildingLevelUpArow", mTransform);
				Transform arowTransform = levelUpArow.transform;
				// The x offsets match the level plate's for each building kind, and only z
				// differs.
				if (buildingData.Type == eBuildingType.Castle) {
					arowTransform.localPosition = new Vector3(-2.35f,0,-0.5f);
				} else if (buildingData.Type == eBuildingType.Tower) {
					arowTransform.localPosition = new Vector3(-0.62f,0,0f);
				} else if (buildingData.Grid == eBuildingGrid.Res) {
					arowTransform.localPosition = new Vector3(-0.7f,0,-0.396f);
				} else {
					arowTransform.localPosition = new Vector3(-1f,0,-0.56f);
				}
				arowTransform.localRotation = Quaternion.identity;
				arowTransform.localScale = Vector3.one;
			}
		} else if (levelUpArow != null) {
			PoolManager.Instance.AddToPool("Prefabs/Building/BuildingLevelUpArow", levelUpArow);
			levelUpArow = null;
		}
	}
}
