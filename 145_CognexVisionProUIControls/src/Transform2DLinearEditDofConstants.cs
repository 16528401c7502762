/*
 * Flag set of the degrees of freedom a 2D linear transform editor may change: scale, aspect,
 * rotation, skew and X and Y translation. Values combine with bitwise OR; for example
 * DofTranslationX | DofTranslationY is 0x30.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace Cognex.VisionProUI.Controls;

[Flags]
public enum Transform2DLinearEditDofConstants
{
	/// <summary>
	/// -1 sets every bit, so it includes each listed flag and any bit beyond them.
	/// </summary>
	DofAll = -1,
	/// <summary>
	/// Zero, so a HasFlag test against DofNone is always true.
	/// </summary>
	DofNone = 0,
	DofAspect = 2,
	DofTranslationX = 0x10,
	DofTranslationY = 0x20,
	DofRotation = 4,
	DofScale = 1,
	DofSkew = 8
}
