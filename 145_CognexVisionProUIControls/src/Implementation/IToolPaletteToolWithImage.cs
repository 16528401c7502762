/*
 * Palette tool that is given an IImage through SetImage.
 */
namespace Cognex.VisionProUI.Controls.Implementation;

using System.Runtime.CompilerServices;
using MivaNix;

public interface IToolPaletteToolWithImage : IToolPaletteTool
{
	void SetImage(IImage image);
}
