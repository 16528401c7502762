/*
 * Describes a Bezier segment by its start coordinates and three further points, each held as
 * separately settable X and Y values.
 */
namespace Cognex.Designer.HMI.Internal
{
    public interface IBezierSegment
    {
        double Point1X { get; set; }
        double Point1Y { get; set; }
        
        double Point2X { get; set; }
        double Point2Y { get; set; }
        
        double Point3X { get; set; }
        double Point3Y { get; set; }
        
        double StartX { get; set; }
        double StartY { get; set; }
    }
}
