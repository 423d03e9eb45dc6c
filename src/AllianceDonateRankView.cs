/*
 * Lists the members of the stored alliance info as rows numbered from 1, in the order of that
 * list. Each ShowView call empties the grid and refills it from a hidden row template that is
 * cloned once per member. The back button returns to the alliance page.
 */
using Dragon;
using UnityEngine;

/// <summary>
/// The alliance's donation rank. No request or message carries donations, so it ranks the members
/// of the stored alliance info in the order the server gave them.
/// </summary>
[UIAttribute(Layer = UILayer.Default, CommandType = typeof(AllianceDonateRankViewCommand))]
public class AllianceDonateRankView : View
{
    private UIGrid _Grid;
    private GameObject _RankItem;

    protected override void Start()
    {
        GetChild("Top/TitleInfo/Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("ALLIANCE_DONATE_RANK");
        _Grid = GetChild("Center/ScrollView/Grid").GetComponent<UIGrid>();
        _RankItem = GetChild("Center/RankItem");
        _RankItem.SetActive(false);
        UIEventListener.Get(GetChild("Top/TitleInfo/Btn_Back")).onClick += OnClickBack;
    }

    public void ShowView()
    {
        // Rows from an earlier call are destroyed first, so calling again never doubles the list.
        _Grid.DestroyAllItemImmediately();
        int rank = 0;
        foreach (AllianceMember member in DatabaseManager.AllianceDatabase.MyAllianceData.info.member_info)
        {
            GameObject item = (GameObject)GameObject.Instantiate(_RankItem);
            item.SetActive(true);
            item.transform.Reset(_Grid.transform);
            // The pre-increment numbers rows from 1: the third member gets the object name Rank3
            // and the label 3.
            item.name = "Rank" + (++rank);
            item.transform.FindChild("Lab_Rank").GetComponent<UILabel>().text = rank.ToString();
            item.transform.FindChild("Lab_Name").GetComponent<UILabel>().text = member.name.BytesToString();
        }
        _Grid.Reposition();
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView<AllianceDonateRankView>("AllianceDonateRankView");
        UIManager.Instance.ShowView<AllianceView>("AllianceView");
    }
}
