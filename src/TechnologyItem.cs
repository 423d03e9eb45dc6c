/*
 * Holds the state of one technology entry: its current and next ArmyConfig, its lock or upgrade
 * status, a quick-upgrade amount, and the NGUI widgets that show it. The widget references are
 * fixed in the constructor and exposed read-only. The two configs, the status and the amount have
 * setters so that other views can change them in place, for example TechnologyResearchView after
 * an upgrade.
 */
using UnityEngine;

public class TechnologyItem{
    private ArmyConfig curArmyConfig;
    private ArmyConfig nextArmyConfig;
    private GameObject btn_TechItem;
    private TechnologyState techStatus;
    private UISprite titleIcon;
    private GameObject priceInfo;
    private UISprite priceIcon;
    private UILabel priceLable;
    private GameObject btnInfo;
    private UILabel lable_Tip;
    private UILabel lblTechName;

    /// <summary>
    /// Amount shown on the research view's instant-upgrade button and passed to
    /// MathUtil.CheckUpDiamond; TechnologyResearchView recomputes it with
    /// MathUtil.QuickUpgradeDamond.
    /// </summary>
    private int value_damond;

    /// <summary>
    /// Leaves every reference null and the status at the enum's default value.
    /// </summary>
    public TechnologyItem(){
        
    }

	public TechnologyItem (UISprite titleIcon, GameObject priceInfo,UISprite priceIcon,GameObject btn_TechItem, UILabel priceLable,GameObject btnInfo,UILabel lable_Tip,UILabel lblTechName)
    {
        this.curArmyConfig = null;
        this.nextArmyConfig = null;
        this.btn_TechItem = btn_TechItem;
        // New items start as LockByTraining until a caller works out and assigns the real status.
        this.techStatus = TechnologyState.LockByTraining;
        this.titleIcon = titleIcon;
        this.priceInfo = priceInfo;
        this.priceIcon = priceIcon;
        this.priceLable = priceLable;
        this.btnInfo = btnInfo;
        this.lable_Tip = lable_Tip;
        this.lblTechName = lblTechName;

        this.value_damond = 0;
    }

    public ArmyConfig CurArmyConfig
    {
        get { return curArmyConfig; }
        set { curArmyConfig = value; }
    }

    public ArmyConfig NextArmyConfig
    {
        get { return nextArmyConfig; }
        set { nextArmyConfig = value; }
    }

    public GameObject Btn_TechItem
    {
        get { return btn_TechItem; }
    }

    public TechnologyState TechStatus
    {
        get { return techStatus; }
        set { techStatus = value; }
    }

    public UISprite TitleIcon
    {
        get { return titleIcon; }
    }

    public GameObject  PriceInfo
    {
        get { return priceInfo; }
    }

    public UISprite PriceIcon
    {
        get { return priceIcon; }
    }

    public UILabel PriceLable
    {
        get { return priceLable; }
    }

    public GameObject BtnInfo
    {
        get { return btnInfo; }
    }

    public UILabel Lable_Tip
    {
        get { return lable_Tip; }
    }

    public UILabel LblTechName
    {
        get { return lblTechName; }
    }

    public int Value_damond
    {
        get { return value_damond; }
        set { value_damond = value; }
    }
}
