using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The part of a battle report with the resources taken (attacker) or lost (defender), and the share taken.
/// </summary>
public class WarInfoDetailView_ResourceInfo : MonoBehaviour
{
    public UILabel Lbl_Title;
    public UILabel Lbl_Resource;

    public void Init(Dictionary<eProperty, int> resourceAdd, bool isAttacker, int rewardRate)
    {
        Lbl_Title.text = string.Format(LanguageManager.Instance.GetLanguage(isAttacker ? "WarInfoPlunder" : "WarInfoLoss"), rewardRate);
        string text = string.Empty;
        foreach (KeyValuePair<eProperty, int> pair in resourceAdd)
        {
            text += LanguageManager.Instance.GetPropertyName((int)pair.Key) + (isAttacker ? " +" : " -") + MathUtil.SetDiamondNum(pair.Value) + "\n";
        }
        Lbl_Resource.text = text.TrimEnd('\n');
    }
}
