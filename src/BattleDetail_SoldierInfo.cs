using UnityEngine;

/// <summary>
/// One soldier row of a report's battle detail: the unit and its dispatched, dead, hurt and revived counts.
/// </summary>
public class BattleDetail_SoldierInfo : MonoBehaviour
{
    public UISprite Img_Soldier;
    public UILabel Lbl_Level;
    public UILabel Lbl_Dispatch;
    public UILabel Lbl_Die;
    public UILabel Lbl_Hurt;
    public UILabel Lbl_Revival;
}
