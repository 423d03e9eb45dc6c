/*
 * Keeps the latest log messages, without stack traces, and draws them in a text area over the top
 * third of the screen on each GUI pass.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Debug build only: shows the last log lines on screen.
/// </summary>
public class InGameLog : MonoBehaviour
{
    private const int MaxLines = 20;
    private Queue<string> lines = new Queue<string>();

    void Awake()
    {
        Application.logMessageReceived += OnLog;
    }

    void OnDestroy()
    {
        Application.logMessageReceived -= OnLog;
    }

    private void OnLog(string condition, string stackTrace, LogType type)
    {
        lines.Enqueue(condition);
        // Drops the oldest once more than 20 are held.
        if (lines.Count > MaxLines)
            lines.Dequeue();
    }

    void OnGUI()
    {
        GUI.TextArea(new Rect(0, 20, Screen.width, Screen.height / 3), string.Join("\n", lines.ToArray()));
    }
}
