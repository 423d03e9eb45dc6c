using Dragon;
using UnityEngine;

/// <summary>
/// One alliance row of JoinAllianceView.
/// </summary>
public class UIAllianceItem : MonoBehaviour
{
    public delegate void OnSelectedAlliance(AllianceInfo info);

    public OnSelectedAlliance onSelectedAlliance;

    private AllianceInfo allianceInfo;

    public void SetInfo(AllianceInfo info)
    {
    }

    public void SetAllianceInfo(AllianceInfo info)
    {
        allianceInfo = info;
    }

    public void SetTouchable(bool touchable)
    {
    }
}
