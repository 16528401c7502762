/*
 * Line endpoint coordinates, used as saved absolute positions or as move offsets.
 */
namespace Cognex.Designer.WebHMI.IDE.Commands
{
    public class LineSegmentState
    {
        public double StartX { get; set; }
        public double StartY { get; set; }
        public double EndX { get; set; }
        public double EndY { get; set; }
    }
}
