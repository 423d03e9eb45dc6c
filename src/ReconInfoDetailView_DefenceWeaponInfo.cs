/*
 * Fills the defence-weapon block of a recon report: Awake caches two labels under BgTitle, and
 * SetDefenceWeaponInfo then writes a localized title that carries the arrow level.
 */
using UnityEngine;

/// <summary>
/// 侦查报告，迎战信息"防御武器"
/// </summary>
public class ReconInfoDetailView_DefenceWeaponInfo : MonoBehaviour
{
    private Transform trans;
    private UILabel Lbl_WeaponTitle;
    private UILabel Lbl_Weapon;

    void Awake()
    {
        trans = transform;
        Lbl_WeaponTitle = trans.Find("BgTitle").Find("Lbl_WeaponTitle").GetComponent<UILabel>();
        Lbl_Weapon = trans.Find("BgTitle").Find("Lbl_Weapon").GetComponent<UILabel>();
    }

    /// <summary>
    /// 设定防御武器信息
    /// </summary>
    public void SetDefenceWeaponInfo(int arrowLevel, int arrowNum, int arrowLimit)
    {
        Lbl_WeaponTitle.text = string.Format(LanguageManager.Instance.GetLanguage("ArrowTitle"), arrowLevel);
        // Shown as "count/limit", with each number formatted separately by MathUtil.SetDiamondNum.
        Lbl_Weapon.text = MathUtil.SetDiamondNum(arrowNum) + "/" + MathUtil.SetDiamondNum(arrowLimit);
    }

}
