/*
 * Three tooltip styles for a tree view: Default (0), RedDashed (1) and Image (2).
 */
using System.Runtime.CompilerServices;

namespace Cognex.VisionProUI.Controls.Implementation.Internal;

public enum TreeViewToolTipStyleConstants
{
	Default,
	RedDashed,
	Image
}
