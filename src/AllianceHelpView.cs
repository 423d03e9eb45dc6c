/*
 * Builds one row per stored help request on each ReceiveHelpInfo call, with the requester, the
 * target and how many helps it has out of the alliance's maximum. Rows for other members carry a
 * help button that records the request as current and sends its hid. The help-all button sends an
 * empty id and shows only when such a row exists. The ask button checks the building queue before
 * sending, and back returns to the alliance page.
 */
using Dragon;
using UnityEngine;

/// <summary>
/// The alliance's help requests (2031): help one member (2032) or all, and ask help for the
/// player's own building upgrade (2030).
/// </summary>
[UIAttribute(Layer = UILayer.Default, CommandType = typeof(AllianceHelpViewCommand))]
public class AllianceHelpView : View
{
    private UIGrid _Grid;
    private GameObject _HelpItem;
    private GameObject _EmptyLab;
    private GameObject _BtnHelpAll;

    protected override void Start()
    {
        GetChild("Top/TitleInfo/Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("ALLIANCE_HELP");
        _Grid = GetChild("Center/ScrollView/Grid").GetComponent<UIGrid>();
        _HelpItem = GetChild("Center/HelpItem");
        _EmptyLab = GetChild("Center/Lab_Empty");
        _BtnHelpAll = GetChild("Bottom/Btn_HelpAll");
        _EmptyLab.GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("ALLIANCE_HELP_NONE");
        _HelpItem.SetActive(false);
        UIEventListener.Get(GetChild("Top/TitleInfo/Btn_Back")).onClick += OnClickBack;
        // Help-all sends the same request as a single help, with an empty id in place of a hid.
        UIEventListener.Get(_BtnHelpAll).onClick += go => Client.Instance.ClientSender.RequestHelpAlliancePlayer(string.Empty);
        UIEventListener.Get(GetChild("Bottom/Btn_Ask")).onClick += OnClickAsk;
    }

    public void ReceiveHelpInfo()
    {
        _Grid.DestroyAllItemImmediately();
        long myUid = DatabaseManager.PlayerDatabase.Player.uid;
        // Turns true once any row belongs to another member; with no requests, or only the
        // player's own, the help-all button stays hidden.
        bool canHelp = false;
        foreach (AllianceHelpInfo help in DatabaseManager.AllianceDatabase.AllianceHelpInfo)
        {
            GameObject item = (GameObject)GameObject.Instantiate(_HelpItem);
            item.SetActive(true);
            item.transform.Reset(_Grid.transform);
            item.name = "Help" + _Grid.transform.childCount;
            Transform t = item.transform;
            t.FindChild("Lab_Name").GetComponent<UILabel>().text = help.name.BytesToString();
            t.FindChild("Lab_Target").GetComponent<UILabel>().text = TargetName(help);
            // Helps received over the maximum, for example 3/10 for three helps of ten.
            t.FindChild("Lab_Times").GetComponent<UILabel>().text = help.help_times + "/" + DatabaseManager.AllianceDatabase.getMaxHelpTimes();
            // Members help others, not their own requests.
            GameObject btn = t.FindChild("Btn_Help").gameObject;
            btn.SetActive(help.uid != myUid);
            canHelp |= help.uid != myUid;
            // A local copy per row, so each button records and sends its own request.
            AllianceHelpInfo info = help;
            // Assignment rather than += keeps a single handler on the button.
            UIEventListener.Get(btn).onClick = go =>
            {
                DatabaseManager.AllianceDatabase.CurrentHelpInfo = info;
                Client.Instance.ClientSender.RequestHelpAlliancePlayer(info.hid);
            };
        }
        _Grid.Reposition();
        // The empty text appears only when no rows were built.
        _EmptyLab.SetActive(_Grid.transform.childCount == 0);
        _BtnHelpAll.SetActive(canHelp);
    }

    /// <summary>
    /// A building by its config (bid, help_level), a technology by its army type (help_id).
    /// </summary>
    private string TargetName(AllianceHelpInfo help)
    {
        if (help.help_type == (int)eAllianceHelpType.Build)
        {
            BuildingConfig config = DatabaseManager.BuildingDatabase.GetBuildingConfig(help.bid);
            // A missing building config leaves the name empty, but the level text is still
            // formatted.
            string name = config != null ? LanguageManager.Instance.GetLanguage(config.name.ToString()) : string.Empty;
            return string.Format(LanguageManager.Instance.GetLanguage("ALLIANCE_HELP_LEVEL"), name, help.help_level);
        }
        return DatabaseManager.ArmyDatabase.GetArmyName((eArmyType)help.help_id);
    }

    /// <summary>
    /// Asks help for the building being upgraded, once per upgrade (AllianceDatabase.IsHelp).
    /// </summary>
    private void OnClickAsk(GameObject go)
    {
        UpdateBuilding queue = DatabaseManager.BuildingDatabase.buildQueue;
        int type = (int)eAllianceHelpType.Build;
        // All three must hold: an upgrade is queued, its end time lastTime is still after the
        // server time, and IsHelp allows its area. An upgrade that has already ended, for example,
        // gets the nothing-to-ask tip.
        if (queue != null && queue.lastTime > DatabaseManager.SysTime && DatabaseManager.AllianceDatabase.IsHelp(type, queue.areaID))
        {
            Client.Instance.ClientSender.RequestSendAllianceHelp(queue.areaID, type);
        }
        else
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("ALLIANCE_HELP_NOTHING"));
        }
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView<AllianceHelpView>("AllianceHelpView");
        UIManager.Instance.ShowView<AllianceView>("AllianceView");
    }
}
