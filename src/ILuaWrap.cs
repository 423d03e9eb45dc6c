/*
 * Declares a Lua wrapper registration hook and a set of metamethod bit flags.
 */
using UnityEngine;

public interface ILuaWrap
{
	void Register();
}

public enum MetaOp
{
	None = 0,
	Add = 1,
	Sub = 2,
	Mul = 4,
	Div = 8,
	Eq = 16,
	Neg = 32,
	/// <summary>
	/// ALL is 1+2+4+8+16+32, every operator bit combined.
	/// </summary>
	ALL = 63,
}
