/*
 * Shows the recipe for one compound, the item the selected material makes, with the material's
 * owned and required counts, and sends the combine request. GetSelectItem runs RefreshCell,
 * GetCompoundGoCfg and ShowInfo in that order. It clears the clones from the last showing, loads
 * the result's icon, name and description and a one-entry material table, then clones one count
 * row per material and shows either the live or the gray compound button. CompoundWin is called
 * later to post the success tip through UIManager, using the cached icon and name.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 合成物品
/// </summary>
public class UICompoundItemPanel : MonoBehaviour
{
    private GameObject mBtnBack;
    private UIButton mBtnCompound;      //合成按钮
    private UISprite mBtnCompoundGray;  //合成按钮变灰
    private UISprite mSprCompoundItem;  //合成物品的icon
    private UILabel mLabItemName;       //合成物品的名字
    private UILabel mLabItemDes;        //合成物品的DES

    //合成所需道具
    private GameObject mCellGo;
    /// <summary>
    /// Template for a material row; ShowInfo clones it under mCellGo and then hides it, and
    /// RefreshCell shows it again.
    /// </summary>
    private GameObject mCompoundPropGo;
    private UISprite mSprCompoundProp;
    private UILabel mLabPropNum;        //需要道具的数量

    ItemData mSelectItemData;           //选中要合成的道具ItemData

    ItemConfig mCompositeItemCfg;
    string mIcon;
    string mName;
    string mDes;
    Dictionary<ItemConfig, int> mMaterialDict = new Dictionary<ItemConfig, int>();
    List<ItemData> mMaterialItemDataList = new List<ItemData>();

    /// <summary>
    /// Cleared by ShowInfo when any material falls short, and set back to true at the end of
    /// ShowInfo so the next recipe starts unblocked.
    /// </summary>
    bool IsCompound = true;

    private void Awake()
    {
        Init();
    }
    private void Init()
    {
        mBtnBack = transform.FindChild("Btn_Back").gameObject;
        mBtnCompound = transform.FindChild("Btn_Compound").GetComponent<UIButton>();
        mBtnCompoundGray = transform.FindChild("Btn_Compound_Gray").GetComponent<UISprite>();
        mSprCompoundItem = transform.FindChild("Top_Prop").FindChild("CompoundItem").GetComponent<UISprite>();
        mLabItemName = transform.FindChild("Top_Prop").FindChild("Lab_PropName").GetComponent<UILabel>();
        mLabItemDes = transform.FindChild("Top_Prop").FindChild("Lab_PropDes").GetComponent<UILabel>();

        mCellGo = transform.FindChild("Bottom_SubProp").FindChild("Spr_Cell").gameObject;
        mCompoundPropGo = transform.FindChild("Bottom_SubProp").FindChild("CompoundProp").gameObject;
        mSprCompoundProp = mCompoundPropGo.GetComponent<UISprite>();
        mLabPropNum = mCompoundPropGo.transform.FindChild("Lab_Num").GetComponent<UILabel>();

        UIEventListener.Get(mBtnBack).onClick += OnClickBack;
        UIEventListener.Get(mBtnCompound.gameObject).onClick += OnClickCompound;
    }

    //点击合成按钮
    void OnClickCompound(GameObject go)
    {
        // Requests the result item by the material's parameter1, one at a time, and closes the
        // panel without waiting for a reply.
        Client.Instance.ClientSender.ItemsCombine(mSelectItemData.config.parameter1, 1);

        this.gameObject.SetActive(false);
    }
    void OnClickBack(GameObject go)
    {
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// 获取背包界面选择的道具
    /// </summary>
    public void GetSelectItem(ItemData selectItmeData)
    {
        RefreshCell();
        mSelectItemData = selectItmeData;

        GetCompoundGoCfg();

        ShowInfo();
    }
    /// <summary>
    /// 获取要合成物品的配置、合成路径以及合成公式
    /// A material's parameter1 is the item it makes, its parameter3 how many of it one compound takes.
    /// </summary>
    void GetCompoundGoCfg()
    {
        mCompositeItemCfg = ConfigManager.Instance.GetConfig<ItemConfig>(mSelectItemData.config.parameter1);
        mIcon = ConfigManager.Instance.GetConfig<ArtsConfig>(mCompositeItemCfg.icon).pathWithName;
        mName = LanguageManager.Instance.GetLanguage(mCompositeItemCfg.name.ToString());
        mDes = LanguageManager.Instance.GetLanguage(mCompositeItemCfg.description.ToString());
        mSprCompoundItem.spriteName = mIcon;
        mSprCompoundProp.spriteName = mSelectItemData.Icon;

        mMaterialDict.Clear();
        // Cleared first so the table holds just this material, keyed by its config and valued by
        // its parameter3 count.
        mMaterialDict.Add(mSelectItemData.config, mSelectItemData.config.parameter3);
    }
    void ShowInfo()
    {
        mLabItemName.text = mName;
        mLabItemDes.text = mDes;

        int propCount = 0;
        foreach (var item in mMaterialDict)
        {
            GameObject propGo = NGUITools.AddChild(mCellGo, mCompoundPropGo);
            UILabel lab = propGo.transform.FindChild("Lab_Num").GetComponent<UILabel>();
            // Owned count over required count: holding 3 of a material that needs 5 shows "3/5" in
            // red and grays the compound button.
            lab.text = string.Format("{0}/{1}", mSelectItemData.Number, item.Value);
            if (item.Value <= mSelectItemData.Number)
            {
                lab.color = Color.white;
            }
            else
            {
                lab.color = Color.red;
                IsCompound = false;
            }
            propCount++;
        }
        // Hide the template after cloning so only the clones appear in the cell.
        mCompoundPropGo.SetActive(false);

        if (!IsCompound)
        {
            mBtnCompound.gameObject.SetActive(false);
            mBtnCompoundGray.gameObject.SetActive(true);
        }
        else
        {
            mBtnCompound.gameObject.SetActive(true);
            mBtnCompoundGray.gameObject.SetActive(false);
        }

        IsCompound = true;
    }
    void RefreshCell()
    {
        if (mCellGo && mCompoundPropGo)
        {
            // Clones from the previous recipe are destroyed so rows do not pile up; the template
            // is a sibling of mCellGo, so it is not among them.
            if (mCellGo.transform.childCount > 0)
            {
                foreach (Transform go in mCellGo.transform)
                {
                    Destroy(go.gameObject);
                }
            }
            if (!mCompoundPropGo.activeSelf)
            {
                mCompoundPropGo.SetActive(true);
            }
        }
    }
    /// <summary>
    /// 合成完成提示
    /// </summary>
    public void CompoundWin()
    {
        UIManager.Instance.SendNotification("PopupHandleWinTip", mIcon, "恭喜！合成成功获取" + mName + "* 1");
    }
}
