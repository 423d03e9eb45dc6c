using System.Collections.Generic;
using Dragon;

/// <summary>
/// Chat lines per channel. Lines, including the player's own, arrive from the server (2301 world
/// chat, 2553 alliance history); a new line is announced with Message 2300 (channel, ChatData) and
/// a sent line with Message 2301.
/// </summary>
public class ChatDatabase
{
    private ChatType lockType = ChatType.World;
    /// The channel the server keeps as the player's chat lock (the login reply's msg_lock); the chat view shows it.
    public ChatType LockType
    {
        get { return lockType; }
        set { lockType = nowType = value; }
    }
    /// The channel the chat view shows.
    public ChatType nowType = ChatType.World;
    /// Height of the soft keyboard, reported by the native side on Android.
    public int keyboardHeight;

    private Dictionary<ChatType, List<ChatData>> chatDic;

    public ChatDatabase()
    {
        chatDic = new Dictionary<ChatType, List<ChatData>>();
    }

    public List<ChatData> GetChatData(ChatType type)
    {
        List<ChatData> list;
        if (!chatDic.TryGetValue(type, out list))
        {
            list = new List<ChatData>();
            chatDic.Add(type, list);
        }
        return list;
    }

    /// Shows another channel; the server keeps the chosen channel as the player's chat lock (2808).
    public void ChangeType(ChatType type)
    {
        nowType = type;
        if (LockType != type)
        {
            Client.Instance.ClientSender.SetMsgLock(type);
            LockType = type;
        }
    }

    /// Sends a line to the channel on show; it comes back through RecvChat.
    public void SendChat(string msg)
    {
        if (string.IsNullOrEmpty(msg))
        {
            return;
        }
        Client.Instance.ClientSender.SendChat(nowType, msg);
    }

    /// Reply to a sent line: on success the input is cleared, else the error is shown.
    public void SendChatBack(int no)
    {
        if (no == 0)
        {
            Message.instance.Send(2301);
        }
        else
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage(no.ToString()));
        }
    }

    /// One new line.
    public void RecvChat(ChatType type, ChatMessage message)
    {
        if (message == null)
        {
            return;
        }
        ChatData data = ToChatData(message);
        GetChatData(type).Add(data);
        Message.instance.Send(2300, (byte)type, data);
    }

    /// A channel's history; it replaces the lines kept for that channel.
    public void RecvChat(ChatType type, List<ChatMessage> messages)
    {
        List<ChatData> list = GetChatData(type);
        list.Clear();
        if (messages != null)
        {
            for (int i = 0; i < messages.Count; i++)
            {
                list.Add(ToChatData(messages[i]));
            }
        }
    }

    private ChatData ToChatData(ChatMessage message)
    {
        ChatData data = new ChatData();
        data.uid = message.uid;
        data.nickName = GameUtils.BytesToString(message.nickname);
        data.icon = message.icon;
        data.message = GameUtils.BytesToString(message.message);
        data.alliance_shorname = GameUtils.BytesToString(message.alliance_shorname);
        data.timestamp = message.timestamp;
        data.recvTime = DatabaseManager.SysTime;
        return data;
    }
}
