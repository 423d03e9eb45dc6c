using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 图集
/// </summary>
[Serializable]
public class SpriteAtlas : ScriptableObject
{
	/// <summary>
	/// 图集名字
	/// </summary>
	public string name;

	/// <summary>
	/// 图片数据
	/// </summary>
	public SpriteData[] datas;

	/// <summary>
	/// 图集文件
	/// </summary>
	public Texture2D texture;

	/// <summary>
	/// 图片数据缓存
	/// </summary>
	[NonSerialized]
	public Dictionary<string, SpriteData> dataDic;

	/// <summary>
	/// 图片缓存
	/// </summary>
	[NonSerialized]
	public Dictionary<string, Sprite> spriteDic;
}
