/*
 * Groups pattern-match edge segments into chains of points and fits a straight line to each chain.
 * Points stay ordered along the chain, and each growth step attaches new points only at the end
 * nearer to them, so index 0 and the last index are the two chain ends. AddSegment grows a chain
 * from single segments, Split cuts a chain where it bends, AddLine joins two chains end to end,
 * and IsLongEnough then GetLine turn the chains that remain into least-squares display lines. All
 * tolerances are fixed constants in row/column image units.
 */
using Cognex.InSight;
using Cognex.InSight.Graphic;
using System;
using System.Collections.Generic;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal class MergedLine
    {
        /// <summary>
        /// Largest gap at which a segment endpoint joins a chain end in AddSegment; the test is
        /// strict, so a gap of exactly 2 does not join.
        /// </summary>
        private const int MaxPointDistance = 2;
        /// <summary>
        /// The chain ends must be more than this far apart for IsLongEnough to pass.
        /// </summary>
        private const int MinLength = 10;
        /// <summary>
        /// Largest distance a point may lie from a chord; Split uses it to find a bend and AddLine
        /// uses it to check that two chains are collinear.
        /// </summary>
        private const int MaxError = 4;
        private const double LineThetaDiffMax = 0.15;
        /// <summary>
        /// Largest end-to-end gap, tested strictly, at which AddLine will try to join two chains.
        /// </summary>
        private const double MaxMergeDistance = 5;
        /// <summary>
        /// Chain points in order; points are added and removed in pairs, so each segment's two
        /// endpoints stay adjacent at indices (0,1), (2,3) and so on.
        /// </summary>
        private readonly List<SolmetorImageLocation> mPoints = new List<SolmetorImageLocation>();

        internal MergedLine(SolmetorPatternMatchSegment segment)
        {
            mPoints.Add(segment.StartLocation);
            mPoints.Add(segment.EndLocation);
        }

        /// <summary>
        /// Keeps the given list itself rather than a copy; Split passes a list it has just built,
        /// so no other chain shares it.
        /// </summary>
        internal MergedLine(List<SolmetorImageLocation> points)
        {
            mPoints = points;
        }

        private double Distance(SolmetorImageLocation p1, SolmetorImageLocation p2)
        {
            double vert = p1.Row - p2.Row;
            double horiz = p1.Column - p2.Column;
            return Math.Sqrt(vert * vert + horiz * horiz);
        }

        /// <summary>
        /// Direction from the first to the last point in radians, from Math.Atan2 with the row
        /// difference as the vertical part, so the result lies in (-π, π].
        /// </summary>
        private double LineAngle
        {
            get
            {
                double theta = Math.Atan2(mPoints[mPoints.Count - 1].Row - mPoints[0].Row, mPoints[mPoints.Count - 1].Column - mPoints[0].Column);
                return theta;
            }
        }

        // Also empties the points of the line that is merged in.
        internal bool AddLine(MergedLine line)
        {
            // A join is tried only when both chains have points, so a chain already emptied by an
            // earlier merge is never joined again. The nearest pair of ends decides which side of
            // this chain grows, and a tie between this chain's start and end goes to the end.
            bool result = false;
            if (mPoints.Count > 0 && line.mPoints.Count > 0)
            {
                SolmetorImageLocation thisStart = mPoints[0];
                SolmetorImageLocation thisEnd = mPoints[mPoints.Count - 1];
                SolmetorImageLocation lineStart = line.mPoints[0];
                SolmetorImageLocation lineEnd = line.mPoints[line.mPoints.Count - 1];

                double thisStartToLineStart = Distance(thisStart, lineStart);
                double thisStartToLineEnd = Distance(thisStart, lineEnd);
                double thisStartMin = Math.Min(thisStartToLineStart, thisStartToLineEnd);

                double thisEndToLineStart = Distance(thisEnd, lineStart);
                double thisEndToLineEnd = Distance(thisEnd, lineEnd);
                double thisEndMin = Math.Min(thisEndToLineStart, thisEndToLineEnd);
                if (thisStartMin < thisEndMin)
                {
                    // Strict test: ends exactly MaxMergeDistance apart are not joined.
                    if (thisStartMin < MaxMergeDistance)
                    {
                        if (thisStartToLineStart < thisStartToLineEnd)
                        {
                            SolmetorImageLocation thisFirst = mPoints[mPoints.Count - 1];
                            SolmetorImageLocation lineFirst = line.mPoints[line.mPoints.Count - 1];

                            // Collinearity check: the chord runs from this chain's last point to
                            // the far end of the other chain, and both near ends must lie within
                            // MaxError of it. Example in (row, column): this chain (0,0)-(0,20)
                            // and other (0,-3)-(0,-30) have their starts 3 apart; the chord runs
                            // from (0,20) to (0,-30), both near ends lie on it, and the join
                            // succeeds.
                            if (GraphicMath.PointToLineSegDist(mPoints[0], thisFirst, lineFirst) < MaxError &&
                                GraphicMath.PointToLineSegDist(line.mPoints[0], thisFirst, lineFirst) < MaxError)
                            {
                                // Inserting each point at index 0 in forward order reverses the
                                // other chain, so its first point lands next to this chain's
                                // start: other points a, b, c become c, b, a followed by this
                                // chain.
                                for (int i = 0; i < line.mPoints.Count; i++)
                                    mPoints.Insert(0, line.mPoints[i]);
                                // The absorbed chain is emptied so that FindLines neither joins it
                                // again nor displays it.
                                line.mPoints.Clear();
                                result = true;
                            }
                        }
                        else
                        {
                            SolmetorImageLocation thisFirst = mPoints[mPoints.Count - 1];
                            SolmetorImageLocation lineLast = line.mPoints[0];
                            if (GraphicMath.PointToLineSegDist(mPoints[0], thisFirst, lineLast) < MaxError &&
                               GraphicMath.PointToLineSegDist(line.mPoints[line.mPoints.Count - 1], thisFirst, lineLast) < MaxError)
                            {
                                // Walking backwards while inserting at 0 keeps the other chain's
                                // order, so its last point lands next to this chain's start.
                                for (int i = line.mPoints.Count - 1; i >= 0; i--)
                                    mPoints.Insert(0, line.mPoints[i]);
                                line.mPoints.Clear();
                                result = true;
                            }
                        }
                    }
                }
                else
                {
                    if (thisEndMin < MaxMergeDistance)
                    {
                        if (thisEndToLineStart < thisEndToLineEnd)
                        {
                            SolmetorImageLocation thisLast = mPoints[0];
                            SolmetorImageLocation lineLast = line.mPoints[line.mPoints.Count - 1];
                            if (GraphicMath.PointToLineSegDist(mPoints[mPoints.Count - 1], thisLast, lineLast) < MaxError &&
                               GraphicMath.PointToLineSegDist(line.mPoints[0], thisLast, lineLast) < MaxError)
                            {
                                // Appending in order puts the other chain's start next to this
                                // chain's end.
                                for (int i = 0; i < line.mPoints.Count; i++)
                                    mPoints.Add(line.mPoints[i]);
                                line.mPoints.Clear();
                                result = true;
                            }
                        }
                        else
                        {
                            SolmetorImageLocation thisLast = mPoints[0];
                            SolmetorImageLocation lineFirst = line.mPoints[0];
                            if (GraphicMath.PointToLineSegDist(mPoints[mPoints.Count - 1], thisLast, lineFirst) < MaxError && 
                                GraphicMath.PointToLineSegDist(line.mPoints[line.mPoints.Count - 1], thisLast, lineFirst) < MaxError)
                            {
                                // Appending backwards reverses the other chain so its end meets
                                // this chain's end.
                                for (int i = line.mPoints.Count - 1; i >= 0; i--)
                                    mPoints.Add(line.mPoints[i]);
                                line.mPoints.Clear();
                                result = true;
                            }
                        }
                    }
                }
            }
            return result;
        }

        internal bool AddSegment(SolmetorPatternMatchSegment segment)
        {
            bool result = false;
            // An empty chain accepts any segment.
            if (mPoints.Count == 0)
            {
                mPoints.Add(segment.StartLocation);
                mPoints.Add(segment.EndLocation);
                result = true;
            }
            else
            {
                // The segment joins at whichever chain end has the nearer endpoint; on a tie
                // between the two ends it is tested against the last point.
                double firstToStart = Distance(mPoints[0], segment.StartLocation);
                double firstToEnd = Distance(mPoints[0], segment.EndLocation);
                double firstMin = Math.Min(firstToStart, firstToEnd);

                double lastToStart = Distance(mPoints[mPoints.Count - 1], segment.StartLocation);
                double lastToEnd = Distance(mPoints[mPoints.Count - 1], segment.EndLocation);
                double lastMin = Math.Min(lastToStart, lastToEnd);

                if (firstMin < lastMin)
                {
                    if (firstMin < MaxPointDistance)
                    {
                        if (firstToStart < firstToEnd)
                        {
                            // Inserting the start and then the end at index 0 leaves the nearer
                            // start next to the old first point. Example: first point (0,0) and
                            // segment (0,1)-(0,5) give a gap of 1, under MaxPointDistance, and the
                            // chain becomes (0,5), (0,1), (0,0), and so on.
                            mPoints.Insert(0, segment.StartLocation);
                            mPoints.Insert(0, segment.EndLocation);
                            result = true;
                        }
                        else
                        {
                            mPoints.Insert(0, segment.EndLocation);
                            mPoints.Insert(0, segment.StartLocation);
                            result = true;
                        }
                    }
                }
                else
                {
                    if (lastMin < MaxPointDistance)
                    {
                        if (lastToStart < lastToEnd)
                        {
                            // Appending start then end puts the nearer start next to the old last
                            // point.
                            mPoints.Add(segment.StartLocation);
                            mPoints.Add(segment.EndLocation);
                            result = true;
                        }
                        else
                        {
                            mPoints.Add(segment.EndLocation);
                            mPoints.Add(segment.StartLocation);
                            result = true;
                        }
                    }
                }
            }
            return result;
        }

        internal MergedLine Split()
        {
            // Chords run from point 0 to each odd index, which is the far endpoint of a segment
            // pair, and the chain is cut at the first chord that some point between strays more
            // than MaxError from. Chains of fewer than four points are never split and give null.
            MergedLine newLine = null;
            for (int end = 3; end < mPoints.Count && newLine == null; end += 2)
            {
                for (int mid = 1; mid < end; mid++)
                {
                    double error = GraphicMath.PointToLineSegDist(mPoints[mid], mPoints[0], mPoints[end]);
                    if (error > MaxError)
                    {
                        // Cutting at end - 1 moves the whole segment whose far endpoint is end
                        // into the new chain. Example: with six points, chord 0-3 straight and
                        // point 2 off chord 0-5, start is 4, so points 4 and 5 leave and points 0
                        // to 3 stay. The kept part passed the previous chord, and FindLines splits
                        // the new part again because it appends it to the list it is looping over.
                        int start = end - 1;
                        List<SolmetorImageLocation> points = new List<SolmetorImageLocation>();
                        for (int i = start; i < mPoints.Count; i++)
                            points.Add(mPoints[i]);
                        mPoints.RemoveRange(start, mPoints.Count - start);
                        newLine = new MergedLine(points);
                        break;
                    }
                }
            }
            return newLine;
        }

        internal bool IsLongEnough
        {
            get
            {
                // Fewer than two points, including a chain emptied by AddLine, never counts as
                // long enough; otherwise the straight distance between the two ends must exceed
                // MinLength.
                bool result = false;
                if (mPoints.Count > 1)
                    result = Distance(mPoints[0], mPoints[mPoints.Count - 1]) > MinLength;
                return result;
            }
        }

        private SolmetorGraphicLine LeastSquares()
        {
            // deltaX holds the row span and deltaY the column span. When rows span more, row and
            // column are exchanged so the fit always runs against the longer axis, which keeps the
            // slope finite for steep chains.
            double deltaX = Math.Abs(mPoints[0].Row - mPoints[mPoints.Count - 1].Row);
            double deltaY = Math.Abs(mPoints[0].Column - mPoints[mPoints.Count - 1].Column);
            bool swap = false;
            List<SolmetorImageLocation> points = mPoints;
            if (deltaX > deltaY)
            {
                swap = true;
                points = new List<SolmetorImageLocation>();
                foreach (SolmetorImageLocation p in mPoints)
                    points.Add(new SolmetorImageLocation(p.Column, p.Row));
            }

            // The fitted line is evaluated at the smallest and largest Column among the points to
            // give its two endpoints.
            double minX = 1000000; 
            double maxX = 0;

            double sumX = 0;
            double sumY = 0;
            double sumXY = 0;
            double sumXX = 0;
            double n = points.Count;
            foreach (SolmetorImageLocation p in points)
            {
                minX = Math.Min(p.Column, minX);
                maxX = Math.Max(p.Column, maxX);

                sumX += p.Column;
                sumY += p.Row;
                sumXY += p.Column * p.Row;
                sumXX += p.Column * p.Column;
            }
            // Ordinary least squares for Row = slope * Column + b. Example: (row, column) points
            // (0,0), (2,2), (4,4) give n 3 and sums 6, 6, 20, 20, so slope (60-36)/(60-36) = 1 and
            // b 0. After the exchange the longer span is in Column, and FindLines fits only chains
            // whose ends are more than MinLength apart, so the Columns differ and the denominator
            // is not zero.
            double slope = (n * sumXY - sumX * sumY) / (n * sumXX - sumX * sumX);
            double b = (sumY - slope * sumX) / n;
            double minY = minX * slope + b;
            double maxY = maxX * slope + b;

            SolmetorGraphicLine line;
            // Swapping the constructor arguments undoes the earlier exchange;
            // SolmetorImageLocation takes the row first, so the unswapped case passes minY as the
            // row and minX as the column.
            if (swap)
                line = new SolmetorGraphicLine(SolmetorCellLocation.Invalid, new SolmetorImageLocation(minX, minY), new SolmetorImageLocation(maxX, maxY), String.Empty);
            else
                line = new SolmetorGraphicLine(SolmetorCellLocation.Invalid, new SolmetorImageLocation(minY, minX), new SolmetorImageLocation(maxY, maxX), String.Empty);

            return line;
        }

        /// <summary>
        /// Wraps the least-squares fit of the chain in a displayable line.
        /// </summary>
        internal SolmetorDisplayableLine GetLine()
        {
            SolmetorGraphicLine graph = LeastSquares();
            SolmetorDisplayableLine line = new SolmetorDisplayableLine(graph);
            return line;
        }
    }
}
