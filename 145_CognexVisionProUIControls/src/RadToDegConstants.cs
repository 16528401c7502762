/*
 * Three choices for radian-to-degree conversion: No (0), Yes (1) and AutoDetermine (2).
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace Cognex.VisionProUI.Controls;

public enum RadToDegConstants
{
	No,
	Yes,
	AutoDetermine
}
