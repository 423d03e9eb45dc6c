/*
 * Lays out one row of the chat list from a ChatData and sizes the speech bubble to the printed
 * size of the message. Messages from the current player go on the right: the icon is on the right,
 * there is no name, and the bubble is qipao1, anchored top-right. Other players' messages go on
 * the left with a name line and the qipao bubble. A click on the message text looks for a link
 * containing MapPos and sends the coordinates as message 2008.
 */
using System;
using UnityEngine;

public class ChatItemView : ScrollItem
{

    private Transform iconTf;
    private UISprite iconSp;

    private Transform nameTf;
    private UIWidget nameWidget;
    private UILabel nameLab;

    private Transform chatBgTf;
    private UIWidget chatBgWidget;
    private UISprite chatBgSp;

    private Transform msgTf;
    private UIWidget msgWidget;
    private UILabel msgLab;

    private BoxCollider collider;
    private BoxCollider msgCollider;

    private void Awake()
    {
        // 头像
        iconTf = transform.FindChild("Icon");
        iconSp = iconTf.GetComponent<UISprite>();

        // 昵称
        nameTf = transform.FindChild("Name");
        nameLab = nameTf.GetComponent<UILabel>();
        nameWidget = nameTf.GetComponent<UIWidget>();

        // 聊天背景
        chatBgTf = transform.FindChild("ChatBg");
        chatBgSp = chatBgTf.GetComponent<UISprite>();
        chatBgWidget = chatBgTf.GetComponent<UIWidget>();

        // 消息体
        msgTf = transform.FindChild("Msg");
        msgLab = msgTf.GetComponent<UILabel>();
        msgWidget = msgTf.GetComponent<UIWidget>();
        msgCollider = msgTf.GetComponent<BoxCollider>();

        collider = transform.GetComponent<BoxCollider>();

        UIEventListener.Get(msgTf.gameObject).onClick = OnMsgClick;
    }

    public override void SetData(ScrollData data)
    {
        ChatData chatData = (ChatData)data.data;

        msgLab.text = chatData.message;    // 消息体

        // The printed size of the message drives everything below: the click box, the message
        // position, and the bubble width and height.
        Vector2 msgSize = msgLab.printedSize;
        msgCollider.size = new Vector3(msgSize.x, msgSize.y, 0);

        Vector3 pos = iconTf.localPosition;

        if (DatabaseManager.PlayerDatabase.Player.uid == chatData.uid)
        {
            pos.x = 494;
            iconTf.localPosition = pos;                             // 头像

            nameTf.gameObject.SetActive(false);                     // 昵称

            chatBgSp.spriteName = "qipao1";                         // 聊天背景
            chatBgWidget.pivot = UIWidget.Pivot.TopRight;
            pos = chatBgTf.localPosition;
            pos.x = 485;
            pos.y = 0;
            chatBgTf.localPosition = pos;

            msgWidget.pivot = UIWidget.Pivot.TopRight;         // 消息体
            pos = msgTf.localPosition;

            // A printed height above 26 is treated as wrapped, multi-line text. It gets a fixed x
            // and the fixed 400 bubble width set below.
            if (msgSize.y > 26)
            {
                pos.x = 448;
            }
            else
            {
                // For a single line, x plus the text width is always 788. For example, a message
                // 100 wide gets x 688.
                pos.x = 788 - msgSize.x;
            }
            pos.y = -22;
            msgTf.localPosition = pos;

            // Places the click box over the text. A size of 100 by 26 gives a center of (-290,
            // -13).
            msgCollider.center = new Vector3(-340 + (msgSize.x * 0.5f), -msgSize.y * 0.5f);
        }
        else
        {
            string nameStr = string.Empty;
            // The alliance tag is shown only outside the alliance channel. For example, short name
            // XYZ and nickname Nick give (XYZ)Nick.
            if (!string.IsNullOrEmpty(chatData.alliance_shorname) && DatabaseManager.ChatDatabase.nowType != ChatType.Alliance)
            {
                nameStr = "(" + chatData.alliance_shorname + ")";
            }
            nameStr += chatData.nickName;
            nameLab.text = nameStr;         // 昵称

            pos.x = 0;                      // 头像
            iconTf.localPosition = pos;

            nameWidget.pivot = UIWidget.Pivot.TopLeft;
            pos = nameTf.localPosition;     // 昵称
            pos.x = 89;
            nameTf.localPosition = pos;

            nameTf.gameObject.SetActive(true);

            chatBgSp.spriteName = "qipao";  // 聊天背景
            chatBgWidget.pivot = UIWidget.Pivot.TopLeft;
            pos = chatBgTf.localPosition;
            pos.x = 75;
            pos.y = -25;
            chatBgTf.localPosition = pos;

            msgWidget.pivot = UIWidget.Pivot.TopLeft;        // 消息体
            pos = msgTf.localPosition;
            pos.x = 112;
            pos.y = -47;
            msgTf.localPosition = pos;

            // For left-side rows the click box starts at the label's top-left corner: a 100 by 26
            // text gives a center of (50, -13).
            msgCollider.center = new Vector3(msgSize.x * 0.5f, -msgSize.y * 0.5f);
        }

        // The width is 400 when the text wraps; otherwise it is the text width plus 60 of padding,
        // so 100 gives 160. The height is the text height plus 44, so 26 gives 70.
        chatBgSp.width = msgSize.y > 26 ? 400 : (int)msgSize.x + 37 + 23;
        chatBgSp.height = (int)msgSize.y + 22 + 22;

        chatBgSp.MakePixelPerfect();

        // The row collider covers the row size that ChatView computed, centered so that it extends
        // right and down from the item's origin.
        collider.size = new Vector3(data.width, data.height, 0);
        collider.center = new Vector3(data.width * 0.5f, -data.height * 0.5f, 0);

        gameObject.SetActive(true);
    }


    public override void Clear()
    {
        // The item is hidden before the base class clears it and stays hidden until the next
        // SetData activates it.
        gameObject.SetActive(false);
        base.Clear();
    }


    private void OnMsgClick(GameObject obj)
    {
        string url = msgLab.GetUrlAtPosition(UICamera.lastHit.point);
        if (!string.IsNullOrEmpty(url))
        {
            // The 7 skipped characters are the six letters of MapPos plus one separator. For
            // example, MapPos:120,45 yields 120 and 45, which are sent as strings.
            int index = url.IndexOf("MapPos");
            if (index >= 0)
            {
                url = url.Substring(index + 7);
                string[] xy = url.Split(',');
                Message.instance.Send(2008, JumpType.MapPos, xy[0], xy[1]);
                // In fsm state 3 the chat screen is also swapped for MainUIView. In other states
                // only the jump message is sent.
                if (GameMain.instance.fsm.State == 3)
                {
                    UIManager.Instance.HideView("ChatView");
                    UIManager.Instance.ShowView("MainUIView");
                }
            }
        }
    }
}
