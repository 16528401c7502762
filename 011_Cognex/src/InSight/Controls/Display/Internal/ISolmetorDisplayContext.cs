/*
 * Supplies what a graphic needs in order to draw on the display. It converts points and rectangles
 * between client coordinates and sensor image locations, and exposes the image orientation and
 * scale. It also gives each cell's colour, font and line width, the selected and unselected
 * colours, and a way to request a repaint.
 */
using System.Drawing;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
	public interface ISolmetorDisplayContext
	{
		Rectangle DisplayBounds { get; }

		Point PointToScreen(Point pt);

		SolmetorImageLocation ClientToSensor(PointF pt);

		PointF SensorToClient(SolmetorImageLocation pt);

		RectangleF SensorToClient(RectangleF rect);

		SolmetorImageOrientation ImageOrientation { get; }

		PointF TransformClientVector(PointF pt);

		double TransformClientDirection(double angle);

		double TransformClientSweep(double angle);

		double ImageScale { get; }

		Color GetDrawColor(SolmetorCellLocation location, Color color);

		Color SelectedColor { get; }

		Color UnselectedColor { get; }

		SolmetorFont GetGraphicCellFont(SolmetorCellLocation location);

		int GetLineWidth(SolmetorCellLocation location);

		void Invalidate();
	}
}
