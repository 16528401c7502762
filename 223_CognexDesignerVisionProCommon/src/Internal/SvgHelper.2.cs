/*
 * Converts VisionPro graphic objects into SVG markup fragments, one fragment per graphic, to be
 * placed together in a larger SVG drawing. CreateSvgFromGraphic tests the runtime type of a
 * graphic and hands it to a shape-specific converter. That converter reads geometry, color and
 * line width from the graphic and passes plain numbers to the SVG writers in the conversion
 * region. Compound shapes such as annulus sections, coordinate axes and general contours are
 * broken into arcs, lines and labels whose fragments are concatenated. Every number is formatted
 * with the invariant culture, so decimals always use a dot.
 */
using Cognex.VisionPro;
using System;
using System.Drawing;
using System.Globalization;
using System.Text;

namespace Cognex.Designer.VisionPro.Common.Internal
{
    /// <summary>
    /// Used to convert annotation data to SVG format.
    /// </summary>
    internal abstract class SvgHelper
    {
        /// <summary>
        /// Gets a string representing the specified graphic in the SVG format.
        /// </summary>
        /// <param name="graphic">Graphic object to convert.</param>
        /// <returns>
        /// A string containing an SVG fragment that, in combination with other SVG fragments for other graphics, forms a complete SVG drawing.
        /// </returns>
        public static string CreateSvgFromGraphic(ICogGraphic graphic)
        {
            // The first matching test wins, so the order of these checks decides which converter
            // handles a graphic that matches more than one type.
            if (graphic is CogCircle) return CreateSvgFromCircle((CogCircle)graphic);
            if (graphic is CogCircularAnnulusSection) return CreateSvgFromCircularAnnulusSection((CogCircularAnnulusSection)graphic);
            if (graphic is CogCircularArc) return CreateSvgFromCircularArc((CogCircularArc)graphic);
            if (graphic is CogCoordinateAxes) return CreateSvgFromCoordinateAxes((CogCoordinateAxes)graphic);
            if (graphic is CogEllipse) return CreateSvgFromEllipse((CogEllipse)graphic);
            if (graphic is CogEllipticalAnnulusSection) return CreateSvgFromEllipticalAnnulusSection((CogEllipticalAnnulusSection)graphic);
            if (graphic is CogEllipticalArc) return CreateSvgFromEllipticalArc((CogEllipticalArc)graphic);
            if (graphic is CogGeneralContour) return CreateSvgFromGeneralContour((CogGeneralContour)graphic);
            if (graphic is CogGraphicLabel) return CreateSvgFromLabel((CogGraphicLabel)graphic);
            if (graphic is CogLine) return CreateSvgFromLine((CogLine)graphic);
            if (graphic is CogLineSegment) return CreateSvgFromLineSegment((CogLineSegment)graphic);
            if (graphic is CogMaskGraphic) return CreateSvgFromMaskGraphic((CogMaskGraphic)graphic);
            if (graphic is CogPointMarker) return CreateSvgFromPointMarker((CogPointMarker)graphic);
            if (graphic is CogPolygon) return CreateSvgFromPolygon((CogPolygon)graphic);
            if (graphic is CogRectangle) return CreateSvgFromRectangle((CogRectangle)graphic);
            if (graphic is CogRectangleAffine) return CreateSvgFromRectangleAffine((CogRectangleAffine)graphic);
            // Any graphic type not listed, and a null graphic (for which every "is" test is
            // false), produces an empty fragment rather than an exception.
            return string.Empty;
        }

        /// <summary>
        /// The culture for the SVG save routines.
        /// </summary>
        private static readonly IFormatProvider CultureInvariant = CultureInfo.InvariantCulture;

        #region Create svg from graphic

        private static string CreateSvgFromCircle(CogCircle circle)
        {
            // The circle is written as an SVG circle element from its center and radius, with the
            // shared stroke style and no fill.
            return CreateSvgCircle(CreateSvgStyle(circle.LineWidthInScreenPixels, circle.Color), circle.CenterX, circle.CenterY, circle.Radius);
        }

        private static string CreateSvgFromCircularAnnulusSection(CogCircularAnnulusSection circularAnnulusSection)
        {
            // Index 0 is used as the outer arc and index 1 as the inner arc, and their paths use
            // their own color and width. Both arcs are created with CogCopyShapeConstants.All.
            CogCircularArc outerArcTemporaryShape = (CogCircularArc)circularAnnulusSection.CreateCircularArc(0, CogCopyShapeConstants.All);
            CogCircularArc innerArcTemporaryShape = (CogCircularArc)circularAnnulusSection.CreateCircularArc(1, CogCopyShapeConstants.All);

            // This segment joins the start points of the two arcs, closing one radial side of the
            // section outline.
            CogLineSegment leftLine = new CogLineSegment()
            {
                StartX = outerArcTemporaryShape.StartX,
                StartY = outerArcTemporaryShape.StartY,
                EndX = innerArcTemporaryShape.StartX,
                EndY = innerArcTemporaryShape.StartY,
                Color = circularAnnulusSection.Color,
                LineWidthInScreenPixels = circularAnnulusSection.LineWidthInScreenPixels
            };

            // This segment joins the end points of the two arcs, closing the other radial side, so
            // the four pieces form the section's full outline.
            CogLineSegment rightLine = new CogLineSegment()
            {
                StartX = outerArcTemporaryShape.EndX,
                StartY = outerArcTemporaryShape.EndY,
                EndX = innerArcTemporaryShape.EndX,
                EndY = innerArcTemporaryShape.EndY,
                Color = circularAnnulusSection.Color,
                LineWidthInScreenPixels = circularAnnulusSection.LineWidthInScreenPixels
            };

            StringBuilder sb = new StringBuilder();
            // The fragments are appended in a fixed order (outer arc, inner arc, then the two
            // closing segments), each carrying its own style.
            sb.Append(CreateSvgFromCircularArc(outerArcTemporaryShape));
            sb.Append(CreateSvgFromCircularArc(innerArcTemporaryShape));
            sb.Append(CreateSvgFromLineSegment(leftLine));
            sb.Append(CreateSvgFromLineSegment(rightLine));
            return sb.ToString();
        }

        private static string CreateSvgFromEllipticalAnnulusSection(CogEllipticalAnnulusSection ellipticalAnnulusSection)
        {
            // Same construction as the circular annulus section: index 0 becomes the outer arc and
            // index 1 the inner arc, and the four outline pieces are written separately.
            CogEllipticalArc outerArcTemporaryShape = (CogEllipticalArc)ellipticalAnnulusSection.CreateEllipticalArc(0, CogCopyShapeConstants.All);
            CogEllipticalArc innerArcTemporaryShape = (CogEllipticalArc)ellipticalAnnulusSection.CreateEllipticalArc(1, CogCopyShapeConstants.All);

            // Joins the arc start points; the segment takes the section's color and width
            // explicitly.
            CogLineSegment leftLine = new CogLineSegment()
            {
                StartX = outerArcTemporaryShape.StartX,
                StartY = outerArcTemporaryShape.StartY,
                EndX = innerArcTemporaryShape.StartX,
                EndY = innerArcTemporaryShape.StartY,
                Color = ellipticalAnnulusSection.Color,
                LineWidthInScreenPixels = ellipticalAnnulusSection.LineWidthInScreenPixels
            };

            // Joins the arc end points to close the outline on the other side.
            CogLineSegment rightLine = new CogLineSegment()
            {
                StartX = outerArcTemporaryShape.EndX,
                StartY = outerArcTemporaryShape.EndY,
                EndX = innerArcTemporaryShape.EndX,
                EndY = innerArcTemporaryShape.EndY,
                Color = ellipticalAnnulusSection.Color,
                LineWidthInScreenPixels = ellipticalAnnulusSection.LineWidthInScreenPixels
            };

            StringBuilder sb = new StringBuilder();
            sb.Append(CreateSvgFromEllipticalArc(outerArcTemporaryShape));
            sb.Append(CreateSvgFromEllipticalArc(innerArcTemporaryShape));
            sb.Append(CreateSvgFromLineSegment(leftLine));
            sb.Append(CreateSvgFromLineSegment(rightLine));
            return sb.ToString();
        }

        private static string CreateSvgFromCircularArc(CogCircularArc circularArc)
        {
            // A circular arc becomes an elliptical SVG arc path with equal radii, starting and
            // ending at the arc's own end points.
            return CreateSvgArc(CreateSvgStyle(circularArc.LineWidthInScreenPixels, circularArc.Color), circularArc.Radius, circularArc.StartX, circularArc.StartY, circularArc.EndX, circularArc.EndY, circularArc.AngleStart, circularArc.AngleSpan);
        }

        private static string CreateSvgFromCoordinateAxes(CogCoordinateAxes axes)
        {
            string axesStyle = CreateSvgStyle(axes.LineWidthInScreenPixels, axes.Color);

            CogGraphicLabel xLabel, yLabel;

            // Rotation, skew and aspect of the axes are combined in a linear transform without
            // translation, so mapping an axis length gives the axis direction vector relative to
            // the origin.
            CogTransform2DLinear zoomTransform = new CogTransform2DLinear();
            zoomTransform.Rotation = axes.Rotation;
            zoomTransform.Skew = axes.Skew;
            zoomTransform.Aspect = axes.Aspect;

            double X, Y, endX, endY;
            // For example, with rotation 0 and aspect 1, an X length of 50 maps to (50, 0) and the
            // X axis runs from the origin to OriginX + 50.
            zoomTransform.MapPoint(axes.DisplayedXAxisLength, 0, out X, out Y);
            zoomTransform.MapPoint(0, axes.DisplayedYAxisLength, out endX, out endY);

            // Each axis is written as a straight path from the origin to its mapped tip.
            string svg = CreateSvgLine(axesStyle, axes.OriginX, axes.OriginY, axes.OriginX + X, axes.OriginY + Y);
            string result = CreateSvgLine(axesStyle, axes.OriginX, axes.OriginY, axes.OriginX + endX, axes.OriginY + endY);

            // The X label is moved to the tip of the X axis and given the axes' rotation; these
            // values are assigned on the object the XAxisLabel property returns.
            xLabel = axes.XAxisLabel;
            xLabel.X = axes.OriginX + X;
            xLabel.Y = axes.OriginY + Y;
            xLabel.Rotation = axes.Rotation;

            // The Y label is placed at the tip of the Y axis in the same way.
            yLabel = axes.YAxisLabel;
            yLabel.X = axes.OriginX + endX;
            yLabel.Y = axes.OriginY + endY;
            yLabel.Rotation = axes.Rotation;

            StringBuilder sb = new StringBuilder();
            // Labels come first in the output, followed by the X axis path and then the Y axis
            // path.
            sb.Append(CreateSvgFromLabel(xLabel)).Append(CreateSvgFromLabel(yLabel)).Append(svg);
            sb.Append(result);
            return sb.ToString();
        }

        private static string CreateSvgFromEllipse(CogEllipse ellipse)
        {
            // The ellipse is drawn axis-aligned around its center and then rotated about that
            // center by the transform, with the rotation converted from radians to degrees.
            var style = CreateSvgStyle(ellipse.LineWidthInScreenPixels, ellipse.Color);
            var transform = CreateSvgTransform(ellipse.Rotation, ellipse.CenterX, ellipse.CenterY, 0, 0, 0, 0);
            return CreateSvgEllipse(style, transform, ellipse.CenterX, ellipse.CenterY, ellipse.RadiusX, ellipse.RadiusY);
        }

        private static string CreateSvgFromEllipticalArc(CogEllipticalArc ellipticalArc)
        {
            // Passes both radii, so the SVG arc follows the ellipse with no x-axis rotation.
            return CreateSvgArc(CreateSvgStyle(ellipticalArc.LineWidthInScreenPixels, ellipticalArc.Color), ellipticalArc.RadiusX, ellipticalArc.RadiusY, ellipticalArc.StartX, ellipticalArc.StartY, ellipticalArc.EndX, ellipticalArc.EndY, ellipticalArc.AngleStart, ellipticalArc.AngleSpan);
        }
        private static string CreateSvgFromGeneralContour(CogGeneralContour generalContour)
        {
            StringBuilder sb = new StringBuilder();

            // Iteration starts at segment 0; the line and arc sub-iterators are fetched once and
            // read whichever segment the main iterator is on at the time.
            CogGeneralContourSegmentIterator seg = generalContour.CreateSegmentIterator(0);
            ICogGeneralContourLineSegmentIterator lineIterator = seg.OwnedLineSegmentIterator;
            ICogGeneralContourEllipticalArcSegmentIterator arcIterator = seg.OwnedEllipticalArcSegmentIterator;
            while(!seg.IsEnd)
            {
                // Segment types other than line segments and elliptical arcs add nothing to the
                // output.
                switch(seg.SegmentType)
                {
                    case CogGeneralContourSegmentTypeConstants.LineSegment:
                        {
                            CogLineSegment ls = lineIterator.CreateLineSegment();
                            sb.Append(CreateSvgFromLineSegment(ls));
                        }
                        break;
                    case CogGeneralContourSegmentTypeConstants.EllipticalArc:
                        {
                            CogEllipticalArc ls = arcIterator.CreateEllipticalArc();
                            sb.Append(CreateSvgFromEllipticalArc(ls));
                        }
                        break;
                }
                // Advancing sits outside the switch so the loop moves on for every segment type;
                // otherwise a skipped type would loop forever.
                seg.MoveToNext();
            }

            return sb.ToString();
        }

        private static string CreateSvgFromLabel(CogGraphicLabel graphicLabel)
        {
            string style = CreateSvgStyle(graphicLabel.LineWidthInScreenPixels, graphicLabel.Color);

            // The polar offset is turned into an x/y shift using radians, e.g. Offset 10 at
            // OffsetAngle π/2 gives a shift of about (0, 10).
            double X = graphicLabel.Offset * Math.Cos(graphicLabel.OffsetAngle);
            double Y = graphicLabel.Offset * Math.Sin(graphicLabel.OffsetAngle);
            // The text is rotated about its anchor point and then translated by the offset shift.
            string transform = CreateSvgTransform(graphicLabel.Rotation, graphicLabel.X, graphicLabel.Y, 0, 0, X, Y);
            return CreateSvgText(style, transform, graphicLabel.X, graphicLabel.Y, graphicLabel.Text, graphicLabel.Font, graphicLabel.Offset);
        }

        private static string CreateSvgFromLine(CogLine line)
        {
            string style = CreateSvgStyle(line.LineWidthInScreenPixels, line.Color);
            // The unbounded line is drawn from its anchor point along the x direction and then
            // rotated about that point by the line's rotation.
            string transform = CreateSvgTransform(line.Rotation, line.X, line.Y, 0, 0, 0, 0);
            return CreateSvgLine(style, transform, line.X, line.Y);
        }

        private static string CreateSvgFromLineSegment(CogLineSegment lineSegment)
        {
            string style = CreateSvgStyle(lineSegment.LineWidthInScreenPixels, lineSegment.Color);

            // A segment becomes a straight path from its start point to its end point.
            return CreateSvgLine(style, lineSegment.StartX, lineSegment.StartY, lineSegment.EndX, lineSegment.EndY);
        }

        private static string CreateSvgFromMaskGraphic(CogMaskGraphic maskGraphic)
        {
            // Mask graphics throw NotSupportedException instead of returning an empty fragment, so
            // callers passing such graphics must expect the exception.
            throw new NotSupportedException("CreateSvgFromGraphic does not support " + typeof(CogMaskGraphic).Name + " graphics.");
        }

        private static string CreateSvgFromPointMarker(CogPointMarker pointMarker)
        {
            var style = CreateSvgStyle(pointMarker.LineWidthInScreenPixels, pointMarker.Color);
            // The marker transform has no rotation and no shift, so the transform string keeps the
            // rotate/skew/translate form but changes nothing.
            var transform = CreateSvgTransform(0, pointMarker.X, pointMarker.Y, 0, 0, 0, 0);
            return CreateSvgUse(style, transform, pointMarker.X, pointMarker.Y, pointMarker.Rotation, pointMarker.SizeInScreenPixels);
        }

        private static string CreateSvgFromPolygon(CogPolygon polygon)
        {
            // Vertices are copied in index order; a polygon with no vertices yields an empty
            // points attribute.
            System.Windows.Point[] points = new System.Windows.Point[polygon.NumVertices];
            for (int i = 0; i < polygon.NumVertices; i++)
            {
                polygon.GetVertex(i, out var x, out var y);
                points[i] = new System.Windows.Point(x, y);
            }
            return CreateSvgPolygon(CreateSvgStyle(polygon.LineWidthInScreenPixels, polygon.Color), points);
        }

        private static string CreateSvgFromRectangle(CogRectangle graphic)
        {
            string style = CreateSvgStyle(graphic.LineWidthInScreenPixels, graphic.Color);
            // The rectangle is written without any transform, so its transform attribute is empty.
            string transform = string.Empty;
            return CreateSvgRect(style, transform, graphic.X, graphic.Y, graphic.Width, graphic.Height);
        }

        private static string CreateSvgFromRectangleAffine(CogRectangleAffine rectangleAffine)
        {
            // The four corners are passed in the order origin, X corner, opposite corner, Y
            // corner, which walks around the rectangle's perimeter so the polygon does not cross
            // itself.
            return CreateSvgPolygon(CreateSvgStyle(rectangleAffine.LineWidthInScreenPixels, rectangleAffine.Color), new System.Windows.Point(rectangleAffine.CornerOriginX, rectangleAffine.CornerOriginY), new System.Windows.Point(rectangleAffine.CornerXX, rectangleAffine.CornerXY), new System.Windows.Point(rectangleAffine.CornerOppositeX, rectangleAffine.CornerOppositeY), new System.Windows.Point(rectangleAffine.CornerYX, rectangleAffine.CornerYY));
        }

        #endregion

        #region Svg conversion

        /// <summary>
        /// The sweep flag follows the sign of the span and the large-arc flag follows its size,
        /// with no x-axis rotation. Start and end points come from the shape itself, so the path
        /// begins and ends exactly where the graphic does.
        /// </summary>
        private static string CreateSvgArc(string style, double radiusX, double radiusY, double startX, double startY, double endX, double endY, double angleStart, double angleSpan)
        {
            // For example, a span of 1.5π radians is 270 degrees, giving large-arc 1 and sweep 1;
            // a span of -π/2 gives -90 degrees, so both flags are 0.
            double startDegree = RadiansToDegrees(angleStart);
            double spanDegree = RadiansToDegrees(angleSpan);
            int largeArcFlag = Math.Abs(spanDegree) > 180 ? 1 : 0;
            int sweepFlag = spanDegree >= 0 ? 1 : 0;

            return string.Format(CultureInvariant, "<path d=\"M{0},{1} A{2},{3} {4} {5} {6} {7},{8}\" style=\"{9}\"/>",
                new object[] { startX, startY, radiusX, radiusY, 0, largeArcFlag, sweepFlag, endX, endY, style });
        }

        private static string CreateSvgArc(string style, double radius, double startX, double startY, double endX, double endY, double angleStart, double angleSpan)
        {
            // A circular arc is an elliptical arc with both radii equal to the radius.
            return CreateSvgArc(style, radius, radius, startX, startY, endX, endY, angleStart, angleSpan);
        }

        private static string CreateSvgCircle(string style, double cx, double cy, double r)
        {
            return string.Format(CultureInvariant, "<circle cx=\"{0}\" cy=\"{1}\" r=\"{2}\" style=\"{3}\"/>",
                new object[] { cx, cy, r, style });
        }
        private static string CreateSvgEllipse(string style, string transform, double cx, double cy, double rx, double ry)
        {
            // The transform is applied after the ellipse geometry, so rotation uses whatever pivot
            // the transform string names.
            return string.Format(CultureInvariant, "<ellipse cx=\"{0}\" cy=\"{1}\" rx=\"{2}\" ry=\"{3}\" style=\"{4}\" transform=\"{5}\"/>",
                new object[] { cx, cy, rx, ry, style, transform });
        }

        private static string CreateSvgLine(string style, double x1, double y1, double x2, double y2)
        {
            // A straight line is written as a path with a move and a single line command.
            return string.Format(CultureInvariant, "<path d=\"M{0},{1} L{2},{3}\" style=\"{4}\"/>",
                new object[] { x1, y1, x2, y2, style });
        }

        private static string CreateSvgLine(string style, string transform, double x, double y)
        {
            // The end point shares the start's y value (placeholder {1} is used for both), so the
            // line is horizontal before the transform rotates it; the end x lies a fixed distance
            // of 2147483 beyond x.
            return string.Format(CultureInvariant, "<line x1 = \"{0}\" y1 = \"{1}\" x2 = \"{2}\" y2 = \"{1}\" style=\"{4}\" transform=\"{3}\"/>",
                new object[] { x, y, x + 2147483, transform, style });
        }

        private static string CreateSvgPolygon(string style, params System.Windows.Point[] points)
        {
            StringBuilder pointString = new StringBuilder();
            // The counter is advanced inside the condition so a space goes between points but not
            // after the last one, e.g. (1,2),(3,4) becomes "1,2 3,4".
            for (int i = 0; i < points.Length;)
            {
                pointString.Append(points[i].X.ToString(CultureInvariant) + "," + points[i].Y.ToString(CultureInvariant));
                if (++i < points.Length)
                    pointString.Append(" ");
            }
            return string.Format(CultureInvariant, "<polygon points=\"{0}\" style=\"{1}\"/>",
                new object[] { pointString, style });
        }

        private static string CreateSvgRect(string style, string transform, double x, double y, double width, double height)
        {
            return string.Format(CultureInvariant, "<rect x=\"{0}\" y=\"{1}\" width=\"{2}\" height=\"{3}\" style=\"{4}\" transform=\"{5}\"/>",
                new object[] { x, y, width, height, style, transform });
        }

        /// <summary>
        /// The style string ends in a semicolon, so the font properties follow it directly;
        /// font.Style is written as its enum name after the size.
        /// </summary>
        private static string CreateSvgText(string style, string transform, double x, double y, string text, Font font, double offset)
        {
            // The text is escaped for markup, and the font size uses the invariant culture so that
            // "12.5" keeps its dot.
            return string.Format(CultureInvariant, "<text x=\"{0}\" y=\"{1}\" transform=\"{2}\" style=\"{3}font-family:{4};font-size:{5};{6};\">{7}</text>",
                new object[] { x, y, transform, style, font.FontFamily.Name, font.Size.ToString(CultureInvariant), font.Style, System.Security.SecurityElement.Escape(text) });
        }

        private static string CreateSvgUse(string style, string transform, double x, double y, double rotationAngle, int size)
        {
            // For a size of 10 the final translate is (-5,-5), shifting the referenced symbol by
            // half its size; the division is integer, so a size of 7 gives -3.
            return string.Format(CultureInvariant, "<use x=\"{0}\" y=\"{1}\" style=\"{4}\" xlink:href=\"#c\" transform=\"{3} translate({5},{5})\"/>",
                new object[] { x, y, size / 2, transform, style, -size / 2 });
        }

        #endregion

        #region Utility

        private static string CreateSvgColor(Cognex.VisionPro.CogColorConstants color)
        {
            // Every other color uses its enum name lower-cased, e.g. Red becomes "red".
            if (color == CogColorConstants.Green) return "lime";
            return color.ToString().ToLower(CultureInfo.InvariantCulture);
        }

        private static string CreateSvgStyle(int size, Cognex.VisionPro.CogColorConstants color, Cognex.VisionPro.CogColorConstants fillColor = CogColorConstants.None)
        {
            // Green maps to "lime", the SVG name of full green. The default fill of None
            // becomes "none" through the lower-cased enum name.
            string lineStroke = CreateSvgColor(color), lineFill = CreateSvgColor(fillColor);
            // For example, width 2 and Red give "fill:none;stroke:red;stroke-width:2;".
            return string.Format(CultureInvariant, "fill:{0};stroke:{1};stroke-width:{2};", lineFill, lineStroke, size);
        }

        private static double RadiansToDegrees(double angle)
        {
            // Divides by the size of one degree in radians, e.g. π/2 becomes 90.
            return angle / (Math.PI / 180);
        }
        private static string CreateSvgTransform(double rotation, double horizontal = 0, double vertical = 0, double skew = 0, double aspect = 0, double offsetX = 0, double offsetY = 0)
        {
            // The output takes the form rotate(angle cx cy) skewX(...) skewY(...)
            // translate(dx,dy). Every caller here passes 0 for skew and aspect, so both skew terms
            // are 0 degrees and only the rotation and translation have an effect.
            double rotationDegree = RadiansToDegrees(rotation);
            // The skew angle is negated when turned into degrees, so the SVG skew leans the
            // opposite way to the sign of the input.
            double skewDegree = -RadiansToDegrees(skew);
            double aspectDegree = RadiansToDegrees(aspect);
            return string.Format(CultureInvariant, "rotate({0} {1} {2}) skewX({3}) skewY({4}) translate({5},{6})",
                new object[] { rotationDegree, horizontal, vertical, skewDegree, aspectDegree, offsetX, offsetY });
        }
        #endregion
    }
}
