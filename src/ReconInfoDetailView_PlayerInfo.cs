/*
 * Shows the player header of a recon report. Awake caches the child labels and the Win/Lose groups
 * and sets their fixed localized texts once. SetPlayerInfo then hides every optional part and
 * resets the height before turning on only what fits the report. When isRecon is true it shows a
 * success or failure badge; otherwise it shows a warning naming what was scouted, taken from a
 * language key or from the map database.
 */
using UnityEngine;

/// <summary>
/// 侦查报告，迎战信息"玩家信息"
/// </summary>
public class ReconInfoDetailView_PlayerInfo : MonoBehaviour {

    private Transform trans;
    private UIWidget widget;

    private UILabel Lbl_PlayerName;
    private UILabel Lbl_BeReconTip;
    private GameObject Win;
    private GameObject Lose;
    private UILabel Lbl_Win;
    private UILabel Lbl_Lose;
    private UILabel Lbl_LoseTip;
    private UILabel Lbl_Time;

    void Awake()
    {
        trans = transform;
        widget = GetComponent<UIWidget>();

        Lbl_PlayerName = trans.Find("Lbl_PlayerName").GetComponent<UILabel>();
        Lbl_BeReconTip = trans.Find("Lbl_BeReconTip").GetComponent<UILabel>();
        Win = trans.Find("Win").gameObject;
        Lose = trans.Find("Lose").gameObject;
        Lbl_Win = trans.Find("Win").Find("Lbl_Win").GetComponent<UILabel>();
        Lbl_Lose = trans.Find("Lose").Find("Lbl_Lose").GetComponent<UILabel>();
        Lbl_LoseTip = trans.Find("Lose").Find("Lbl_LoseTip").GetComponent<UILabel>();
        Lbl_Time = trans.Find("Lbl_Time").GetComponent<UILabel>();

        //赋值
        Lbl_Win.text = LanguageManager.Instance.GetLanguage("ReconSuccess");
        Lbl_Lose.text = LanguageManager.Instance.GetLanguage("ReconFail");
        Lbl_LoseTip.text = LanguageManager.Instance.GetLanguage("AntiReconTip");
    }

    /// <summary>
    /// 设定玩家信息
    /// </summary>
    public void SetPlayerInfo(ReconDetail_BaseInfo baseInfo, int resourceType)
    {
        
        Lbl_PlayerName.text = baseInfo.playerName;
        Lbl_Time.text = baseInfo.timeShow;

        // The same view can be filled again for another report, so anything a previous call turned
        // on is hidden and the height goes back to 170. Without this, an earlier failure could
        // leave Lose visible and the height at 200.
        Win.SetActive(false);
        Lose.SetActive(false);
        Lbl_BeReconTip.gameObject.SetActive(false);
        widget.height = 170;

        //是侦查信息显示
        if (baseInfo.isRecon)
        {
            if (baseInfo.isSuccess)
            {
                Win.SetActive(true);
            }
            else
            {
                Lose.SetActive(true);
                // Only the failure case grows the widget, from 170 to 200.
                widget.height = 200;
            }
        }
        //是迎战信息显示
        else
        {
            Lbl_BeReconTip.gameObject.SetActive(true);

            string resourceName = "";

            switch (baseInfo.reconType)
            {
                //被侦查主基地
                case ReconType.MainBase:
                    resourceName = LanguageManager.Instance.GetLanguage("2010101");
                    break;
                //被侦查资源
                case ReconType.ResourceMineType:
                    // resourceType is read only here. MainBase and every other reconType use the
                    // same language key, and resourceType is ignored for them.
                    resourceName = DatabaseManager.MapDatabase.GetMapFieldName(resourceType);
                    break;
                default:
                    resourceName = LanguageManager.Instance.GetLanguage("2010101");
                    break;
            }

            Lbl_BeReconTip.text = string.Format(LanguageManager.Instance.GetLanguage("ReconWarning"), resourceName);

        }

    }
}
