/*
 * Shows the messages of the current chat channel, world or alliance, from ChatDatabase in a scroll
 * list. Each row's height is measured first by printing the text into a hidden label. While the
 * view is enabled, message 2300 appends a new chat line and 2301 empties the input field. A 0.1 s
 * timer polls the on-screen keyboard height and resizes the list panel whenever that height
 * changes. Dormancy undoes everything Enable registers and clears the list, so the next Enable
 * rebuilds it from the database.
 */
using System.Collections.Generic;
using UnityEngine;

[UIAttribute(Layer = UILayer.Default)]
public class ChatView : View, IMessage
{
    private UILabel titleLab;
    private UILabel testLab;

    private UIPanel chatPanel;
    private ScrollController scrollCtl;
    private UIInput chatInput;

    /// <summary>
    /// The last keyboard height the timer saw. Adaptive subtracts it from the panel height, and
    /// Dormancy resets it to 0 so the next show starts as if no keyboard were open.
    /// </summary>
    private int keyboardHeight;

    private int timeId = -1;

    protected override void Start()
    {
        titleLab = GetChild("Top/Title").GetComponent<UILabel>();
        testLab = GetChild("Top/TestLab").GetComponent<UILabel>();

        GameObject chatPanelGo = GetChild("Top/ChatScroll");
        chatPanel = chatPanelGo.GetComponent<UIPanel>();
        scrollCtl = chatPanelGo.GetComponent<ScrollController>();
        scrollCtl.AddPrefab("ChatItemView", ResourceManager.instance.GetABResource("View", "ChatItemView"));

        UILabel label = GetChild("Bottom/ChatInput/Input/Label").GetComponent<UILabel>();
        label.text = LanguageManager.Instance.GetLanguage("ChatConnet");

        chatPanelGo = GetChild("Bottom/ChatInput/Input");
        chatInput = chatPanelGo.GetComponent<UIInput>();

        chatPanelGo = GetChild("TopLeft/Btn_Back");
        UIEventListener.Get(chatPanelGo).onClick = OnClickBack;
        UIEventListener.Get(GetChild("Top/Btn_World")).onClick = OnClickWorld;
        UIEventListener.Get(GetChild("Top/Btn_Alliance")).onClick = OnClickAlliance;
    }

    protected override void Enable()
    {
        Message.instance.Add(2300, this);
        Message.instance.Add(2301, this);

        EventDelegate.Add(chatInput.onSubmit, SendMsg);

        // SetData appends every stored message, so it relies on the list having been emptied first
        // by Dormancy or ChangeType.
        SetData();
        if (timeId == -1)
        {
            timeId = TimerManager.instance.Add(TimerCallBack, 0.1f, int.MaxValue);
        }
    }

    protected override void Dormancy()
    {
        TimerManager.instance.Remove(timeId);
        timeId = -1;
        keyboardHeight = 0;

        Message.instance.Remove(2300, this);
        Message.instance.Remove(2301, this);

        EventDelegate.Remove(chatInput.onSubmit, SendMsg);

        scrollCtl.Clear();
    }

    protected override void Adaptive()
    {
        float normalHeight = 738;
        // The panel keeps its top edge at 0 and grows or shrinks downward. For example, a device
        // 100 taller than the design with no keyboard gives a height of 838 centered at -419;
        // adding a 300 keyboard gives an offset of -200, a height of 538 and a center of -269.
        int offset = (int)(GameMain.deviceHeight - GameMain.designHeight) - keyboardHeight;
        chatPanel.SetRect(0, -(offset + normalHeight) * 0.5f, chatPanel.width, normalHeight + offset);
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        switch (cmd)
        {
            case 2300:
                // data[0] is the channel as a byte and data[1] is the ChatData. Lines for a
                // channel not being shown are ignored, and an accepted line is scrolled into view.
                if ((byte)data[0] == (byte)DatabaseManager.ChatDatabase.nowType)
                {
                    AddData((ChatData)data[1], true);
                }
                break;
            case 2301:
                // 2301 only empties the input field.
                chatInput.value = string.Empty;
                break;
        }
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    private void SetData()
    {
        Adaptive();

        scrollCtl.SetParent(scrollCtl.gameObject);
        List<ChatData> list = DatabaseManager.ChatDatabase.GetChatData(DatabaseManager.ChatDatabase.nowType);


        switch (DatabaseManager.ChatDatabase.nowType)
        {
            case ChatType.World:
                titleLab.text = LanguageManager.Instance.GetLanguage("WorldChatTittle");
                break;
            case ChatType.Alliance:
                titleLab.text = DatabaseManager.PlayerDatabase.Player.allianceName;
                break;
        }

        int max = list.Count;
        for (int i = 0; i < max; ++i)
        {
            AddData(list[i], false);
        }

        if (max > 0)
        {
            // After filling the list, the view jumps to the newest message.
            scrollCtl.MoveTo(scrollCtl.GetData(max - 1));
        }
    }

    private void AddData(ChatData data, bool isMoveTo)
    {
        // testLab only measures: the message is printed into it so its size is known before any
        // row exists.
        testLab.text = data.message;
        Vector2 testSize = testLab.printedSize;
        GetItemHeight(ref testSize, data);
        ScrollData scrollData = new ScrollData("ChatItemView", testSize.x, testSize.y, data, -280);
        scrollCtl.Add(scrollData);
        if (isMoveTo)
        {
            scrollCtl.MoveTo(scrollData);
        }
    }

    private void GetItemHeight(ref Vector2 size, ChatData data)
    {
        // Every row is 560 wide. The height is the printed text height plus 69, minus 25 for the
        // player's own rows, which have no name line; it is then raised to at least 70 and given
        // 20 of spacing. A 26-high line gives 115 for others and 90 for the player.
        size.x = 560;
        size.y = size.y + 69;
        if (data.uid == DatabaseManager.PlayerDatabase.Player.uid)
        {
            size.y = size.y - 25;
        }

        if (size.y < 70)
            size.y = 70;

        size.y = size.y + 20;
    }

    /// <summary>
    /// 发送消息
    /// </summary>
    private void SendMsg()
    {
        DatabaseManager.ChatDatabase.SendChat(chatInput.value);
    }

    /// <summary>
    /// 改变高度
    /// </summary>
    private void ChangeHeight()
    {
        // Resizes for the keyboard and scrolls back to the newest message without rebuilding any
        // rows.
        Adaptive();

        scrollCtl.SetParent(scrollCtl.gameObject);
        List<ChatData> list = DatabaseManager.ChatDatabase.GetChatData(DatabaseManager.ChatDatabase.nowType);

        int max = list.Count;

        if (max > 0)
        {
            scrollCtl.MoveTo(scrollCtl.GetData(max - 1));
        }
    }

    private void TimerCallBack(int value)
    {
        // On iOS the height comes from TouchScreenKeyboard. On Android the native side is asked
        // for it and the value is read from ChatDatabase.keyboardHeight. Other platforms never
        // resize.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            int height = (int)TouchScreenKeyboard.area.height;
            if (keyboardHeight != height)
            {
                height = (int)TouchScreenKeyboard.area.height;
                keyboardHeight = height;

                ChangeHeight();
            }
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            ExtendManager.instance.Call("GetKeyboardHeight");
            int height = DatabaseManager.ChatDatabase.keyboardHeight;
            if (keyboardHeight != height)
            {
                keyboardHeight = height;
                ChangeHeight();
            }
        }
    }

    private void OnClickWorld(GameObject obj)
    {
        ChangeType(ChatType.World);
    }

    /// <summary>
    /// 联盟频道：没有联盟时只提示
    /// </summary>
    private void OnClickAlliance(GameObject obj)
    {
        if (string.IsNullOrEmpty(DatabaseManager.PlayerDatabase.Player.allianceId))
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("ChatNoAlliance"));
            return;
        }
        ChangeType(ChatType.Alliance);
    }

    private void ChangeType(ChatType type)
    {
        DatabaseManager.ChatDatabase.ChangeType(type);
        // The old channel's rows are cleared before SetData appends the new channel's messages.
        scrollCtl.Clear();
        SetData();
    }

    private void OnClickBack(GameObject obj)
    {
        UIManager.Instance.Back();
    }
}
