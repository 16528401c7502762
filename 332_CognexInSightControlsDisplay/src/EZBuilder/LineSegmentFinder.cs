using System;
using System.Runtime.InteropServices;
using Cognex.InSight;
using Cognex.InSight.Graphic;
using Cognex.InSight.Controls.Display.Internal;
using System.Linq;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Used to find and visualize line segments within an image.
    /// </summary>
    public class LineSegmentFinder
    {
        /// <summary>
        /// Sequential layout keeps the fields in declared order when this struct is passed by value
        /// to jalmebex_findLineSegments, so reordering or retyping them changes what the native side
        /// reads.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct jalmebex_lineSegmentSettings
        {
            public double MaximumLineError;
            public double MinimumEdgeLength;
            public int EdgeThreshold;

            public jalmebex_lineSegmentSettings(double maximumLineError, double minimumEdgeLength, int edgeThreshold)
            {
                MaximumLineError = maximumLineError;
                MinimumEdgeLength = minimumEdgeLength;
                EdgeThreshold = edgeThreshold;
            }
        }

        /// <summary>
        /// Four ints in sequential order (start row, start column, end row, end column), which is
        /// how the list returned by jalmebex_findLineSegments is laid out.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct jalmebex_graphicLine
        {
            public int startRow;
            public int startColumn;
            public int endRow;
            public int endColumn;
        }

        public LineSegmentFinder()
        {
        }

        public bool Enabled
        {
            get
            {
                return mEnabled;
            }
            set
            {
                mEnabled = value;
            }
        }

        /// <summary>
        /// These defaults seed the backing fields below, so a new finder starts with threshold 75,
        /// line error 3.0 and edge length 25.0.
        /// </summary>
        public const int EdgeThresholdDefault = 75;
        public const double MaximumLineErrorDefault = 3.00;
        public const double MinimumEdgeLengthDefault = 25.00;

        // Returns a pointer to a list of lines
        // the size of the list is set in the size parameter
        [DllImport("Cognex.Telvaren.Internal.dll", EntryPoint = "jalmebex_findLineSegments")]
        private static extern unsafe IntPtr jalmebex_findLineSegments(
            int* src,
            int srcWidth,
            int srcHeight,
            jalmebex_lineSegmentSettings settings,
            out int size);

        private bool mEnabled = true;
        private int mEdgeThreshold = EdgeThresholdDefault;
        private double mMinimumEdgeLength = MinimumEdgeLengthDefault;
        private double mMaximumLineError = MaximumLineErrorDefault;

        public int EdgeThreshold
        {
            get
            {
                return mEdgeThreshold;
            }
            set
            {
                mEdgeThreshold = value;
            }
        }

        public double MinimumEdgeLength
        {
            get
            {
                return mMinimumEdgeLength;
            }
            set
            {
                mMinimumEdgeLength = value;
            }
        }

        public double MaximumLineError
        {
            get
            {
                return mMaximumLineError;
            }
            set
            {
                mMaximumLineError = value;
            }
        }

        /// <summary>
        /// Calculates if the two lines are similar within reasonable error 
        /// (angle difference and distance from center).
        /// </summary>
        /// <param name="line1"></param>
        /// <param name="line2"></param>
        /// <returns></returns>
        public static bool LinesAreSimilar(SolmetorDisplayableLine line1, SolmetorDisplayableLine line2)
        {
            bool linesAreSimilar = false;
            SolmetorGraphicLine line1ToUse;
            SolmetorGraphicLine line2ToUse;

            // The line with the larger Area becomes the reference line, and the other line's
            // midpoint is projected onto it. On a tie, line2 is the reference.
            if (line1.Area > line2.Area)
            {
                line1ToUse = line1.Line;
                line2ToUse = line2.Line;
            }
            else
            {
                line1ToUse = line2.Line;
                line2ToUse = line1.Line;
            }

            // Get the line equation coefficients from the graphic line
            double a = line1ToUse.StartPoint.Column - line1ToUse.EndPoint.Column;
            // These give a*row + b*col + c = 0 for every point on the reference line. For example,
            // start (0,0) and end (0,10) give a = 0, b = 10, c = 0, which is the line row = 0.
            double b = line1ToUse.EndPoint.Row - line1ToUse.StartPoint.Row;
            double c = line1ToUse.EndPoint.Column * line1ToUse.StartPoint.Row -
                line1ToUse.StartPoint.Column * line1ToUse.EndPoint.Row;

            double centerOfLine2Row = (line2ToUse.StartPoint.Row + line2ToUse.EndPoint.Row) / 2f;
            double centerOfLine2Column = (line2ToUse.StartPoint.Column + line2ToUse.EndPoint.Column) / 2f;

            double realDistRow1ToCenterOfLine2 = 0;
            double realDistColumn1ToCenterOfLine2 = 0;

            // Perpendicular line through the center of the second line
            double w1 = -b;
            double w2 = a;
            // This is the perpendicular -b*row + a*col + w3 = 0, and w3 is chosen so that it
            // passes through line2's midpoint.
            double w3 = b * centerOfLine2Row - a * centerOfLine2Column;

            // The cross product of (w1, w2, w3) and (a, b, c) gives the
            // intersection point of the two lines.
            double denominator = a * w2 - w1 * b;
            // realx is a row and realy is a column: the foot of the perpendicular from line2's
            // midpoint.
            double realx = (b * w3 - w2 * c) / denominator;
            double realy = (w1 * c - a * w3) / denominator;

            realDistRow1ToCenterOfLine2 = centerOfLine2Row - realx;
            realDistColumn1ToCenterOfLine2 = centerOfLine2Column - realy;

            // This is the perpendicular distance from line2's midpoint to the reference line.
            // Example: midpoint (3,5) on the line row = 0 gives a foot of (0,5) and a distance of
            // 3.
            double distFromLine = Math.Sqrt(realDistRow1ToCenterOfLine2 * realDistRow1ToCenterOfLine2 +
                realDistColumn1ToCenterOfLine2 * realDistColumn1ToCenterOfLine2);

            // Determine if it is in the bounds of the first line. 
            double minRow = Math.Min(line1ToUse.StartPoint.Row, line1ToUse.EndPoint.Row);
            double maxRow = Math.Max(line1ToUse.StartPoint.Row, line1ToUse.EndPoint.Row);
            double minCol = Math.Min(line1ToUse.StartPoint.Column, line1ToUse.EndPoint.Column);
            double maxCol = Math.Max(line1ToUse.StartPoint.Column, line1ToUse.EndPoint.Column);

            // Find the angles that each line goes at
            double angleLine1 = Math.Atan2(
                line1ToUse.EndPoint.Row - line1ToUse.StartPoint.Row,
                line1ToUse.EndPoint.Column - line1ToUse.StartPoint.Column);
            double angleLine2 = Math.Atan2(
                line2ToUse.EndPoint.Row - line2ToUse.StartPoint.Row,
                line2ToUse.EndPoint.Column - line2ToUse.StartPoint.Column);

            // The difference is folded into [0, π/2] so that lines drawn in opposite directions
            // count as parallel. Example: 3.1 and -3.1 differ by 6.2, which folds to about 0.083.
            double deltaAngle = Math.Abs(angleLine1 - angleLine2);

            if (deltaAngle > Math.PI)
                deltaAngle = Math.PI * 2 - deltaAngle;

            if (deltaAngle > Math.PI / 2)
                deltaAngle = Math.PI - deltaAngle;

            // Return the point's distance from the first line as well as if it is in bounds
            if (realx >= minRow && realx <= maxRow &&
                realy >= minCol && realy <= maxCol &&
                distFromLine < 5 && deltaAngle < 0.15)
                linesAreSimilar = true;

            return linesAreSimilar;
        }
    }
}
