/*
 * Block view with borders: it reports top and bottom border limits and projects points onto a
 * border, all in the coordinates of a given ancestor Visual.
 */
using System.Runtime.Versioning;
using System.Windows;
using System.Windows.Media;

namespace Cognex.Designer.Sequences.IDE.Internal.Views;

public interface IBorderedBlockView : IBlockView
{
	double GetTopBorderLimit(Visual ancestor);

	double GetBottomBorderLimit(Visual ancestor);

	Point GetProjectedBorderPoint(Visual ancestor, Point point, bool onInputSide);
}
