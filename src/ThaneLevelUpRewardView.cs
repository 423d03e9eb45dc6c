/*
 * Pops up after a level-up. Start wires the child widgets and the two buttons. LevelUpTip then
 * writes the player's level as two digit sprites and fills up to six reward cells from the given
 * resources, and either button hides the view again.
 */
using UnityEngine;
using Dragon;

[UIAttribute( Layer = UILayer.TipAndWraning , CommandType = typeof( ThaneLevelUpRewardViewCommand ) )]
public class ThaneLevelUpRewardView : View
{
	UIButton mBtnBack;
	UIButton mBtnReceive;
	UISprite mSprLV1;
	UISprite mSprLV2;

	/// <summary>
	/// Holds the PropItem sprite inside each of the cells Spr_ItemCell1 to Spr_ItemCell6; showing
	/// or hiding a reward toggles the cell, which is its parent.
	/// </summary>
	UISprite[] mPropItems = new UISprite[ 6 ];

	#region 创建

	protected override void Start()
	{
		Init();
		base.Start();
	}

	void Init()
	{
		mBtnBack = GetChild<UIButton>("Btn_Bg_Back");
		mBtnReceive = GetChild<UIButton>("Btn_firm");

		mSprLV1 = GetChild<UISprite>("Spr_LV1");
		mSprLV2 = GetChild<UISprite>("Spr_LV2");

		for(int i = 0; i < mPropItems.Length; i++)
		{
			mPropItems[i] = GetChild<UISprite>("Spr_ItemCell" + (i + 1)).transform.FindChild("PropItem").GetComponent<UISprite>();
		}

		UIEventListener.Get(mBtnBack.gameObject).onClick += OnClickBack;
		UIEventListener.Get(mBtnReceive.gameObject).onClick += OnClickReceive;
	}

	/// <summary>
	/// Shows the new level and the rewards of the level-up, one cell a reward (six at most); the
	/// cells left over are hidden.
	/// </summary>
	public void LevelUpTip(ResourceData add)
	{
		ShowInfo();
		for (int i = 0; i < mPropItems.Length; i++)
		{
			// A null resource set hides every cell; with three rewards, cells 1 to 3 show and
			// cells 4 to 6 hide.
			bool has = add != null && i < add.finance.Count;
			mPropItems[i].transform.parent.gameObject.SetActive(has);
			if (has)
			{
				ItemData data = new ItemData();
				data.Name = LanguageManager.Instance.GetPropertyName(add.finance[i].type);
				data.Number = add.finance[i].value;
				ShowItemInfo(i, data);
			}
		}
	}

	void ShowInfo()
	{
		int level = DatabaseManager.PlayerDatabase.Player.level;
		// Splits the level into a tens digit sprite and a units digit sprite, so level 27 gives
		// Spr_2 and Spr_7.
		mSprLV1.spriteName = string.Format("Spr_{0}", level / 10);
		mSprLV2.spriteName = string.Format("Spr_{0}", level % 10);
	}

	void ShowItemInfo(int index, ItemData data)
	{
		mPropItems[index].transform.FindChild("Lab_Num").GetComponent<UILabel>().text = data.Number.ToString();
		mPropItems[index].transform.FindChild("Lab_Name").GetComponent<UILabel>().text = data.Name;
	}

	void OnClickReceive(GameObject go)
	{
		UIManager.Instance.HideView<ThaneLevelUpRewardView>("ThaneLevelUpRewardView");
	}

	void OnClickBack(GameObject go)
	{
		UIManager.Instance.HideView<ThaneLevelUpRewardView>("ThaneLevelUpRewardView");
	}

	#endregion
}
