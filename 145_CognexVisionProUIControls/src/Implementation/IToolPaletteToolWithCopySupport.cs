/*
 * Palette tool that can copy, with CanCopy telling whether Copy applies.
 */
using System.Runtime.CompilerServices;

namespace Cognex.VisionProUI.Controls.Implementation;

public interface IToolPaletteToolWithCopySupport : IToolPaletteTool
{
	bool CanCopy
	{
		get;
	}

	void Copy();
}
