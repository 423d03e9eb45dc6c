/*
 * Shows a read-only detail screen for one unit technology, filling its labels from the item's
 * current ArmyConfig when a ShowTechnologyDetail message arrives. Start looks up every label and
 * texture by child path and writes the localized stat titles once. Enable and Dormancy add and
 * remove the view as a ShowTechnologyDetail receiver. RecvMsg passes the message's TechnologyItem
 * to SetSoldierId, which writes the values into both stat panels and then shows exactly one of
 * them. The back button swaps this view for TechnologyView.
 */
using UnityEngine;
using System.Collections.Generic;

[UI(Layer = UILayer.Secondary)]
public class TechnologyInfoView : View, IMessage
{
    /// <summary>
    /// Compact stat panel with only HP, attack and train cost; it replaces InfoGroup for
    /// ChariotFire units.
    /// </summary>
    GameObject ArrowInfoGroup;

    GameObject InfoGroup;

    UITexture m_texture_BigIcon;
    UILabel m_lbl_TechName;

    UILabel m_Lab_HPValue;
    UILabel m_Lab_AttackValue;
    UILabel m_Lab_TrainCostValue;
    UILabel m_Lab_TrainTimeValue;
    UILabel m_Lab_BurdenValue;
    UILabel m_Lab_MobilityValue;
    UILabel m_Lab_SpeedValue;
    
    UILabel m_Lab_Describe;

    /// <summary>
    /// These "1" labels sit inside ArrowInfoGroup and mirror the InfoGroup ones; SetSoldierId fills
    /// both sets every time, so whichever group is active shows current values.
    /// </summary>
    UILabel m_Lab_HPValue1;
    UILabel m_Lab_AttackValue1;
    UILabel m_Lab_TrainCostValue1;

    UILabel LblAttackTitle1;
    UILabel LblHPTtitle1;
    UILabel LblTrainCostTitle1;

    UILabel lbl_Title;
    UILabel LblAttackTitle;
    UILabel LblHPTtitle;
    UILabel LblTrainCostTitle;
    UILabel LblTrainTimeTitle;
    UILabel LblBurdenTitle;
    UILabel LblMobilityTitle;
    UILabel LblSpeedTitle;
    UILabel LblExpTitle;
	// Use this for initialization
	protected override void Start ()
    {
        // The child paths must match the prefab hierarchy exactly; if a path or component is
        // wrong, GetComponent gives null and the first text assignment to it fails.
        ArrowInfoGroup = GetChild("Bottom/Info/ArrowInfoGroup");

        InfoGroup = GetChild("Bottom/Info/InfoGroup");

        m_lbl_TechName = GetChild("Top/BGTop/LblTechName").GetComponent<UILabel>();
        m_texture_BigIcon = GetChild("Top/ImgBigIcon").GetComponent<UITexture>();
        m_Lab_HPValue = GetChild("Bottom/Info/InfoGroup/HPGroup/LblHPValue").GetComponent<UILabel>();
        m_Lab_AttackValue = GetChild("Bottom/Info/InfoGroup/AttackGroup/LblAttackValue").GetComponent<UILabel>();
        m_Lab_TrainCostValue = GetChild("Bottom/Info/InfoGroup/TrainCostGroup/LblTrainCostValue").GetComponent<UILabel>();
        m_Lab_TrainTimeValue = GetChild("Bottom/Info/InfoGroup/TrainTimeGroup/LblTrainTimeValue").GetComponent<UILabel>();
        m_Lab_BurdenValue = GetChild("Bottom/Info/InfoGroup/BurdenGroup/LblBurdenValue").GetComponent<UILabel>();
        m_Lab_MobilityValue = GetChild("Bottom/Info/InfoGroup/MobilityGroup/LblMobilityValue").GetComponent<UILabel>();
        m_Lab_SpeedValue = GetChild("Bottom/Info/InfoGroup/SpeedGroup/LblSpeedValue").GetComponent<UILabel>();

        m_Lab_Describe = GetChild("Bottom/Info/LblDescribe").GetComponent<UILabel>();

        m_Lab_HPValue1 = GetChild("Bottom/Info/ArrowInfoGroup/HPGroup/LblHPValue").GetComponent<UILabel>();
        m_Lab_AttackValue1 = GetChild("Bottom/Info/ArrowInfoGroup/AttackGroup/LblAttackValue").GetComponent<UILabel>();
        m_Lab_TrainCostValue1 = GetChild("Bottom/Info/ArrowInfoGroup/TrainCostGroup/LblTrainCostValue").GetComponent<UILabel>();

        UIEventListener.Get(GetChild("TopLeft/BtnBack")).onClick = OnClickBack;



        #region 文本国际化
        lbl_Title = GetChild("Bottom/LblTitle").GetComponent<UILabel>();
        LblAttackTitle = GetChild("Bottom/Info/InfoGroup/AttackGroup/LblAttackTitle").GetComponent<UILabel>();
        LblHPTtitle = GetChild("Bottom/Info/InfoGroup/HPGroup/LblHPTtitle").GetComponent<UILabel>();
        LblTrainCostTitle = GetChild("Bottom/Info/InfoGroup/TrainCostGroup/LblTrainCostTitle").GetComponent<UILabel>();
        LblTrainTimeTitle = GetChild("Bottom/Info/InfoGroup/TrainTimeGroup/LblTrainTimeTitle").GetComponent<UILabel>();
        LblBurdenTitle = GetChild("Bottom/Info/InfoGroup/BurdenGroup/LblBurdenTitle").GetComponent<UILabel>();
        LblMobilityTitle = GetChild("Bottom/Info/InfoGroup/MobilityGroup/LblMobilityTitle").GetComponent<UILabel>();
        LblSpeedTitle = GetChild("Bottom/Info/InfoGroup/SpeedGroup/LblSpeedTitle").GetComponent<UILabel>();
        LblExpTitle = GetChild("Bottom/Info/InfoGroup/ExpGroup/LblExpTitle").GetComponent<UILabel>();

        LblAttackTitle1 = GetChild("Bottom/Info/ArrowInfoGroup/AttackGroup/LblAttackTitle").GetComponent<UILabel>();
        LblHPTtitle1 = GetChild("Bottom/Info/ArrowInfoGroup/HPGroup/LblHPTtitle").GetComponent<UILabel>();
        LblTrainCostTitle1 = GetChild("Bottom/Info/ArrowInfoGroup/TrainCostGroup/LblTrainCostTitle").GetComponent<UILabel>();

        // Titles are localized only here in Start, so they keep the language that was active when
        // the view first started.
        lbl_Title.text = LanguageManager.Instance.GetLanguage("DEAILS");
        LblAttackTitle.text = LanguageManager.Instance.GetLanguage("ATK");
        LblHPTtitle.text = LanguageManager.Instance.GetLanguage("HP");
        LblTrainCostTitle.text = LanguageManager.Instance.GetLanguage("TRAINCOST");
        LblTrainTimeTitle.text = LanguageManager.Instance.GetLanguage("TRAINTIME");
        LblBurdenTitle.text = LanguageManager.Instance.GetLanguage("BURDEN");
        LblMobilityTitle.text = LanguageManager.Instance.GetLanguage("MOBILITY");
        LblSpeedTitle.text = LanguageManager.Instance.GetLanguage("MOVESPEED");
        LblExpTitle.text = LanguageManager.Instance.GetLanguage("EXP");

        LblAttackTitle1.text = LanguageManager.Instance.GetLanguage("ATK");
        LblHPTtitle1.text = LanguageManager.Instance.GetLanguage("HP");
        LblTrainCostTitle1.text = LanguageManager.Instance.GetLanguage("TRAINCOST");

        #endregion
    }

    protected override void Enable()
    {
        // Registered only while enabled, so RecvMsg handles detail messages just while this view
        // is active.
        Message.instance.Add((int)MsgID.ShowTechnologyDetail, this);
    }

    protected override void Dormancy()
    {
        Message.instance.Remove((int)MsgID.ShowTechnologyDetail, this);
    }
	
    /// <summary>
    /// Uses only CurArmyConfig, never NextArmyConfig, so it shows the level the player already has;
    /// the header becomes the army name plus two spaces and the level, e.g. "&lt;name&gt;  Lv.3".
    /// </summary>
    public void SetSoldierId(TechnologyItem technology)
    {
        ArmyConfig curConfig = technology.CurArmyConfig;

        m_lbl_TechName.text = DatabaseManager.ArmyDatabase.GetArmyName((eArmyType)curConfig.armyType) + "  Lv."+ curConfig.level;

        Dictionary<string, List<int>> trainCost = curConfig.trainCost;
        m_Lab_HPValue.text = curConfig.hp.ToString();
        m_Lab_AttackValue.text = curConfig.atk.ToString();
        m_Lab_SpeedValue.text = curConfig.speed.ToString();
        m_Lab_TrainTimeValue.text = curConfig.trainTime.ToString();
        m_Lab_BurdenValue.text = curConfig.weight.ToString();
        m_Lab_MobilityValue.text = curConfig.mobility.ToString();
        // trainCost must contain key "1" with at least three entries, or this throws
        // KeyNotFoundException or ArgumentOutOfRangeException; index 2 is the number shown in both
        // train cost labels.
        List<int> trainCostResoure = trainCost["1"];
        m_Lab_TrainCostValue.text = trainCostResoure[2].ToString();

        // The numeric description field is turned into a string and used as the localization key.
        m_Lab_Describe.text = LanguageManager.Instance.GetLanguage(curConfig.description.ToString());
        m_texture_BigIcon.mainTexture = DatabaseManager.ArmyDatabase.GetArmyRes(curConfig);
        #region 显示奖励

        m_Lab_HPValue1.text = curConfig.hp.ToString();
        m_Lab_AttackValue1.text = curConfig.atk.ToString();
        m_Lab_TrainCostValue1.text = trainCostResoure[2].ToString();
        #endregion
        // Only ChariotFire switches to the compact panel; every other army type uses the full
        // InfoGroup.
        if(curConfig.armyType == (int)eArmyType.ChariotFire)
        {
            ArrowInfoGroup.SetActive(true);
            InfoGroup.SetActive(false);
        }
        else
        {
            InfoGroup.SetActive(true);
            ArrowInfoGroup.SetActive(false);
        }

        
    }
    private void OnClickBack(GameObject go)
    {
        // Hides this view before showing TechnologyView, so the two screens are not open at the
        // same time.
        UIManager.Instance.HideView<TechnologyInfoView>("TechnologyInfoView");
        UIManager.Instance.ShowView<TechnologyView>("TechnologyView");
    }
    /// <summary>
    /// data[0] must be a TechnologyItem or the cast throws; command IDs other than
    /// ShowTechnologyDetail are ignored.
    /// </summary>
    public void RecvMsg(int cmd, params object[] data)
    {
        switch ((MsgID)cmd)
        {
            case MsgID.ShowTechnologyDetail:
                SetSoldierId((TechnologyItem)data[0]);
                break;
        }
    }
}
