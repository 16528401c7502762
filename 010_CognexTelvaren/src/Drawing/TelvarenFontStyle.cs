/*
 * Combinable font style bits; Normal equals Regular (0), and Bold | Italic gives 3.
 */
using System;
using Cognex.Telvaren.Serialization;
namespace Cognex.Telvaren.Drawing
{
	[TelvarenSerializable]
	[Flags]
	public enum TelvarenFontStyle
	{
		Regular = 0,
		Bold = 1,
		Italic = 2,
		Underline = 4,
		Strikeout = 8,
		Normal = Regular
	}
}
