using System.Text;
using UnityEngine;

/// <summary>
/// Text and position helpers: the server's strings are UTF-8 bytes.
/// </summary>
public static class GameUtils
{
    public static string BytesToString(this byte[] bytes)
    {
        return bytes == null ? string.Empty : Encoding.UTF8.GetString(bytes);
    }

    public static byte[] StringToBytes(string str)
    {
        return Encoding.UTF8.GetBytes(str ?? string.Empty);
    }

    public static bool BytesEquals(byte[] a, byte[] b)
    {
        if (a == b)
            return true;
        if (a == null || b == null || a.Length != b.Length)
            return false;
        for (int i = 0; i < a.Length; i++)
        {
            if (a[i] != b[i])
                return false;
        }
        return true;
    }

    public static string Replace(string str, string oldValue, string newValue)
    {
        return string.IsNullOrEmpty(str) ? str : str.Replace(oldValue, newValue);
    }

    /// <summary>
    /// The UI world position over a scene position: main camera to screen, screen to UI camera.
    /// </summary>
    public static Vector3 World2UIPosition(Vector3 worldPos)
    {
        Vector3 screen = GameMain.MainCamera.WorldToScreenPoint(worldPos);
        screen.z = 0;
        Vector3 ui = UIManager.UICamera.ScreenToWorldPoint(screen);
        ui.z = 0;
        return ui;
    }
}
