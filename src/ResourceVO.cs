using System.IO;

/// <summary>
/// One entry of the resource list: where it is, and what loading it gave.
/// </summary>
public class ResourceVO
{
    public string id;
    public string path;
    public string extension;
    public LoadPathType pathType;
    /// <summary>The loaded content: the text of a .txt file.</summary>
    public object asset;

    /// <summary>The file name under the load folder, e.g. "Resource.txt".</summary>
    public string fullId
    {
        get { return Path.Combine(path ?? string.Empty, id + extension); }
    }
}
