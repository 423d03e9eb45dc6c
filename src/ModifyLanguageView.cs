/*
 * Lists ten language choices under the JOIN_REQUIRED title. Rows are built once from a hidden
 * template, and setLanguage ticks the row whose language matches.
 */
using UnityEngine;
using System.Collections.Generic;

[UIAttribute(Layer = UILayer.Secondary, CommandType = typeof(ModifyLanguageViewCommand))]
public class ModifyLanguageView : View 
{
	private GameObject _BtnReturn;

	private GameObject _LanguageItem;


	private UIGrid _Grid;

    private UILabel _TitleLab;
    private UILabel _ModifyLab;
    private UILabel _DiamondValueLab;


    private readonly List<UILanguageItem> _LanguageList = new List<UILanguageItem>();
	public ModifyLanguageView()
	{

	}

	protected override void Start ()
	{
		_BtnReturn = GetChild("Center/TitleInfo/Btn_Back");
        _Grid = this.GetChild<UIGrid>("Grid");
        _TitleLab = this.GetChild<UILabel>("Lab_Title");
        _ModifyLab = this.GetChild<UILabel>("ModifyLab");
        _DiamondValueLab = this.GetChild<UILabel>("DiamondLab");
        _LanguageItem = GetChild("Center/LangueItem");
        UIEventListener.Get(_BtnReturn).onClick += OnClickReturn;

        Init();
	}

    private void Update()
    {
    }

	private void Init()
	{
        _TitleLab.text = LanguageManager.Instance.GetLanguage("JOIN_REQUIRED");

		_LanguageItem.SetActive(false);
		// Rows are created only on the first run; a repeat call returns here and also skips the
		// diamond label update below.
		if (_LanguageList.Count > 0)  return;
		for (int i = 0; i < 10; i++)
		{
			GameObject item = (GameObject)GameObject.Instantiate(_LanguageItem);
			item.SetActive(true);
			item.transform.Reset(_Grid.transform);
			UILanguageItem et = item.GetComponent<UILanguageItem>();
			// Index i is cast to the language enum and also passed as the third argument, so the
			// enum's first ten values define the rows.
			et.SetInfo((GameConstans.eLanguageType)i, 0, i);
			_LanguageList.Add(et);
		}

        _DiamondValueLab.text = string.Format("{0}", DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency));
	}

	private void OnClickReturn(GameObject go)
	{
        UIManager.Instance.HideView<ModifyLanguageView>("ModifyLanguageView");
        UIManager.Instance.ShowView<AllianceManageView>("AllianceManageView");
	}
	/// <summary>
	/// Ticks only rows whose language string equals the argument exactly and unticks every other
	/// row.
	/// </summary>
	public void setLanguage(string language)
	{
		for (int i = 0; i < _LanguageList.Count; i++)
		{
			UILanguageItem item = _LanguageList[i];
			item.SetToggleCheck(item.language.Equals(language));
		}
	}
}
