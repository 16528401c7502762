/*
 * Three ways to select an affine rectangle: Origin (0), Center (1) and Points (2).
 */
using System.Runtime.CompilerServices;

namespace Cognex.VisionProUI.Controls.Internal.Models;

public enum RectangleAffineSelectionMode
{
	Origin,
	Center,
	Points
}
