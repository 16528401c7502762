/*
 * A vertical span between two points, used to test whether two lines share Y range.
 */
namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
    internal class
        LinkLine
    {
        public int StartX;
        public int StartY;
        public int EndX;
        public int EndY;
        public int Width;

        public int TopY()
        {
            return (EndY > StartY) ? StartY : EndY;
        }

        public int BottomY()
        {
            return (EndY < StartY) ? StartY : EndY;
        }

        public bool Overlap(LinkLine other)
        {
            // Strict comparisons: spans 0..10 and 10..20 touch but do not overlap.
            return (other.BottomY() > TopY()) && (other.TopY() < BottomY());
        }
    }
}
