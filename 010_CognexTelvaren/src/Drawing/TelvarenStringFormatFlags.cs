/*
 * Text layout bits; Default is None (0), and NoWordWrap is the same bit as NoWrap (0x1000).
 */
using System;

namespace Cognex.Telvaren.Drawing
{
	[Flags]
	public enum TelvarenStringFormatFlags
	{
		None = 0,
		NoWrap = 0x00001000,
		NoClip = 0x00004000,
		Default = None,
		MeasureTrailingSpaces = 0x00000800,
		NoFontFallback = 0x00000400,
		NoWordWrap = NoWrap
	}
}
