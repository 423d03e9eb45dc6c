/*
 * A general popup with a title, a message, and one or two buttons. It is filled by message 1006
 * and closed by a button or, optionally, by a tap on the mask. RecvMsg stores up to two callbacks,
 * and ClickButton closes the view and then runs the callback of the button that was clicked.
 */
using UnityEngine;

[UIAttribute(Layer = UILayer.TipAndWraning)]
public class DialogView : View, IMessage
{
    private UILabel titleLab;
    private UILabel msgLab;
    private GameObject btn0;
    private UILabel btn0Lab;
    private GameObject btn1;
    private UILabel btn1Lab;

    private DialogCallBack callBack0;
    private DialogCallBack callBack1;

    private bool isClose;

    protected override void Start()
    {
        Transform ui = mUIPrefab.transform.FindChild("Center");

        titleLab = ui.FindChild("TitleBg/Label").GetComponent<UILabel>();
        msgLab = ui.FindChild("MsgLab").GetComponent<UILabel>();

        GameObject go = ui.FindChild("Mask").gameObject;
        UIEventListener.Get(go).onClick = ClickButton;
        btn0 = ui.FindChild("Button0").gameObject;
        btn0Lab = ui.FindChild("Button0/Label").GetComponent<UILabel>();
        UIEventListener.Get(btn0).onClick = ClickButton;

        btn1 = ui.FindChild("Button1").gameObject;
        btn1Lab = ui.FindChild("Button1/Label").GetComponent<UILabel>();
        UIEventListener.Get(btn1).onClick = ClickButton;
    }

    protected override void Enable()
    {
        // The defaults are reset on every show because RecvMsg replaces the title and first button
        // text only when it receives non-null values.
        titleLab.text = LanguageManager.Instance.GetLanguage("TipTile");
        btn0Lab.text = LanguageManager.Instance.GetLanguage("OK");

        Message.instance.Add(1006, this);
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(1006, this);

        callBack0 = null;
        callBack1 = null;
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (data[0] != null)
        {
            titleLab.text = data[0].ToString();
        }

        msgLab.text = data[1].ToString();

        if (data[2] != null)
        {
            btn0Lab.text = data[2].ToString();
        }
        callBack0 = (DialogCallBack)data[3];

        // There are two layouts. With 5 elements it is title, message, button text, callback and
        // close flag. With 7 elements it is title, message, first text, first callback, second
        // text, second callback and close flag.
        if (data.Length == 5)                       // 一个按钮
        {
            btn0.transform.localPosition = new Vector3(0, -30, 0);
            btn1.SetActive(false);
            isClose = ((bool)data[4]);
        }
        else if (data.Length == 7)                  // 两个按钮
        {
            btn0.transform.localPosition = new Vector3(-135, -30, 0);
            callBack1 = (DialogCallBack)data[5];
            btn1Lab.text = data[4].ToString();
            btn1.SetActive(true);
            isClose = ((bool)data[6]);
        }
    }

    private void ClickButton(GameObject obj)
    {
        DialogCallBack callBack = null;
        if (obj == btn0)
        {
            callBack = callBack0;
            isClose = true;
        }
        else if (obj == btn1)
        {
            callBack = callBack1;
            isClose = true;
        }

        // A button click always closes the view. A mask click closes it only if the last message's
        // close flag was true, and it runs no callback.
        if (isClose)
        {
            UIManager.Instance.HideView<DialogView>("DialogView");
        }

        // The callback runs after the view has been asked to hide.
        if (callBack != null)
        {
            callBack();
        }
    }
}
