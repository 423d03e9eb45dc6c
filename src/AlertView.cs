using UnityEngine;

/// <summary>
/// A short tip that stands at a place on screen for a moment: by default near the top, over a
/// scene position (Tips) or at a UI position (UITips). A newer tip replaces the one shown.
/// </summary>
[UI(Layer = UILayer.TipAndWraning, CommandType = typeof(AlertViewCommand))]
public class AlertView : View
{
    private const string HideTimer = "AlertView hide";
    private const float ShowTime = 2f;

    private Transform mMove;
    private UILabel mLabTips;

    protected override void Start()
    {
        mMove = GetChild("Center/Move").transform;
        mLabTips = GetChild("Center/Move/Lab_Tips").GetComponent<UILabel>();
    }

    protected override void Dormancy()
    {
        TimerUtil.ClearTimer(HideTimer);
    }

    public void Tips(string info)
    {
        mMove.localPosition = new Vector3(0, 245, 0);
        Show(info);
    }

    public void Tips(string info, Vector3 worldPos)
    {
        UITips(info, GameUtils.World2UIPosition(worldPos));
    }

    public void UITips(string info, Vector3 uiPos)
    {
        mMove.position = uiPos;
        Show(info);
    }

    private void Show(string info)
    {
        mLabTips.text = info;
        TimerUtil.SetCountdownRepeat(1, ShowTime, HideTimer, delegate
        {
            UIManager.Instance.HideView("AlertView");
        });
    }
}
