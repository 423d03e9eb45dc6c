/*
 * Lets the player edit one of three alliance settings, name, declaration or short name, through a
 * single input field. ShowView sets _modifyType, which picks the input limit, rule text, title,
 * starting value and the one action button that shows. Every keystroke goes through
 * OnDeclarationValidate, which checks the text against the current mode's rule, sets the marks and
 * enables or disables all three buttons together. The name and short-name actions check the text
 * again and require 200 diamonds before sending; saving a declaration sends without a check. Each
 * action then hides this screen and returns to the management view.
 */
using UnityEngine;

[UIAttribute(Layer = UILayer.Default, CommandType = typeof(ModifyDeclarationViewCommand))]
public class ModifyDeclarationView : View 
{
    private GameObject _BtnModifyDeclarObj;
    private GameObject _BtnModifyNameObj;
    private GameObject _BtnModifyShortNameObj;
    private GameObject _BtnReturn;
    private GameObject _InputMark_Error;
    private GameObject _InputMark_Right;

    private UILabel _TitleLab;
    private UILabel _OkLab;
    private UILabel _InputRuleLab;
    private UISprite _InputSprite;
    private UIInput _InputDeclaration;
    private UILabel _DiamondValueLab;

    /// <summary>
    /// Holds the mode last passed to ShowView. The validator and the visible button depend on it,
    /// so ShowView must run before typing starts.
    /// </summary>
    private GameConstans.eModifySettingViewType _modifyType;

    private UIButton _BtnModifyName;
    private UIButton _BtnModifyDeclar;
    private UIButton _BtnDiamond;
    private UIButton _BtnModifyShortName;

    public ModifyDeclarationView()
    {

    }

    protected override void Start ()
    {
        _BtnModifyDeclarObj = GetChild("Top/Btn_OK");
        _BtnModifyNameObj = GetChild("Top/Btn_Modify");
        _BtnModifyShortNameObj = GetChild("Top/Btn_ModifyShortName");
        _BtnReturn = GetChild("Top/TitleInfo/Btn_Back");
        _TitleLab = GetChild("Top/TitleInfo/Title").GetComponent<UILabel>();
        _OkLab = this.GetChild<UILabel>("Lab_Ok");
        _InputSprite = this.GetChild<UISprite>("InputBg");
        _InputMark_Error = GetChild("Top/Input_Info/Mark_Error");
        _InputMark_Right = GetChild("Top/Input_Info/State_Right");
        _DiamondValueLab = this.GetChild<UILabel>("Label_Diamond_Num");
        _InputRuleLab = this.GetChild<UILabel>("Lab_InputRule");
        _InputDeclaration = this.GetChild<UIInput>("Input_Info");

        _BtnModifyName = _BtnModifyNameObj.GetComponent<UIButton>();
        _BtnModifyDeclar = _BtnModifyDeclarObj.GetComponent<UIButton>();
        _BtnModifyShortName = _BtnModifyShortNameObj.GetComponent<UIButton>();
        _BtnDiamond = GetChild("Top/TitleInfo/Btn_Diamond").GetComponent<UIButton>();

        UIEventListener.Get(_BtnModifyDeclarObj).onClick += OnClickSave;
        UIEventListener.Get(_BtnModifyNameObj).onClick += OnClickModifyName;
        UIEventListener.Get(_BtnModifyShortNameObj).onClick += OnClickModifyShortName;
        UIEventListener.Get(_BtnReturn).onClick += OnClickReturn;
        UIEventListener.Get(_BtnDiamond.gameObject).onClick += OnClickDiamond;

        // Only fills the save label text; the validator is attached right after.
        Init();
        _InputDeclaration.onValidate = OnDeclarationValidate;
    }

    private void OnClickDiamond(GameObject go)
    {
        UIManager.Instance.ShowView<RechargeView>("RechargeView");
        UIManager.Instance.HideView<ModifyDeclarationView>("ModifyDeclarationView");
    }

    /// <summary>
    /// Resets to the error mark with all buttons disabled. Nothing can be submitted until a typed
    /// character passes the mode's rule, so even a prefilled declaration needs one keystroke first.
    /// </summary>
    public void ShowView(GameConstans.eModifySettingViewType modifyType)
    {
        _InputMark_Error.SetActive(true);
        _InputMark_Right.SetActive(false);

        _BtnModifyName.isEnabled = false;
        _BtnModifyDeclar.isEnabled = false;
        _BtnModifyShortName.isEnabled = false;

        _modifyType = modifyType;

        switch (modifyType)
        {
            case GameConstans.eModifySettingViewType.ModifyName:
                // A limit of 20 plus the rule's length above 2 lets names run from 3 to 20
                // characters.
                _InputDeclaration.characterLimit = 20;
                _InputRuleLab.text = LanguageManager.Instance.GetLanguage("ALLIANCE_NAME_LIMIT");
                _BtnDiamond.gameObject.SetActive(true);
                _InputSprite.height = 80;
                _TitleLab.text = LanguageManager.Instance.GetLanguage("MODIFY_TITLE");
                _InputDeclaration.value = string.Empty;
                break;
            case GameConstans.eModifySettingViewType.ModifyDeclar:
                _InputSprite.height = 80;
                _InputDeclaration.characterLimit = 96;
                _InputRuleLab.text = LanguageManager.Instance.GetLanguage("ALLIANCE_DEC_LIMIT");
                _BtnDiamond.gameObject.SetActive(false);
                _TitleLab.text = LanguageManager.Instance.GetLanguage("MODIFY_DECLARATION");
                // Declaration mode starts with the current declaration, converted from bytes by
                // BytesToString; the other modes start empty.
                _InputDeclaration.value = DatabaseManager.AllianceDatabase.MyAllianceData.info.declaration.BytesToString();
                break;
            case GameConstans.eModifySettingViewType.ModifyShortName:
                // A limit of 3 plus the rule's length above 2 means a short name must be exactly 3
                // characters.
                _InputDeclaration.characterLimit = 3;
                _InputRuleLab.text = LanguageManager.Instance.GetLanguage("MODIFY_SHORT_NAME_RULE");
                _BtnDiamond.gameObject.SetActive(true);
                _InputSprite.height = 80;
                _TitleLab.text = LanguageManager.Instance.GetLanguage("MODIFY_SHORT_NAME");
                _InputDeclaration.value = string.Empty;
                break;
        }

        // Only the button that matches the mode is shown; a mode outside the three cases shows
        // none.
        _BtnModifyDeclarObj.SetActive(_modifyType == GameConstans.eModifySettingViewType.ModifyDeclar);
        _BtnModifyNameObj.SetActive(_modifyType == GameConstans.eModifySettingViewType.ModifyName);
        _BtnModifyShortNameObj.SetActive(_modifyType == GameConstans.eModifySettingViewType.ModifyShortName);
        // Shows the player's Currency property, formatted by MathUtil.SetDiamondNum.
        _DiamondValueLab.text = MathUtil.SetDiamondNum(DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency));
        _InputDeclaration.isSelected = true;
    }

    private void Init()
    {
        _OkLab.text = LanguageManager.Instance.GetLanguage("SAVE");
    }

	private char OnDeclarationValidate(string text, int charIndex, char addedChar)
    {
        // A mode outside the three cases leaves isLegal false.
        bool isLegal = false;
        switch (_modifyType)
        {
            case GameConstans.eModifySettingViewType.ModifyName:
                isLegal = IsNameLegal(text + addedChar);
                break;
            case GameConstans.eModifySettingViewType.ModifyDeclar:
                isLegal = IsDeclarLegal(text + addedChar);
                break;
            case GameConstans.eModifySettingViewType.ModifyShortName:
                isLegal = IsShortNameLegal(text + addedChar);
                break;
        }

        _InputMark_Error.SetActive(!isLegal);
        _InputMark_Right.SetActive(isLegal);


        // All three buttons are toggled together; only the visible one matters.
        _BtnModifyName.isEnabled = isLegal;
        _BtnModifyDeclar.isEnabled = isLegal;
        _BtnModifyShortName.isEnabled = isLegal;

        return addedChar;
    }

    /// <summary>
    /// Has the same shape as IsNameLegal but uses IsLegalEnAndNum.
    /// </summary>
    private bool IsShortNameLegal(string text)
    {
        return !string.IsNullOrEmpty(text) && text.Length > 2 && text.IsLegalEnAndNum() && text.Trim().Length != 0;
    }

    private bool IsNameLegal(string text)
    {
        return !string.IsNullOrEmpty(text) && text.Length > 2 && text.IsLegalEn() && text.Trim().Length != 0;
    }

    private bool IsDeclarLegal(string text)
    {
        return true;
    }

    private void OnClickSave(GameObject go)
    {
        // Sends the field without validating it here.
        Client.Instance.ClientSender.AllianceModifyDeclaration(_InputDeclaration.value);
        UIManager.Instance.HideView<ModifyDeclarationView>("ModifyDeclarationView");
        UIManager.Instance.ShowView<AllianceManageView>("AllianceManageView");
    }

    private void OnClickModifyName(GameObject go)
    {
        // Checks the final value again; an illegal name returns silently and leaves the screen
        // open.
        if (!IsNameLegal(_InputDeclaration.value))
        {
            return;
        }

        int currency = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency);
        // Uses a fixed price of 200 diamonds. On failure the screen stays open, whereas
        // CreateAllianceView hides itself.
        if (!MathUtil.CheckUpDiamond(200))
        {
            return;
        }
        
        Client.Instance.ClientSender.AllianceModifyName(_InputDeclaration.value);
        
        
        UIManager.Instance.HideView<ModifyDeclarationView>("ModifyDeclarationView");
        UIManager.Instance.ShowView<AllianceManageView>("AllianceManageView");
    }

    private void OnClickModifyShortName(GameObject go)
    {
        // Short names go through the same check-then-pay sequence.
        if (!IsShortNameLegal(_InputDeclaration.value))
        {
            return;
        }

        int currency = DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency);
        if (!MathUtil.CheckUpDiamond(200))
        {
            return;
        }

        Client.Instance.ClientSender.AllianceModifyShortName(_InputDeclaration.value);
        
        UIManager.Instance.HideView<ModifyDeclarationView>("ModifyDeclarationView");
        UIManager.Instance.ShowView<AllianceManageView>("AllianceManageView");
    }

    private void OnClickReturn(GameObject go)
    {
        // Returns without sending anything.
        UIManager.Instance.HideView<ModifyDeclarationView>("ModifyDeclarationView");
        UIManager.Instance.ShowView<AllianceManageView>("AllianceManageView");
    }
}
