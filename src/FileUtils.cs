using System.IO;
using UnityEngine;

/// <summary>
/// Paths of the files the loader reads; isUrl gives the file:// form a web request needs.
/// </summary>
public static class FileUtils
{
    public static string PersistentDataPath(string fileName, bool isUrl)
    {
        return ToUrl(Path.Combine(Application.persistentDataPath, fileName), isUrl);
    }

    public static string StreamingAssetsPath(string fileName, bool isUrl)
    {
        return ToUrl(Path.Combine(Application.streamingAssetsPath, fileName), isUrl);
    }

    private static string ToUrl(string path, bool isUrl)
    {
        return isUrl ? "file://" + path : path;
    }
}
