/*
 * Draws a pattern-match model as its line segments and turns the segments of many pattern matches
 * into straight display lines. FindLines chains segments end to end with MergedLine, splits chains
 * at bends, joins collinear chains, drops short ones and fits a line to each remaining chain.
 * Algorithm1 and Algorithm2 link short Line pieces into long lines under a LineSettings: each
 * first chains nearby midpoints and fits them, then groups the fitted lines and refits each group.
 * Both take apart the list they are given and return only lines that pass their final validity and
 * length checks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal class SolmetorDisplayablePatMaxModel : SolmetorDisplayableGraphic
    {
        private readonly SolmetorGraphicPatternMatch mPatMaxModel;

        public SolmetorDisplayablePatMaxModel(SolmetorGraphicPatternMatch patMaxModel)
        {
            mPatMaxModel = patMaxModel;
        }

        #region SolmetorDisplayableGraphic Overrides
        
        public override void Paint(
            ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, Color transparentColor)
        {
            // Careful here b/c Color comparisons alone don't take into account alpha channel info.
            bool isHighlighted = Color.Equals(mPatMaxModel.HighlightColor);
           
            SolmetorPatternMatchSegment[] segments = mPatMaxModel.GetSegments();
            Point sensorPt1, sensorPt2;
            int lineWidth = context.GetLineWidth(mPatMaxModel.CellLocation);

            // Funny math because we anti-alias the lines.
            int scaleFactor = Math.Max(1, GraphicMath.Round(context.ImageScale * 0.5));
            // The per-cell width is multiplied by half the image scale, rounded and at least 1; a
            // scale of 6 triples the width and a scale of 1 leaves it unchanged.
            lineWidth *= scaleFactor;
            for (int i = 0; i < segments.Length; i++)
            {
                SolmetorPatternMatchSegment segment = segments[i];
                
                // Scale the coordinates to account for image scaling.
                sensorPt1 = GraphicMath.RoundPoint(context.SensorToClient(segment.StartLocation));
                sensorPt2 = GraphicMath.RoundPoint(context.SensorToClient(segment.EndLocation));

                // Each segment has its own colour pair; the highlight colour is picked for all
                // segments together when the model's current colour equals its HighlightColor.
                Color drawColor = (!isHighlighted) ? segment.Color : segment.HighlightColor;

                buffer.DrawLine(drawColor,
                                sensorPt1.X, sensorPt1.Y,
                                sensorPt2.X, sensorPt2.Y, lineWidth);
            }
        }
        
        #endregion

        #region Helpers

        static public List<SolmetorDisplayableLine> FindLines(SolmetorGraphicPatternMatch[] graphics)
        {
            LineSettings settings = new LineSettings();
            settings.MinDistance = 10;
            settings.MaxDistance = 700;
            settings.MaximumAngleBetweenLines = 21.5;
            settings.MaxDistanceAway = 5;

            // Create a list of all the segments from the report.
            List<SolmetorPatternMatchSegment> segments = new List<SolmetorPatternMatchSegment>();
            // Segments from all matches go into one pool, so a chain may span several matches.
            foreach (SolmetorGraphicPatternMatch match in graphics)
                segments.AddRange(match.GetSegments());

            // Create the list of MergedLines from the segments, joining two segements if they are close.
            List<MergedLine> mergedLines = new List<MergedLine>();
            // Each segment joins the first chain that accepts it or else starts a new one, so the
            // result depends on segment order: a segment touching two chains extends only the
            // earlier one, and the join pass below handles the rest.
            foreach (SolmetorPatternMatchSegment segment in segments)
            {
                bool add = false;
                foreach (MergedLine line in mergedLines)
                {
                    add = line.AddSegment(segment);
                    if (add)
                        break;
                }
                if (!add)
                    mergedLines.Add(new MergedLine(segment));
            }
            
            // Split lines that bend.
            for (int i = 0; i < mergedLines.Count; i++)
            {
                // Count is read again on every pass, so a piece split off and appended here is
                // itself split later until no bend remains.
                MergedLine line = mergedLines[i].Split();
                if (line != null)
                    mergedLines.Add(line);
            }

            // Join the lines
            for (int i = 0; i < mergedLines.Count - 1; i++)
            {
                for (int j = i + 1; j < mergedLines.Count; j++)
                {
                    // Every later chain is offered to chain i; an absorbed chain is emptied, so
                    // later AddLine calls and IsLongEnough skip it.
                    mergedLines[i].AddLine(mergedLines[j]);
                }
            }

            // Figure out which lines to display.
            List<SolmetorDisplayableLine> displayedLines = new List<SolmetorDisplayableLine>();
            foreach (MergedLine line in mergedLines)
            {
                // Chains whose ends are 10 units apart or less, including emptied ones, are not
                // shown.
                if (line.IsLongEnough)
                    displayedLines.Add(line.GetLine());
            }

            return displayedLines;
        }

        /// <summary>
        /// Makes three passes over the Line pieces and removes them from the given list until it is
        /// empty. First it chains midpoints into fits, then it merges the fits that came out too
        /// short, and finally it merges overlapping or close fits and keeps those inside the length
        /// range.
        /// </summary>
        private static Line[] Algorithm1(LineSettings settings, List<Line> lines)
        {
            double averageDistance = settings.AverageDistance;
            int minDistance = settings.MinDistance;
            int maxDistance = settings.MaxDistance;
            // The distance limits are squared and compared directly with Line.Length; MinDistance
            // 10 and MaxDistance 700 give 100 and 490000.
            int minLinkLength = minDistance * minDistance;
            int maxLinkLength = maxDistance * maxDistance;
            int distanceSquared;

            List<Line> tinyLines = new List<Line>();
            List<Line> passingLines = new List<Line>();
            List<Line> newLines = new List<Line>();
            // Midpoint threshold: the square of averageDistance + 0.3, truncated to an int; an
            // average of 2 gives 5.29 and so 5.
            distanceSquared = (int)((averageDistance + 0.3) * (averageDistance + 0.3));

            while (lines.Count > 0)
            {
                // Each pass seeds a chain with the first remaining midpoint and removes that line.
                PointF currentPoint = lines[0].MidPoint;
                List<Point> points = new List<Point>();
                points.Add(LineMath.RoundPoint(currentPoint));

                lines.RemoveAt(0);

                bool firstLineIsHoriz = false;
                bool firstIteration = true;
                for (int i = 0; i < lines.Count; i++)
                {
                    Line line = lines[i];
                    PointF lineMidPoint = line.MidPoint;

                    double distance = LineMath.PointToPointLength(currentPoint, lineMidPoint);
                    // A distance of 0 is excluded, so a line whose midpoint falls on the current
                    // point is not chained.
                    if (distance > 0 && distance <= distanceSquared)
                    {
                        bool isOkay = true;

                        float xDist = Math.Abs(lineMidPoint.X - currentPoint.X);
                        float yDist = Math.Abs(lineMidPoint.Y - currentPoint.Y);
                        // The first accepted neighbour sets the chain direction, horizontal when
                        // its X gap is at least its Y gap, and every later neighbour must have the
                        // same dominant axis.
                        if (firstIteration)
                        {
                            firstIteration = false;
                            firstLineIsHoriz = (xDist >= yDist); // Line is horizontal if X is greater than Y.
                        }
                        else
                            isOkay = (firstLineIsHoriz)
                                ? (xDist >= yDist)
                                : (yDist > xDist);
                        
                        if (isOkay)
                        {
                            // Accepting a line removes it, steps i back so the next line is not
                            // skipped, and moves currentPoint to it, so the chain grows from its
                            // newest point. Lines before i that were rejected are not tried again
                            // against the new point.
                            points.Add(LineMath.RoundPoint(lineMidPoint));
                            lines.RemoveAt(i);
                            i--;
                            currentPoint = lineMidPoint;
                        }
                    }
                }

                // A seed that found no neighbour is dropped.
                if (points.Count > 1)
                {
                    // Vertical chains have X and Y exchanged before the fit and exchanged back
                    // after it, so LineMath.LeastSquares always fits along the longer axis.
                    if (!firstLineIsHoriz)
                    {
                        for (int i = 0; i < points.Count; i++)
                            points[i] = LineMath.SwapXY(points[i]);
                    }

                    Line line = LineMath.LeastSquares(points.ToArray());

                    if (!firstLineIsHoriz)
                    {
                        line = new Line(LineMath.SwapXY(line.StartPoint), LineMath.SwapXY(line.EndPoint));
                    }

                    if (!LineMath.IsValidLine(line))
                        continue;

                    // Fits inside the length range go to the final pass, shorter ones to the tiny
                    // pass, and longer ones are dropped.
                    if (minLinkLength <= line.Length && line.Length <= maxLinkLength)
                        passingLines.Add(line);
                    else if (line.Length < minLinkLength)
                        tinyLines.Add(line);
                }
            }

            // Each tiny line seeds a group with its endpoints tl and br; another joins when its
            // start lies within slopeDiffSqr (9) of br or its end within 9 of tl.
            while (tinyLines.Count > 0)
            {
                Line tinyLine = tinyLines[0];
                Point tl = tinyLine.StartPoint;
                Point br = tinyLine.EndPoint;
                tinyLines.RemoveAt(0);

                bool firstIteration = true;
                bool useHorizSlope = false;
                int slopeDifference = 3;
                int slopeDiffSqr = slopeDifference * slopeDifference;
                int maxDelta = 2;
                List<Point> points = new List<Point>();
                points.Add(tl);
                points.Add(br);

                for (int i = 0; i < tinyLines.Count; i++)
                {
                    Line line = tinyLines[i];
                    Point lineTLPoint = line.StartPoint;
                    Point lineBRPoint = line.EndPoint;

                    double brD = LineMath.PointToPointLength(br, lineTLPoint);
                    double tlD = LineMath.PointToPointLength(lineBRPoint, tl);
                    if (brD <= slopeDiffSqr || tlD <= slopeDiffSqr)
                    {
                        bool isOkay = true;

                        int xDist = Math.Abs(br.X - lineTLPoint.X);
                        int yDist = Math.Abs(br.Y - lineTLPoint.Y);
                        int tlXDist = Math.Abs(lineBRPoint.X - tl.X);
                        int tlYDist = Math.Abs(lineBRPoint.Y - tl.Y);
                        // The first joining line sets the group direction from whichever end gap
                        // is smaller. Later ones must keep the main-axis gap at most
                        // slopeDifference (3), and the cross gap may exceed it by at most maxDelta
                        // (2) in a horizontal group and by less than 2 in a vertical one. Example,
                        // horizontal: gaps X 3 and Y 4 pass, since 3 + 2 >= 4 and 3 <= 3.
                        if (firstIteration)
                        {
                            firstIteration = false;
                            if (brD < tlD)
                                useHorizSlope = xDist >= yDist; // Line is horizontal if X is greater than Y.
                            else
                                useHorizSlope = tlXDist >= tlYDist; // Line is horizontal if X is greater than Y.
                        }
                        else if (useHorizSlope)
                            isOkay = (brD < tlD)
                                ? (xDist + maxDelta >= yDist && xDist <= slopeDifference)
                                : (tlXDist + maxDelta >= tlYDist && tlXDist <= slopeDifference);
                        else
                            isOkay = (brD < tlD)
                                ? (yDist + maxDelta > xDist && yDist <= slopeDifference)
                                : (tlYDist + maxDelta > tlXDist && tlYDist <= slopeDifference);

                        if (isOkay)
                        {
                            points.Add(lineTLPoint);
                            points.Add(lineBRPoint);
                            tinyLines.RemoveAt(i);
                            i--;

                            // tl and br move outward to the outermost endpoints along the main
                            // axis, so later lines are tested against the grown ends.
                            if (useHorizSlope)
                            {
                                tl = (lineTLPoint.X <= tl.X) ? lineTLPoint : tl;
                                br = (br.X <= lineBRPoint.X) ? lineBRPoint : br;
                            }
                            else
                            {
                                tl = (lineTLPoint.Y < tl.Y) ? lineTLPoint : tl;
                                br = (br.Y < lineBRPoint.Y) ? lineBRPoint : br;
                            }
                        }
                    }
                }

                // A tiny line with no partner keeps useHorizSlope false and is refitted from its
                // own two endpoints with X and Y exchanged. This pass adds fits to the passing
                // lines with no length check; the final pass applies it.
                if (!useHorizSlope)
                {
                    for (int i = 0; i < points.Count; i++)
                        points[i] = LineMath.SwapXY(points[i]);
                }

                Line line2 = LineMath.LeastSquares(points.ToArray());

                if (!useHorizSlope)
                {
                    line2 = new Line(LineMath.SwapXY(line2.StartPoint), LineMath.SwapXY(line2.EndPoint));
                }

                if (!LineMath.IsValidLine(line2))
                    continue;
                passingLines.Add(line2);
            }

            while (passingLines.Count > 0)
            {
                // Each passing line gathers, in one pass over the list, every remaining line with
                // the same dominant axis that LineMath reports as overlapping or close.
                Line originalLine = passingLines[0];
                passingLines.RemoveAt(0);

                List<Point> points = new List<Point>();
                points.Add(originalLine.StartPoint);
                points.Add(originalLine.EndPoint);

                int xDelta = Math.Abs(originalLine.StartPoint.X - originalLine.EndPoint.X);
                int yDelta = Math.Abs(originalLine.StartPoint.Y - originalLine.EndPoint.Y);
                bool originalIsHoriz = (xDelta >= yDelta);

                for (int i = 0; i < passingLines.Count; i++)
                {
                    Line line = passingLines[i];

                    xDelta = Math.Abs(line.StartPoint.X - line.EndPoint.X);
                    yDelta = Math.Abs(line.StartPoint.Y - line.EndPoint.Y);
                    bool currIsHoriz = (xDelta >= yDelta);
                    if (originalIsHoriz == currIsHoriz)
                    {
                        if (LineMath.LinesOverlapping(originalLine, line) || LineMath.LinesClose(originalLine, line))
                        {
                            points.Add(line.StartPoint);
                            points.Add(line.EndPoint);
                            passingLines.RemoveAt(i--);
                        }
                    }
                }

                Line line2 = originalLine;
                // Only a group with more than the seed's two points is refitted; a lone line is
                // kept as it is but must still pass the length and validity test.
                if (points.Count > 2)
                {
                    if (!originalIsHoriz)
                    {
                        for (int i = 0; i < points.Count; i++)
                            points[i] = LineMath.SwapXY(points[i]);
                    }
                    line2 = LineMath.LeastSquares(points.ToArray());
                    
                    if (!originalIsHoriz)
                    {
                        line2 = new Line(LineMath.SwapXY(line2.StartPoint), LineMath.SwapXY(line2.EndPoint));
                    }
                }

                if (minLinkLength <= line2.Length && line2.Length <= maxLinkLength && LineMath.IsValidLine(line2))
                {
                    newLines.Add(line2);
                }
            }

            return newLines.ToArray();
        }

        /// <summary>
        /// Also takes apart the given list, but its midpoint chaining builds tolerance windows from
        /// the first neighbour's gaps, fits only chains of more than 10 midpoints, and groups
        /// fitted lines by offset, angle and end distance.
        /// </summary>
        private static Line[] Algorithm2(LineSettings settings, List<Line> lines)
        {
            List<Line> passingLines = new List<Line>();
            List<Line> newLines = new List<Line>();
            Converter<PointF, Point> converter = delegate (PointF ptf)
            {
                return LineMath.RoundPoint(ptf);
            };

            double maxDistAway = settings.MaxDistanceAway;
            double avgDistance = settings.AverageDistance;
            double maxAngle = settings.MaximumAngleBetweenLines;
            int minDistance = settings.MinDistance;
            int maxDistance = settings.MaxDistance;
            int minLinkLengthSqr = minDistance * minDistance;
            int maxLinkLengthSqr = maxDistance * maxDistance;
            // Midpoint distance limit: twice the average squared plus 1.5; an average of 3 gives
            // 19.5.
            double distanceSqr = ((avgDistance * avgDistance * 2) + 1.5);
            double xDistanceDeviation = 0;
            double yDistanceDeviation = 0;
            float allowedDeviation = 0;
            // Square of MaxDistanceAway, compared with LineToLineLength when grouping;
            // MaxDistanceAway 5 gives 25.
            double maxDiffSqr = maxDistAway * maxDistAway;
            while (lines.Count > 0)
            {
                Line originalLine = lines[0];
                
                List<PointF> rawPointList = new List<PointF>();
                rawPointList.Add(originalLine.MidPoint);

                lines.RemoveAt(0);

                float passingDeviation = (float)distanceSqr;
                bool checkFirstPoint = true;
                bool rightLine = false;
                float maxDeviationY = 0, minDeviationY = 0;
                float maxTestY = 0;
                for (int i = 0; i < lines.Count; i++)
                {
                    Line line = lines[i];
                    PointF linePoint = line.MidPoint;
                    // After the first neighbour, the scan stops at the first midpoint beyond
                    // maxTestY, along Y for a rightLine chain and along X otherwise, and leaves
                    // the rest for later chains.
                    if (!checkFirstPoint && ((rightLine && linePoint.Y > maxTestY) || (!rightLine && linePoint.X > maxTestY))) break;
                    bool mergeWithList = false;
                    PointF rawFirstPoint = rawPointList[0];
                    // yDistToAdd holds the X gap and xDistToAdd the Y gap between the chain's
                    // first point and the candidate.
                    float yDistToAdd = Math.Abs(rawFirstPoint.X - linePoint.X);
                    float xDistToAdd = Math.Abs(rawFirstPoint.Y - linePoint.Y);
                    if (checkFirstPoint)
                    {
                        // Until a neighbour is found, candidates farther than distanceSqr are
                        // skipped and the search goes on.
                        double firstPointDist = LineMath.PointToPointLength(rawFirstPoint, linePoint);
                        if (0 <= firstPointDist && firstPointDist <= distanceSqr)
                        {
                            // The first neighbour sets the windows: the larger gap plus average +
                            // 0.5, the smaller gap plus average - 0.5, and a cross band from 0 to
                            // 2.5 times the smaller gap, since that gap minus 1.5 times itself is
                            // never above 0. rightLine is true when the X gap is at least the Y
                            // gap. Example: gaps X 4 and Y 1 with average 1 give windows 5.5 and
                            // 1.5, a band from 0 to 2.5, and rightLine true.
                            xDistanceDeviation = Math.Max(yDistToAdd, xDistToAdd) + (avgDistance + 0.5);
                            yDistanceDeviation = Math.Min(yDistToAdd, xDistToAdd) + (avgDistance - 0.5);
                            mergeWithList = true;
                            checkFirstPoint = false;
                            rightLine = (yDistToAdd >= xDistToAdd);

                            allowedDeviation = Math.Min(yDistToAdd, xDistToAdd) * 1.5f;
                            maxDeviationY = Math.Min(yDistToAdd, xDistToAdd) + allowedDeviation;
                            minDeviationY = Math.Max(0, Math.Min(yDistToAdd, xDistToAdd) - allowedDeviation);
                            maxTestY = (rightLine ? rawFirstPoint.Y : rawFirstPoint.X) + (float)yDistanceDeviation + 0.5f;
                        }
                    }
                    else // checkFirstPoint == false
                    {
                        // Later candidates are tested against chain points from newest to oldest.
                        // For rightLine the X gap comes from point j and the Y gap from the first
                        // point, otherwise the reverse, and the two gaps must fit the two windows
                        // in either order while the distance stays within distanceSqr.
                        for (int j = rawPointList.Count - 1; !mergeWithList && j > -1; j--)
                        {
                            rawFirstPoint = rawPointList[j];
                            yDistToAdd = Math.Abs((rightLine) ? rawPointList[j].X - linePoint.X : rawPointList[0].X - linePoint.X);
                            xDistToAdd = Math.Abs((rightLine) ? rawPointList[0].Y - linePoint.Y : rawPointList[j].Y - linePoint.Y);
                            
                            double distToAdd = LineMath.PointToPointLength(rawPointList[j], linePoint);

                            mergeWithList = ((yDistToAdd <= xDistanceDeviation && xDistToAdd <= yDistanceDeviation) ||
                                            (yDistToAdd <= yDistanceDeviation && xDistToAdd <= xDistanceDeviation)) &&
                                            (0 <= distToAdd && distToAdd <= distanceSqr);
                        }
                    }

                    if (mergeWithList)
                    {
                        // checkFirstPoint is already false here, so the first neighbour is tested
                        // too and always passes, because the band was built from its own gaps.
                        // Later points must keep the main-axis gap at least as large as the cross
                        // gap, and the cross gap inside the band.
                        bool withinDeviation = checkFirstPoint || (rightLine
                            ? (yDistToAdd >= xDistToAdd && minDeviationY <= xDistToAdd && xDistToAdd <= maxDeviationY)
                            : (xDistToAdd > yDistToAdd && minDeviationY <= yDistToAdd && yDistToAdd <= maxDeviationY));
                        if (withinDeviation)
                        {
                            rawPointList.Add(linePoint);
                            lines.RemoveAt(i--);
                        }
                    }
                }

                // Chains of 10 or fewer midpoints are dropped.
                if (rawPointList.Count > 10)
                {
                    Point[] rawPoints = rawPointList.ConvertAll<Point>(converter).ToArray();
                    Line pointsToLinkLine = LineMath.LeastSquares(rightLine, rawPoints);

                    if (LineMath.IsValidLine(pointsToLinkLine))
                    { 
                        // A valid fit that is exactly horizontal or vertical, with length at least
                        // a third of maxLinkLengthSqr (integer division, 490000 / 3 = 163333 for
                        // MaxDistance 700) and not above it, is output at once and skips grouping;
                        // other valid fits go on to grouping.
                        if ((0 == pointsToLinkLine.Slope || float.IsInfinity(pointsToLinkLine.Slope)) && (maxLinkLengthSqr / 3) <= pointsToLinkLine.Length && pointsToLinkLine.Length <= maxLinkLengthSqr)
                        {
                            newLines.Add(pointsToLinkLine);
                            continue;
                        }
                        passingLines.Add(pointsToLinkLine);
                    }
                }
            }
            
            while (passingLines.Count > 0)
            {
                Line originalLine = passingLines[0];
                passingLines.RemoveAt(0);

                List<Line> mergedLines = new List<Line>();
                mergedLines.Add(originalLine);
                bool originalIsHoriz = originalLine.IsMostlyHoriz;

                for (int i = 0; i < passingLines.Count; i++)
                {
                    Line currLine = passingLines[i];

                    // A candidate must lie within 10 of the seed's midpoint across the seed's main
                    // axis: in Y for a mostly horizontal seed, in X otherwise.
                    double dist = (originalIsHoriz) ? (Math.Abs(currLine.MidPoint.Y - originalLine.MidPoint.Y))
                                                    : (Math.Abs(currLine.MidPoint.X - originalLine.MidPoint.X));

                    if (dist <= 10)
                    {
                        // A candidate joins when some group member, tried newest first, is within
                        // maxAngle of it or gives a NaN angle, and is within maxDiffSqr measured
                        // in either direction; it joins at most once.
                        for (int j = mergedLines.Count - 1; j > -1; j--)
                        {
                            Line lineFromPile = mergedLines[j];
                            double slopeDegree = Math.Abs(LineMath.LineToLineAngle(lineFromPile, currLine));
                            double dist1 = LineMath.LineToLineLength(lineFromPile, currLine);
                            double dist2 = LineMath.LineToLineLength(currLine, lineFromPile);

                            if ((0 <= slopeDegree && slopeDegree <= maxAngle) || double.IsNaN(slopeDegree))
                            {
                                if (dist1 <= maxDiffSqr || dist2 <= maxDiffSqr)
                                {
                                    mergedLines.Add(currLine);
                                    passingLines.RemoveAt(i--);
                                    break;
                                }
                            }
                        }
                    }
                }

                Line lineToRemove;
                if (mergedLines.Count > 1)
                {
                    List<Point> points = new List<Point>();
                    // The group's endpoints are collected from last to first while the group is
                    // emptied, then fitted along the seed's main axis.
                    for (int j = mergedLines.Count - 1; j > -1; j--) 
                    {
                        points.Add(mergedLines[j].StartPoint);
                        points.Add(mergedLines[j].EndPoint);
                        mergedLines.RemoveAt(j);
                    }

                    lineToRemove = LineMath.LeastSquares(originalIsHoriz, points.ToArray());
                }
                else
                    lineToRemove = originalLine;

                // Single lines and refits alike must be valid and inside the squared length range
                // to be kept.
                if (LineMath.IsValidLine(lineToRemove) && minLinkLengthSqr <= lineToRemove.Length && lineToRemove.Length <= maxLinkLengthSqr)
                {
                    newLines.Add(lineToRemove);
                }
            }

            return newLines.ToArray();
        }

        #endregion
    }
}
