/*
 * Shows the details panel for one placed building: name, level, description and up to four stat
 * slots laid out in a row. InitBuildingDetail runs after Start has cached the widgets. It picks
 * the buttons by plot type: resource plots get the side more-info and destroy buttons, others get
 * the central more-info button. It then fills the slots through SetItemValue from config.info and
 * config.parameter. More-info switches to BuildingInfoView and sends the building through Message,
 * while destroy asks for confirmation before sending the request.
 */
using System.Collections.Generic;
using UnityEngine;

[UI(
    Layer = UILayer.Default,
    CommandType = typeof(BuildingDetailViewCommand))]
public class BuildingDetailsView : View
{

    //描述
    private List<GameObject> itemList = new List<GameObject>();

    //控件部分
    private GameObject m_Btn_MoreInfo_Function;
    /// <summary>
    /// Both more-info buttons share OnClickGetMore; only one of the two is visible at a time.
    /// </summary>
    private GameObject m_Btn_MoreInfo_Resource;
    private GameObject m_Btn_Destroy;
    //信息
    private UILabel m_Lbl_BuildingName;
    private UILabel m_Lbl_BuildingLevel;
    private UILabel m_Lbl_DesInfo;
    //底方显示
    private GameObject buildingGo;

    //数据部分
    private BuildingData data;

    private UILabel lbl_DetailTitle;
    private UILabel lbl_MoreDetailBtn1;
    private UILabel lbl_MoreDetailBtn2;
    private UILabel lbl_DestoryBtn;

    private UITexture mTexture;

    protected override void Start()
    {
        //控件部分
        m_Btn_MoreInfo_Function = this.GetChild("Bottom/Btn_MoreInfo");
        m_Btn_MoreInfo_Resource = this.GetChild("BottomLeft/Btn_MoreInfo");
        m_Btn_Destroy = this.GetChild("BottomRight/Btn_Destroy");
        //信息
        m_Lbl_BuildingName = this.GetChild("Center/title_name_bg/lblBuildingName").GetComponent<UILabel>();
        m_Lbl_BuildingLevel = this.GetChild("Center/title_lv_bg/lblBuildingLevel").GetComponent<UILabel>();
        m_Lbl_DesInfo = this.GetChild("Bottom/Lbl_DescribeInfo").GetComponent<UILabel>();

        lbl_DetailTitle = this.GetChild("Bottom/LblTitle").GetComponent<UILabel>();
        lbl_MoreDetailBtn1 = this.GetChild("BottomLeft/Btn_MoreInfo/label").GetComponent<UILabel>();
        lbl_MoreDetailBtn2 = this.GetChild("Bottom/Btn_MoreInfo/label").GetComponent<UILabel>();
        lbl_DestoryBtn = this.GetChild("BottomRight/Btn_Destroy/label").GetComponent<UILabel>();

        lbl_DetailTitle.text = LanguageManager.Instance.GetLanguage("DEAILS");
        lbl_MoreDetailBtn1.text= LanguageManager.Instance.GetLanguage("MoreDetail");
        lbl_MoreDetailBtn2.text = LanguageManager.Instance.GetLanguage("MoreDetail");
        lbl_DestoryBtn.text = LanguageManager.Instance.GetLanguage("BUILDINGDESTROY");

        mTexture = this.GetChild("Top/Texture").GetComponent<UITexture>();
        mTexture.mainTexture = Resources.Load("Texture/jianzhuzhezhao") as Texture;

        //描述
        itemList.Add(this.GetChild("Bottom/item1"));
        itemList.Add(this.GetChild("Bottom/item2"));
        itemList.Add(this.GetChild("Bottom/item3"));
        itemList.Add(this.GetChild("Bottom/item4"));

        //注册事件
        UIEventListener.Get(m_Btn_Destroy).onClick += OnClickDestroy;
        UIEventListener.Get(m_Btn_MoreInfo_Function).onClick += OnClickGetMore;
        UIEventListener.Get(m_Btn_MoreInfo_Resource).onClick += OnClickGetMore;
    }

    protected override void Enable() {
        UIManager.Instance.ShowView<ResourceTitleView>("ResourceTitleView");

        // Back from the resource title sends message 2001, hides this view and returns to the main
        // UI.
        ResourceTitleCallback me = delegate () {
            Message.instance.Send(2001);
            UIManager.Instance.HideView<BuildingDetailsView>("BuildingDetailsView");
            UIManager.Instance.ShowView<MainUIView>("MainUIView");
        };

        SendNotification("ShowResTitle", me);
    }

    public void InitBuildingDetail(BuildingData data, GameObject buildingGo)
    {
        this.data = data;
        this.buildingGo = buildingGo;

        m_Lbl_BuildingName.text = LanguageManager.Instance.GetLanguage(data.Name);
        m_Lbl_BuildingLevel.text = "Lv." + data.Level;
        m_Lbl_DesInfo.text = LanguageManager.Instance.GetLanguage(data.Description);

        // All slots are hidden first so none of a previously shown building's slots stay visible.
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].SetActive(false);
        }

        if (data.Grid == eBuildingGrid.Res)
        {
            m_Btn_MoreInfo_Function.SetActive(false);
            m_Btn_MoreInfo_Resource.SetActive(true);
            m_Btn_Destroy.SetActive(true);
            //资源
            SetItemValue(data.config);
        }
        else
        {
            m_Btn_MoreInfo_Function.SetActive(true);
            m_Btn_MoreInfo_Resource.SetActive(false);
            m_Btn_Destroy.SetActive(false);
            // A Laboratory gets neither the more-info button nor any stat slots.
            if (data.Type == eBuildingType.Laboratory) {
                m_Btn_MoreInfo_Function.SetActive(false);
            } else {
                //功能
                SetItemValue(data.config);
            }
        }

    }

    private void SetItemValue(BuildingConfig config)
    {
        List<int> info = config.info;
        List<float> para = config.parameter;
        // A config without info hides every slot and skips the layout.
        if (config.info == null)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                itemList[i].SetActive(false);
            }
            return;
        }
        for (int i = 0; i < info.Count; i++)
        {
            itemList[i].transform.FindChild("LblTitle").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage(info[i].ToString());
            // By default the parameter is truncated to int before conversion, so any fraction is
            // dropped.
            itemList[i].transform.FindChild("LblValue").GetComponent<UILabel>().text = MathUtil.ResourceCountConversion((int)para[i]);

            if (data.Type == eBuildingType.Training)
            {
                // Training shows the parameter as a percentage, e.g. 0.15 becomes "15%".
                string value1 = string.Format("{0}%", para[i] * 100);

                itemList[i].transform.FindChild("LblValue").GetComponent<UILabel>().text = value1;
            }

            if (data.Type == eBuildingType.Arsenal)
            {
                // For Arsenal every slot shows the same current/limit arrow counts from
                // GuardDatabase, whatever its parameter.
                string value2 = string.Format("{0}/{1}", MathUtil.SetDiamondNum(DatabaseManager.GuardDatabase.currentArrowCount),MathUtil.SetDiamondNum(DatabaseManager.GuardDatabase.ArrowLimit));
                itemList[i].transform.FindChild("LblValue").GetComponent<UILabel>().text = value2;
            }

            // While resLastTime lies in the future, slot 0 shows its base value followed by the
            // same value in green as a bonus, e.g. "X +X" with X the converted parameter[0]. This
            // runs inside the loop, so slot 0 is rewritten on every pass.
            if (data.resLastTime > DatabaseManager.SysTime)
            {
                int basic = (int)para[0];

                string num = MathUtil.ResourceCountConversion(basic);

                string num1 = string.Format("{0}" + "[76FF78]" + " +{1}" + "[-]", num, num);
                itemList[0].transform.FindChild("LblValue").GetComponent<UILabel>().text = num1;
            }

            itemList[i].SetActive(true);
        }
        // The layout count is info.Count, except for a Warehouse: below level 10 it is 2, levels
        // 10 to 14 give 3, and level 15 or above keeps info.Count.
        int listCount = info.Count;
        if (data.Type == eBuildingType.Warehouse) {
            if (data.Level < 10) {
                listCount = 2;
            } else if (data.Level < 15 && data.Level >= 10) {
                listCount = 3;
            }
        }
        // The x positions spread the visible slots symmetrically, and every slot takes slot 0's y.
        // For example, a level-12 Warehouse with four info entries uses the three-slot layout and
        // hides slot 3 after the loop showed it. Counts above four leave the positions untouched.
        switch (listCount)
        {
            case 0:
                break;
            case 1:
                itemList[0].transform.localPosition = new Vector3(0, itemList[0].transform.localPosition.y, 0);
                itemList[1].SetActive(false);
                itemList[2].SetActive(false);
                itemList[3].SetActive(false);
                break;
            case 2:
                itemList[0].transform.localPosition = new Vector3(-129, itemList[0].transform.localPosition.y, 0);
                itemList[1].transform.localPosition = new Vector3(129, itemList[0].transform.localPosition.y, 0);
                itemList[2].SetActive(false);
                itemList[3].SetActive(false);
                break;
            case 3:
                itemList[0].transform.localPosition = new Vector3(-160, itemList[0].transform.localPosition.y, 0);
                itemList[1].transform.localPosition = new Vector3(0, itemList[0].transform.localPosition.y, 0);
                itemList[2].transform.localPosition = new Vector3(160, itemList[0].transform.localPosition.y, 0);
                itemList[3].SetActive(false);
                break;
            case 4:
                itemList[0].transform.localPosition = new Vector3(-203, itemList[0].transform.localPosition.y, 0);
                itemList[1].transform.localPosition = new Vector3(-68, itemList[0].transform.localPosition.y, 0);
                itemList[2].transform.localPosition = new Vector3(68, itemList[0].transform.localPosition.y, 0);
                itemList[3].transform.localPosition = new Vector3(203, itemList[0].transform.localPosition.y, 0);
                break;
        }
    }

    private void OnClickGetMore(GameObject go)
    {
        // This view and the resource title are hidden before BuildingInfoView opens, and then the
        // building data follows as message 9013.
        UIManager.Instance.HideView<BuildingDetailsView>("BuildingDetailsView");
        UIManager.Instance.HideView<ResourceTitleView>("ResourceTitleView");
        UIManager.Instance.ShowView<BuildingInfoView>("BuildingInfoView");
        Message.instance.Send(9013,data);
    }

    private void OnClickDestroy(GameObject go)
    {
        DialogCallBack cb = delegate ()
        {
            // Runs only when the dialog's confirm action fires, and sends the building's ID and
            // config.
            DatabaseManager.BuildingDatabase.ReqsBuildRef(BuildRequestCommand.Destroy, data.ID, data.config);
        };
        UIManager.Dialog(LanguageManager.Instance.GetLanguage("DestoryBuilding"), LanguageManager.Instance.GetLanguage("DestoryBuild"), null, cb, true);
    }

}
