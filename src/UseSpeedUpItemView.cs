/*
 * Lets the player spend speed-up items on a running building job, training or research. InitData
 * stores the job, collects the held speed-up items, builds one pooled cell for each, starts a
 * one-second countdown of the time left and asks the cell at the current index to select itself.
 * SetSelectGo then fixes the largest usable count. The slider, the input box and the plus and
 * minus buttons all set SelectNum, which clamps the count and redraws the other controls and the
 * time gained. Use sends the request and closes the view; Dormancy clears the lists, returns the
 * cells to the pool and stops the timer.
 */
using UnityEngine;
using System.Collections.Generic;
using Dragon;

[UIAttribute(Layer = UILayer.Pupop, CommandType = typeof(UseSpeedUpItemViewCommand))]
public class UseSpeedUpItemView : View
{
    private GameObject mBtnBack;
    private UIButton mBtnUse;
    private UISlider mSliRemainTime;
    private UILabel mLabRemainTime;

    private Transform mSliderGo;
    private UISlider mSlider;
    private UIButton mBtnAdd;
    private UIButton mBtnCut;
    private UIInput mInpVaule;

    private UILabel mLabShowTime;

    private UIButton mBtnNextPage;
    private UIButton mBtnUpPage;

    private UIScrollView mScrollView;
    private UIGrid mGrid;

    private GameObject speedUpItem;

    private int _mSelectNum;
    /// <summary>
    /// Every set is clamped to 1..maxNumber and then pushed to the slider, the input and the time
    /// label, so the controls stay in step whichever one changed.
    /// </summary>
    protected int SelectNum
    {
        get { return _mSelectNum; }
        set
        {
            _mSelectNum = Mathf.Clamp(value, 1, maxNumber);
            ChangeUnitVaule(_mSelectNum);
        }
    }
    private List<ItemData> accItemList = new List<ItemData>();
    private List<UISpeedUpItem> accItemGoList = new List<UISpeedUpItem>();

    //临时变量（数量加减滑动条拖动）
    private float mTempFloat;
    private int mTempInt;

    //加速类型
    private eSpeedUpType speedUpType;

    //总时间
    private int mSumTime;
    private int mRemainTime;

    private int mSelectItemIndex;
    private ItemData mSelectItemData;
    private int maxNumber;

    private int mTableId;
    private int mId;
    private int mTypeOper;

    #region 创建

    protected override void Start()
    {
        InitUnit();
        base.Start();
    }

    protected override void Dormancy()
    {
        // Index 0 makes the next opening select the first item; clearing the lists keeps the next
        // InitData from adding items on top of the old ones.
        mSelectItemIndex = 0;
        mSelectItemData = null;
        maxNumber = 0;
        ClearData();
        StopCountDown();
        base.Dormancy();
    }

    void InitUnit()
    {
        this.mBtnBack = GetChild<UISprite>("Btn_Bg_Back").gameObject;
        this.mBtnUse = GetChild<UIButton>("Btn_Use");
        this.mSliRemainTime = GetChild<UISlider>("Slider_buildTime");
        this.mLabRemainTime = GetChild<UILabel>("Lab_ShowReTime");
        this.mSlider = GetChild<UISlider>("Slider_Bar");
        this.mSliderGo = mSlider.transform;
        this.mBtnAdd = mSliderGo.FindChild("Btn_Add").GetComponent<UIButton>();
        this.mBtnCut = mSliderGo.FindChild("Btn_Cut").GetComponent<UIButton>();
        this.mInpVaule = mSliderGo.FindChild("Inp_Value").GetComponent<UIInput>();
        this.mLabShowTime = GetChild<UILabel>("Lab_ShowSpeedTiem");
        this.mBtnNextPage = GetChild<UIButton>("Btn_NextPage");
        this.mBtnUpPage = GetChild<UIButton>("Btn_UpPage");
        this.mScrollView = GetChild<UIScrollView>("UIScrollView");
        this.mGrid = GetChild<UIGrid>("UIGrid");
        this.speedUpItem = mScrollView.transform.FindChild("SpeedUpItem").gameObject;
        // The template is given its UISpeedUpItem and hidden; ShowInfo hands it to the pool to get
        // each cell.
        this.speedUpItem.AddComponent<UISpeedUpItem>();
        this.speedUpItem.SetActive(false);

        UIEventListener.Get(mBtnBack).onClick += OnClickBack;
        UIEventListener.Get(mBtnUse.gameObject).onClick += OnClickUse;
        // Plus and minus share one handler, which tells them apart by the GameObject clicked.
        UIEventListener.Get(mBtnAdd.gameObject).onClick += OnClickChangeVaule;
        UIEventListener.Get(mBtnCut.gameObject).onClick += OnClickChangeVaule;
        mSlider.onChange.Add(new EventDelegate(OnSliderChangeVaule));
        mInpVaule.onChange.Add(new EventDelegate(OnInputChangeVaule));

        UIEventListener.Get(mBtnNextPage.gameObject).onClick += OnClickChangeItem;
        UIEventListener.Get(mBtnUpPage.gameObject).onClick += OnClickChangeItem;
    }

    #endregion

    /// <summary>
    /// 初始化List
    /// </summary>
    public void InitData(eSpeedUpType type, int sumTime, int remainTime, int tableid, int id, int typeOper)
    {
        speedUpType = type;
        mSumTime = sumTime;
        mRemainTime = remainTime;
        mTableId = tableid;
        mId = id;
        mTypeOper = typeOper;

        // The player's speed-up items (ItemConfig type 1, parameter1 seconds each).
        foreach (ItemData item in DatabaseManager.ItemDatabase.GetPropList())
        {
            if (item.Type == eItemType.SpeedUp)
                accItemList.Add(item);
        }
        ShowInfo();
        StartCountDown();
        // Runs after ShowInfo so that the cell for mSelectItemIndex already exists.
        ChangeItemAndUpdata();
    }

    public void SetSelectGo(ItemData data, int index)
    {
        mSelectItemData = data;
        mSelectItemIndex = index;

        // The largest count depends on the item chosen, so it is worked out before the time gained
        // is shown.
        ComputeMaxNumber();
        ShowItemSumTime();
    }

    /// <summary>
    /// Uses the chosen count on the building's job (the build request's item commands), the
    /// training (1402, acc_type 1) or the research (1502); the reply sets the new time and the items left.
    /// </summary>
    private void ConfirmUseAccItem() 
    { 
        // The chosen item's id and count travel in one Item entry to whichever request matches the
        // speed-up type.
        Item item = new Item();
        item.item_id = mSelectItemData.config.id;
        item.item_num = SelectNum;
        if (speedUpType == eSpeedUpType.Building)
        {
            // Construction maps to BuildItem, level-up to LevelUpItem and any other state to
            // DestroyItem.
            BuildRequestCommand type = mTypeOper == (int)eBuildingState.Construction ? BuildRequestCommand.BuildItem
                : mTypeOper == (int)eBuildingState.Levelup ? BuildRequestCommand.LevelUpItem : BuildRequestCommand.DestroyItem;
            Client.Instance.ClientSender.BuildReferrenceSend((int)type,
                DatabaseManager.BuildingDatabase.GetBuildingConfig(mTableId).buildingType, mId, item);
        }
        else if (speedUpType == eSpeedUpType.Training)
            Client.Instance.ClientSender.AccTrainSoldier(1, item);
        else
            Client.Instance.ClientSender.TechnologyAccUpgrade(1, item);
        UIManager.Instance.HideView<UseSpeedUpItemView>("UseSpeedUpItemView");
    }

    void ShowInfo()
    {
        for (int i = 0; i < accItemList.Count; i++)
        {
            // Each cell is told its list index, which ChangeItemAndUpdata later matches against
            // mSelectItemIndex.
            GameObject itemGo = PoolManager.Instance.GetGo(this.speedUpItem, mGrid.transform);
            mGrid.AddChild(itemGo.transform);
			UISpeedUpItem item = itemGo.GetComponent<UISpeedUpItem>();
			item.SetItem(accItemList[i], i);
			this.accItemGoList.Add (item);
        }
    }

    /// <summary>
    /// As many as cover the time left (rounded up), no more than are held; the count starts at 1.
    /// </summary>
    void ComputeMaxNumber()
    {
        int seconds = mSelectItemData.config.parameter1;
        // Adding seconds - 1 rounds the division up: 3700 seconds left with one-hour items gives
        // 2, and holding only 1 caps it at 1.
        maxNumber = Mathf.Min(mSelectItemData.Number, (mRemainTime + seconds - 1) / seconds);
        SelectNum = 1;
    }

    void ChangeItemAndUpdata()
    {
        for (int i = 0; i < accItemGoList.Count; i++)
        {
			if (accItemGoList[i].index == mSelectItemIndex ) {
				accItemGoList[i].SelectThis ();
				break;
			}
        }
    }

    //所选数量的加速时间
    void ShowItemSumTime()
    {
        if (mSelectItemData != null)
            mLabShowTime.text = TimerUtil.SecondsToFormatTime(mSelectItemData.config.parameter1 * SelectNum);
    }

    void ShowRemainTime()
    {
        mLabRemainTime.text = TimerUtil.SecondsToFormatTime(mRemainTime);
        // The fraction of the job still to run; 300 of 600 seconds gives 0.5.
        mSliRemainTime.value = (float)mRemainTime / (float)mSumTime;
    }

    void StartCountDown()
    {
        ShowRemainTime();
        // Ticks each second under the key that StopCountDown clears; at zero the view closes
        // itself.
        TimerUtil.SetCountdownRepeat(-1, 1, "speed up count down", delegate()
        {
            mRemainTime -= 1;
            if (mRemainTime <= 0)
            {
                mRemainTime = 0;
                StopCountDown();
                UIManager.Instance.HideView<UseSpeedUpItemView>("UseSpeedUpItemView");
            }
            ShowRemainTime();
        });
    }

    void StopCountDown()
    {
        TimerUtil.ClearTimer("speed up count down");
    }

    void ClearData()
    {
        accItemList.Clear();
        accItemGoList.Clear();
        // Walks from the last child so the indices stay valid if pooling detaches children.
        for (int i = mGrid.transform.childCount - 1; i >= 0; i--)
        {
            PoolManager.Instance.PoolGo(mGrid.transform.GetChild(i).gameObject);
        }
    }

    void ChangeUnitVaule(int number)
    {
        // The slider shows the count as a share of the maximum, so 2 of 4 sits at 0.5.
        mSlider.value = (float)number / (float)maxNumber;
        mInpVaule.value = number.ToString();
        ShowItemSumTime();
    }

    void OnClickUse(GameObject go)
    {
        // Only acts once an item has been selected.
        if (mSelectItemData != null && SelectNum > 0)
            ConfirmUseAccItem();
    }

    //当前选择数量变更时（滑动条或者加减按钮），自动计算时间和消耗
    void OnSliderChangeVaule()
    {
        mTempFloat = mSlider.value * maxNumber;
        mTempInt = (int)mTempFloat;
        // Rounds to the nearest count, with ties going down. With a maximum of 4, a slider at 0.65
        // gives 2.6 and picks 3, while 0.6 gives 2.4 and picks 2.
        if (mTempFloat - mTempInt > mTempInt + 1 - mTempFloat)
        {
            SelectNum = mTempInt + 1;
        }
        else
        {
            SelectNum = mTempInt;
        }
    }

    void OnInputChangeVaule()
    {
        int number;
        // Text that is not a whole number is ignored; a number out of range is clamped by
        // SelectNum.
        if (!string.IsNullOrEmpty(mInpVaule.value) && int.TryParse(mInpVaule.value, out number))
        {
            SelectNum = number;
        }
    }

    void OnClickChangeVaule(GameObject go)
    {
        if(go == mBtnAdd.gameObject)
        {
            SelectNum += 1;
        }else
        {
            SelectNum -= 1;
        }
    }

    //翻页按钮
    private void OnClickChangeItem(GameObject go)
    {
        // The index stays between 0 and the last item; at either end the click changes nothing.
        if (go == mBtnNextPage.gameObject && mSelectItemIndex < accItemList.Count - 1)
        {
            mSelectItemIndex++;
            ChangeItemAndUpdata();
        }
        if (go == mBtnUpPage.gameObject && mSelectItemIndex > 0)
        {
            mSelectItemIndex--;
            ChangeItemAndUpdata();
        }
        Debug.Log("现在选择的ItemIndex:" + mSelectItemIndex);
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView<UseSpeedUpItemView>("UseSpeedUpItemView");
    }
}
