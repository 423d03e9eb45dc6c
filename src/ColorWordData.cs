/*
 * Shared color constants: bracketed hex codes as strings for tagging text, and Unity Color values
 * built from 0–255 channel values divided by 255 into the 0–1 range that Color expects.
 */
using UnityEngine;

public static class ColorWordData
{
    public const string YELLOW = "[F3B920]";
    public const string WHITE = "[FFFFFF]";
    public const string BLACK = "[000000]";
    public const string GRAY = "[B0B0B0]";
	public static Color mColor = new Color(0xE1/255f, 0xD2/255f, 0xBF/255f);
	public static Color mColor1 =  new Color(187f/255f,363f/255f, 144f/255f);
	public static Color mColor2 =  new Color(0xE1/255f, 0xFB/255f, 0xE7/255f);
	public static Color mColor3 =  new Color(0x43/255f, 0x2c/255f,0x1c/255f);
	public static Color mColor4 = new Color(0XE1/255f,0x43/255f,0x4A/255f);
	/// <summary>
	/// Channels written as a plain 1 are already at full intensity on the 0–1 scale, so they are
	/// not divided.
	/// </summary>
	public static Color mapPlayer = new Color(1,1,1);
	public static Color mapAlliancePlayer = new Color(0x46/255f,0xB3/255f,1);
	public static Color mapMy = new Color(1f, 0xDA/255f, 0x69/255f);

}
