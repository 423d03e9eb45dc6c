using UnityEngine;

/// <summary>
/// The part of a collection report that shows the troops sent and what they brought back.
/// </summary>
public class WarInfoDetailView_ResourceCollection : MonoBehaviour
{
    public UILabel Lbl_Dispatched;
    public UISprite Img_Resource;
    public UILabel Lbl_Count;
}
