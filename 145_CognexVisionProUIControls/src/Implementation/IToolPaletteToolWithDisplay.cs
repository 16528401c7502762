/*
 * Palette tool that is given a DisplayControl through SetDisplay.
 */
using System.Runtime.CompilerServices;
using MivaNix.Display;

namespace Cognex.VisionProUI.Controls.Implementation;

public interface IToolPaletteToolWithDisplay : IToolPaletteTool
{
	void SetDisplay(DisplayControl displayControl);
}
