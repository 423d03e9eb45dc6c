// Stand-in for the Unity player: runs the game's frames at its target frame rate and plays typed
// commands, one a line, from standard input:
//   show              the views shown, as their active nodes with label texts, input values and sprite names; the sounds playing
//   click PATH        a tap on that UI object (NGUI's OnClick), PATH from the layer panel, e.g. Default/MainUIView/Bottom/Btn_Task;
//                     of shown rows with one name the first, or the n-th (from 0) as Name[n]
//   tap PATH          a tap on a scene object, as the engine's touch reaches SceneController; or tap X,Y,Z, a world point
//   type PATH TEXT    types TEXT into the UIInput at PATH, then submits; PATH "GUI" types into the on-screen
//                     GUI text field (the debug console) in place of its text (Ctrl+A, Backspace) and ends the line with Enter
//   key KEY           presses a key for one frame, e.g. key Return (toggles the debug console)
//   wait N            runs N frames
//   quit
// It starts the server stand-in (stubs/GameServer) in the same process on the port of the game's setting, unless it
// is given --no-server (then the server runs alone, or elsewhere on this machine, as the setting says).
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        BlockingCollection<string> input = new BlockingCollection<string>();
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
                input.Add(line);
            input.CompleteAdding();
        });
        reader.IsBackground = true;
        reader.Start();

        if (Array.IndexOf(args, "--no-server") < 0)
            new GameServer().Start();

        Scene.Setup();
        int waitFrames = 0;
        Stopwatch clock = Stopwatch.StartNew();
        while (true)
        {
            long frameStart = clock.ElapsedMilliseconds;
            EngineHost.RunFrame();

            string command;
            if (waitFrames > 0)
                waitFrames--;
            else if (input.TryTake(out command))
            {
                if (command.Trim() == "quit")
                    return 0;
                waitFrames = Commands.Run(command, Console.Out);
            }
            else if (input.IsCompleted)
                return 0;

            int frameTime = 1000 / Math.Max(1, Application.targetFrameRate);
            int rest = frameTime - (int)(clock.ElapsedMilliseconds - frameStart);
            if (rest > 0)
                Thread.Sleep(rest);
        }
    }
}

/// <summary>The Player's commands, also used by the tests.</summary>
public static class Commands
{
    /// <summary>Runs one command line; returns the number of frames to wait before the next.</summary>
    public static int Run(string line, TextWriter output)
    {
        string[] words = line.Trim().Split(new char[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return 0;
        try
        {
            switch (words[0])
            {
                case "show":
                    output.Write(Show());
                    return 0;
                case "click":
                    Click(Rest(line));
                    return 0;
                case "tap":
                    Tap(Rest(line));
                    return 0;
                case "type":
                    Type(words[1], words.Length > 2 ? words[2] : string.Empty);
                    return 0;
                case "key":
                    EngineHost.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                    return 0;
                case "wait":
                    return int.Parse(words[1]);
                default:
                    output.WriteLine("unknown command: " + words[0]);
                    return 0;
            }
        }
        catch (Exception e)
        {
            output.WriteLine(line + ": " + e.Message);
            return 0;
        }
    }

    public static string Show()
    {
        StringBuilder sb = new StringBuilder();
        foreach (Transform layer in UIManager.UIRoot.transform)
        {
            foreach (Transform view in layer)
            {
                if (view.gameObject.activeSelf)
                    Write(sb, view, layer.name + "/", 0);
            }
        }
        foreach (GameObject go in EngineHost.AllGameObjects)
        {
            AudioSource audio = go.GetComponent<AudioSource>();
            if (audio != null && audio.isPlaying)
                sb.Append("playing: ").AppendLine(go.name);
        }
        return sb.ToString();
    }

    private static void Write(StringBuilder sb, Transform t, string prefix, int depth)
    {
        sb.Append(' ', depth * 2).Append(prefix).Append(t.name);
        UILabel label = t.GetComponent<UILabel>();
        if (label != null)
            sb.Append(" \"").Append(label.text).Append('"');
        UIInput input = t.GetComponent<UIInput>();
        if (input != null)
            sb.Append(" [").Append(input.value).Append(']');
        UISprite sprite = t.GetComponent<UISprite>();
        if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName))
            sb.Append(" <").Append(sprite.spriteName).Append('>');
        sb.AppendLine();
        foreach (Transform child in t)
        {
            if (child.gameObject.activeSelf)
                Write(sb, child, string.Empty, depth + 1);
        }
    }

    /// <summary>The line after its command word: a path may hold spaces ("Top/Scroll View/Grid").</summary>
    private static string Rest(string line)
    {
        string trimmed = line.Trim();
        return trimmed.Substring(trimmed.IndexOf(' ') + 1).Trim();
    }

    /// <summary>
    /// The shown object at PATH under the UI root. Where several shown children share a name (the rows of a list),
    /// the first is taken, or the n-th (from 0) when the name ends with [n], e.g. Grid/GoodsItem(Clone)[2].
    /// </summary>
    public static GameObject FindUI(string path)
    {
        Transform t = UIManager.UIRoot.transform;
        foreach (string part in path.Split('/'))
        {
            string name = part;
            int index = 0;
            if (part.EndsWith("]") && part.LastIndexOf('[') > 0)
            {
                name = part.Substring(0, part.LastIndexOf('['));
                index = int.Parse(part.Substring(name.Length + 1, part.Length - name.Length - 2));
            }
            t = ShownChild(t, name, index);
            if (t == null)
                throw new ArgumentException("no shown object " + path);
        }
        return t.gameObject;
    }

    /// <summary>The index-th (from 0) child of t with that name whose object is shown, or null.</summary>
    private static Transform ShownChild(Transform t, string name, int index)
    {
        foreach (Transform child in t)
        {
            if (child.name == name && child.gameObject.activeInHierarchy && index-- == 0)
                return child;
        }
        return null;
    }

    public static void Click(string path)
    {
        UICamera.Click(FindUI(path));
    }

    public static void Type(string path, string text)
    {
        if (path == "GUI")
        {
            EngineHost.TypeText("\u0001\b" + text + "\n");
            return;
        }
        UIInput input = FindUI(path).GetComponent<UIInput>();
        if (input == null)
            throw new ArgumentException("no input at " + path);
        input.isSelected = true;
        input.value = string.Empty;
        input.Insert(text);
        input.Submit();
    }

    /// <summary>
    /// A tap on the scene object at PATH from a scene root (the first shown object of each name on the way), or on
    /// a world point written "x,y,z" (an empty map cell).
    /// </summary>
    public static void Tap(string path)
    {
        string[] xyz = path.Split(',');
        Vector3 point;
        if (xyz.Length == 3)
            point = new Vector3(float.Parse(xyz[0]), float.Parse(xyz[1]), float.Parse(xyz[2]));
        else
            point = FindScene(path).transform.position;
        EngineHost.Click(GameMain.MainCamera.WorldToScreenPoint(point));
    }

    private static GameObject FindScene(string path)
    {
        string[] parts = path.Split('/');
        Transform t = null;
        foreach (GameObject go in EngineHost.AllGameObjects)
        {
            if (go.transform.parent == null && go.name == parts[0] && go.activeInHierarchy)
            {
                t = go.transform;
                break;
            }
        }
        for (int i = 1; t != null && i < parts.Length; i++)
            t = ShownChild(t, parts[i], 0);
        if (t == null)
            throw new ArgumentException("no shown scene object " + path);
        return t.gameObject;
    }
}
