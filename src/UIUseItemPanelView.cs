/*
 * A popup for using some quantity of one bag item. GetSelectItem supplies the item and the use
 * type. The slider, the plus and minus buttons and the text box all go through SelectNum, which
 * clamps to the range from 1 to the item count and writes the result back to the slider and box.
 * Use sends ItemsUse with the count and hides the view. UseWin then shows a success tip and, for
 * fast-shop uses, asks the shop to refresh.
 */
using UnityEngine;


[UIAttribute(Layer = UILayer.Pupop, CommandType = typeof(UIUseItemPanelViewCommand))]
public class UIUseItemPanelView : View
{

    GameObject mBtnBack;
    UIButton mBtnUse;
    UILabel mLabTitle;
    Transform mSliderGo;
    UISlider mSlider;
    UIButton mBtnAdd;
    UIButton mBtnCut;
    UIInput mInpVaule;
    UILabel mLabSumVaule;

    ItemData mSelectItemData;
    eItemUseType useType;


    protected override void Start()
    {
        mBtnBack = GetChild<UISprite>("Btn_Back").gameObject;
        mBtnUse = GetChild<UIButton>("Btn_Use");
        mLabTitle = GetChild<UILabel>("Lab_ShowName");
        mSlider = GetChild<UISlider>("Slider_Bar");
        mSliderGo = mSlider.transform;
        mBtnAdd = mSliderGo.FindChild("Btn_Add").GetComponent<UIButton>();
        mBtnCut = mSliderGo.FindChild("Btn_Cut").GetComponent<UIButton>();
        mInpVaule = mSliderGo.FindChild("Inp_Value").GetComponent<UIInput>();
        mLabSumVaule = mSliderGo.FindChild("Lab_Sum").GetComponent<UILabel>();

        UIEventListener.Get(mBtnBack).onClick = OnClickBack;
        UIEventListener.Get(mBtnUse.gameObject).onClick = OnClickUse;
        UIEventListener.Get(mBtnAdd.gameObject).onClick = OnClickChangeVaule;
        UIEventListener.Get(mBtnCut.gameObject).onClick = OnClickChangeVaule;

        mSlider.onChange.Add(new EventDelegate(OnSliderChangeVaule));
        mInpVaule.onChange.Add(new EventDelegate(OnInputChangeVaule));
        base.Start();
    }


    /// <summary>
    /// 使用道具
    /// </summary>
    void OnClickUse(GameObject go)
    {
        Client.Instance.ClientSender.ItemsUse(mSelectItemData.config.id, SelectNum);
        UIManager.Instance.HideView<UIUseItemPanelView>("UIUseItemPanelView");
    }

    /// <summary>
    /// slider调控数值
    /// </summary>
    void OnSliderChangeVaule()
    {
        // With 10 items a slider value of 0.4 gives 4; a value of 0 gives 0, which is clamped up
        // to 1.
        SelectNum = Mathf.RoundToInt(mSlider.value * mSelectItemData.Number);
    }

    /// <summary>
    /// 数值变化
    /// </summary>
    void OnInputChangeVaule()
    {
        // An empty box is ignored, so clearing the field does not force the count to 1.
        if (!string.IsNullOrEmpty(mInpVaule.value))
            SelectNum = int.Parse(mInpVaule.value);
    }

    /// <summary>
    /// 加减按钮
    /// </summary>
    void OnClickChangeVaule(GameObject go)
    {
        if (go == mBtnAdd.gameObject)
        {
            SelectNum += 1;
        }
        else
        {
            SelectNum -= 1;
        }
    }

    void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView<UIUseItemPanelView>("UIUseItemPanelView");
    }

    int _mSelectNum;
    protected int SelectNum
    {
        get { return _mSelectNum; }
        set
        {
            // With 5 items, a value of 7 becomes 5 and a value of 0 becomes 1.
            _mSelectNum = Mathf.Clamp(value, 1, mSelectItemData.Number);
            ChangeUnitVaule(_mSelectNum);
        }
    }
    void ChangeUnitVaule(int number)
    {
        // The slider position is the count over the total: 3 of 10 gives 0.3.
        mSlider.value = (float)number / (float)mSelectItemData.Number;
        mInpVaule.value = number.ToString();
    }

    public void GetSelectItem(ItemData selectItmeData,eItemUseType type)
    {
        mSelectItemData = selectItmeData;
        useType = type;
        ShowInfo();
    }

    /// <summary>
    /// 显示信息
    /// </summary>
    void ShowInfo()
    {
        mLabSumVaule.text = "/" + mSelectItemData.Number.ToString();
        mLabTitle.text = "领主大人，您确定要使用" + mSelectItemData.Name + "道具吗？";

        // When batch is 0 the slider group is hidden, leaving the count at 1.
        if (mSelectItemData.config.batch==0)
        {
            if (mSliderGo.gameObject.activeSelf)
                mSliderGo.gameObject.SetActive(false);
        }
        else
        {
            if (!mSliderGo.gameObject.activeSelf)
                mSliderGo.gameObject.SetActive(true);
        }

        // The field is set directly and the widgets updated, so each opening starts at 1.
        _mSelectNum = 1;
        ChangeUnitVaule(1);  
    }

    public void UseWin()
    {
        // Reports _mSelectNum, the count that was chosen when Use was pressed.
        UIManager.Instance.SendNotification("PopupHandleWinTip", mSelectItemData.Icon, "恭喜！您成功使用" + mSelectItemData.Name + "*" + _mSelectNum);
        // The fast shop shows the item's count and what is still lacking: both change with the use.
        if (useType == eItemUseType.FastShop)
        {
            UIManager.Instance.SendNotification("UpdateShop");
        }
    }
}
