using System;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <summary>
    /// A section of a circular annulus (centre, Radius, AngleStart and signed AngleSpan in radians, the other edge
    /// at Radius times RadialScale) held in managed memory. It stands in for the engine's wrapper of the same name
    /// (Cognex.VisionPro.Core.5.cs), which points into the native engine that is not rebuilt; it holds what the
    /// section editors and their callers use. The state flags are the wrapper's.
    /// </summary>
    [Serializable]
    public class CogCircularAnnulusSection : CogShapeBase, ICogRegion
    {
        public const long SfCenterX = 0x1L << 33;
        public const long SfCenterY = 0x1L << 34;
        public const long SfRadius = 0x1L << 35;
        public const long SfAngleStart = 0x1L << 36;
        public const long SfAngleSpan = 0x1L << 37;
        public const long SfRadialScale = 0x1L << 38;
        public const long SfArea = 0x1L << 42;
        public const long SfPerimeter = 0x1L << 43;

        private double mCenterX, mCenterY, mRadius = 1, mAngleStart, mAngleSpan = Math.PI / 2, mRadialScale = 0.5;
        private CogCircularAnnulusSectionDOFConstants mGraphicDOFEnable = CogCircularAnnulusSectionDOFConstants.All;

        public CogCircularAnnulusSection() { }

        /// <summary>A copy of other.</summary>
        public CogCircularAnnulusSection(CogCircularAnnulusSection other) : base(other)
        {
            mCenterX = other.mCenterX; mCenterY = other.mCenterY; mRadius = other.mRadius; mAngleStart = other.mAngleStart;
            mAngleSpan = other.mAngleSpan; mRadialScale = other.mRadialScale; mGraphicDOFEnable = other.mGraphicDOFEnable;
        }

        public double CenterX { get { return mCenterX; } set { SetCenterRadiusAngleStartAngleSpanRadialScale(value, mCenterY, mRadius, mAngleStart, mAngleSpan, mRadialScale); } }
        public double CenterY { get { return mCenterY; } set { SetCenterRadiusAngleStartAngleSpanRadialScale(mCenterX, value, mRadius, mAngleStart, mAngleSpan, mRadialScale); } }
        public double Radius { get { return mRadius; } set { SetCenterRadiusAngleStartAngleSpanRadialScale(mCenterX, mCenterY, value, mAngleStart, mAngleSpan, mRadialScale); } }
        public double AngleStart { get { return mAngleStart; } set { SetCenterRadiusAngleStartAngleSpanRadialScale(mCenterX, mCenterY, mRadius, value, mAngleSpan, mRadialScale); } }
        public double AngleSpan { get { return mAngleSpan; } set { SetCenterRadiusAngleStartAngleSpanRadialScale(mCenterX, mCenterY, mRadius, mAngleStart, value, mRadialScale); } }
        public double RadialScale { get { return mRadialScale; } set { SetCenterRadiusAngleStartAngleSpanRadialScale(mCenterX, mCenterY, mRadius, mAngleStart, mAngleSpan, value); } }

        /// <summary>The sector of the outer circle less the sector of the inner one (a span of 2 pi or more is the whole ring).</summary>
        public double Area
        {
            get
            {
                double span = Math.Min(Math.Abs(mAngleSpan), 2 * Math.PI), r2 = mRadius * mRadialScale;
                return span / 2 * Math.Abs(mRadius * mRadius - r2 * r2);
            }
        }

        /// <summary>The two arcs and the two radial edges.</summary>
        public double Perimeter
        {
            get { return Math.Abs(mAngleSpan) * mRadius * (1 + Math.Abs(mRadialScale)) + 2 * Math.Abs(mRadius - mRadius * mRadialScale); }
        }

        public CogCircularAnnulusSectionDOFConstants GraphicDOFEnable
        {
            get { return mGraphicDOFEnable; }
            set { if (value == mGraphicDOFEnable) return; mGraphicDOFEnable = value; OnChanged(SfGraphicDOFEnable); }
        }

        public void SetCenterRadiusAngleStartAngleSpanRadialScale(double centerX, double centerY, double radius, double angleStart, double angleSpan, double radialScale)
        {
            if (radius < 0) throw new ArgumentOutOfRangeException(nameof(radius), "A section's radius is not negative.");
            if (radialScale < 0) throw new ArgumentOutOfRangeException(nameof(radialScale), "A section's radial scale is not negative.");
            long flags = 0;
            if (centerX != mCenterX) flags |= SfCenterX;
            if (centerY != mCenterY) flags |= SfCenterY;
            if (radius != mRadius) flags |= SfRadius | SfArea | SfPerimeter;
            if (angleStart != mAngleStart) flags |= SfAngleStart;
            if (angleSpan != mAngleSpan) flags |= SfAngleSpan | SfArea | SfPerimeter;
            if (radialScale != mRadialScale) flags |= SfRadialScale | SfArea | SfPerimeter;
            mCenterX = centerX; mCenterY = centerY; mRadius = radius; mAngleStart = angleStart; mAngleSpan = angleSpan; mRadialScale = radialScale;
            if (flags != 0) OnChanged(flags);
        }

        /// <summary>Negative inside the section, positive outside (the distance to its nearest edge).</summary>
        public override double DistanceToPoint(double x, double y)
        {
            return SectionGeometry.Distance(x - mCenterX, y - mCenterY, mRadius, mRadius * mRadialScale, mAngleStart, mAngleSpan);
        }

        /// <summary>The section about the mapped centre, its radius the mean distance of the mapped radius ends, its start
        /// along the mapped start direction; the span turns over under a mirroring transform.</summary>
        public override ICogShape Map(ICogTransform2D transform, CogCopyShapeConstants copyFlags)
        {
            double cx, cy, radius, rotation, start, span;
            SectionGeometry.Map(transform, mCenterX, mCenterY, mRadius, mRadius, 0, mAngleStart, mAngleSpan, out cx, out cy, out radius, out radius, out rotation, out start, out span);
            CogCircularAnnulusSection mapped = new CogCircularAnnulusSection(this);
            mapped.SetCenterRadiusAngleStartAngleSpanRadialScale(cx, cy, radius, start, span, mRadialScale);
            return mapped;
        }

        /// <summary>The outer circle becomes the largest circle in the box, centred in it; angles and scale stay.</summary>
        public override void FitToBoundingBox(CogRectangle boundingRectangle)
        {
            if (boundingRectangle == null) throw new ArgumentNullException(nameof(boundingRectangle));
            double outer = Math.Min(Math.Abs(boundingRectangle.Width), Math.Abs(boundingRectangle.Height)) / 2;
            SetCenterRadiusAngleStartAngleSpanRadialScale(boundingRectangle.CenterX, boundingRectangle.CenterY,
                mRadialScale > 1 ? outer / mRadialScale : outer, mAngleStart, mAngleSpan, mRadialScale);
        }

        public override CogRectangle EnclosingRectangle(CogCopyShapeConstants copyFlags)
        {
            return SectionGeometry.Box(this, mCenterX, mCenterY, mRadius, mRadius, 0, mAngleStart, mAngleSpan, mRadialScale);
        }

        /// <summary>
        /// The arc at radialFraction across the section: 0 gives the arc of Radius, 1 the arc of Radius times
        /// RadialScale, values between lie linearly between. With BasicGraphics the arc takes the section's look.
        /// </summary>
        public CogCircularArc CreateCircularArc(double radialFraction = 0.5, CogCopyShapeConstants copyFlags = CogCopyShapeConstants.All)
        {
            CogCircularArc arc = new CogCircularArc();
            arc.SelectedSpaceName = SelectedSpaceName;
            if ((copyFlags & CogCopyShapeConstants.BasicGraphics) != 0) { arc.Color = Color; arc.LineStyle = LineStyle; arc.LineWidthInScreenPixels = LineWidthInScreenPixels; }
            arc.SetCenterRadiusAngleStartAngleSpan(mCenterX, mCenterY, mRadius * (1 + radialFraction * (mRadialScale - 1)), mAngleStart, mAngleSpan);
            return arc;
        }

        public override object Clone() { return new CogCircularAnnulusSection(this); }
    }

    /// <summary>
    /// The geometry the managed arcs and annulus sections share. A point at parameter t of an ellipse (radii rx, ry,
    /// rotation r) about the origin is (rx cos t cos r - ry sin t sin r, rx cos t sin r + ry sin t cos r).
    /// </summary>
    internal static class SectionGeometry
    {
        /// <summary>True when angle lies within the span from start (spans of 2 pi or more hold every angle).</summary>
        internal static bool Covers(double start, double span, double angle)
        {
            if (Math.Abs(span) >= 2 * Math.PI) return true;
            double from = span >= 0 ? start : start + span;
            double d = (angle - from) % (2 * Math.PI);
            if (d < 0) d += 2 * Math.PI;
            return d <= Math.Abs(span);
        }

        internal static void Point(double cx, double cy, double rx, double ry, double rotation, double t, out double x, out double y)
        {
            double c = Math.Cos(t), s = Math.Sin(t), cr = Math.Cos(rotation), sr = Math.Sin(rotation);
            x = cx + rx * c * cr - ry * s * sr;
            y = cy + rx * c * sr + ry * s * cr;
        }

        private static double SegmentDistance(double px, double py, double ax, double ay, double bx, double by)
        {
            double dx = bx - ax, dy = by - ay, l2 = dx * dx + dy * dy;
            double t = l2 == 0 ? 0 : Math.Max(0, Math.Min(1, ((px - ax) * dx + (py - ay) * dy) / l2));
            double ex = px - ax - t * dx, ey = py - ay - t * dy;
            return Math.Sqrt(ex * ex + ey * ey);
        }

        /// <summary>Signed distance of (dx, dy), taken from the centre, to a circular section with edge radii r1 and
        /// r2: negative inside.</summary>
        internal static double Distance(double dx, double dy, double r1, double r2, double start, double span)
        {
            double rIn = Math.Min(r1, r2), rOut = Math.Max(r1, r2), d = Math.Sqrt(dx * dx + dy * dy);
            bool full = Math.Abs(span) >= 2 * Math.PI;
            double toEnds = double.MaxValue;
            if (!full)
                foreach (double a in new[] { start, start + span })
                    toEnds = Math.Min(toEnds, SegmentDistance(dx, dy, rIn * Math.Cos(a), rIn * Math.Sin(a), rOut * Math.Cos(a), rOut * Math.Sin(a)));
            if (Covers(start, span, Math.Atan2(dy, dx)))
            {
                if (d >= rIn && d <= rOut) return -Math.Min(Math.Min(d - rIn, rOut - d), toEnds);
                return Math.Min(d < rIn ? rIn - d : d - rOut, toEnds);
            }
            return toEnds;
        }

        /// <summary>Maps centre, radii and angles through transform: the radii by the mapped ends of the shape's own axes,
        /// the rotation along the mapped X axis, the start (a parameter angle) through the mapped start point, the span
        /// turned over when the transform mirrors. Exact for rigid and scaling transforms; a skew is approximated.
        /// A circle (equal radii, no rotation) keeps rotation 0 and an absolute start angle.</summary>
        internal static void Map(ICogTransform2D transform, double cx, double cy, double rx, double ry, double rotation, double start, double span,
            out double mcx, out double mcy, out double mrx, out double mry, out double mrot, out double mstart, out double mspan)
        {
            if (transform == null) throw new ArgumentNullException(nameof(transform));
            double ax, ay, bx, by, px, py, sx, sy;
            Point(cx, cy, rx, ry, rotation, 0, out px, out py);
            transform.MapPoint(cx, cy, out mcx, out mcy);
            transform.MapPoint(px, py, out ax, out ay);
            Point(cx, cy, rx, ry, rotation, Math.PI / 2, out px, out py);
            transform.MapPoint(px, py, out bx, out by);
            Point(cx, cy, rx, ry, rotation, start, out px, out py);
            transform.MapPoint(px, py, out sx, out sy);
            bool mirrored = (ax - mcx) * (by - mcy) - (ay - mcy) * (bx - mcx) < 0;
            mrx = Math.Sqrt((ax - mcx) * (ax - mcx) + (ay - mcy) * (ay - mcy));
            mry = Math.Sqrt((bx - mcx) * (bx - mcx) + (by - mcy) * (by - mcy));
            mrot = Math.Atan2(ay - mcy, ax - mcx);
            double ux = sx - mcx, uy = sy - mcy;
            double lx = ux * Math.Cos(mrot) + uy * Math.Sin(mrot), ly = -ux * Math.Sin(mrot) + uy * Math.Cos(mrot);
            if (mirrored) ly = -ly;
            mstart = Math.Atan2(ly / (mry == 0 ? 1 : mry), lx / (mrx == 0 ? 1 : mrx));
            mspan = mirrored ? -span : span;
            if (rx == ry && rotation == 0) { mrx = mry = (mrx + mry) / 2; mrot = 0; mstart = Math.Atan2(sy - mcy, sx - mcx); }
        }

        /// <summary>The box of the edges of an elliptical section (scale 1 for an arc), taken from 64 points on each
        /// edge plus the end points.</summary>
        internal static CogRectangle Box(CogShapeBase shape, double cx, double cy, double rx, double ry, double rotation, double start, double span, double scale)
        {
            double minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue, x, y;
            double sweep = Math.Abs(span) >= 2 * Math.PI ? 2 * Math.PI * Math.Sign(span) : span;
            foreach (double k in new[] { 1.0, scale })
                for (int i = 0; i <= 64; i++)
                {
                    Point(cx, cy, rx * k, ry * k, rotation, start + sweep * i / 64, out x, out y);
                    minX = Math.Min(minX, x); minY = Math.Min(minY, y); maxX = Math.Max(maxX, x); maxY = Math.Max(maxY, y);
                }
            CogRectangle box = new CogRectangle();
            box.SelectedSpaceName = shape.SelectedSpaceName;
            box.SetCenterWidthHeight((minX + maxX) / 2, (minY + maxY) / 2, maxX - minX, maxY - minY);
            return box;
        }
    }
}
