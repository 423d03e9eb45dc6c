/*
 * Detail panel for another player. Start finds the name label, experience slider, experience label
 * and grid, and wires the back button. A caller then fills the panel through initData, which
 * writes the name, an exp/expMax label and the slider fraction. Back only hides this view.
 */
using System.Collections.Generic;
using UnityEngine;
using Dragon;

[UI(Layer = UILayer.Secondary, CommandType = typeof(OtherThaneDetailViewCommand))]
public class OtherThaneDetailView : View
{
    private UIButton mBtnBack;
    private UILabel mLabName;
    private UILabel mLab_ShowEXP;
    private UISlider mSliEXP;
    private UISprite mSprIcon;
    private UIGrid mGrid;
    private UIButton mBtnWeapon;
    private UIButton mBtnClothes;
    private UIButton mBtnGlove;
    private UIButton mBtnRing;
    private UIButton mBtnCap;
    private UIButton mBtnShoes;
    private UIButton mBtnShoulder;
    private UIButton mBtnDecorate;

    private UIButton mBtnAlliance;
    private UIButton mBtnFriend;
    private UIButton mBtnTalent;
    private UIButton mBtnInformation;
    protected override void Start()
    {
        Init();
        base.Start();
    }
    protected override void Enable()
    {
        base.Enable();
    }
    private void Init()
    {
        mBtnBack = this.GetChild<UIButton>("BtnBack");
        mLabName = this.GetChild<UILabel>("TitleLabel");
        mSliEXP = this.GetChild<UISlider>("Slider_EXP");
        mLab_ShowEXP = this.GetChild<UILabel>("Lab_ShowEXP");
        mGrid = this.GetChild<UIGrid>("UIGrid");
      
        UIEventListener.Get(this.mBtnBack.gameObject).onClick += this.OnClickBack;
    }

    /// <summary>
    /// The slider takes exp divided by expMax as a float, so exp 150 with expMax 600 gives 0.25.
    /// Because the division is floating point, an expMax of 0 gives infinity or NaN instead of
    /// throwing.
    /// </summary>
    public void initData(int level, int exp, int expMax,List<CityProgress> progress ,string name ) {
        Debug.LogFormat("name=={0},exp=={1},expMax=={2}",name,exp,expMax);
        mLabName.text = name;
        mLab_ShowEXP.text = string.Format("{0}/{1}",exp,expMax);

        float sliValue = (exp*1.0f) / expMax;
        mSliEXP.value = sliValue;
    }
    /// <summary>
    /// 关闭按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView<OtherThaneDetailView>("OtherThaneDetailView");
    }
}
