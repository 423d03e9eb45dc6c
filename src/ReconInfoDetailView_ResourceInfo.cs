/*
 * Fills the resource section of a recon report with, for each resource, the amount held and the
 * amount that can be taken. SetResourceInfo hides all four rows and resets the height, then walks
 * two lists. The first list turns rows on and fills the held amount. The second fills the taken
 * amount, scaled down by the protection index. Both loops call GetType, which points three shared
 * fields at one row's object and labels and can raise the widget height. Each loop reads those
 * fields right after the call.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 侦查报告，迎战信息"资源数量信息"
/// </summary>
public class ReconInfoDetailView_ResourceInfo : MonoBehaviour {

    private Transform trans;
    private UIWidget widget;

    private UILabel Lbl_OwnTip;
    private UILabel Lbl_HeistTip;

    private GameObject Gold;
    private UILabel Lbl_GoldTitle;
    private UILabel Lbl_GoldOwn;
    private UILabel Lbl_GoldHeist;

    private GameObject Wood;
    private UILabel Lbl_WoodTitle;
    private UILabel Lbl_WoodOwn;
    private UILabel Lbl_WoodHeist;

    private GameObject Stone;
    private UILabel Lbl_StoneTitle;
    private UILabel Lbl_StoneOwn;
    private UILabel Lbl_StoneHeist;

    private GameObject Iron;
    private UILabel Lbl_IronTitle;
    private UILabel Lbl_IronOwn;
    private UILabel Lbl_IronHeist;

    /// <summary>
    /// These three fields are set by GetType and read straight after it. Between calls they still
    /// point at the last row chosen.
    /// </summary>
    private GameObject currentResource;
    private UILabel currentResourceOwn;
    private UILabel currentResourceHeist;

    void Awake()
    {
        trans = transform;
        widget = GetComponent<UIWidget>();

        Lbl_OwnTip = trans.Find("BgTitle").Find("Lbl_OwnTip").GetComponent<UILabel>();
        Lbl_HeistTip = trans.Find("BgTitle").Find("Lbl_HeistTip").GetComponent<UILabel>();

        Gold = trans.Find("Gold").gameObject;
        Lbl_GoldTitle = trans.Find("Gold").Find("Lbl_GoldTitle").GetComponent<UILabel>();
        Lbl_GoldOwn = trans.Find("Gold").Find("Lbl_GoldOwn").GetComponent<UILabel>();
        Lbl_GoldHeist = trans.Find("Gold").Find("Lbl_GoldHeist").GetComponent<UILabel>();

        Wood = trans.Find("Wood").gameObject;
        Lbl_WoodTitle = trans.Find("Wood").Find("Lbl_WoodTitle").GetComponent<UILabel>();
        Lbl_WoodOwn = trans.Find("Wood").Find("Lbl_WoodOwn").GetComponent<UILabel>();
        Lbl_WoodHeist = trans.Find("Wood").Find("Lbl_WoodHeist").GetComponent<UILabel>();

        Stone = trans.Find("Stone").gameObject;
        Lbl_StoneTitle = trans.Find("Stone").Find("Lbl_StoneTitle").GetComponent<UILabel>();
        Lbl_StoneOwn = trans.Find("Stone").Find("Lbl_StoneOwn").GetComponent<UILabel>();
        Lbl_StoneHeist = trans.Find("Stone").Find("Lbl_StoneHeist").GetComponent<UILabel>();

        Iron = trans.Find("Iron").gameObject;
        Lbl_IronTitle = trans.Find("Iron").Find("Lbl_IronTitle").GetComponent<UILabel>();
        Lbl_IronOwn = trans.Find("Iron").Find("Lbl_IronOwn").GetComponent<UILabel>();
        Lbl_IronHeist = trans.Find("Iron").Find("Lbl_IronHeist").GetComponent<UILabel>();

        //赋值
        Lbl_OwnTip.text = LanguageManager.Instance.GetLanguage("OwnTip");
        Lbl_HeistTip.text = LanguageManager.Instance.GetLanguage("HeistTip");

        Lbl_GoldTitle.text = LanguageManager.Instance.GetLanguage("GOLD");
        Lbl_WoodTitle.text = LanguageManager.Instance.GetLanguage("WOOD");
        Lbl_StoneTitle.text = LanguageManager.Instance.GetLanguage("STONE");
        Lbl_IronTitle.text = LanguageManager.Instance.GetLanguage("IRON");
    }

    /// <summary>
    /// 设定资源信息
    /// </summary>
    /// <param name="totalResourceList">Total resource list.</param>
    /// <param name="resourceList">Resource list.</param>
    /// <param name="protectionIndex">Resource protection index（0~100）.</param>
    public void SetResourceInfo(List<Dragon.FinanceInfo> totalResourceList, List<Dragon.FinanceInfo> resourceList, int protectionIndex)
    {
        //初始化
        Gold.SetActive(false);
        Wood.SetActive(false);
        Stone.SetActive(false);
        Iron.SetActive(false);
        // 110 is the base height. GetType lifts it to 140 for a Stone row and to 180 for an Iron
        // row, and never lowers it. So Gold plus Stone ends at 140, and Stone plus Iron ends at
        // 180 in either order.
        widget.height = 110;

        for (int i = 0; i < totalResourceList.Count; i++)
        {
            // A value of -1 marks a resource that was not reported, so its row stays hidden.
            if (totalResourceList[i].value != -1)
            {
                GetType((eProperty)totalResourceList[i].type);
                currentResource.SetActive(true);
                currentResourceOwn.text = MathUtil.SetDiamondNum(totalResourceList[i].value);
            }
        }

        // This loop does not turn rows on. A taken amount is written to its row's label, but that
        // row shows only if the first list turned it on.
        for (int i = 0; i < resourceList.Count; i++)
        {
            if (resourceList[i].value != -1)
            {
                GetType((eProperty)resourceList[i].type);

                // protectionIndex is the shielded percentage (0 to 100), and the remainder can be
                // taken. Example: value 5000 with index 30 gives 70 / 100f * 5000 = 3500. The int
                // cast drops the fraction, so 0.7 * 333 = 233.1 becomes 233.
                float diamond = (100 - protectionIndex) / 100f * resourceList[i].value;
                int resourceCount = (int)diamond;

                currentResourceHeist.text = MathUtil.SetDiamondNum(resourceCount);
            }
        }

    }

    /// <summary>
    /// Selects the object and labels for one eProperty and stores them in the shared current
    /// fields. The two lower rows also raise the widget height.
    /// </summary>
    private void GetType(eProperty type)
    {
        switch (type)
        {
            //金币
            case eProperty.Gold:
                currentResource = Gold;
                currentResourceOwn = Lbl_GoldOwn;
                currentResourceHeist = Lbl_GoldHeist;
                break;
            //木材
            case eProperty.Wood:
                currentResource = Wood;
                currentResourceOwn = Lbl_WoodOwn;
                currentResourceHeist = Lbl_WoodHeist;
                break;
            //石料
            case eProperty.Stone:
                currentResource = Stone;
                currentResourceOwn = Lbl_StoneOwn;
                currentResourceHeist = Lbl_StoneHeist;
                // The height is only raised, so a Stone row that comes after an Iron row leaves it
                // at 180.
                if (widget.height < 140)
                {
                    widget.height = 140;
                }
                break;
            //铁矿
            case eProperty.IronOre:
                currentResource = Iron;
                currentResourceOwn = Lbl_IronOwn;
                currentResourceHeist = Lbl_IronHeist;
                if (widget.height < 180)
                {
                    widget.height = 180;
                }
                break;
        }
    }
}
