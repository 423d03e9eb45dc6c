/*
 * Int-keyed publish/subscribe: listeners implementing IMessage register per command with Add, and
 * Send calls RecvMsg on each listener for that command in registration order. Remove only nulls a
 * slot, and the next dispatch compacts the list.
 */
using UnityEngine;
using System.Collections.Generic;

public interface IMessage
{
    void RecvMsg(int cmd, params object[] data);
}

public class Message
{
    protected Dictionary<int, List<IMessage>> msgDic;

    public Message()
    {
        msgDic = new Dictionary<int, List<IMessage>>();
    }

    public static readonly Message instance = new Message();

    public void Send(int cmd, params object[] data)
    {
        ExecMsg(cmd, data);
    }

    public void Add(int cmd, IMessage msg)
    {
        List<IMessage> listMsg;
        if (! msgDic.TryGetValue(cmd, out listMsg))
        {
            listMsg = new List<IMessage>();
            msgDic.Add(cmd, listMsg);
        }
        // A listener registered twice for one command is called once.
        if (! listMsg.Contains(msg))
                 listMsg.Add(msg);
    }

    public void Remove(int cmd, IMessage msg)
    {
        List<IMessage> listMsg;
        if (msgDic.TryGetValue(cmd, out listMsg))
        {
            int id = listMsg.IndexOf(msg);
            if (id > -1)
            {
                // Nulling instead of removing keeps indexes stable if this runs while ExecMsg is
                // walking the same list.
                listMsg[id] = null;
            }
        }
    }

    public void Clear()
    {
        msgDic.Clear();
    }

    private void ExecMsg(int cmd, params object[] data)
    {
        List<IMessage> listMsg;
		if (msgDic.TryGetValue(cmd, out listMsg))
        {
            // Listeners added during dispatch sit beyond len and first run on the next Send.
            // Example: [A, null, B] calls A, drops the null, then calls B, ending with len 2.
            int len = listMsg.Count;
            int i = 0;
            while (i < len)
            {
                if (listMsg[i] != null)
                {
                    listMsg[i].RecvMsg(cmd, data);
                    i++;
                }
                else
                {
                    listMsg.RemoveAt(i);
                    len--;
                }
            }

            // A command whose list has become empty is removed from the dictionary.
            if (len <= 0)
                msgDic.Remove(cmd);
        }
    }
}
