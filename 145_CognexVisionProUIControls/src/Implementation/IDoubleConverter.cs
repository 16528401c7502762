/*
 * Pair of double-to-double mappings, one from source to destination and one back, which
 * INumericControl takes through ValueConverter.
 */
using System.Runtime.CompilerServices;

namespace Cognex.VisionProUI.Controls.Implementation;

public interface IDoubleConverter
{
	double ConvertTo(double sourceValue);

	double ConvertFrom(double destinationValue);
}
