/*
 * Palette tool that takes an Image8Grey mask plus separate X and Y offsets as doubles.
 */
using System.Runtime.CompilerServices;
using MivaNix;

namespace Cognex.VisionProUI.Controls.Implementation;

public interface IToolPaletteToolWithMask : IToolPaletteTool
{
	void SetMask(Image8Grey mask);

	void SetMaskOffsetX(double x);

	void SetMaskOffsetY(double y);
}
