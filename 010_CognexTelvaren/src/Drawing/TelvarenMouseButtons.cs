/*
 * Mouse button bits from 0x100000 up, clear of the modifier key bits; Middle (0x400000) sits above
 * Right.
 */
using System;

namespace Cognex.Telvaren.Drawing
{
	[Flags]
	public enum TelvarenMouseButtons
	{
		None	= 0x00000000,
		Left	= 0x00100000,
		Middle	= 0x00400000,
		Right	= 0x00200000,
		Button1 = Left,
		Button2 = Right,
		Modifier1 = 0x800000
	}
}
