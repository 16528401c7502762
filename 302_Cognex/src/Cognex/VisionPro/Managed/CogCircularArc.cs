using System;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <summary>
    /// A circular arc (centre, radius, AngleStart and signed AngleSpan in radians) held in managed memory. It stands
    /// in for the engine's wrapper of the same name (Cognex.VisionPro.Core.6.cs), which points into the native engine
    /// that is not rebuilt; it holds what the arc editor and its callers use. The state flags are the wrapper's.
    /// </summary>
    [Serializable]
    public class CogCircularArc : CogShapeBase
    {
        public const long SfCenterX = 0x200000000L;
        public const long SfCenterY = 0x400000000L;
        public const long SfRadius = 0x800000000L;
        public const long SfAngleStart = 0x1000000000L;
        public const long SfAngleSpan = 0x2000000000L;
        public const long SfArcLength = 0x4000000000L;
        public const long SfStartX = 0x8000000000L;
        public const long SfStartY = 0x10000000000L;
        public const long SfEndX = 0x20000000000L;
        public const long SfEndY = 0x40000000000L;
        private const long EndPoints = SfStartX | SfStartY | SfEndX | SfEndY;

        private double mCenterX, mCenterY, mRadius = 1, mAngleStart, mAngleSpan = Math.PI / 2;
        private CogCircularArcDOFConstants mGraphicDOFEnable = CogCircularArcDOFConstants.All;

        public CogCircularArc() { }

        /// <summary>A copy of other.</summary>
        public CogCircularArc(CogCircularArc other) : base(other)
        {
            mCenterX = other.mCenterX; mCenterY = other.mCenterY; mRadius = other.mRadius;
            mAngleStart = other.mAngleStart; mAngleSpan = other.mAngleSpan; mGraphicDOFEnable = other.mGraphicDOFEnable;
        }

        public double CenterX { get { return mCenterX; } set { SetCenterRadiusAngleStartAngleSpan(value, mCenterY, mRadius, mAngleStart, mAngleSpan); } }
        public double CenterY { get { return mCenterY; } set { SetCenterRadiusAngleStartAngleSpan(mCenterX, value, mRadius, mAngleStart, mAngleSpan); } }
        public double Radius { get { return mRadius; } set { SetCenterRadiusAngleStartAngleSpan(mCenterX, mCenterY, value, mAngleStart, mAngleSpan); } }
        public double AngleStart { get { return mAngleStart; } set { SetCenterRadiusAngleStartAngleSpan(mCenterX, mCenterY, mRadius, value, mAngleSpan); } }
        public double AngleSpan { get { return mAngleSpan; } set { SetCenterRadiusAngleStartAngleSpan(mCenterX, mCenterY, mRadius, mAngleStart, value); } }
        public double ArcLength { get { return Math.Abs(mAngleSpan) * mRadius; } }
        public double StartX { get { return mCenterX + mRadius * Math.Cos(mAngleStart); } }
        public double StartY { get { return mCenterY + mRadius * Math.Sin(mAngleStart); } }
        public double EndX { get { return mCenterX + mRadius * Math.Cos(mAngleStart + mAngleSpan); } }
        public double EndY { get { return mCenterY + mRadius * Math.Sin(mAngleStart + mAngleSpan); } }

        public CogCircularArcDOFConstants GraphicDOFEnable
        {
            get { return mGraphicDOFEnable; }
            set { if (value == mGraphicDOFEnable) return; mGraphicDOFEnable = value; OnChanged(SfGraphicDOFEnable); }
        }

        public void SetCenterRadiusAngleStartAngleSpan(double centerX, double centerY, double radius, double angleStart, double angleSpan)
        {
            if (radius < 0) throw new ArgumentOutOfRangeException(nameof(radius), "An arc's radius is not negative.");
            long flags = 0;
            if (centerX != mCenterX) flags |= SfCenterX | EndPoints;
            if (centerY != mCenterY) flags |= SfCenterY | EndPoints;
            if (radius != mRadius) flags |= SfRadius | SfArcLength | EndPoints;
            if (angleStart != mAngleStart) flags |= SfAngleStart | EndPoints;
            if (angleSpan != mAngleSpan) flags |= SfAngleSpan | SfArcLength | SfEndX | SfEndY;
            mCenterX = centerX; mCenterY = centerY; mRadius = radius; mAngleStart = angleStart; mAngleSpan = angleSpan;
            if (flags != 0) OnChanged(flags);
        }

        /// <summary>True when the direction angle lies on the arc (spans of 2 pi or more hold every angle).</summary>
        private bool Covers(double angle)
        {
            if (Math.Abs(mAngleSpan) >= 2 * Math.PI) return true;
            double from = mAngleSpan >= 0 ? mAngleStart : mAngleStart + mAngleSpan;
            double d = (angle - from) % (2 * Math.PI);
            if (d < 0) d += 2 * Math.PI;
            return d <= Math.Abs(mAngleSpan);
        }

        /// <summary>The distance to the nearest point of the arc.</summary>
        public override double DistanceToPoint(double x, double y)
        {
            double dx = x - mCenterX, dy = y - mCenterY;
            if (Covers(Math.Atan2(dy, dx)))
                return Math.Abs(Math.Sqrt(dx * dx + dy * dy) - mRadius);
            double sx = x - StartX, sy = y - StartY, ex = x - EndX, ey = y - EndY;
            return Math.Min(Math.Sqrt(sx * sx + sy * sy), Math.Sqrt(ex * ex + ey * ey));
        }

        /// <summary>The arc through the mapped centre and mapped start point; the radius is the mean distance of the
        /// mapped radius ends, the span keeps its size and turns over under a mirroring transform.</summary>
        public override ICogShape Map(ICogTransform2D transform, CogCopyShapeConstants copyFlags)
        {
            if (transform == null) throw new ArgumentNullException(nameof(transform));
            double cx, cy, ax, ay, bx, by, sx, sy;
            transform.MapPoint(mCenterX, mCenterY, out cx, out cy);
            transform.MapPoint(mCenterX + mRadius, mCenterY, out ax, out ay);
            transform.MapPoint(mCenterX, mCenterY + mRadius, out bx, out by);
            transform.MapPoint(StartX, StartY, out sx, out sy);
            bool mirrored = (ax - cx) * (by - cy) - (ay - cy) * (bx - cx) < 0;
            CogCircularArc mapped = new CogCircularArc(this);
            mapped.SetCenterRadiusAngleStartAngleSpan(cx, cy,
                (Math.Sqrt((ax - cx) * (ax - cx) + (ay - cy) * (ay - cy)) + Math.Sqrt((bx - cx) * (bx - cx) + (by - cy) * (by - cy))) / 2,
                Math.Atan2(sy - cy, sx - cx), mirrored ? -mAngleSpan : mAngleSpan);
            return mapped;
        }

        /// <summary>The arc's circle becomes the largest circle in the box, centred in it; the angles stay.</summary>
        public override void FitToBoundingBox(CogRectangle boundingRectangle)
        {
            if (boundingRectangle == null) throw new ArgumentNullException(nameof(boundingRectangle));
            SetCenterRadiusAngleStartAngleSpan(boundingRectangle.CenterX, boundingRectangle.CenterY,
                Math.Min(Math.Abs(boundingRectangle.Width), Math.Abs(boundingRectangle.Height)) / 2, mAngleStart, mAngleSpan);
        }

        /// <summary>The box of the end points and of the circle's extreme points that lie on the arc.</summary>
        public override CogRectangle EnclosingRectangle(CogCopyShapeConstants copyFlags)
        {
            double minX = Math.Min(StartX, EndX), maxX = Math.Max(StartX, EndX);
            double minY = Math.Min(StartY, EndY), maxY = Math.Max(StartY, EndY);
            if (Covers(0)) maxX = mCenterX + mRadius;
            if (Covers(Math.PI)) minX = mCenterX - mRadius;
            if (Covers(Math.PI / 2)) maxY = mCenterY + mRadius;
            if (Covers(-Math.PI / 2)) minY = mCenterY - mRadius;
            CogRectangle box = new CogRectangle();
            box.SelectedSpaceName = SelectedSpaceName;
            box.SetCenterWidthHeight((minX + maxX) / 2, (minY + maxY) / 2, maxX - minX, maxY - minY);
            return box;
        }

        public override object Clone() { return new CogCircularArc(this); }
    }
}
