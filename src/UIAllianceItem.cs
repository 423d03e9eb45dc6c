using Dragon;
using UnityEngine;

/// <summary>
/// One alliance row of JoinAllianceView: flag, name, leader, members, language; a tap selects it.
/// </summary>
public class UIAllianceItem : MonoBehaviour
{
    public delegate void OnSelectedAlliance(AllianceInfo info);

    public OnSelectedAlliance onSelectedAlliance;

    private AllianceInfo allianceInfo;

    private bool _touchable = true;

    public void SetInfo(AllianceInfo info)
    {
        // Rows are named by their place in the grid (the hidden template is its first child), so each clone
        // of the template can be told apart.
        gameObject.name = "Alliance" + (transform.parent.childCount - 1);
        transform.FindChild("Flag").GetComponent<UISprite>().spriteName = info.flag.ToString();
        transform.FindChild("Lab_Name").GetComponent<UILabel>().text = AllianceView.FullName(info);
        transform.FindChild("Lab_Leader").GetComponent<UILabel>().text = AllianceView.LeaderName(info);
        transform.FindChild("Lab_Member").GetComponent<UILabel>().text = info.member_info.Count.ToString();
        transform.FindChild("Lab_Language").GetComponent<UILabel>().text = AllianceView.LanguageName(info.language.BytesToString());
        transform.FindChild("Applied").gameObject.SetActive(info.applied);
    }

    public void SetAllianceInfo(AllianceInfo info)
    {
        allianceInfo = info;
    }

    public void SetTouchable(bool touchable)
    {
        _touchable = touchable;
    }

    void OnClick()
    {
        if (_touchable && allianceInfo != null && onSelectedAlliance != null)
        {
            onSelectedAlliance(allianceInfo);
        }
    }
}
