using System;
using System.Drawing;
using System.Collections.Generic;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Class for performing math-related tasks for lines in the graphic editor.
    /// </summary>
    internal static class LineMath
    {
        /// <summary>
        /// Marks an unusable coordinate; also the starting minimum in LeastSquares, so valid X
        /// values must stay below it.
        /// </summary>
        public const int InvalidCoordinate = 1000000;

        /// <summary>
        /// Returns the point with its X and Y swapped.
        /// </summary>
        /// <param name="pt">The point.</param>
        /// <returns>The reversed point.</returns>
        public static Point SwapXY(Point pt)
        {
            int tmp = pt.X;
            pt.X = pt.Y;
            pt.Y = tmp;
            return pt;
        }

        /// <summary>
        /// Finds the squared distance between 2 points.
        /// </summary>
        /// <param name="p0">The first point.</param>
        /// <param name="p1">The second point.</param>
        /// <returns>The squared distance between the 2 points.</returns>
        public static double PointToPointLength(PointF p0, PointF p1)
        {
            double dx = p1.X - p0.X;
            double dy = p1.Y - p0.Y;

            // Returns the square to avoid a square root; callers compare it against squared
            // thresholds.
            return (dx * dx) + (dy * dy);
        }

        /// <summary>
        /// Finds the squared distance from the end of the first line to the start of the second line.
        /// </summary>
        /// <param name="a">The first line.</param>
        /// <param name="b">The second line.</param>
        /// <returns>The squared distance between the 2 lines.</returns>
        public static double LineToLineLength(Line a, Line b)
        {
            Point endPt = a.EndPoint;
            Point startPt = b.StartPoint;

            return PointToPointLength(endPt, startPt);
        }

        /// <summary>
        /// Finds the angle between 2 lines.
        /// </summary>
        /// <param name="A">The first line.</param>
        /// <param name="B">The second line.</param>
        /// <returns>The angle in degrees between the 2 lines.</returns>
        public static double LineToLineAngle(Line A, Line B)
        {
            // The names are swapped but both vectors are taken start-to-end, so the angle is
            // unaffected.
            PointF endA = A.StartPoint;
            PointF startA = A.EndPoint;
            PointF endB = B.StartPoint;
            PointF startB = B.EndPoint;

            PointF ptA = new PointF(startA.X - endA.X, startA.Y - endA.Y);
            PointF ptB = new PointF(startB.X - endB.X, startB.Y - endB.Y);

            // Get dot product of pts.
            double dotP = ptA.X * ptB.X + ptA.Y * ptB.Y;

            // Get magnitudes of pts.
            double magnitudeA = Math.Sqrt(ptA.X * ptA.X + ptA.Y * ptA.Y);
            double magnitudeB = Math.Sqrt(ptB.X * ptB.X + ptB.Y * ptB.Y);

            // Parallel same-direction lines give 0, opposite directions 180; a zero-length line
            // divides by zero and yields NaN.
            return (180.0 / Math.PI * Math.Acos(dotP / (magnitudeA * magnitudeB)));
        }

        /// <summary>
        /// Round the points of the line.
        /// </summary>
        /// <param name="x0">The first x-coordinate.</param>
        /// <param name="y0">The first y-coordinate.</param>
        /// <param name="x1">The second x-coordinate.</param>
        /// <param name="y1">The second y-coordinate.</param>
        /// <returns>A rounded line.</returns>
        public static Line RoundLine(float x0, float y0, float x1, float y1)
        {
            return new Line(RoundPoint(new PointF(x0, y0)), RoundPoint(new PointF(x1, y1)));
        }

        /// <summary>
        /// Round the coordinates of the point.
        /// </summary>
        /// <param name="point">The point to round.</param>
        /// <returns>A rounded point.</returns>
        public static Point RoundPoint(PointF point)
        {
            return new Point(RoundFloat(point.X), RoundFloat(point.Y));
        }

        /// <summary>
        /// Rounds a number.
        /// </summary>        
        /// <param name="f">The float to round.</param>
        /// <returns>The rounded value.</returns>
        public static int RoundFloat(float f)
        {
            // Rounds halves upward, including negatives: -2.5 becomes -2, 2.5 becomes 3.
            return (int)Math.Floor(f + .5f);
        }

        /// <summary>
        /// Determines the least squares of the points.
        /// </summary>
        /// <param name="horizontal">Whether the points skew horizontal.</param>
        /// <param name="points">The points to check.</param>
        /// <returns>The least squared line.</returns>
        public static Line LeastSquares(bool horizontal, params Point[] points)
        {
            Line result = Line.Invalid;
            if (!horizontal)
            {
                for (int i = 0; i < points.Length; i++)
                {
                    // Fitting y over x is ill-conditioned for steep point sets, so they are
                    // transposed, fitted as horizontal and swapped back.
                    points[i] = SwapXY(points[i]);
                }
            }
            result = LeastSquares(points);
            if (!horizontal)
            {
                result = new Line(SwapXY(result.StartPoint), SwapXY(result.EndPoint));
            }
            return result;
        }

        /// <summary>
        /// Creates the least square line for the located points. Assumes that x1 > x0 on the end points of this line.
        /// </summary>
        /// <param name="points">List of located points.</param>        
        /// <returns>The least squares line from the located points.</returns>
        public static Line LeastSquares(params Point[] points)
        {
            // Starts the minimum at InvalidCoordinate and the maximum at zero, so coordinates are
            // assumed to lie in that range.
            int x1min = InvalidCoordinate;
            int x1max = 0;
            float sumX1 = 0.0f, sumY = 0.0f, sumX1Squared = 0.0f, sumX1TimesY = 0.0f;
            // An empty array makes N zero and the fit divides by zero; points sharing one X also
            // give a zero denominator.
            float N = points.Length;

            foreach (Point pt in points)
            {
                x1min = Math.Min(pt.X, x1min);
                x1max = Math.Max(pt.X, x1max);

                sumX1 += pt.X;
                sumY += pt.Y;
                // Products are computed in int before widening, so they overflow once a coordinate
                // exceeds about 46340.
                sumX1Squared += pt.X * pt.X;
                sumX1TimesY += pt.X * pt.Y;
            }

            /* Find Y(X) = Ax + B. */
            float A = (N * sumX1TimesY - sumX1 * sumY) / (N * sumX1Squared - sumX1 * sumX1);
            float B = (sumY - A * sumX1) / N;

            /* Given current slope, what is the Y for the far right of the line? */
            float newX1 = x1min;
            // The fitted line is clipped to the X extent of the input, so its start is always left
            // of or level with its end.
            float newY0 = (newX1 * A) + B;
            float newX2 = x1max;
            float newY1 = (newX2 * A) + B;
            return LineMath.RoundLine(newX1, newY0, newX2, newY1);
        }

        /// <summary>
        /// Finds the intersection of 2 lines if we extend them outward infinitely.
        /// </summary>
        /// <param name="A">The "left" line.</param>
        /// <param name="B">The "right" line.</param>
        /// <returns>The intersection point, or an invalid point for collinear lines.</returns>                
        public static PointF IntersectionPoint(Line A, Line B)
        {
            int x0 = A.X0, y0 = A.Y0, x1 = A.X1, y1 = A.Y1;            
            int x2 = B.X0, y2 = B.Y0, x3 = B.X1, y3 = B.Y1;

            // Zero denominator means parallel; only the fully collinear case is caught below, so
            // parallel non-collinear lines divide by zero and give infinity.
            float denominator = ((y3 - y2) * (x1 - x0)) - ((x3 - x2) * (y1 - y0));
            float numerator_s = ((x3 - x2) * (y0 - y2)) - ((y3 - y2) * (x0 - x2));
            float numerator_t = ((x1 - x0) * (y0 - y2)) - ((y1 - y0) * (x0 - x2));            

            /* Check for parallel lines. */
            if (denominator == 0 && numerator_s == 0 && numerator_t == 0)
            {
                return new PointF(InvalidCoordinate, InvalidCoordinate);
            }

            float s = numerator_s / denominator;
            
            // s is the parameter along A, so s in [0,1] falls within segment A; values outside
            // extend it.
            return new PointF(x0 + (s * (x1 - x0)), y0 + (s * (y1 - y0)));
        }

        /// <summary>
        /// Calculates whether 2 lines are overlapping.
        /// </summary>
        /// <param name="A">The first line.</param>
        /// <param name="B">The second line.</param>
        /// <returns>Whether the 2 lines are overlapping.</returns>
        public static bool LinesOverlapping(Line A, Line B)
        {
            PointF pt = IntersectionPoint(A, B);
            // Pixel tolerance for accepting an intersection that lands just off either segment's
            // box.
            float error = 2;                        

            /* Get A and B bounding box. We need this in case one of the lines is vertical. */
            float AminX = Math.Min(A.StartPoint.X, A.EndPoint.X);
            float AmaxX = Math.Max(A.StartPoint.X, A.EndPoint.X);
            float AminY = Math.Min(A.StartPoint.Y, A.EndPoint.Y);
            float AmaxY = Math.Max(A.StartPoint.Y, A.EndPoint.Y);

            /* Get B bounding box. */
            float BminX = Math.Min(B.StartPoint.X, B.EndPoint.X);
            float BmaxX = Math.Max(B.StartPoint.X, B.EndPoint.X);
            float BminY = Math.Min(B.StartPoint.Y, B.EndPoint.Y);
            float BmaxY = Math.Max(B.StartPoint.Y, B.EndPoint.Y);

            // True whenever an intersection point was produced, i.e. the lines are not collinear.
            bool parallelLinesWithIntersection = pt.X != InvalidCoordinate && pt.Y != InvalidCoordinate;
            bool intersectionOnOverlapA = (AminX - error <= pt.X && pt.X <= AmaxX + error) && (AminY - error <= pt.Y && pt.Y <= AmaxY + error);
            bool intersectionOnOverlapB = (BminX - error <= pt.X && pt.X <= BmaxX + error) && (BminY - error <= pt.Y && pt.Y <= BmaxY + error);

            if (parallelLinesWithIntersection && intersectionOnOverlapA && intersectionOnOverlapB)
            {
                return true;
            }

            /* No intersection point, lets check to see if lines overlap like lines in the pattern:
               |-| */
            PointF[] A_pts = 
            {
                A.StartPoint,
                A.MidPoint,
                A.EndPoint
            };
            PointF[] B_pts = 
            {
                B.StartPoint,
                B.MidPoint,
                B.EndPoint
            };

            int matches = 0;
            float threshold = 2.50f;
            // Three of the nine start/mid/end pairings must lie within 2.5 pixels of each other,
            // e.g. two nearly coincident segments match at all three points.
            int requiredMatches = 3;
                        
            for (int i = 0; i < A_pts.Length && matches < requiredMatches; i++)
            {
                PointF a = A_pts[i];
                for (int j = 0; j < B_pts.Length && matches < requiredMatches; j++)
                {
                    PointF b = B_pts[j];

                    /* Check A width. */
                    bool matchesAWidth = a.X - threshold <= b.X && b.X <= a.X + threshold &&
                        a.Y - threshold <= b.Y && b.Y <= a.Y + threshold;
                    // The window is symmetric, so this repeats the test above and never changes
                    // the result.
                    bool matchesBWidth = b.X - threshold <= a.X && a.X <= b.X + threshold &&
                        b.Y - threshold <= a.Y && a.Y <= b.Y + threshold;                    

                    if (matchesAWidth || matchesBWidth)
                    {
                        matches++;
                    }
                }
            }
            return matches >= requiredMatches;
        }

        /// <summary>
        /// Determines whether two lines are close. For each end point of a and b, we calculate how close they're away from each other using a user defined distance away.
        /// </summary>
        /// <param name="A">The first line.</param>
        /// <param name="B">The second line</param>
        /// <returns>Whether two lines are close.</returns>        
        public static bool LinesClose(Line A, Line B)
        {            
            int deltaX_A = Math.Abs(A.StartPoint.X - A.EndPoint.X);
            int deltaY_A = Math.Abs(A.StartPoint.Y - A.EndPoint.Y);

            int deltaX_B = Math.Abs(B.StartPoint.X - B.EndPoint.X);
            int deltaY_B = Math.Abs(B.StartPoint.Y - B.EndPoint.Y);

            double dAB = LineToLineLength(A, B);
            double dBA = LineToLineLength(B, A);
            // Both lines must be near-vertical or near-horizontal: each differing by at most two
            // pixels in X, or both in Y.
            int distanceAway = 2;
            // Compared against squared lengths, so endpoints count as adjacent when about 5.5
            // pixels apart.
            double lineDistanceError = 30;            

            /* Check nearing vertical or horizontal lines. */
            if ((deltaX_A <= distanceAway && deltaX_B <= distanceAway) || (deltaY_A <= distanceAway && deltaY_B <= distanceAway))
            {
                // Rectangle intersection is symmetric, so the second check repeats the first.
                if (A.Bounds.IntersectsWith(B.Bounds) || B.Bounds.IntersectsWith(A.Bounds) || dAB <= lineDistanceError || dBA <= lineDistanceError)
                {
                    return true;
                }
            }            

            return false;
        }

        /// <summary>
        /// Determines if a line is close to a set of points.
        /// </summary>
        /// <param name="points">The set of points.</param>
        /// <param name="B">The line we're checking.</param>
        /// <returns>Whether B is close to the set of points.</returns>
        public static bool LinesNear(List<Point> points, Line B)
        {
            // Fits a line to the points, which LeastSquares may transpose in the list's copied
            // array only.
            Line A = LineMath.LeastSquares(LineMath.IsMostlyHorizontal(points), points.ToArray());
            bool matches = false;

            /* Check if any of the lines match. */
            int pixelError = 4;
            // Squared to match LineToLineLength: endpoint gaps up to 4 pixels count as joined.
            int errorMargin = pixelError * pixelError;                        
            double dAB = LineToLineLength(A, B);
            double dBA = LineToLineLength(B, A);            
            Line result = Line.Invalid;

            if (dAB <= errorMargin)
            {
                // Bridges A's start to B's end when A ends where B starts; the joined line must
                // keep A's slope.
                result = new Line(A.StartPoint, B.EndPoint);
            } 
            else if (dBA <= errorMargin)
            {
                result = new Line(B.StartPoint, A.EndPoint);
            }
            matches = !result.Equals(Line.Invalid) && SlopesRelativelySame(result, A);
            return matches;
        }

        /// <summary>
        /// Determines whether the slopes are relatively the same.
        /// </summary>
        /// <param name="A">The first line.</param>
        /// <param name="B">The second line.</param>
        /// <returns>Whether the slopes of the 2 lines are relatively the same.</returns>
        public static bool SlopesRelativelySame(Line A, Line B)
        {
            bool same = false;
            float aslope = A.Slope;
            float bslope = B.Slope;

            if (aslope == bslope)
            {
                return true;
            }

            if (LineMath.Sign(aslope) == LineMath.Sign(bslope))
            {                
                float absA = Math.Abs(aslope);
                float absB = Math.Abs(bslope);
                float diff = Math.Abs(absA - absB);
                // Slopes match when their magnitudes differ by no more than the smaller magnitude,
                // e.g. 1 and 2 match but 1 and 2.5 do not.
                same = !(diff > absA || diff > absB);
            }
            return same;
        }

        public static int Sign(float p)
        {
            // Zero counts as positive, so a slope of zero pairs with any positive slope.
            return p >= 0 ? +1 : -1;
        }        

        /// <summary>
        /// Determines whether the points skew to horizontal length.
        /// </summary>
        /// <param name="pts">The points to query.</param>
        /// <returns>Whether the points skew towards horizontal length.</returns>
        public static bool IsMostlyHorizontal(List<Point> pts)
        {
            float vertSum = 0, horizSum = 0;
            // Sums each segment's horizontal and vertical extent, the last segment included.
            for (int i = 0; i < pts.Count - 1; ++i)
            {
                Point a = pts[i];
                Point b = pts[i + 1];

                horizSum += Math.Abs(a.X - b.X);
                vertSum += Math.Abs(a.Y - b.Y);
            }

            // Dividing both sums by the same N does not change the comparison.
            float N = pts.Count - 1;
            return (horizSum / N) >= (vertSum / N);
        }
        
        /// <summary>
        /// Whether the values in a line object are in valid range.
        /// </summary>
        /// <param name="line">The line to check.</param>
        /// <returns>Whether the line exists in valid locations.</returns>
        public static bool IsValidLine(Line line)
        {
            // Accepts only coordinates in [0, InvalidCoordinate), so the Invalid sentinel and
            // negative points fail.
            return line.X0 >= 0 && line.Y0 >= 0 && line.X1 >= 0 && line.Y1 >= 0 &&
                line.X0 < InvalidCoordinate && line.Y0 < InvalidCoordinate && line.X1 < InvalidCoordinate && line.Y1 < InvalidCoordinate;
        }        
    }
}
