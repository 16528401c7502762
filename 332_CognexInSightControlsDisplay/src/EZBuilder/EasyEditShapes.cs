namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Explicit numbers from 0 to 10. New shapes should take new numbers, not reuse these.
    /// </summary>
    public enum EasyEditShapes
    {
        Point = 0,
        Circle = 1,
        Line = 2,
        Region = 3,
        Cross = 4,
        Annulus = 5,
        Arc = 6,
        Composite = 7,
        MaskedRegion = 8,
        PolylinePath = 9,
        Polygon = 10,
        // Names of the EZ-Builder view (140) for the same shapes.
        CircularArc = Arc, LineSegment = Line, PointLocation = Point, PolyLine = PolylinePath, Rectangle = Region,
        // Displayable, PointLocationOffset (140): values not in the sources: the next free ones
        Displayable = 11, PointLocationOffset = 12
    }
}
