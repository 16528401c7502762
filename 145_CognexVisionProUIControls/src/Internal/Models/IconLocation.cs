/*
 * Four sides where an icon can be placed: Top (0), Bottom (1), Left (2) and Right (3).
 */
using System.Runtime.CompilerServices;

namespace Cognex.VisionProUI.Controls.Internal.Models;

public enum IconLocation
{
	Top,
	Bottom,
	Left,
	Right
}
