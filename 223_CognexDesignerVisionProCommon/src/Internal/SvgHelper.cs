/*
 * Turns VisionPro graphics into SVG element markup strings. A public dispatcher picks a converter
 * from the graphic's runtime type. Each converter reads geometry, line width and color from the
 * graphic and passes plain numbers to low-level helpers that each format one element, writing
 * numbers with the invariant culture. Compound shapes such as annulus sections, coordinate axes
 * and general contours are split into arcs, segments and labels, and their markup is joined into
 * one string. Every style attribute comes from one helper that maps color values to SVG color
 * names, and VisionPro angles are converted from radians to degrees before they are written.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;

using Cognex.VisionPro;

using Font = System.Drawing.Font;

namespace Cognex.Designer.VisionPro.Common.Internal
{
  /// <summary>
  /// Declared abstract and given only static members, so it is used without creating an instance
  /// and holds no fields.
  /// </summary>
  internal abstract class SvgHelper
  {
    /// <summary>
    /// Cases are tested from top to bottom, so a graphic matching several type patterns uses the
    /// first one. A null graphic or an unlisted type matches no pattern and yields an empty string,
    /// while a mask graphic throws instead.
    /// </summary>
    public static string CreateSvgFromGraphic(ICogGraphic graphic)
    {
      switch (graphic)
      {
        case CogCircle circle:
          return CreateSvgFromGraphicCircle(circle);
        case CogCircularAnnulusSection circularAnnulusSection:
          return CreateSvgFromGraphicCircularAnnulusSection(circularAnnulusSection);
        case CogCircularArc circularArc:
          return CreateSvgFromGraphicCircularArc(circularArc);
        case CogCoordinateAxes coordinateAxes:
          return CreateSvgFromGraphicCoordinateAxes(coordinateAxes);
        case CogEllipse ellipse:
          return CreateSvgFromGraphicEllipse(ellipse);
        case CogEllipticalAnnulusSection ellipticalAnnulusSection:
          return CreateSvgFromGraphicEllipticalAnnulusSection(ellipticalAnnulusSection);
        case CogEllipticalArc ellipticalArc:
          return CreateSvgFromGraphicEllipticalArc(ellipticalArc);
        case CogGeneralContour generalContour:
          return CreateSvgFromGraphicGeneralContour(generalContour);
        case CogGraphicLabel graphicLabel:
          return CreateSvgFromGraphicGraphicLabel(graphicLabel);
        case CogLine line:
          return CreateSvgFromGraphicLine(line);
        case CogLineSegment lineSegment:
          return CreateSvgFromGraphicLineSegment(lineSegment);
        case CogMaskGraphic maskGraphic:
          return CreateSvgFromGraphicMask(maskGraphic);
        case CogPointMarker pointMarker:
          return CreateSvgFromGraphicPointMarker(pointMarker);
        case CogPolygon polygon:
          return CreateSvgFromGraphicPolygon(polygon);
        case CogRectangle rectangle:
          return CreateSvgFromGraphicRectangle(rectangle);
        case CogRectangleAffine rectangleAffine:
          return CreateSvgFromGraphicRectangleAffine(rectangleAffine);
        default:
          return string.Empty;
      }
    }

    /// <summary>
    /// The style attribute string is inserted verbatim after the geometry attributes.
    /// </summary>
    private static string CreateSvgFromGraphicCircle(string item, double cx, double cy, double r)
      => string.Format(NumberFormatInfo.InvariantInfo, @"<circle cx=""{0}"" cy=""{1}"" r=""{2}"" {3} />", cx, cy, r, item);

    private static string CreateSvgFromGraphicCircle(CogCircle a)
    {
      return CreateSvgFromGraphicCircle(
        CreateSvgFromGraphicStyle(a.LineWidthInScreenPixels, a.Color),
        a.CenterX,
        a.CenterY,
        a.Radius
      );
    }

    /// <summary>
    /// Builds two arcs from the section, with arguments 0 and 1, and emits both. It then closes the
    /// outline with two segments in the section's color and width: one joins the arcs' start points
    /// and the other joins their end points.
    /// </summary>
    private static string CreateSvgFromGraphicCircularAnnulusSection(CogCircularAnnulusSection a)
    {
      // The explicit casts throw InvalidCastException if the returned object is not a
      // CogCircularArc.
      var arcMin = (CogCircularArc) a.CreateCircularArc(0);
      var arcMax = (CogCircularArc) a.CreateCircularArc(1);
      var sba = new StringBuilder();
      sba.Append(CreateSvgFromGraphicCircularArc(arcMin));
      sba.Append(CreateSvgFromGraphicCircularArc(arcMax));
      var lmin = new CogLineSegment
      {
        StartX = arcMin.EndX,
        StartY = arcMin.EndY,
        EndX = arcMax.EndX,
        EndY = arcMax.EndY,
        Color = a.Color,
        LineWidthInScreenPixels = a.LineWidthInScreenPixels
      };
      var lmax = new CogLineSegment
      {
        StartX = arcMin.StartX,
        StartY = arcMin.StartY,
        EndX = arcMax.StartX,
        EndY = arcMax.StartY,
        Color = a.Color,
        LineWidthInScreenPixels = a.LineWidthInScreenPixels
      };
      sba.Append(CreateSvgFromGraphicLineSegment(lmax));
      sba.Append(CreateSvgFromGraphicLineSegment(lmin));

      return sba.ToString();
    }

    private static string CreateSvgFromGraphicCircularArc(CogCircularArc a)
    {
      return CreateSvgFromGraphicArc(
        CreateSvgFromGraphicStyle(a.LineWidthInScreenPixels, a.Color),
        a.Radius,
        a.StartX,
        a.StartY,
        a.EndX,
        a.EndY,
        a.AngleStart,
        a.AngleSpan
      );
    }

    /// <summary>
    /// The linear transform has no translation, so each axis tip is mapped relative to the origin
    /// and the origin is added afterwards. For example, a mapped tip of (30, 40) with origin (100,
    /// 200) gives a line from (100, 200) to (130, 240).
    /// </summary>
    private static string CreateSvgFromGraphicCoordinateAxes(CogCoordinateAxes a)
    {
      var item = CreateSvgFromGraphicStyle(a.LineWidthInScreenPixels, a.Color);
      var t = new CogTransform2DLinear
      {
        Aspect = a.Aspect,
        Rotation = a.Rotation,
        Skew = a.Skew
      };

      t.MapPoint(a.DisplayedXAxisLength, 0, out var rx1, out var ry1);
      t.MapPoint(0, a.DisplayedXAxisLength, out var rx2, out var ry2);
      var sx = CreateSvgFromGraphicLine(item, a.OriginX, a.OriginY, a.OriginX + rx1, a.OriginY + ry1);
      var sy = CreateSvgFromGraphicLine(item, a.OriginX, a.OriginY, a.OriginX + rx2, a.OriginY + ry2);

      // Each label is placed at its axis tip and given the axes' rotation before it is rendered.
      // The label markup is emitted before the two axis lines.
      var xLabel = a.XAxisLabel;
      xLabel.X = a.OriginX + rx1;
      xLabel.Y = a.OriginY + ry1;
      xLabel.Rotation = a.Rotation;
      var yLabel = a.YAxisLabel;
      yLabel.X = a.OriginX + rx2;
      yLabel.Y = a.OriginY + ry2;
      yLabel.Rotation = a.Rotation;

      var sba = new StringBuilder();
      sba.Append(CreateSvgFromGraphicGraphicLabel(xLabel));
      sba.Append(CreateSvgFromGraphicGraphicLabel(yLabel));
      sba.Append(sx);
      sba.Append(sy);

      return sba.ToString();
    }

    private static string CreateSvgFromGraphicEllipse(CogEllipse a)
    {
      var item = CreateSvgFromGraphicStyle(a.LineWidthInScreenPixels, a.Color);
      // Only the rotation and the center go into the transform. The mirror, scale and offset terms
      // are zero.
      var transform = CreateSvgFromGraphicTransform(a.Rotation, a.CenterX, a.CenterY, 0, 0, 0, 0);
      return CreateSvgFromGraphicEllipse(item, transform, a.CenterX, a.CenterY, a.RadiusX, a.RadiusY);
    }

    /// <summary>
    /// Uses the same decomposition as the circular annulus section. The elliptical arcs are emitted
    /// first, then the segment joining the start points and the segment joining the end points.
    /// </summary>
    private static string CreateSvgFromGraphicEllipticalAnnulusSection(CogEllipticalAnnulusSection a)
    {
      var arcMin = (CogEllipticalArc) a.CreateEllipticalArc(0);
      var arcMax = (CogEllipticalArc) a.CreateEllipticalArc(1);
      var lmin = new CogLineSegment
      {
        StartX = arcMin.EndX,
        StartY = arcMin.EndY,
        EndX = arcMax.EndX,
        EndY = arcMax.EndY,
        Color = a.Color,
        LineWidthInScreenPixels = a.LineWidthInScreenPixels
      };
      var lmax = new CogLineSegment
      {
        StartX = arcMin.StartX,
        StartY = arcMin.StartY,
        EndX = arcMax.StartX,
        EndY = arcMax.StartY,
        Color = a.Color,
        LineWidthInScreenPixels = a.LineWidthInScreenPixels
      };
      var sba = new StringBuilder();
      sba.Append(CreateSvgFromGraphicEllipticalArc(arcMin));
      sba.Append(CreateSvgFromGraphicEllipticalArc(arcMax));
      sba.Append(CreateSvgFromGraphicLineSegment(lmax));
      sba.Append(CreateSvgFromGraphicLineSegment(lmin));

      return sba.ToString();
    }

    private static string CreateSvgFromGraphicEllipticalArc(CogEllipticalArc a)
    {
      return CreateSvgFromGraphicEllipticalArc(
        CreateSvgFromGraphicStyle(a.LineWidthInScreenPixels, a.Color),
        a.RadiusX,
        a.RadiusY,
        a.StartX,
        a.StartY,
        a.EndX,
        a.EndY,
        a.AngleStart,
        a.AngleSpan
      );
    }

    /// <summary>
    /// Walks the contour's segments starting at index 0 and appends one element per line or
    /// elliptical-arc segment. Any other segment type adds nothing, but the loop still advances
    /// past it. An empty contour gives an empty string.
    /// </summary>
    private static string CreateSvgFromGraphicGeneralContour(CogGeneralContour a)
    {
      var sba = new StringBuilder();
      var iterator = a.CreateSegmentIterator(0);
      // The owned sub-iterators are fetched once, before the loop, and are read on each pass
      // according to the current segment type.
      var line = iterator.OwnedLineSegmentIterator;
      var ellipticalArc = iterator.OwnedEllipticalArcSegmentIterator;

      while (!iterator.IsEnd)
      {
        switch (iterator.SegmentType)
        {
          case CogGeneralContourSegmentTypeConstants.Line:
            sba.Append(CreateSvgFromGraphicLineSegment(line.CreateLineSegment()));
            break;
          case CogGeneralContourSegmentTypeConstants.EllipticalArc:
            sba.Append(CreateSvgFromGraphicEllipticalArc(ellipticalArc.CreateEllipticalArc()));
            break;
        }

        iterator.MoveToNext();
      }

      return sba.ToString();
    }

    private static string CreateSvgFromGraphicGraphicLabel(CogGraphicLabel a)
    {
      var item = CreateSvgFromGraphicStyle(a.LineWidthInScreenPixels, a.Color);
      // Converts the polar offset to x/y. OffsetAngle is in radians because Math.Cos and Math.Sin
      // take radians. Offset 10 at angle 0 gives dx 10, dy 0, and at angle π/2 it gives dx ≈ 0, dy
      // 10.
      var dx = a.Offset * Math.Cos(a.OffsetAngle);
      var dy = a.Offset * Math.Sin(a.OffsetAngle);
      var transform = CreateSvgFromGraphicTransform(a.Rotation, a.X, a.Y, 0, 0, dx, dy);
      return CreateSvgFromGraphicText(item, transform, a.X, a.Y, a.Text, a.Font, a.Offset);
    }

    /// <summary>
    /// Draws the unbounded line as a horizontal path from (X, Y) to a fixed large x coordinate, and
    /// lets the transform turn it by the line's rotation.
    /// </summary>
    private static string CreateSvgFromGraphicLine(CogLine a)
    {
      var item = CreateSvgFromGraphicStyle(a.LineWidthInScreenPixels, a.Color);
      var transform = CreateSvgFromGraphicTransform(a.Rotation, a.X, a.Y, 0, 0, 0, 0);
      return CreateSvgFromGraphicLine(item, transform, a.X, a.Y);
    }

    private static string CreateSvgFromGraphicLineSegment(CogLineSegment a)
    {
      return CreateSvgFromGraphicLine(
        CreateSvgFromGraphicStyle(a.LineWidthInScreenPixels, a.Color),
        a.StartX,
        a.StartY,
        a.EndX,
        a.EndY
      );
    }

    /// <summary>
    /// Every mask graphic reaches this method through the dispatcher, so converting one raises
    /// NotSupportedException instead of returning markup.
    /// </summary>
    private static string CreateSvgFromGraphicMask(CogMaskGraphic a)
    {
      throw new NotSupportedException(
        typeof(CogMaskGraphic).Name + " " +
        "Not supported in 1 beta version."
      );
    }

    private static string CreateSvgFromGraphicPointMarker(CogPointMarker a)
    {
      var item = CreateSvgFromGraphicStyle(a.LineWidthInScreenPixels, a.Color);
      // The transform gets rotation 0 and only the marker's center.
      var transform = CreateSvgFromGraphicTransform(0, a.X, a.Y, 0, 0, 0, 0);
      return CreateSvgFromGraphicPointerMarkerCross(item, transform, a.X, a.Y, a.Rotation, a.SizeInScreenPixels);
    }

    /// <summary>
    /// Copies the vertices into WPF points in index order. A polygon with no vertices gives an
    /// empty points attribute.
    /// </summary>
    private static string CreateSvgFromGraphicPolygon(CogPolygon a)
    {
      var points = new Point[a.NumVertices];
      for (var i = 0; i < a.NumVertices; i++)
      {
        a.GetVertex(i, out var x, out var y);
        points[i] = new Point(x, y);
      }

      return CreateSvgFromGraphicPolygon(
        CreateSvgFromGraphicStyle(a.LineWidthInScreenPixels, a.Color),
        points
      );
    }

    private static string CreateSvgFromGraphicRectangle(CogRectangle a)
    {
      var item = CreateSvgFromGraphicStyle(a.LineWidthInScreenPixels, a.Color);
      // No transform is applied, so the rect is placed from X, Y, Width and Height alone.
      var transform = string.Empty;
      return CreateSvgFromGraphicRectangle(item, transform, a.X, a.Y, a.Width, a.Height);
    }

    private static string CreateSvgFromGraphicRectangleAffine(CogRectangleAffine a)
    {
      var item = CreateSvgFromGraphicStyle(a.LineWidthInScreenPixels, a.Color);
      // Lists the corners in the order origin, X corner, opposite corner, Y corner. The opposite
      // corner sits between its two neighbours, so the outline traces the perimeter.
      var points = new[]
      {
        new Point(a.CornerOriginX, a.CornerOriginY),
        new Point(a.CornerXX, a.CornerXY),
        new Point(a.CornerOppositeX, a.CornerOppositeY),
        new Point(a.CornerYX, a.CornerYY)
      };

      return CreateSvgFromGraphicPolygon(item, points);
    }

    /// <summary>
    /// The format swaps the argument order: slot 1 is the stroke and slot 0 is the fill. Width 2
    /// with Green and the default fill gives style="stroke:lime; fill:none; stroke-width:2;".
    /// </summary>
    private static string CreateSvgFromGraphicStyle(int strokeWidth, CogColorConstants color,
      CogColorConstants fillColor = CogColorConstants.None)
    {
      var stroke = GetColorName(color);
      var fill = GetColorName(fillColor);
      return string.Format(
        NumberFormatInfo.InvariantInfo,
        @"style=""stroke:{1}; fill:{0}; stroke-width:{2};""",
        fill,
        stroke,
        strokeWidth
      );
    }

    /// <summary>
    /// The angle, cxx and cyy are converted from radians to degrees, and cxx is also negated. The
    /// output applies translate(cx, cy), then rotate, then a translate and a scale that both use
    /// slots 3 and 4, then the (dx, dy) offset. Angle π/2 with center (10, 20) starts with
    /// translate(10, 20), rotate(90).
    /// </summary>
    private static string CreateSvgFromGraphicTransform(double angle, double cx = 0, double cy = 0, double cxx = 0,
      double cyy = 0, double dx = 0, double dy = 0)
    {
      var mirror = -Rad2Deg(cxx);
      var rotation = Rad2Deg(angle);
      var scale = Rad2Deg(cyy);

      return string.Format(
        NumberFormatInfo.InvariantInfo,
        @"transform=""translate({1}, {2}), rotate({0}), translate({3}, {4}), translate({5}, {6}), scale({3}, {4})""",
        rotation,
        cx,
        cy,
        mirror,
        scale,
        dx,
        dy
      );
    }

    private static string CreateSvgFromGraphicPolygon(string item, params Point[] points)
    {
      // Each point is written as "x,y" with invariant digits, and the points are separated by
      // spaces. For example, (1.5, 2) and (3, 4) give "1.5,2 3,4".
      var points_value = string.Join(" ",
        points.Select(p => p.X.ToString(NumberFormatInfo.InvariantInfo) + "," + p.Y.ToString(NumberFormatInfo.InvariantInfo)));
      return string.Format(@"<polygon points=""{0}"" {1}/>", points_value, item);
    }

    private static string CreateSvgFromGraphicEllipse(string item, string transform, double cx, double cy, double rx,
      double ry)
    {
      return string.Format(
        NumberFormatInfo.InvariantInfo,
        @"<ellipse cx=""{0}"" cy=""{1}"" rx=""{2}"" ry=""{3}"" {4} {5} />",
        cx,
        cy,
        rx,
        ry,
        item,
        transform
      );
    }

    private static string CreateSvgFromGraphicText(string item, string transform, double cx, double cy, string text,
      Font font, double offset)
    {
      // SecurityElement.Escape replaces the XML special characters in the label text so it cannot
      // break the element. The dominant-baseline and text-anchor settings center the text
      // vertically on y and start it at x. The font-style attribute receives the name of the
      // font's Style enum value.
      return string.Format(
        NumberFormatInfo.InvariantInfo,
        @"<text x=""{0}"" y=""{1}"" {2} {3} font-size=""{5}"" dominant-baseline=""middle"" text-anchor=""start"" font-family=""{4}"" font-style=""{6}"">{7}</text>",
        cx,
        cy,
        transform,
        item,
        font.FontFamily.Name,
        font.Size,
        font.Style,
        System.Security.SecurityElement.Escape(text)
      );
    }

    private static string CreateSvgFromGraphicLine(string item, string transform, double x, double y)
    {
      // The path starts at (x, y) and runs horizontally to a fixed large x value, so the rotated
      // line reaches well beyond a typical view.
      return string.Format(NumberFormatInfo.InvariantInfo, @"<path d=""M{0} {1} H{2}"" {3} {4}/>", x, y, 2147483,
        transform, item);
    }

    private static string CreateSvgFromGraphicLine(string item, double x1, double y1, double x2, double y2)
    {
      return string.Format(NumberFormatInfo.InvariantInfo,
        @"<line x1=""{0}"" y1=""{1}"" x2=""{2}"" y2=""{3}"" {4} />", x1, y1, x2, y2, item);
    }

    private static string CreateSvgFromGraphicPointerMarkerCross(string item, string transform, double x, double y,
      double rangle, int range)
    {
      // The sizes use integer division, so a size of 15 gives 7 for the stroke width and -7 for
      // the H and V targets.
      return string.Format(NumberFormatInfo.InvariantInfo,
        @"<path d=""M{0} {1} H{5} M{1},{0} V{5}"" {4} {3} stroke-width=""{2}px"" />", x, y, range / 2, transform, item,
        -range / 2);
    }

    private static string CreateSvgFromGraphicRectangle(string item, string transform, double x, double y, double w,
      double h)
    {
      return string.Format(NumberFormatInfo.InvariantInfo, @"<rect x=""{0}"" y=""{1}"" width=""{2}"" height=""{3}"" {4} {5} />",
        x, y, w, h, item, transform);
    }

    private static string CreateSvgFromGraphicArc(string item, double r, double sx, double sy, double ex, double ey,
      double sa, double spa)
    {
      // A circular arc is an elliptical arc with equal radii.
      return CreateSvgFromGraphicEllipticalArc(item, r, r, sx, sy, ex, ey, sa, spa);
    }

    private static string CreateSvgFromGraphicEllipticalArc(string item, double rx, double ry, double sx, double sy,
      double ex, double ey, double sa, double spa)
    {
      // https://stackoverflow.com/a/17336302

      // angleStart and angleRange are radians.
      sa = Rad2Deg(sa);
      // Both angles are converted to degrees. A span of 3π/2 becomes 270, which sets the large-arc
      // flag.
      spa = Rad2Deg(spa);
      // The sweep flag follows the sign of the span: 1 draws in the positive-angle direction,
      // which in SVG's y-down coordinates is clockwise on screen. There is no x-axis rotation.
      var largeArc = Math.Abs(spa) > 180 ? 1 : 0;
      var sweep = spa >= 0 ? 1 : 0;

      // SVG arcs are defined by their end points rather than their angles. The path moves to the
      // start point, then draws an arc with radii rx and ry, rotation 0, the two flags, and the
      // end point.
      var format =
        @"<path d=""M{0} {1} A{2} {3} {4} {5} {6} {7} {8}"" {9} fill=""none"" />";

      return string.Format(
        NumberFormatInfo.InvariantInfo,
        format,
        sx,
        sy,
        rx,
        ry,
        0,
        largeArc,
        sweep,
        ex,
        ey,
        item
      );
    }

    /// <summary>
    /// Green is written as lime, the CSS keyword for full-intensity green, because the CSS keyword
    /// green is a darker shade. None becomes none. Every other value is written as its enum name in
    /// lowercase, so Red becomes red.
    /// </summary>
    private static string GetColorName(CogColorConstants a)
    {
      switch (a)
      {
        case CogColorConstants.Green:
          return @"lime";
        case CogColorConstants.None:
          return @"none";
        default:
          return a.ToString().ToLower(CultureInfo.InvariantCulture);
      }
    }

    /// <summary>
    /// For example, π gives 180 and π/2 gives 90.
    /// </summary>
    private static double Rad2Deg(double a)
    {
      // Math.PI / 180
      return a / 0.017453292519943295;
    }
  }
}
