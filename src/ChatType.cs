/// <summary>
/// Chat channel kinds, each stored as a single byte.
/// </summary>
public enum ChatType : byte
{
	World = 0,
	Alliance = 1,
	Private = 2,
	System = 3,
}
