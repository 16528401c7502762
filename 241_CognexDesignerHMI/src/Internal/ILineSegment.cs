/*
 * Describes a line segment by settable start and end coordinates plus separate read-only line
 * start and end coordinates.
 */
namespace Cognex.Designer.HMI.Internal
{
    public interface ILineSegment
    {
        double EndX { get; set; }
        double EndY { get; set; }
        
        double LineEndX { get; }
        double LineEndY { get; }
        double LineStartX { get; }
        double LineStartY { get; }
        
        double StartX { get; set; }
        double StartY { get; set; }
    }
}
