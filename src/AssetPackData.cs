using System;
using UnityEngine;

/// <summary>Data about the contents of an asset pack file.</summary>
[Serializable]
public class AssetPackData {
	/// <summary>The unique identifier of the file. For example README.md.</summary>
	public string id;

	/// <summary>The relative path of the file.</summary>
	public string path;

	/// <summary>The file's extension</summary>
	public string extension;

	/// <summary>The uncompressed size of the file</summary>
	public int size;

	/// <summary>The CRC32 of the file when uncompressed.</summary>
	public string crc32;
}
