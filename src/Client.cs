using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

/// <summary>
/// The socket connection to the game server. ClientSender builds the requests and hands them to
/// Send; a thread reads the server's frames (Packet's layout: 4-byte length including the 10-byte
/// head, serial, version, encryption flag, message id, AES body) and Update, called by GameMain
/// every frame, hands them on the main thread to the handlers registered by id.
/// The server address ("host:port") is the ParameterConfig row serverAddress; the environment
/// variable GAME_SERVER, when set, takes its place.
/// </summary>
public class Client
{
    public static readonly Client Instance = new Client();

    private const int HEAD_LENGTH = 10;
    // Seconds a connect may take before it is given up as ConnectTimeOut.
    private const float CONNECT_TIMEOUT = 10f;

    private class Frame
    {
        public short id;
        public byte[] body;
        public ConnectState state;  // not 0: the outcome of the connect, no message
    }

    private Dictionary<short, SocketMessageHandler> handlers = new Dictionary<short, SocketMessageHandler>();
    // Filled by the socket thread, emptied by Update; also the lock for socket.
    private Queue<Frame> frames = new Queue<Frame>();
    private Socket socket;
    private SocketCompleteHandler onComplete;
    private bool connecting;
    private bool wasConnected;
    private float connectTime;
    private short serial;

    public ClientSender ClientSender { get; private set; }

    public Client()
    {
        ClientSender = new ClientSender(this);
        new ClientReceiver(this).RegisterPacket();
    }

    public void RegisterMessage(short messageId, SocketMessageHandler handler)
    {
        handlers[messageId] = handler;
    }

    /// <summary>
    /// Opens the connection; complete gets Connected (ReConnected after an earlier connection),
    /// ConnectTimeOut or ConnectError in Update, and ConnectError again if the connection drops.
    /// </summary>
    public void Connect(SocketCompleteHandler complete)
    {
        Close();
        onComplete = complete;
        connecting = true;
        connectTime = Time.realtimeSinceStartup;
        string address = Environment.GetEnvironmentVariable("GAME_SERVER");
        if (string.IsNullOrEmpty(address))
            address = LanguageManager.Instance.GetParameter("serverAddress");
        int colon = address.LastIndexOf(':');
        int port;
        if (colon <= 0 || !int.TryParse(address.Substring(colon + 1), out port))
        {
            Debug.LogError("Client: no server address, serverAddress=" + address);
            lock (frames) frames.Enqueue(new Frame { state = ConnectState.ConnectError });
            return;
        }
        string host = address.Substring(0, colon);
        Socket s = new Socket(SocketType.Stream, ProtocolType.Tcp);
        lock (frames) socket = s;
        Thread thread = new Thread(() => Run(s, host, port));
        thread.IsBackground = true;
        thread.Start();
    }

    public void Close()
    {
        lock (frames)
        {
            if (socket != null)
                socket.Close();
            socket = null;
            frames.Clear();
        }
        connecting = false;
    }

    public void Send(Packet p, bool wait = true)
    {
        Socket s = socket;
        if (s == null || connecting)
        {
            Debug.LogWarning("Client: not connected, message " + p.MessageId + " not sent");
            return;
        }
        p.Serial = ++serial;
        try
        {
            s.Send(p.GetBuffer());
        }
        catch (Exception e)
        {
            Debug.LogError("Client: sending " + p.MessageId + " failed: " + e.Message);
            return;
        }
        // The wait view stays up until the reply with the same id arrives (or WaitManager's timeout).
        if (wait)
            WaitManager.instance.Add(p.MessageId);
    }

    public void Update()
    {
        if (connecting && socket != null && Time.realtimeSinceStartup - connectTime > CONNECT_TIMEOUT)
        {
            Close();
            lock (frames) frames.Enqueue(new Frame { state = ConnectState.ConnectTimeOut });
        }
        while (true)
        {
            Frame frame;
            lock (frames)
            {
                if (frames.Count == 0)
                    return;
                frame = frames.Dequeue();
            }
            if (frame.state != 0)
            {
                connecting = false;
                if (frame.state == ConnectState.Connected && wasConnected)
                    frame.state = ConnectState.ReConnected;
                wasConnected |= frame.state == ConnectState.Connected;
                if (onComplete != null)
                    onComplete(frame.state);
                continue;
            }
            WaitManager.instance.Remove(frame.id);
            SocketMessageHandler handler;
            if (!handlers.TryGetValue(frame.id, out handler))
            {
                Debug.LogWarning("Client: no handler for message " + frame.id);
                continue;
            }
            try
            {
                handler(frame.id, frame.body);
            }
            catch (Exception e)
            {
                // As in Unity, a failing handler is logged and the frame goes on.
                Debug.LogError("Client: message " + frame.id + ": " + e);
            }
        }
    }

    // The socket thread: connects, then reads frames until the connection ends.
    private void Run(Socket s, string host, int port)
    {
        try
        {
            s.Connect(host, port);
            Post(s, new Frame { state = ConnectState.Connected });
            byte[] head = new byte[HEAD_LENGTH];
            while (true)
            {
                Read(s, head);
                int length = (head[0] << 24) | (head[1] << 16) | (head[2] << 8) | head[3];
                byte[] body = new byte[length - HEAD_LENGTH];
                Read(s, body);
                if (head[7] == 1 && body.Length > 0)
                    body = Cryptography.AESDecrypt(body, Cryptography.AESKEY);
                Post(s, new Frame { id = (short)((head[8] << 8) | head[9]), body = body });
            }
        }
        catch (Exception e)
        {
            lock (frames)
            {
                // A socket closed by Close or a new Connect ends quietly.
                if (s != socket)
                    return;
                socket = null;
                s.Close();
                Debug.LogError("Client: connection to " + host + ":" + port + " failed: " + e.Message);
                frames.Enqueue(new Frame { state = ConnectState.ConnectError });
            }
        }
    }

    private void Post(Socket s, Frame frame)
    {
        lock (frames)
        {
            if (s == socket)
                frames.Enqueue(frame);
        }
    }

    private static void Read(Socket s, byte[] buffer)
    {
        int offset = 0;
        while (offset < buffer.Length)
        {
            int n = s.Receive(buffer, offset, buffer.Length - offset, SocketFlags.None);
            if (n <= 0)
                throw new SocketException((int)SocketError.ConnectionReset);
            offset += n;
        }
    }
}
