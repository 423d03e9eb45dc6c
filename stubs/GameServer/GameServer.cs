// Stand-in for the game's server: the listener on 127.0.0.1, the client's frames (Packet.cs: 4-byte big-endian length
// including the 10-byte head, serial, version, encryption flag, 2-byte message id, AES body by Cryptography) and the
// dispatch of each request to the handler marked [Msg(id)], whose reply goes back under the request's id.
// The port is the client's own setting: GAME_SERVER ("host:port"), else the ParameterConfig row serverAddress.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using ProtoBuf;

/// <summary>The server stand-in. Start(port) listens on 127.0.0.1 (port 0: any free port, see Port); Stop ends it.</summary>
public class GameServer
{
    /// <summary>Folder of the shipped config tables (the server reads its own copy of them).</summary>
    public static string ConfigsPath = Path.Combine(AppContext.BaseDirectory, "Resources", "Configs");

    private TcpListener listener;
    private volatile bool running;
    private readonly List<StandIn.Session> sessions = new List<StandIn.Session>();
    internal StandIn.World World;

    public int Port { get; private set; }

    public static int Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : SettingPort();
        GameServer server = new GameServer();
        server.Start(port);
        Console.WriteLine("GameServer listening on 127.0.0.1:" + server.Port + " (end with Ctrl-C)");
        ManualResetEvent end = new ManualResetEvent(false);
        Console.CancelKeyPress += (o, e) => { e.Cancel = true; end.Set(); };
        end.WaitOne();
        server.Stop();
        return 0;
    }

    /// <summary>The port of the client's setting: GAME_SERVER, else ParameterConfig's serverAddress.</summary>
    public static int SettingPort()
    {
        string address = Environment.GetEnvironmentVariable("GAME_SERVER");
        if (string.IsNullOrEmpty(address))
            address = StandIn.Cfg.ReadParameters(ConfigsPath).TryGetValue("serverAddress", out string a) ? a : "";
        int colon = address.LastIndexOf(':');
        if (colon < 0 || !int.TryParse(address.Substring(colon + 1), out int port))
            throw new InvalidOperationException("GameServer: no server address in GAME_SERVER or ParameterConfig serverAddress");
        return port;
    }

    public void Start() { Start(SettingPort()); }

    public void Start(int port)
    {
        World = new StandIn.World(new StandIn.Cfg(ConfigsPath));
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Port = ((IPEndPoint)listener.LocalEndpoint).Port;
        running = true;
        new Thread(Accept) { IsBackground = true, Name = "GameServer accept" }.Start();
        new Thread(() => { while (running) { Thread.Sleep(100); lock (World) World.Tick(); } }) { IsBackground = true, Name = "GameServer timers" }.Start();
    }

    public void Stop()
    {
        running = false;
        listener?.Stop();
        lock (sessions)
            foreach (StandIn.Session s in sessions) s.Close();
    }

    private void Accept()
    {
        while (running)
        {
            Socket socket;
            try { socket = listener.AcceptSocket(); }
            catch (Exception) { return; }
            StandIn.Session s = new StandIn.Session(socket, World);
            lock (sessions) sessions.Add(s);
            new Thread(() => { Serve(s); lock (sessions) sessions.Remove(s); }) { IsBackground = true, Name = "GameServer client" }.Start();
        }
    }

    // Reads the client's frames until the connection ends; each request is handled under the world's lock.
    private void Serve(StandIn.Session s)
    {
        byte[] head = new byte[10];
        try
        {
            while (true)
            {
                Read(s.Socket, head);
                int length = (head[0] << 24) | (head[1] << 16) | (head[2] << 8) | head[3];
                byte[] body = new byte[length - head.Length];
                Read(s.Socket, body);
                if (head[7] == 1 && body.Length > 0)
                    body = Cryptography.AESDecrypt(body, Cryptography.AESKEY);
                short serial = (short)((head[4] << 8) | head[5]), id = (short)((head[8] << 8) | head[9]);
                lock (World)
                    Handle(s, id, serial, body);
            }
        }
        catch (Exception) { }
        finally
        {
            lock (World)
                if (s.P != null && s.P.Session == s) s.P.Session = null;
            s.Close();
        }
    }

    private static void Read(Socket socket, byte[] buffer)
    {
        for (int offset = 0, n; offset < buffer.Length; offset += n)
            if ((n = socket.Receive(buffer, offset, buffer.Length - offset, SocketFlags.None)) <= 0)
                throw new EndOfStreamException();
    }

    private static readonly Dictionary<short, MethodInfo> handlers = typeof(GameServer).Assembly.GetTypes()
        .SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .SelectMany(m => m.GetCustomAttributes<StandIn.MsgAttribute>().Select(a => new { a.Id, m }))
        .ToDictionary(x => x.Id, x => x.m);

    private static void Handle(StandIn.Session s, short id, short serial, byte[] body)
    {
        MethodInfo m;
        if (!handlers.TryGetValue(id, out m))
        {
            Console.Error.WriteLine("GameServer: no handler for message " + id);
            return;
        }
        if (s.P == null && id != 1001 && id != 1002)
        {
            Console.Error.WriteLine("GameServer: message " + id + " before login");
            return;
        }
        ParameterInfo[] ps = m.GetParameters();
        object[] args = ps.Length == 1 ? new object[] { s }
            : new object[] { s, Serializer.NonGeneric.Deserialize(ps[1].ParameterType, new MemoryStream(body)) };
        try
        {
            IExtensible reply = (IExtensible)m.Invoke(null, args);
            if (reply != null)
                s.Send(id, reply, serial);
        }
        catch (TargetInvocationException e)
        {
            Console.Error.WriteLine("GameServer: message " + id + ": " + e.InnerException);
        }
    }
}

namespace StandIn
{
    /// <summary>Marks a request handler: static IExtensible X(Session s[, TRequest request]); the reply goes back under Id.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    class MsgAttribute : Attribute
    {
        public readonly short Id;
        public MsgAttribute(short id) { Id = id; }
    }

    /// <summary>One client connection and the player logged in on it.</summary>
    class Session
    {
        public readonly Socket Socket;
        public readonly World World;
        public PlayerState P;

        public Session(Socket socket, World world) { Socket = socket; World = world; }

        /// <summary>A frame as the client reads it: Packet's layout, body encrypted.</summary>
        public void Send(short id, IExtensible body, short serial = 0)
        {
            byte[] frame = new Packet(0, 1, id, body) { Serial = serial }.GetBuffer();
            try { lock (this) Socket.Send(frame); }
            catch (Exception) { }
        }

        public void Close()
        {
            try { Socket.Close(); } catch (Exception) { }
        }
    }
}
