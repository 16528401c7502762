/*
 * Gives read access to a polyline's points by index, its point count, closed state, bounding box
 * and display graphic.
 */
namespace Cognex.InSight.Controls.Display.Internal.PolylineEditHandles
{
    using System.Drawing;

    /// <summary>
    /// Defines the abstract polyline shape.
    /// </summary>
    public interface IPolylineShape
    {
        bool IsClosed { get; }

        int PointCount { get; }

        RectangleF BoundingBox { get; }

        SolmetorImageLocation GetPoint(int pointIndex);

        ISolmetorEditableDisplayGraphic Graphic { get; }
    }
}
