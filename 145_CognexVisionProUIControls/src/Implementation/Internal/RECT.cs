/*
 * Four ints in Left, Top, Right, Bottom order, matching the Win32 RECT layout, since C# structs
 * are laid out sequentially by default.
 */
namespace Cognex.VisionProUI.Controls.Implementation.Internal;

internal struct RECT
{
	public int Left;

	public int Top;

	public int Right;

	public int Bottom;
}
