/*
 * Drives the popup for founding an alliance. It reads a name and a declaration from two inputs,
 * checks them as the user types, and sends the creation request when either create button is
 * clicked. Start caches the widgets, wires the validators and click handlers, and loads the
 * diamond cost and the castle level for free founding. SetViewInfo must then run to reset the
 * marks and choose which button shows. The legality flags set while typing only recolor the
 * buttons, so IsLegal runs a stricter check at click time and reports the first failure in an
 * alert.
 */
using UnityEngine;
using Dragon;

[UIAttribute(Layer = UILayer.Pupop, CommandType = typeof(CreateAllianceViewCommand))]
public class CreateAllianceView : View {
	private GameObject _mask;

	private GameObject _BtnCreate;

	private GameObject _BtnFreeCreate;

    private UILabel _TitleLab;

	private UILabel _LabTitleTip;

	private UILabel _NameLimitDesLab;
    private UILabel _CreateNeedlab;

	private GameObject _InputMark_Error;

	private GameObject _InputMark_Right;
	
	private GameObject _DecInputMark_Error;
	
	private GameObject _DecInputMark_Right;

	private UIInput _InputName;

	private UIInput _InputDeclar;

	/// <summary>
	/// Starts true because the declaration field begins empty and IsDeclarLegal accepts any text;
	/// the name flag starts false.
	/// </summary>
	private bool _declarLegal = true;

	/// <summary>
	/// Diamond cost of paid founding, read from the alliance table in Start and shown in the cost
	/// label.
	/// </summary>
	private int _createConsume;

	/// <summary>
	/// Castle level at or above which founding is free; Init compares the player's castle level
	/// against it.
	/// </summary>
	private int _freeCreateCastleLevel;

	private GameObject _FreeTip;

	private bool _nameLegal;

	private UILabel _LabCreatealliance;

	private UILabel _LabCreateallianceDeclar;
	
	private UILabel _LabelFreeLevelTip;

	public CreateAllianceView()
	{

	}

	protected override void Start()
	{
		_LabTitleTip = GetChild("Top/Frame/Sprite/Lab_Title").GetComponent<UILabel>();

		_mask = GetChild("Center/Mask");

		_FreeTip = GetChild("Top/Frame/Free_Des");

		_BtnCreate = GetChild("Top/Frame/Btn_Create");
		_BtnFreeCreate = GetChild("Top/Frame/Btn_FreeCreate");
		_TitleLab = GetChild("Top/Frame/Btn_FreeCreate/Lab_Create").GetComponent<UILabel>();

		_NameLimitDesLab = this.GetChild<UILabel>("LimitCreateDes");
		_CreateNeedlab = this.GetChild<UILabel>("Lab_Need");

		_InputMark_Error = GetChild("Top/Frame/Input_Name/Mark_Error");
		_InputMark_Right = GetChild("Top/Frame/Input_Name/State_Right");

		_DecInputMark_Error = GetChild("Top/Frame/Input_Declar/Mark_Error");
		_DecInputMark_Right = GetChild("Top/Frame/Input_Declar/State_Right");
		
		_InputName = this.GetChild<UIInput>("Input_Name");
		_InputDeclar = this.GetChild<UIInput>("Input_Declar");

		_LabCreatealliance = GetChild("Top/Frame/Lab_createalliance").GetComponent<UILabel>();
		_LabCreateallianceDeclar = GetChild("Top/Frame/Lab_createallianceDeclar").GetComponent<UILabel>();

		_LabelFreeLevelTip = GetChild("Top/Frame/Free_Des/LabelFreeLevelTip").GetComponent<UILabel>();

		// The validators run on each typed character, so the marks and button colors follow the
		// input live.
		_InputName.onValidate = OnNameValidate;
		_InputDeclar.onValidate = OnDeclarValidate;


		// Both buttons share one handler, which tells them apart by GameObject name, so renaming
		// either object in the prefab silently disables its branch.
		UIEventListener.Get(_BtnCreate).onClick += OnClickCreate;
		UIEventListener.Get(_BtnFreeCreate).onClick += OnClickCreate;
		UIEventListener.Get(_mask).onClick += OnClickClose;

		_createConsume = DatabaseManager.AllianceDatabase.getCreateConsum();
		_freeCreateCastleLevel = DatabaseManager.AllianceDatabase.getFreeCreateLimit();
		InitText();
	}

	private void InitText()
	{
		_LabTitleTip.text = LanguageManager.Instance.GetLanguage("CREATE_ALLIANCE");
		_TitleLab.text = LanguageManager.Instance.GetLanguage("CREATE_ALLIANCE_FREE");
		_LabCreatealliance.text = LanguageManager.Instance.GetLanguage("ALLIANCE_CREATE_NAME");
		_LabCreateallianceDeclar.text = LanguageManager.Instance.GetLanguage("ALLIANCE_DECLAR");
		// The format string receives the free level as its first argument, so the tip text needs a
		// {0} placeholder.
		_LabelFreeLevelTip.text = string.Format(LanguageManager.Instance.GetLanguage("ALLIANCE_CREATE_FREETIP"), _freeCreateCastleLevel);
		_CreateNeedlab.text = _createConsume.ToString();
		_NameLimitDesLab.text = LanguageManager.Instance.GetLanguage("ALLIANCE_NAME_LIMIT");
	}

	/// <summary>
	/// The name starts marked wrong because it is empty, and the declaration starts marked right.
	/// Example: with a free level of 10, castle level 10 shows only the free button and hides the
	/// free tip, while castle level 9 shows the paid button and the tip.
	/// </summary>
	private void Init()
	{
		_InputMark_Error.SetActive(true);
		_InputMark_Right.SetActive(false);

        _DecInputMark_Error.SetActive(false);
		_DecInputMark_Right.SetActive(true);

		bool IsReachFreeCreateLimit = DatabaseManager.BuildingDatabase.CastleBuilding.Level >= _freeCreateCastleLevel;

		_BtnCreate.SetActive(!IsReachFreeCreateLimit);
		_BtnFreeCreate.SetActive(IsReachFreeCreateLimit);
		_FreeTip.SetActive(!IsReachFreeCreateLimit);

		// Both buttons start grey until both inputs validate.
		SetCreateBtnState(false);
	}

	/// <summary>
	/// Only swaps the sprite of every button state between an active and a grey sprite. The buttons
	/// stay clickable either way, so IsLegal still decides at click time.
	/// </summary>
	private void SetCreateBtnState(bool isLegal)
	{
		if(isLegal)
		{
			_BtnCreate.GetComponent<UIButton>().disabledSprite = "bt_huang";
			_BtnCreate.GetComponent<UIButton>().normalSprite = "bt_huang";
			_BtnCreate.GetComponent<UIButton>().hoverSprite = "bt_huang";
			_BtnCreate.GetComponent<UIButton>().pressedSprite = "bt_huang";
			
			_BtnFreeCreate.GetComponent<UIButton>().disabledSprite = "bt_lv";
			_BtnFreeCreate.GetComponent<UIButton>().normalSprite = "bt_lv";
			_BtnFreeCreate.GetComponent<UIButton>().hoverSprite = "bt_lv";
			_BtnFreeCreate.GetComponent<UIButton>().pressedSprite = "bt_lv";
		}else
		{
			_BtnCreate.GetComponent<UIButton>().disabledSprite = "bt_hui";
			_BtnCreate.GetComponent<UIButton>().normalSprite = "bt_hui";
			_BtnCreate.GetComponent<UIButton>().hoverSprite = "bt_hui";
			_BtnCreate.GetComponent<UIButton>().pressedSprite = "bt_hui";
			
			_BtnFreeCreate.GetComponent<UIButton>().disabledSprite = "bt_hui";
			_BtnFreeCreate.GetComponent<UIButton>().normalSprite = "bt_hui";
			_BtnFreeCreate.GetComponent<UIButton>().hoverSprite = "bt_hui";
			_BtnFreeCreate.GetComponent<UIButton>().pressedSprite = "bt_hui";
		}
	}

	char OnNameValidate(string text, int charIndex, char addedChar)
	{
		// Tests the text as it would read with the new character appended. Returning addedChar
		// unchanged means no character is ever rejected; the result only drives the marks and
		// colors.
		bool isLegal = IsNameLegal(text + addedChar);
		_InputMark_Error.SetActive(!isLegal);
		_InputMark_Right.SetActive(isLegal);
		_nameLegal = isLegal;

		SetCreateBtnState(_nameLegal && _declarLegal);
		
		return addedChar;
	}

	char OnDeclarValidate(string text, int charIndex, char addedChar)
	{
		bool isLegal = IsDeclarLegal(text + addedChar);
		
		_DecInputMark_Error.SetActive(!isLegal);
		_DecInputMark_Right.SetActive(isLegal);
		_declarLegal = isLegal;

		SetCreateBtnState(_nameLegal && _declarLegal);

		return addedChar;
	}

	bool IsNameLegal(string text)
	{
		// The name must not be whitespace only. It also needs at least 3 characters, must pass
		// IsLegalEn and must contain no Chinese. Example: "ab" plus 'c' gives "abc", length 3,
		// which passes the length test.
		if(text.Trim().Length == 0)
		{
			return false;
		}
		return !string.IsNullOrEmpty(text) && text.Length > 2 && text.IsLegalEn() && !text.HasChinese();
	}

	bool IsDeclarLegal(string text)
	{
		return true;
	}
	
	private void OnClickCreate(GameObject go)
	{
		string allianceName, declaration;
		switch (go.name)
		{
		case "Btn_FreeCreate":
			// The free path skips the diamond check.
			if (!IsLegal()) return;
			allianceName = _InputName.value;
			declaration = _InputDeclar.value;

			Client.Instance.ClientSender.CreateAlliance(allianceName, declaration);
			break;
		case "Btn_Create":

			// The paid path checks diamonds before the inputs; when that check fails, the popup
			// closes and no input is validated.
			bool ret = MathUtil.CheckUpDiamond(_createConsume);
			if (!ret)
			{
				UIManager.Instance.HideView<CreateAllianceView>("CreateAllianceView");
				return;
			}

			if (!IsLegal()) return;

			allianceName = _InputName.value; 
			declaration = _InputDeclar.value;
			
			Client.Instance.ClientSender.CreateAlliance(allianceName, declaration);
			break;
		}
	}

	/// <summary>
	/// Checks run in order and stop at the first failure: name present, length 3 to 20, IsLegalEn,
	/// declaration at most 96 characters, not whitespace only, no Chinese. Several failures share
	/// ERROR_2. Example: a 21-character name fails the length check with ERROR_5, even if it also
	/// has illegal characters.
	/// </summary>
	private bool IsLegal()
	{
		if (string.IsNullOrEmpty(_InputName.value))
		{
			UIManager.AlertView(LanguageManager.Instance.GetLanguage("ALLIANCE_CREATE_ERROR_1"));
			return false;
		}

		if (_InputName.value.Length < 3 || _InputName.value.Length > 20)
		{
			UIManager.AlertView(LanguageManager.Instance.GetLanguage("ALLIANCE_CREATE_ERROR_5"));
			return false;
		}

		
		bool isLegal = _InputName.value.IsLegalEn();
		if (!isLegal)
		{
			UIManager.AlertView(LanguageManager.Instance.GetLanguage("ALLIANCE_CREATE_ERROR_2"));
			return false;
		}
		if (_InputDeclar.value.Length > 96)
		{
			UIManager.AlertView(LanguageManager.Instance.GetLanguage("ALLIANCE_CREATE_ERROR_4"));
			return false;
		}
		if (_InputName.value.Trim().Length == 0)
		{
			UIManager.AlertView(LanguageManager.Instance.GetLanguage("ALLIANCE_CREATE_ERROR_2"));
			return false;
		}
		if (_InputName.value.HasChinese())
		{
			UIManager.AlertView(LanguageManager.Instance.GetLanguage("ALLIANCE_CREATE_ERROR_2"));
			return false;
		}

		return true;
	}


	private void OnClickClose(GameObject go)
	{
		UIManager.Instance.HideView<CreateAllianceView>("CreateAllianceView");
	}

	/// <summary>
	/// Focuses the name input and runs Init. Start does not call Init, so the marks and the button
	/// choice are refreshed only here.
	/// </summary>
	public void SetViewInfo()
	{
		_InputName.isSelected = true;
		Init();
	}

}
