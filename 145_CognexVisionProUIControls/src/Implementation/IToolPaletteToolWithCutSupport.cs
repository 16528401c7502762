/*
 * Adds cutting on top of copy support, with CanCut telling whether Cut applies.
 */
using System.Runtime.CompilerServices;

namespace Cognex.VisionProUI.Controls.Implementation;

public interface IToolPaletteToolWithCutSupport : IToolPaletteToolWithCopySupport, IToolPaletteTool
{
	bool CanCut
	{
		get;
	}

	void Cut();
}
