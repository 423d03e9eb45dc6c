// Stand-in for Unity's engine: the frame loop the host drives (EngineHost), Time, Input, Screen, Application,
// Debug, PlayerPrefs, the Android bridge (to the device stand-in in AndroidDevice.cs), immediate-mode GUI (draws nothing) and the enums the game uses.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>What the Unity player does for the game, driven by the host: frames, input, paths.</summary>
    public static class EngineHost
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<MonoBehaviour> scheduled = new List<MonoBehaviour>();
        internal static int phase;   // 0 between frames, 1 in a frame, 2 at its end

        /// <summary>Exceptions thrown by message methods and coroutines (they are also logged, and the frame goes on).</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();
        /// <summary>Where Debug.Log* writes (standard error by default; null for silence).</summary>
        public static TextWriter Log { get; set; } = Console.Error;
        public static string ResourcesPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");
        public static string PersistentDataPath { get; set; } = Environment.GetEnvironmentVariable("GAME_PERSISTENT_PATH") ?? Path.Combine(AppContext.BaseDirectory, "PersistentData");
        public static string StreamingAssetsPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static RuntimePlatform Platform { get; set; } = RuntimePlatform.LinuxPlayer;
        /// <summary>English unless the environment variable GAME_SYSTEM_LANGUAGE names another SystemLanguage.</summary>
        public static SystemLanguage SystemLanguage { get; set; } =
            Enum.TryParse(Environment.GetEnvironmentVariable("GAME_SYSTEM_LANGUAGE"), true, out SystemLanguage l) ? l : SystemLanguage.English;
        /// <summary>A new list of the objects of the scene (active or not), prefab templates left out.</summary>
        public static List<GameObject> AllGameObjects => objects.FindAll(g => !g.asset);

        /// <summary>One frame: Start (for components not started yet), Update, due Invokes and coroutines, LateUpdate,
        /// OnGUI, end-of-frame coroutines, then the destroys asked for. Time.frameCount goes up by one at its start.</summary>
        public static void RunFrame()
        {
            Time.BeginFrame();
            Input.BeginFrame();
            AndroidDevice.Deliver();
            phase = 1;
            try
            {
                var list = new List<MonoBehaviour>();
                foreach (var g in objects.ToArray()) foreach (var c in g.components) if (c is MonoBehaviour mb && mb.onEnableSent) list.Add(mb);
                foreach (var mb in list) if (!mb.started && mb.onEnableSent) { mb.started = true; Messages.Send(mb, "Start"); }
                foreach (var mb in list) if (mb.started && mb.onEnableSent) Messages.Send(mb, "Update");
                Tick(false);
                foreach (var mb in list) if (mb.started && mb.onEnableSent) Messages.Send(mb, "LateUpdate");
                foreach (var mb in list) if (mb.started && mb.onEnableSent) Messages.Send(mb, "OnGUI");
                phase = 2;
                Tick(true);
                var queued = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (var o in queued) Lifecycle.DestroyNow(o);
            }
            finally { phase = 0; }
        }

        static void Tick(bool endOfFrame)
        {
            foreach (var mb in scheduled.ToArray()) mb.Tick(endOfFrame);
            scheduled.RemoveAll(mb => mb.destroyed || !mb.HasWork);
        }
        internal static void Schedule(MonoBehaviour mb) { if (!scheduled.Contains(mb)) scheduled.Add(mb); }

        /// <summary>Sends OnApplicationPause(paused) to the behaviours of active objects.</summary>
        public static void SendApplicationPause(bool paused)
        {
            foreach (var g in objects.ToArray())
                if (g.IsLive) foreach (var c in g.components.ToArray()) if (c.awoken && !c.destroyed) Messages.Send(c, "OnApplicationPause", paused, true);
        }

        /// <summary>The key counts as pressed (GetKeyDown, GetKey and GetKeyUp all true) during the next frame.</summary>
        public static void PressKey(KeyCode key) { lock (Input.pendingKeys) Input.pendingKeys.Add(key); }
        /// <summary>Types text into the GUI text area (Return is "\n", Backspace "\b", Ctrl+A "\u0001"), one character each time the area is drawn.</summary>
        public static void TypeText(string text) { lock (GUI.typed) foreach (char c in text) GUI.typed.Enqueue(c); }
        /// <summary>A tap at a screen position: mouse button 0 goes down in the next frame and up in the one after.</summary>
        public static void Click(Vector3 screenPos) { Input.mousePosition = screenPos; Input.pendingClick = true; }
        /// <summary>Moves the engine clock forward (Time.time, realtimeSinceStartup), as if that time had passed.</summary>
        public static void AdvanceClock(float seconds) => Time.Advance(seconds);

        internal static void Report(Exception e)
        {
            lock (Exceptions) Exceptions.Add(e);
            Debug.LogException(e);
        }
    }

    public static class Time
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static double offset, lastStamp;
        public static float realtimeSinceStartup => (float)(clock.Elapsed.TotalSeconds + offset);
        public static float time { get; private set; }
        /// <summary>Seconds since the last frame, at most a third of a second (Unity's maximumDeltaTime).</summary>
        public static float deltaTime { get; private set; }
        public static int frameCount { get; private set; }

        internal static void BeginFrame()
        {
            double now = clock.Elapsed.TotalSeconds + offset;
            deltaTime = frameCount == 0 ? 0.02f : (float)Math.Min(now - lastStamp, 1.0 / 3);
            lastStamp = now;
            frameCount++;
            time += deltaTime;
        }
        internal static void Advance(float s) { offset += s; lastStamp += s; time += s; }
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static bool pendingClick;
        static bool down, held, up, upNext;
        static readonly Touch[] touchList = new Touch[0];

        public static Vector3 mousePosition { get; internal set; }
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        public static bool GetKeyUp(KeyCode key) => keys.Contains(key);
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        public static float GetAxis(string axisName) => 0f;
        public static int touchCount => touchList.Length;
        public static Touch GetTouch(int index) => touchList[index];

        internal static void BeginFrame()
        {
            lock (pendingKeys) { keys.Clear(); keys.UnionWith(pendingKeys); pendingKeys.Clear(); }
            up = upNext; upNext = down = held = pendingClick; pendingClick = false;
        }
    }

    /// <summary>There is no touch screen here: Input.touchCount stays 0.</summary>
    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public class TouchScreenKeyboard
    {
        public static Rect area => new Rect(0, 0, 0, 0);
    }

    public static class Screen
    {
        public static int width { get; set; } = 640;
        public static int height { get; set; } = 960;
        public static int sleepTimeout { get; set; } = -2;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
        public static bool autorotateToPortrait { get; set; } = true;
        public static bool autorotateToPortraitUpsideDown { get; set; } = true;
        public static bool autorotateToLandscapeLeft { get; set; } = true;
        public static bool autorotateToLandscapeRight { get; set; } = true;
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        internal static void RaiseLog(string condition, string stackTrace, LogType type) => logMessageReceived?.Invoke(condition, stackTrace, type);

        public static string persistentDataPath { get { Directory.CreateDirectory(EngineHost.PersistentDataPath); return EngineHost.PersistentDataPath; } }
        public static string streamingAssetsPath => EngineHost.StreamingAssetsPath;
        public static string dataPath => AppContext.BaseDirectory.TrimEnd('/', '\\');
        public static RuntimePlatform platform => EngineHost.Platform;
        public static SystemLanguage systemLanguage => EngineHost.SystemLanguage;
        public static string productName { get; set; } = "Game";
        public static string version { get; set; } = "1.0";
        public static bool isPlaying => true;
        public static int targetFrameRate { get; set; } = -1;
    }

    public static class Debug
    {
        static readonly object gate = new object();
        static string S(object m) => m == null ? "Null" : m.ToString();
        static void Write(LogType type, string message, string stackTrace, string full = null)
        {
            lock (gate)
            {
                var w = EngineHost.Log;
                if (w != null) { w.WriteLine(type == LogType.Log ? message : "[" + type + "] " + (full ?? message)); w.Flush(); }
            }
            Application.RaiseLog(message, stackTrace, type);
        }
        public static void Log(object message) => Write(LogType.Log, S(message), "");
        public static void LogWarning(object message) => Write(LogType.Warning, S(message), "");
        public static void LogError(object message) => Write(LogType.Error, S(message), "");
        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
        public static void LogErrorFormat(string format, params object[] args) => LogError(string.Format(format, args));
        public static void LogException(Exception e) => Write(LogType.Exception, e.GetType().Name + ": " + e.Message, e.StackTrace ?? "", e.ToString());
        /// <summary>The Player stands in for a release build, so false.</summary>
        public static bool isDebugBuild => false;
    }

    /// <summary>Kept in PlayerPrefs.txt under Application.persistentDataPath: a line per key, "type TAB key TAB value".</summary>
    public static class PlayerPrefs
    {
        static readonly object gate = new object();
        static Dictionary<string, object> values;
        static string loadedFrom;

        static Dictionary<string, object> Values
        {
            get
            {
                string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
                if (values != null && loadedFrom == path) return values;
                values = new Dictionary<string, object>();
                loadedFrom = path;
                if (File.Exists(path))
                    foreach (var line in File.ReadAllLines(path))
                    {
                        var p = line.Split('\t');
                        if (p.Length != 3) continue;
                        string k = Unescape(p[1]), v = Unescape(p[2]);
                        values[k] = p[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture) : (object)v;
                    }
                return values;
            }
        }

        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        static string Unescape(string s)
        {
            var b = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
                char c = s[++i];
                b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return b.ToString();
        }

        static T Get<T>(string key, T def) { lock (gate) return Values.TryGetValue(key, out var v) && v is T t ? t : def; }
        static void Set(string key, object v) { lock (gate) { Values[key] = v; Save(); } }
        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value ?? "");
        static void Save()
        {
            lock (gate)
            {
                var sb = new StringBuilder();
                foreach (var kv in Values)
                {
                    string t = kv.Value is int ? "i" : "s";
                    sb.Append(t).Append('\t').Append(Escape(kv.Key)).Append('\t')
                      .Append(Escape(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))).Append('\n');
                }
                File.WriteAllText(loadedFrom, sb.ToString());
            }
        }
    }

    public struct LayerMask
    {
        /// <summary>Unity's built-in layers (Default 0 ... UI 5); -1 for any other name.</summary>
        public static int NameToLayer(string layerName) =>
            Array.IndexOf(new[] { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" }, layerName);
    }

    /// <summary>The bridge to the Android side: calls on the activity go to the device stand-in (AndroidDevice).</summary>
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { }
        public void Call(string methodName, params object[] args) { AndroidDevice.Call(methodName, args); }
        public T Call<T>(string methodName, params object[] args) => AndroidDevice.Call<T>(methodName, args);
        public T GetStatic<T>(string fieldName) => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(fieldName) : default;
        public void Dispose() { }
    }
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    /// <summary>Immediate-mode GUI: nothing is drawn, no button is ever pressed; a text area takes the next character
    /// the host typed (EngineHost.TypeText), one a call, as keystrokes reach the focused field: Ctrl+A ('\u0001')
    /// selects all its text, Backspace ('\b') deletes the selection or the last character, another key replaces the
    /// selection or is added.</summary>
    public class GUI
    {
        internal static readonly Queue<char> typed = new Queue<char>();
        static bool selected;
        public static bool Button(Rect position, string text) => false;
        public static string TextArea(Rect position, string text)
        {
            lock (typed)
            {
                if (typed.Count == 0) return text;
                char c = typed.Dequeue();
                bool all = selected;
                selected = c == '\u0001';
                if (selected) return text;
                if (all) text = string.Empty;
                else if (c == '\b' && text.Length > 0) text = text.Remove(text.Length - 1);
                return c == '\b' ? text : text + c;
            }
        }
        public static void Label(Rect position, string text) { }
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }
    public enum RuntimePlatform { IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
    public enum SystemLanguage { Chinese = 6, English = 10, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }
    public enum KeyCode
    {
        None = 0, Return = 13, Escape = 27, Space = 32, Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }
}
