/*
 * Shows the alliance list a player browses to join one, with search and a path to founding. Start
 * caches widgets and wires buttons. Enable relabels the view and picks the working or grey create
 * button each time it is shown. Server results arrive through ReceiveRecommendInfo and
 * ReceiveSearchInfo, which replace the rows by cloning a hidden template row into the grid. The
 * row list is shared with the search-focus handler, which turns row touches off while the search
 * box is selected.
 */
using UnityEngine;
using Dragon;
using System.Collections.Generic;

[UIAttribute(Layer = UILayer.Default, CommandType = typeof(JoinAllianceViewCommand))]
public class JoinAllianceView : View 
{
    private GameObject _BtnCreate;
    private GameObject _BtnCreateGrey;
    private GameObject _BtnReturn;
    private GameObject _AllianceItem;
    private GameObject _BtnSearch;
    private GameObject _BtnDamondObj;
    private UILabel _CreateLabN;
    private UILabel _CreateLabG;
    private UIInput _InputSearch;
    private UIGrid _Grid;
    private UIPanel _scrollViewPanel;
    private UILabel _LabelSearch;
    private UILabel _LabelTitle;

    /// <summary>
    /// Holds the clones currently in the grid; the template is never added, so clearing never
    /// destroys it.
    /// </summary>
    private readonly List<GameObject> _AllianceItems = new List<GameObject>();

    public JoinAllianceView()
    {

    }

    protected override void Start()
    {
        _LabelTitle = GetChild("Top/Title/Label_Title").GetComponent<UILabel>();
        _Grid = GetChild("Top/ScrollView/Grid").GetComponent<UIGrid>();
        _BtnCreate = GetChild("Bottom/Btn_Create");
        _BtnCreateGrey = GetChild("Bottom/Btn_Create_Grey");
        _BtnReturn = GetChild("Top/TitleInfo/Btn_Back");
        _BtnSearch = GetChild("Top/SearchInput/Btn_Agree");
        _AllianceItem = GetChild("Top/ScrollView/Grid/AllianceItem");
        _BtnDamondObj = GetChild("Top/TitleInfo/Damond");
        _CreateLabN = GetChild("Bottom/Btn_Create/CreateLabN").GetComponent<UILabel>();
        _CreateLabG = GetChild("Bottom/Btn_Create_Grey/CreateLabG").GetComponent<UILabel>();
        _LabelSearch = GetChild("Top/SearchInput/Btn_Agree/LabelSearch").GetComponent<UILabel>();
        _InputSearch = GetChild("Top/SearchInput").GetComponent<UIInput>();
        UIEventListener.Get(_InputSearch.gameObject).onSelect += OnSelectInputSearch;
        _scrollViewPanel = GetChild("Top/ScrollView").GetComponent<UIPanel>();

        UIEventListener.Get(_BtnCreate).onClick += OnClickCreate;
        UIEventListener.Get(_BtnCreateGrey).onClick += OnClickCreateGrey;
        UIEventListener.Get(_BtnReturn).onClick += OnClickReturn;
        UIEventListener.Get(_BtnSearch).onClick += OnClickSearch;
        UIEventListener.Get(_BtnDamondObj).onClick += OnClickDiamond;
    }

    /// <summary>
    /// state is true while the search box has focus, so rows ignore touches then and accept them
    /// again when focus leaves.
    /// </summary>
    private void OnSelectInputSearch(GameObject go,bool state)
    {
        foreach (GameObject item in _AllianceItems)
        {
            item.GetComponent<UIAllianceItem>().SetTouchable(!state);   
        }
    }

	protected override void Enable ()
	{
		base.Enable();
		Init();

	}

	private void OnClickDiamond(GameObject go)
	{
		UIManager.Instance.ShowView<RechargeView>("RechargeView");
		UIManager.Instance.HideView<JoinAllianceView>("JoinAllianceView");
	}
	
	/// <summary>
	/// Unlike a search, an empty recommend list still clears the grid. After cloning, Reposition
	/// lays out the rows and ConstrainWithinPanel pulls the grid back inside the scroll panel.
	/// </summary>
	public void ReceiveRecommendInfo(List<AllianceInfo> allianceList)
	{
		Debug.Log("recommend count  " + allianceList.Count);
		ClearMemebers();
		for (int i = 0; i < allianceList.Count; i++)
		{
			AllianceInfo info = allianceList[i];
			
			GameObject item = (GameObject)GameObject.Instantiate(_AllianceItem);
			item.SetActive(true);
			item.transform.Reset(_Grid.transform);
			UIAllianceItem itemControllor = item.GetComponent<UIAllianceItem>();
			itemControllor.SetInfo(info);
			itemControllor.SetAllianceInfo(info);
			itemControllor.onSelectedAlliance = OnSelectedAlliance;
			_AllianceItems.Add(item);
		}
		
		_Grid.Reposition();
		_Grid.ConstrainWithinPanel();
		
	}

	public void ReceiveSearchInfo(List<AllianceInfo> allianceList)
	{
		int count = allianceList.Count;
		
		// An empty result shows an alert and keeps the rows already listed.
		if (count <= 0)
		{
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("ALLIANCE_SEARCE_ERROR"));
			return;
		}
		
		ClearMemebers();
		Debug.Log("search count  " + allianceList.Count);
		for (int i = 0; i < allianceList.Count; i++)
		{
			AllianceInfo info = allianceList[i];
			
			GameObject item = (GameObject)GameObject.Instantiate(_AllianceItem);
			item.SetActive(true);
			item.transform.Reset(_Grid.transform);
			UIAllianceItem itemControllor = item.GetComponent<UIAllianceItem>();
			itemControllor.SetAllianceInfo(info);
			itemControllor.onSelectedAlliance = OnSelectedAlliance;
			itemControllor.SetInfo(info);
			_AllianceItems.Add(item);
		}
		_Grid.Reposition();
	}
	
	/// <summary>
	/// DestroyImmediate removes the clones at once. The Reposition that follows a rebuild then lays
	/// out only the new rows, not rows a deferred Destroy would leave until frame end.
	/// </summary>
	private void ClearMemebers()
	{
		for (int i = 0; i < _AllianceItems.Count; i++)
		{
			GameObject.DestroyImmediate(_AllianceItems[i]);
		}
		_AllianceItems.Clear();
	}
	
	private void Init()
	{
		_LabelTitle.text = LanguageManager.Instance.GetLanguage("JOIN_ALLIANCE");
		string language = LanguageManager.Instance.GetLanguage("CREATE_ALLIANCE");
		_CreateLabN.text = language;
		_CreateLabG.text = language;
		_LabelSearch.text = LanguageManager.Instance.GetLanguage("SEARCH");
		// The template stays hidden; each clone is activated explicitly.
		_AllianceItem.SetActive(false);
        // Example: with a create limit of 5, castle level 4 shows the grey button, whose click
        // only alerts, and level 5 shows the working one.
        if (DatabaseManager.BuildingDatabase.CastleBuilding.Level < DatabaseManager.AllianceDatabase.getCreateLimitLevel())
		{
			_BtnCreate.SetActive(false);
			_BtnCreateGrey.SetActive(true);
		} 
		else
		{
			_BtnCreate.SetActive(true);
			_BtnCreateGrey.SetActive(false);
		}
		
	}

	private void OnSelectedAlliance(AllianceInfo info)
	{

		UIManager.Instance.ShowView<AllianceView>("AllianceView");
		// The notification is sent after AllianceView is shown and before this view hides.
		UIManager.Instance.SendNotification("Apply_Info", info);
		UIManager.Instance.HideView<JoinAllianceView>("JoinAllianceView");
		
	}

	private void OnClickCreate(GameObject go)
	{
		UIManager.Instance.ShowView<CreateAllianceView>("CreateAllianceView");
		// The founding popup is shown first, then SHOW_SET_INFO is broadcast.
		UIManager.Instance.SendNotification("SHOW_SET_INFO");
	}

	private void OnClickCreateGrey(GameObject go)
	{
		UIManager.AlertView(LanguageManager.Instance.GetLanguage("ALLIANCE_CREATE_LIMIT"));
	}

	private void OnClickReturn(GameObject go)
	{
		UIManager.Instance.HideView<JoinAllianceView>("JoinAllianceView");
		UIManager.Instance.ShowView<MainUIView>("MainUIView");
	}

	private void OnClickSearch(GameObject go)
	{
		string key = _InputSearch.value;
		// Sends the raw input text, with no trimming or empty check.
		Client.Instance.ClientSender.SearchAlliance(key);
	}
	protected override void Adaptive()
	{
		base.Adaptive();
		// This is the extra device height over the design height; the panel grows by it and moves
		// down by half of it. Example: device 1280 and design 1136 give 144, so the rect is offset
		// by -72 and becomes 144 taller.
		int designHeight = GameMain.deviceHeight - GameMain.designHeight;
		_scrollViewPanel.SetRect(0, -designHeight * 0.5f, _scrollViewPanel.width, _scrollViewPanel.height + designHeight);
	}
}
