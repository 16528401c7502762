/*
 * Keyboard modifier bits at 0x10000 to 0x40000; Any combines all three into 0x70000.
 */
using System;

namespace Cognex.Telvaren.Drawing
{
	[Flags]
	public enum TelvarenModifierKeys
	{
		None	= 0x00000000,
		SHIFT	= 0x00010000,
		CTRL	= 0x00020000,
		ALT		= 0x00040000,
		Any		= SHIFT | CTRL | ALT,
		Control = CTRL,
		Shift = SHIFT
	}
}
