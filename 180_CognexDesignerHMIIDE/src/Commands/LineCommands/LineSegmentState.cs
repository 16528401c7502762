namespace Cognex.Designer.HMI.IDE.Commands.LineCommands
{
    /// <summary>
    /// Represents the state of a ILineSegment component.
    /// </summary>
    public class LineSegmentState
    {
        /// <summary>
        /// Plain value holder with no checks; used both for a line's absolute end points and for
        /// per-point offsets.
        /// </summary>
        private double endX;

        private double endY;

        private double startX;

        private double startY;

        /// <summary>
        /// Gets or sets the ending X of the line.
        /// </summary>
        /// <value>The ending X of the line.</value>
        public double EndX
        {
            get
            {
                return this.endX;
            }

            set
            {
                this.endX = value;
            }
        }

        /// <summary>
        /// Gets or sets the ending Y of the line.
        /// </summary>
        /// <value>The ending Y of the line.</value>
        public double EndY
        {
            get
            {
                return this.endY;
            }

            set
            {
                this.endY = value;
            }
        }

        /// <summary>
        /// Gets or sets the starting X of the line.
        /// </summary>
        /// <value>The starting X of the line.</value>
        public double StartX
        {
            get
            {
                return this.startX;
            }

            set
            {
                this.startX = value;
            }
        }

        /// <summary>
        /// Gets or sets the starting Y of the line.
        /// </summary>
        /// <value>The starting Y of the line.</value>
        public double StartY
        {
            get
            {
                return this.startY;
            }

            set
            {
                this.startY = value;
            }
        }
    }
}
