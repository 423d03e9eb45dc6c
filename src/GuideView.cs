/*
 * Shows a guide message over a mask. Tapping the mask closes the view and sends the ShowKeyboard
 * notification. SetInfo needs Start to have run first.
 */
using UnityEngine;

[UIAttribute(Layer = UILayer.TipAndWraning, CommandType = typeof(GuideViewCommand))]
public class GuideView : View
{
    private UILabel msgLab;

    protected override void Start()
    {
        Transform ui = mUIPrefab.transform.FindChild("Center");

        msgLab = ui.FindChild("MsgLab").GetComponent<UILabel>();

        GameObject go = ui.FindChild("Mask").gameObject;
        UIEventListener.Get(go).onClick = ClickButton;
    }

    protected override void Enable()
    {
    }

    protected override void Dormancy()
    {
    }

    public void SetInfo(string msg)
    {
        msgLab.text = msg;
    }

    private void ClickButton(GameObject obj)
    {
        UIManager.Instance.HideView<GuideView>("GuideView");
        UIManager.Instance.SendNotification("ShowKeyboard");
    }
}
