using System;
using System.Drawing;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Immutable-looking value type for an integer line segment; all derived values are computed
    /// once in the constructor from the two endpoints.
    /// </summary>
    internal struct Line
    {
        private readonly Rectangle mBounds;
        private Point mStartPoint;
        private Point mEndPoint;
        private readonly PointF mMidPoint;
        private readonly int mLength;
        private readonly float mSlope;
        private readonly bool mIsMostlyHoriz;

        /// <summary>
        /// Sentinel used by the fitting and matching code; both endpoints sit at
        /// LineMath.InvalidCoordinate, so IsValidLine rejects it.
        /// </summary>
        public static Line Invalid = new Line(new Point(1000000, 1000000), new Point(1000000, 1000000));

        /// <summary>
        /// Gets first endpoint.
        /// </summary>
        public Point StartPoint
        {
            get { return mStartPoint; }
        }
        /// <summary>
        /// Gets first endpoint x-coordinate.
        /// </summary>
        public int X0
        {
            get { return mStartPoint.X; }
        }
        /// <summary>
        /// Gets first endpoint y-coordinate.
        /// </summary>
        public int Y0
        {
            get { return mStartPoint.Y; }
        }
        /// <summary>
        /// Gets second endpoint.
        /// </summary>
        public Point EndPoint
        {
            get { return mEndPoint; }
        }
        /// <summary>
        /// Gets second endpoint x-coordinate.
        /// </summary>
        public int X1
        {
            get { return mEndPoint.X; }
        }
        /// <summary>
        /// Gets second endpoint y-coordinate.
        /// </summary>
        public int Y1
        {
            get { return mEndPoint.Y; }
        }
        /// <summary>
        /// Gets bounding rectangle.
        /// </summary>
        public Rectangle Bounds
        {
            get { return mBounds; }
        }
        /// <summary>
        /// Gets squared length of the line.
        /// </summary>
        public int Length
        {
            get { return mLength; }
        }
        /// <summary>
        /// Gets mid point of the line.
        /// </summary>
        public PointF MidPoint
        {
            get { return mMidPoint; }
        }
        /// <summary>
        /// Gets slope of the line.
        /// </summary>
        public float Slope
        {
            get { return mSlope; }
        }
        /// <summary>
        /// Gets whether the slope of the line is mostly Horizontal.
        /// </summary>
        public bool IsMostlyHoriz
        {
            get { return mIsMostlyHoriz; }
        }


        public Line(Point start, Point end)
        {
            const int margin = 1;
            mStartPoint = start;
            mEndPoint = end;

            int width = Math.Abs(start.X - end.X);
            int height = Math.Abs(start.Y - end.Y);

            // Ties count as horizontal, so a 45-degree segment or a single point reports true.
            mIsMostlyHoriz = width >= height;
            // For a vertical segment the divisor is zero, giving float infinity (or NaN when both
            // endpoints coincide) rather than throwing.
            mSlope = (float)(end.Y - start.Y) / (end.X - start.X);
            mMidPoint = new PointF((mStartPoint.X + mEndPoint.X) / 2.0f, (mStartPoint.Y + mEndPoint.Y) / 2.0f);
            // Holds the squared length, not the length: (0,0) to (3,4) gives 25.
            mLength = (int)LineMath.PointToPointLength(mStartPoint, mEndPoint);
            // The box is anchored at the smaller x and y of the two endpoints, so it covers the
            // segment in any direction; it is padded by one pixel on every side, e.g. (5,5)-(8,6) gives
            // X=4, Y=4, W=5, H=3.
            mBounds = new Rectangle(Math.Min(start.X, end.X) - margin, Math.Min(start.Y, end.Y) - margin, width + margin * 2, height + margin * 2);
        }

        public SolmetorDisplayableLine ToSolmetorDisplayableLine()
        {
            // SolmetorImageLocation takes row before column, so Y is passed first.
            var startPt = new Cognex.InSight.SolmetorImageLocation(Y0, X0);
            var endPt = new Cognex.InSight.SolmetorImageLocation(Y1, X1);
            var solmetorGraphicLine = new Cognex.InSight.Graphic.SolmetorGraphicLine(Cognex.InSight.SolmetorCellLocation.Invalid, startPt, endPt, String.Empty);
            return new SolmetorDisplayableLine(solmetorGraphicLine);
        }

        public override String ToString()
        {
            return String.Format("[{0}] to [{1}]", mStartPoint, mEndPoint);
        }

        public override bool Equals(object obj)
        {
            bool eq = false;
            if (obj is Line)
            {
                var line = (Line)obj;
                eq = mStartPoint.Equals(line.mStartPoint) && mEndPoint.Equals(line.mEndPoint);
            }
            return eq;
        }


        /// <summary>
        /// XOR makes a line and its reverse hash alike, which is allowed since Equals still treats
        /// them as different.
        /// </summary>
        public override int GetHashCode()
        {
            return mStartPoint.GetHashCode() ^ mEndPoint.GetHashCode();
        }
    }
}
