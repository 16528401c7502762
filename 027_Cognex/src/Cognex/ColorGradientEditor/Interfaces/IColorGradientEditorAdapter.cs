/*
 * Contract exposing a settable scale range and a settable list of color offsets.
 */
using ColorGradientEditor.Structs;
using System.Collections.Generic;

namespace Cognex.ColorGradientEditor.Interfaces
{
	public interface IColorGradientEditorAdapter
	{
		Range ScaleRange { get; set; }

		IList<ColorOffset> Colors { get; set; }
	}
}
