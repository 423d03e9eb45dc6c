/*
 * Provides a hidden in-game console that calls this component's own methods by name. Start indexes
 * every declared instance method under a "name#parameterCount" key. Update flips visibility each
 * time Return is released, and OnGUI draws the input box and send button while the console is
 * visible. A sent line is split on spaces: the first word and the count of remaining words pick
 * the method, and the remaining words are passed as string arguments. The five cmd overloads
 * forward one to five words to the client's command sender.
 */
using System;
using UnityEngine;
using System.Reflection;
using System.Collections.Generic;

public class DebugCommand : MonoBehaviour
{
    public static DebugCommand Instance;

    private string _CmdStr;
    private bool _ShowDebugCmd;
    private Dictionary<string, MethodInfo> _MethodDict = new Dictionary<string, MethodInfo>();

    private void Awake()
    {
        Instance = this;
    }

    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.Return))
        {
            _ShowDebugCmd = !_ShowDebugCmd;
        }
    }

    public bool isShowDebugCmd
    {
        get
        {
            return _ShowDebugCmd;
        }
    }

    public void ShowDebugCmd(bool show)
    {
        _ShowDebugCmd = show;
    }

    private void Start()
    {
        _CmdStr = string.Empty;
        MethodInfo[] infos = typeof(DebugCommand).GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        for (int i = 0, n = infos.Length; i < n; i++)
        {
            var info = infos[i];
            // Overloads differ only in parameter count, so each one gets its own key; for example,
            // cmd(string, string) is stored as "cmd#2".
            string key = info.Name + "#" + info.GetParameters().Length;
            _MethodDict.Add(key, info);
        }
    }

    //-- 实在不熟悉NGUI的Input组件, 只好自己动手.
    private void OnGUI()
    {
        if (!_ShowDebugCmd)
        {
            return;
        }

        bool isSend = false;
        string newStr = GUI.TextArea(new Rect(60.0f, 300.0f, 180.0f, 26), _CmdStr);
        if (newStr != _CmdStr)
        {
            // Pressing Enter in the text area appends '\n'. When the new text ends that way and is
            // longer than one character, the line is sent and _CmdStr keeps the text without the
            // newline, so "cmd a" plus Enter sends "cmd a".
            isSend = (newStr.Length - 1 > 0) && (newStr[newStr.Length - 1] == '\n');
            if (!isSend)
            {
                _CmdStr = newStr;
            }
        }

        if (GUI.Button(new Rect(250.0f, 300.0f, 100.0f, 30.0f), "send") || isSend)
        {
            var strs = _CmdStr.Split(' ');
            // Example: "cmd gold 100" splits into three words, builds the key "cmd#2" and invokes
            // cmd("gold", "100"). Every word arrives as a string.
            string key = strs[0] + "#" + (strs.Length - 1);
            MethodInfo info;
            if (_MethodDict.TryGetValue(key, out info))
            {
                var parameters = new string[strs.Length - 1];
                Array.Copy(strs, 1, parameters, 0, parameters.Length);

                info.Invoke(this, parameters);
            }
            else
            {
                Debug.LogErrorFormat("method '<color=yellow>{0}</color>' with {1} parameters not found!", strs[0], strs.Length-1);
            }

            // The console closes after every send, whether or not a method matched.
            _ShowDebugCmd = false;
        }
    } 

    private void cmd(string cmd0)
    {
        Client.Instance.ClientSender.Cmd(cmd0);
    }

    private void cmd(string cmd0, string cmd1)
    {
        Client.Instance.ClientSender.Cmd(cmd0, cmd1);
    }

    private void cmd(string cmd0, string cmd1, string cmd2)
    {
        Client.Instance.ClientSender.Cmd(cmd0, cmd1, cmd2);
    }

    private void cmd(string cmd0, string cmd1, string cmd2, string cmd3)
    {
        Client.Instance.ClientSender.Cmd(cmd0, cmd1, cmd2, cmd3);
    }

    private void cmd(string cmd0, string cmd1, string cmd2, string cmd3, string cmd4)
    {
        Client.Instance.ClientSender.Cmd(cmd0, cmd1, cmd2, cmd3, cmd4);
    }
}
