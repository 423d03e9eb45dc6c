/// <summary>
/// Byte-sized map line kinds; Normal is 0, so it is the default value.
/// </summary>
public enum MapLineType : byte
{
	Normal ,
	Defend ,
	Attack ,
}
