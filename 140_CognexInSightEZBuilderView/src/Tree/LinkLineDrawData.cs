/*
 * Holds one link line's geometry and selection. Height is Start.Y minus End.Y: Start.Y 20 with
 * End.Y 80 gives -60.
 */
using System.Drawing;

namespace Tree
{
    public class LinkLineDrawData
    {
        public Point Start { get; set; }
        public Point End { get; set; }
        public bool Selected { get; set; }
        public int LineColumn { get; set; }

        public int Height
        {
            get
            {
                return Start.Y - End.Y;
            }
        }

        public override string ToString()
        {
            return $"{{LineHeight={Height}, Start={Start}, End={End}, LineColumn={LineColumn}, Selected={Selected}}}";
        }

        /// <summary>
        /// Exchanges the two points, which flips the sign of Height.
        /// </summary>
        public void SwapStartAndEnd()
        {
            var swap = Start;
            Start = End;
            End = swap;
        }
    }
}
