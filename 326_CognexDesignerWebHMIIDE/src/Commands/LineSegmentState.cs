/*
 * Holds the two endpoints of a line as four coordinates; the endpoint move command uses it both as
 * an absolute snapshot and as a set of offsets.
 */
namespace Cognex.Designer.WebHMI.IDE.Commands
{
    public class LineSegmentState
    {
        public double StartX
        {
            get;
            set;
        }
        public double StartY
        {
            get;
            set;
        }
        public double EndX
        {
            get;
            set;
        }
        public double EndY
        {
            get;
            set;
        }
    }
}
