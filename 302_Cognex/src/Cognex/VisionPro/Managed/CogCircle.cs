using System;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <summary>
    /// A circle (centre, radius) held in managed memory. It stands in for the engine's wrapper of the same name
    /// (CognexVPro91_Core.cs), which points into the native engine that is not rebuilt; it holds what the circle
    /// editor and its callers use. The state flags are the wrapper's.
    /// </summary>
    [Serializable]
    public class CogCircle : CogShapeBase, ICogRegion
    {
        public const long SfCenterX = 8589934592L;
        public const long SfCenterY = 17179869184L;
        public const long SfRadius = 34359738368L;
        public const long SfArea = 68719476736L;
        public const long SfPerimeter = 137438953472L;

        private double mCenterX, mCenterY, mRadius = 1;
        private CogCircleDOFConstants mGraphicDOFEnable = CogCircleDOFConstants.All;

        public CogCircle() { }

        /// <summary>A copy of other.</summary>
        public CogCircle(CogCircle other) : base(other)
        {
            mCenterX = other.mCenterX; mCenterY = other.mCenterY; mRadius = other.mRadius;
            mGraphicDOFEnable = other.mGraphicDOFEnable;
        }

        public double CenterX { get { return mCenterX; } set { SetCenterRadius(value, mCenterY, mRadius); } }
        public double CenterY { get { return mCenterY; } set { SetCenterRadius(mCenterX, value, mRadius); } }
        public double Radius { get { return mRadius; } set { SetCenterRadius(mCenterX, mCenterY, value); } }
        public double Area { get { return Math.PI * mRadius * mRadius; } }
        public double Perimeter { get { return 2 * Math.PI * mRadius; } }

        public CogCircleDOFConstants GraphicDOFEnable
        {
            get { return mGraphicDOFEnable; }
            set { if (value == mGraphicDOFEnable) return; mGraphicDOFEnable = value; OnChanged(SfGraphicDOFEnable); }
        }

        public void SetCenterRadius(double centerX, double centerY, double radius)
        {
            if (radius < 0) throw new ArgumentOutOfRangeException(nameof(radius), "A circle's radius is not negative.");
            long flags = 0;
            if (centerX != mCenterX) flags |= SfCenterX;
            if (centerY != mCenterY) flags |= SfCenterY;
            if (radius != mRadius) flags |= SfRadius | SfArea | SfPerimeter;
            mCenterX = centerX; mCenterY = centerY; mRadius = radius;
            if (flags != 0) OnChanged(flags);
        }

        /// <summary>Negative inside the circle, positive outside.</summary>
        public override double DistanceToPoint(double x, double y)
        {
            double dx = x - mCenterX, dy = y - mCenterY;
            return Math.Sqrt(dx * dx + dy * dy) - mRadius;
        }

        /// <summary>The circle through the mapped centre whose radius is the mean distance of the mapped radius ends.</summary>
        public override ICogShape Map(ICogTransform2D transform, CogCopyShapeConstants copyFlags)
        {
            if (transform == null) throw new ArgumentNullException(nameof(transform));
            double cx, cy, ax, ay, bx, by;
            transform.MapPoint(mCenterX, mCenterY, out cx, out cy);
            transform.MapPoint(mCenterX + mRadius, mCenterY, out ax, out ay);
            transform.MapPoint(mCenterX, mCenterY + mRadius, out bx, out by);
            CogCircle mapped = new CogCircle(this);
            mapped.SetCenterRadius(cx, cy, (Math.Sqrt((ax - cx) * (ax - cx) + (ay - cy) * (ay - cy)) + Math.Sqrt((bx - cx) * (bx - cx) + (by - cy) * (by - cy))) / 2);
            return mapped;
        }

        /// <summary>The largest circle in the box, centred in it.</summary>
        public override void FitToBoundingBox(CogRectangle boundingRectangle)
        {
            if (boundingRectangle == null) throw new ArgumentNullException(nameof(boundingRectangle));
            SetCenterRadius(boundingRectangle.CenterX, boundingRectangle.CenterY, Math.Min(Math.Abs(boundingRectangle.Width), Math.Abs(boundingRectangle.Height)) / 2);
        }

        public override CogRectangle EnclosingRectangle(CogCopyShapeConstants copyFlags)
        {
            CogRectangle box = new CogRectangle();
            box.SelectedSpaceName = SelectedSpaceName;
            box.SetCenterWidthHeight(mCenterX, mCenterY, 2 * mRadius, 2 * mRadius);
            return box;
        }

        /// <summary>
        /// The circle mapped through the transform: an ellipse centred on the mapped centre whose radii are the radius
        /// times the singular values of the transform's matrix, turned to the larger one's direction.
        /// </summary>
        public CogEllipse MapLinear(CogTransform2DLinear transform, CogCopyShapeConstants copyFlags)
        {
            if (transform == null) throw new ArgumentNullException(nameof(transform));
            double cx, cy, a, b, c, d;
            transform.MapPoint(mCenterX, mCenterY, out cx, out cy);
            transform.MapVector(1, 0, out a, out c);
            transform.MapVector(0, 1, out b, out d);
            double e = (a + d) / 2, f = (a - d) / 2, g = (c + b) / 2, h = (c - b) / 2;
            double q = Math.Sqrt(e * e + h * h), r = Math.Sqrt(f * f + g * g);
            CogEllipse mapped = new CogEllipse();
            if ((copyFlags & CogCopyShapeConstants.BasicGraphics) != 0)
            {
                mapped.Color = Color; mapped.LineStyle = LineStyle; mapped.LineWidthInScreenPixels = LineWidthInScreenPixels;
                mapped.Interactive = Interactive; mapped.TipText = TipText;
            }
            mapped.SelectedSpaceName = SelectedSpaceName;
            mapped.SetCenterRadiusXYRotation(cx, cy, mRadius * (q + r), mRadius * Math.Abs(q - r), (Math.Atan2(g, f) + Math.Atan2(h, e)) / 2);
            return mapped;
        }

        public override object Clone() { return new CogCircle(this); }
    }
}
