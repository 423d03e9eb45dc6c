/*
 * Lets the player pick a building for an empty grid slot. SetData fills the DragPanel with the
 * buildings allowed on that grid and picks a starting item. The panel then calls SetBuildingItem
 * to draw each entry and SelectBuilding when one is chosen. SelectBuilding spawns a preview model
 * on the grid, fills in the name, summary and count, and decides whether the build button is
 * active. The build button opens BuildingConstructionSecView with the config, grid data and
 * preview object, or shows the reason as an alert. The atlases come and go with Enable and
 * Dormancy, so item drawing relies on the view being enabled.
 */
using System.Collections.Generic;
using UnityEngine;


[UIAttribute(Layer = UILayer.Default, CommandType = typeof(ConstructionViewCommand))]
public class ConstructionView : View
{
	private UISprite mBtn_ConstructionSpr;
	private UILabel mLabContruction;

	private UILabel mLabelSummary;					//建筑描述
	private UILabel mLabelBuildingName;
	private UILabel mLabelCondition;

	private UITexture mTexture;

	private BuildingConfig buildingConfig;
	private GridData gridData;
	private GameObject buildingObj;

	private DragPanel dragPanel;

	/// <summary>
	/// These are set by SelectBuilding for the current choice and read by OnClickConstruction. Both
	/// flags must be true to continue; otherwise summaryText is shown as an alert.
	/// </summary>
	private bool selectBuildIsUnlock;
	private bool selectBuildIsCanBuild;
	private string summaryText;

	/// <summary>
	/// Normal and grey atlases. They are loaded in Enable and dropped in Dormancy, and
	/// SetBuildingItem gives each item one of them.
	/// </summary>
	private UIAtlas buildingAtlas;
	private UIAtlas buildingAtlasGrey;

	protected override void Start()
	{
		GameObject temp = GetChild("Bottom/BuildingContainer");
		dragPanel = temp.GetComponent<DragPanel>();
		dragPanel.InitDragPanel(SetBuildingItem, SelectBuilding);

		mBtn_ConstructionSpr = GetChild("Bottom/Btn_Construction").GetComponent<UISprite>();
		mLabContruction = GetChild("Bottom/Btn_Construction/Label").GetComponent<UILabel>();
		mLabelSummary = GetChild("Bottom/Prefab_Bottom/Info_bg/Label_Summary").GetComponent<UILabel>();
		mLabelBuildingName = GetChild("Center/Title_Name/Label_BuildName").GetComponent<UILabel>();
		mLabelCondition = GetChild("Bottom/Prefab_Bottom/Spr_Condition/Label_Condition").GetComponent<UILabel>();

		mTexture = GetChild("Top/Texture").GetComponent<UITexture>();
		
		mTexture.mainTexture = Resources.Load("Texture/jianzhuzhezhao") as Texture;

		UIEventListener.Get(mBtn_ConstructionSpr.gameObject).onClick = OnClickConstruction;
		mLabContruction.text = LanguageManager.Instance.GetLanguage("BUILDLABEL");

	}

	protected override void Enable()
	{ 
		UIManager.Instance.ShowView<ResourceTitleView>("ResourceTitleView");
		
			// When the resource title fires this callback, message 2002 is sent and the preview
			// model is destroyed.
			ResourceTitleCallback callback = () =>
			{
				Message.instance.Send(2002);
				if (buildingObj != null)
				{
					UnityEngine.GameObject.Destroy(buildingObj);
					buildingObj = null;
				}
			};

			SendNotification("ShowResTitle", callback);

		buildingAtlas = ResourceManager.instance.GetAtlas("Building", "BuildingAtlas");
		buildingAtlasGrey = ResourceManager.instance.GetAtlas("Building", "BuildingAtlasGrey");
	}

	protected override void Dormancy()
	{
		dragPanel.ResetDragItem();
		buildingAtlas = null;
		buildingAtlasGrey = null;
	}

	private void OnClickConstruction(GameObject go)
	{
		if (buildingConfig != null)
		{
			if (selectBuildIsUnlock && selectBuildIsCanBuild)
			{
				UIManager.Instance.ShowView<BuildingConstructionSecView>("BuildingConstructionSecView");
				UIManager.Instance.SendNotification("BuildSelect_construc_sec", buildingConfig, gridData, buildingObj);
			}
			else
			{
				UIManager.AlertView(summaryText);
			}
		}
	}

	public void SetData(eBuildingGrid grid, GridData gridData, BuildingConfig config)
	{
		this.gridData = gridData;

		List<BuildingConfig> buildingConfigList = DatabaseManager.BuildingDatabase.GetBuildingConfigs(grid);

		List<object> data = new List<object>();

		int index = 0;
		for (int i = 0, max = buildingConfigList.Count; i < max; ++i)
		{
			// The passed config is found by comparing it with each entry, and the last match wins.
			// If nothing matches, index stays 0.
			if (config == buildingConfigList[i])
			{
				index = i;
			}

			data.Add(buildingConfigList[i]);
		}
		dragPanel.SetItemInfo(data);

		if (config == null)//首次进入面板
		{
			index = SelectPriorBuild(buildingConfigList);//选中最上面的能建造建筑
		}
		

		dragPanel.SetItemData(index);
	}

	/// <summary>
	/// 首次进入面板时 进行 建筑预定选择
	/// </summary>
	/// <param name="builds"></param>
	private int SelectPriorBuild(List<BuildingConfig> builds)
	{
		// Returns the first building whose conditions are met and whose built count is below the
		// castle limit. For example, with locked, 2/2 and 1/3 entries, the result is 2. If none
		// fits, the result is 0.
		for (int i = 0; i < builds.Count; i++)
		{
			bool mIsnotlock = DatabaseManager.BuildingDatabase.IsBuildCondition(builds[i]);

			if (mIsnotlock)
			{
				int count = DatabaseManager.BuildingDatabase.GetCastleBuildingCount(builds[i].buildingType);
				List<BuildingData> list = DatabaseManager.BuildingDatabase.GetBuildings((eBuildingType)builds[i].buildingType);
				if (list.Count < count)
				{
					return i;
				}
			}
		}
		return 0;
	}

	private void SetBuildingItem(GameObject go, object data)
	{
		BuildingConfig configTemp = data as BuildingConfig;

		// The unlock marker is hidden on every item; the state is shown only through the atlas.
		go.transform.FindChild("Spr_IsUnlock").gameObject.SetActive(false);

		UISprite mSpr = go.transform.FindChild("BuildIcon").GetComponent<UISprite>();

		mSpr.spriteName = ConfigManager.Instance.GetConfig<ArtsConfig>(configTemp.icon).pathWithName;

		UISprite mBgSpr = go.transform.FindChild("Spr_Bg").GetComponent<UISprite>();

		// The grey atlas is used when the conditions are unmet or the built count has reached the
		// castle limit, for example 2 of 2.
		bool mIsnotlock = DatabaseManager.BuildingDatabase.IsBuildCondition(configTemp);

		if (mIsnotlock)
		{
			int count = DatabaseManager.BuildingDatabase.GetCastleBuildingCount(configTemp.buildingType);
			List<BuildingData> list = DatabaseManager.BuildingDatabase.GetBuildings((eBuildingType)configTemp.buildingType);
			bool mNum = list.Count < count;

			if (mNum)
			{
				mSpr.atlas = buildingAtlas;
				mBgSpr.atlas = buildingAtlas;
			}
			else
			{
				mSpr.atlas = buildingAtlasGrey;
				mBgSpr.atlas = buildingAtlasGrey;
			}
		}
		else
		{
			mSpr.atlas = buildingAtlasGrey;
			mBgSpr.atlas = buildingAtlasGrey;
		}
	}

	void SelectBuilding(GameObject obj, object data)
	{
		buildingConfig = (BuildingConfig)data;

		summaryText = LanguageManager.Instance.GetLanguage(buildingConfig.des.ToString());
		// The colour is reset first so that red from an earlier selection does not carry over.
		mLabelSummary.color = ColorWordData.mColor;
		mLabelBuildingName.text = LanguageManager.Instance.GetLanguage(buildingConfig.name.ToString());
		// Only one preview model is kept. The previous one is destroyed before the new one is made
		// under the grid's transform.
		if (buildingObj != null)
		{
			UnityEngine.GameObject.Destroy(buildingObj);
			buildingObj = null;
		}

		string modelPath = ConfigManager.Instance.GetConfig<ArtsConfig>(buildingConfig.res).pathWithName;

		buildingObj = GameObject.Instantiate(Resources.Load("Prefabs/Building/" + modelPath)) as GameObject;
		TransformUtil.Reset(buildingObj.transform, gridData.transform);

		selectBuildIsUnlock = DatabaseManager.BuildingDatabase.IsBuildCondition(buildingConfig);

		if (selectBuildIsUnlock)
		{
			int count = DatabaseManager.BuildingDatabase.GetCastleBuildingCount(buildingConfig.buildingType);
			List<BuildingData> list = DatabaseManager.BuildingDatabase.GetBuildings((eBuildingType)buildingConfig.buildingType);
			// Shows the built count against the limit, for example BUILDING_COUNT:1/3.
			mLabelCondition.text = LanguageManager.Instance.GetLanguage("BUILDING_COUNT") + ":" + list.Count + "/" + count.ToString();
			selectBuildIsCanBuild = list.Count < count;

			//建造按钮
			if (selectBuildIsCanBuild)
			{
				mBtn_ConstructionSpr.spriteName = "bt_lv";
			}
			else
			{
				mBtn_ConstructionSpr.spriteName = "bt_hui";

				// A level above 0 is put into the CastleLevel text. Otherwise the count-limit text
				// is used.
				int level = DatabaseManager.BuildingDatabase.GetCastleLevelByBuildNextCount(buildingConfig.buildingType);

				if (level > 0)
				{
					summaryText = string.Format(LanguageManager.Instance.GetLanguage("CastleLevel"), level);
					mLabelSummary.color = Color.red;
				}
				else
				{
					summaryText = LanguageManager.Instance.GetLanguage("BuildingCountLimit");
					mLabelSummary.color = Color.red;
				}

			}
		}
		else
		{
			mBtn_ConstructionSpr.spriteName = "bt_hui";
			mLabelCondition.text = LanguageManager.Instance.GetLanguage("NotUnlock");
			// summaryText is overwritten for each condition entry, so after the loop it holds the
			// text for the last entry.
			var enumerator = buildingConfig.condition.GetEnumerator();
			while (enumerator.MoveNext())
			{
				summaryText = string.Format(LanguageManager.Instance.GetLanguage("ConstructionNeed"), enumerator.Current.Value);
				mLabelSummary.color = Color.red;
			}
		}
		mLabelSummary.text = summaryText;
	}

	private void mk()
	{
		// Performs the same steps as the resource-title callback set in Enable.
		Message.instance.Send(2002);
		if (buildingObj != null)
		{
			UnityEngine.GameObject.Destroy(buildingObj);
			buildingObj = null;
		}
	
	}

}
