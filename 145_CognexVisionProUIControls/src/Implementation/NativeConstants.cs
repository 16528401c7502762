/*
 * Win32 constants for mouse activation: the WM_MOUSEACTIVATE message number and the four MA_
 * result codes that a handler returns to choose whether a click activates the window and whether
 * the click is discarded.
 */
using System.Runtime.CompilerServices;

namespace Cognex.VisionProUI.Controls.Implementation;

internal struct NativeConstants
{
	/// <summary>
	/// 33 is 0x21, the WM_MOUSEACTIVATE message.
	/// </summary>
	internal const uint WmMouseActivate = 33u;

	internal const uint MaActivate = 1u;

	internal const uint MaActivateAndEat = 2u;

	/// <summary>
	/// Values 3 and 4 leave the window inactive; values 2 and 4 also discard the mouse message.
	/// </summary>
	internal const uint MaNoActivate = 3u;

	internal const uint MaNoActivateAndEat = 4u;
}
