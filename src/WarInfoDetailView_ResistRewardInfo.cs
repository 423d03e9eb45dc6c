using UnityEngine;

/// <summary>
/// The part of a defence report with the diamonds given for holding out, and the button to claim them.
/// </summary>
public class WarInfoDetailView_ResistRewardInfo : MonoBehaviour
{
    public UILabel Lbl_Count;
    public GameObject Btn_GetReward;
    public UILabel Lbl_Get;
    public UILabel Lbl_HasGotReward;

    void Start()
    {
        Lbl_Get.text = LanguageManager.Instance.GetLanguage("CLAIM");
        Lbl_HasGotReward.text = LanguageManager.Instance.GetLanguage("Claimed");
    }
}
