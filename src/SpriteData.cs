/*
 * Serializable sprite record: a name plus eight integer fields, stored in SpriteAtlas.datas.
 */
using UnityEngine;
using System;

/// <summary>
/// 图片数据
/// </summary>
[Serializable]
public class SpriteData
{
	public string name;
	public int x;
	public int y;
	public int w;
	public int h;
	public int ox;
	public int oy;
	public int sw;
	public int sh;
}
