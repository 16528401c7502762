using System;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <summary>
    /// An arc of an ellipse (centre, RadiusX and RadiusY along its own axes, Rotation of its X axis, AngleStart and
    /// signed AngleSpan as the ellipse's parameter angles, all in radians) held in managed memory. It stands in for the
    /// engine's wrapper of the same name (CogEllipticalArc.cs), which points into the native engine that is not
    /// rebuilt; it holds what the arc editor and its callers use. The state flags are the wrapper's.
    /// </summary>
    [Serializable]
    public class CogEllipticalArc : CogShapeBase
    {
        public const long SfCenterX = 8589934592L;
        public const long SfCenterY = 17179869184L;
        public const long SfRadiusX = 34359738368L;
        public const long SfRadiusY = 68719476736L;
        public const long SfRotation = 137438953472L;
        public const long SfAngleStart = 274877906944L;
        public const long SfAngleSpan = 549755813888L;

        private double mCenterX, mCenterY, mRadiusX = 1, mRadiusY = 1, mRotation, mAngleStart, mAngleSpan = Math.PI / 2;
        private CogEllipticalArcDOFConstants mGraphicDOFEnable = CogEllipticalArcDOFConstants.All;

        public CogEllipticalArc() { }

        /// <summary>A copy of other.</summary>
        public CogEllipticalArc(CogEllipticalArc other) : base(other)
        {
            mCenterX = other.mCenterX; mCenterY = other.mCenterY; mRadiusX = other.mRadiusX; mRadiusY = other.mRadiusY;
            mRotation = other.mRotation; mAngleStart = other.mAngleStart; mAngleSpan = other.mAngleSpan; mGraphicDOFEnable = other.mGraphicDOFEnable;
        }

        public double CenterX { get { return mCenterX; } set { SetCenterRadiusXYRotationAngleStartAngleSpan(value, mCenterY, mRadiusX, mRadiusY, mRotation, mAngleStart, mAngleSpan); } }
        public double CenterY { get { return mCenterY; } set { SetCenterRadiusXYRotationAngleStartAngleSpan(mCenterX, value, mRadiusX, mRadiusY, mRotation, mAngleStart, mAngleSpan); } }
        public double RadiusX { get { return mRadiusX; } set { SetCenterRadiusXYRotationAngleStartAngleSpan(mCenterX, mCenterY, value, mRadiusY, mRotation, mAngleStart, mAngleSpan); } }
        public double RadiusY { get { return mRadiusY; } set { SetCenterRadiusXYRotationAngleStartAngleSpan(mCenterX, mCenterY, mRadiusX, value, mRotation, mAngleStart, mAngleSpan); } }
        public double Rotation { get { return mRotation; } set { SetCenterRadiusXYRotationAngleStartAngleSpan(mCenterX, mCenterY, mRadiusX, mRadiusY, value, mAngleStart, mAngleSpan); } }
        public double AngleStart { get { return mAngleStart; } set { SetCenterRadiusXYRotationAngleStartAngleSpan(mCenterX, mCenterY, mRadiusX, mRadiusY, mRotation, value, mAngleSpan); } }
        public double AngleSpan { get { return mAngleSpan; } set { SetCenterRadiusXYRotationAngleStartAngleSpan(mCenterX, mCenterY, mRadiusX, mRadiusY, mRotation, mAngleStart, value); } }
        public double StartX { get { double x, y; SectionGeometry.Point(mCenterX, mCenterY, mRadiusX, mRadiusY, mRotation, mAngleStart, out x, out y); return x; } }
        public double StartY { get { double x, y; SectionGeometry.Point(mCenterX, mCenterY, mRadiusX, mRadiusY, mRotation, mAngleStart, out x, out y); return y; } }
        public double EndX { get { double x, y; SectionGeometry.Point(mCenterX, mCenterY, mRadiusX, mRadiusY, mRotation, mAngleStart + mAngleSpan, out x, out y); return x; } }
        public double EndY { get { double x, y; SectionGeometry.Point(mCenterX, mCenterY, mRadiusX, mRadiusY, mRotation, mAngleStart + mAngleSpan, out x, out y); return y; } }

        public CogEllipticalArcDOFConstants GraphicDOFEnable
        {
            get { return mGraphicDOFEnable; }
            set { if (value == mGraphicDOFEnable) return; mGraphicDOFEnable = value; OnChanged(SfGraphicDOFEnable); }
        }

        public void SetCenterRadiusXYRotationAngleStartAngleSpan(double centerX, double centerY, double radiusX, double radiusY, double rotation, double angleStart, double angleSpan)
        {
            if (radiusX < 0 || radiusY < 0) throw new ArgumentOutOfRangeException(radiusX < 0 ? nameof(radiusX) : nameof(radiusY), "An arc's radii are not negative.");
            long flags = 0;
            if (centerX != mCenterX) flags |= SfCenterX;
            if (centerY != mCenterY) flags |= SfCenterY;
            if (radiusX != mRadiusX) flags |= SfRadiusX;
            if (radiusY != mRadiusY) flags |= SfRadiusY;
            if (rotation != mRotation) flags |= SfRotation;
            if (angleStart != mAngleStart) flags |= SfAngleStart;
            if (angleSpan != mAngleSpan) flags |= SfAngleSpan;
            mCenterX = centerX; mCenterY = centerY; mRadiusX = radiusX; mRadiusY = radiusY; mRotation = rotation;
            mAngleStart = angleStart; mAngleSpan = angleSpan;
            if (flags != 0) OnChanged(flags);
        }

        /// <summary>The distance to the nearest of 360 points along the arc.</summary>
        public override double DistanceToPoint(double x, double y)
        {
            double best = double.MaxValue, px, py;
            double sweep = Math.Abs(mAngleSpan) >= 2 * Math.PI ? 2 * Math.PI * Math.Sign(mAngleSpan) : mAngleSpan;
            for (int i = 0; i <= 360; i++)
            {
                SectionGeometry.Point(mCenterX, mCenterY, mRadiusX, mRadiusY, mRotation, mAngleStart + sweep * i / 360, out px, out py);
                best = Math.Min(best, Math.Sqrt((x - px) * (x - px) + (y - py) * (y - py)));
            }
            return best;
        }

        public override ICogShape Map(ICogTransform2D transform, CogCopyShapeConstants copyFlags)
        {
            double cx, cy, rx, ry, rotation, start, span;
            SectionGeometry.Map(transform, mCenterX, mCenterY, mRadiusX, mRadiusY, mRotation, mAngleStart, mAngleSpan, out cx, out cy, out rx, out ry, out rotation, out start, out span);
            CogEllipticalArc mapped = new CogEllipticalArc(this);
            mapped.SetCenterRadiusXYRotationAngleStartAngleSpan(cx, cy, rx, ry, rotation, start, span);
            return mapped;
        }

        /// <summary>The ellipse becomes the one inscribed in the box, unrotated; the angles stay.</summary>
        public override void FitToBoundingBox(CogRectangle boundingRectangle)
        {
            if (boundingRectangle == null) throw new ArgumentNullException(nameof(boundingRectangle));
            SetCenterRadiusXYRotationAngleStartAngleSpan(boundingRectangle.CenterX, boundingRectangle.CenterY,
                Math.Abs(boundingRectangle.Width) / 2, Math.Abs(boundingRectangle.Height) / 2, 0, mAngleStart, mAngleSpan);
        }

        public override CogRectangle EnclosingRectangle(CogCopyShapeConstants copyFlags)
        {
            return SectionGeometry.Box(this, mCenterX, mCenterY, mRadiusX, mRadiusY, mRotation, mAngleStart, mAngleSpan, 1);
        }

        public override object Clone() { return new CogEllipticalArc(this); }
    }
}
