using System;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <summary>
    /// A section of an elliptical annulus (centre, RadiusX and RadiusY along its own axes, Rotation, AngleStart and
    /// signed AngleSpan as parameter angles in radians, the other edge at the radii times RadialScale) held in managed
    /// memory. It stands in for the engine's wrapper of the same name (CogEllipticalAnnulusSection_.cs), which points
    /// into the native engine that is not rebuilt; it holds what the section editors and their callers use. The state
    /// flags are the wrapper's.
    /// </summary>
    [Serializable]
    public class CogEllipticalAnnulusSection : CogShapeBase, ICogRegion
    {
        public const long SfCenterX = 8589934592L;
        public const long SfCenterY = 17179869184L;
        public const long SfRadiusX = 34359738368L;
        public const long SfRadiusY = 68719476736L;
        public const long SfRotation = 137438953472L;
        public const long SfAngleStart = 274877906944L;
        public const long SfAngleSpan = 549755813888L;
        public const long SfRadialScale = 1099511627776L;
        public const long SfArea = 2199023255552L;

        private double mCenterX, mCenterY, mRadiusX = 1, mRadiusY = 1, mRotation, mAngleStart, mAngleSpan = Math.PI / 2, mRadialScale = 0.5;
        private CogEllipticalAnnulusSectionDOFConstants mGraphicDOFEnable = CogEllipticalAnnulusSectionDOFConstants.All;

        public CogEllipticalAnnulusSection() { }

        /// <summary>A copy of other.</summary>
        public CogEllipticalAnnulusSection(CogEllipticalAnnulusSection other) : base(other)
        {
            mCenterX = other.mCenterX; mCenterY = other.mCenterY; mRadiusX = other.mRadiusX; mRadiusY = other.mRadiusY; mRotation = other.mRotation;
            mAngleStart = other.mAngleStart; mAngleSpan = other.mAngleSpan; mRadialScale = other.mRadialScale; mGraphicDOFEnable = other.mGraphicDOFEnable;
        }

        public double CenterX { get { return mCenterX; } set { SetCenterRadiusXYRotationAngleStartAngleSpanRadialScale(value, mCenterY, mRadiusX, mRadiusY, mRotation, mAngleStart, mAngleSpan, mRadialScale); } }
        public double CenterY { get { return mCenterY; } set { SetCenterRadiusXYRotationAngleStartAngleSpanRadialScale(mCenterX, value, mRadiusX, mRadiusY, mRotation, mAngleStart, mAngleSpan, mRadialScale); } }
        public double RadiusX { get { return mRadiusX; } set { SetCenterRadiusXYRotationAngleStartAngleSpanRadialScale(mCenterX, mCenterY, value, mRadiusY, mRotation, mAngleStart, mAngleSpan, mRadialScale); } }
        public double RadiusY { get { return mRadiusY; } set { SetCenterRadiusXYRotationAngleStartAngleSpanRadialScale(mCenterX, mCenterY, mRadiusX, value, mRotation, mAngleStart, mAngleSpan, mRadialScale); } }
        public double Rotation { get { return mRotation; } set { SetCenterRadiusXYRotationAngleStartAngleSpanRadialScale(mCenterX, mCenterY, mRadiusX, mRadiusY, value, mAngleStart, mAngleSpan, mRadialScale); } }
        public double AngleStart { get { return mAngleStart; } set { SetCenterRadiusXYRotationAngleStartAngleSpanRadialScale(mCenterX, mCenterY, mRadiusX, mRadiusY, mRotation, value, mAngleSpan, mRadialScale); } }
        public double AngleSpan { get { return mAngleSpan; } set { SetCenterRadiusXYRotationAngleStartAngleSpanRadialScale(mCenterX, mCenterY, mRadiusX, mRadiusY, mRotation, mAngleStart, value, mRadialScale); } }
        public double RadialScale { get { return mRadialScale; } set { SetCenterRadiusXYRotationAngleStartAngleSpanRadialScale(mCenterX, mCenterY, mRadiusX, mRadiusY, mRotation, mAngleStart, mAngleSpan, value); } }

        /// <summary>The parameter-angle sector of the outer ellipse less that of the inner one.</summary>
        public double Area
        {
            get { return Math.Min(Math.Abs(mAngleSpan), 2 * Math.PI) / 2 * mRadiusX * mRadiusY * Math.Abs(1 - mRadialScale * mRadialScale); }
        }

        public CogEllipticalAnnulusSectionDOFConstants GraphicDOFEnable
        {
            get { return mGraphicDOFEnable; }
            set { if (value == mGraphicDOFEnable) return; mGraphicDOFEnable = value; OnChanged(SfGraphicDOFEnable); }
        }

        public void SetCenterRadiusXYRotationAngleStartAngleSpanRadialScale(double centerX, double centerY, double radiusX, double radiusY, double rotation, double angleStart, double angleSpan, double radialScale)
        {
            if (radiusX < 0 || radiusY < 0) throw new ArgumentOutOfRangeException(radiusX < 0 ? nameof(radiusX) : nameof(radiusY), "A section's radii are not negative.");
            if (radialScale < 0) throw new ArgumentOutOfRangeException(nameof(radialScale), "A section's radial scale is not negative.");
            long flags = 0;
            if (centerX != mCenterX) flags |= SfCenterX;
            if (centerY != mCenterY) flags |= SfCenterY;
            if (radiusX != mRadiusX) flags |= SfRadiusX | SfArea;
            if (radiusY != mRadiusY) flags |= SfRadiusY | SfArea;
            if (rotation != mRotation) flags |= SfRotation;
            if (angleStart != mAngleStart) flags |= SfAngleStart;
            if (angleSpan != mAngleSpan) flags |= SfAngleSpan | SfArea;
            if (radialScale != mRadialScale) flags |= SfRadialScale | SfArea;
            mCenterX = centerX; mCenterY = centerY; mRadiusX = radiusX; mRadiusY = radiusY; mRotation = rotation;
            mAngleStart = angleStart; mAngleSpan = angleSpan; mRadialScale = radialScale;
            if (flags != 0) OnChanged(flags);
        }

        /// <summary>Negative inside, positive outside: the distance in the section's own frame with its axes scaled to a
        /// circle of RadiusX, so exact when the radii are equal and an estimate otherwise.</summary>
        public override double DistanceToPoint(double x, double y)
        {
            double dx = x - mCenterX, dy = y - mCenterY, c = Math.Cos(mRotation), s = Math.Sin(mRotation);
            double lx = dx * c + dy * s, ly = -dx * s + dy * c;
            if (mRadiusY != 0) ly *= mRadiusX / mRadiusY;
            return SectionGeometry.Distance(lx, ly, mRadiusX, mRadiusX * mRadialScale, mAngleStart, mAngleSpan);
        }

        public override ICogShape Map(ICogTransform2D transform, CogCopyShapeConstants copyFlags)
        {
            double cx, cy, rx, ry, rotation, start, span;
            SectionGeometry.Map(transform, mCenterX, mCenterY, mRadiusX, mRadiusY, mRotation, mAngleStart, mAngleSpan, out cx, out cy, out rx, out ry, out rotation, out start, out span);
            CogEllipticalAnnulusSection mapped = new CogEllipticalAnnulusSection(this);
            mapped.SetCenterRadiusXYRotationAngleStartAngleSpanRadialScale(cx, cy, rx, ry, rotation, start, span, mRadialScale);
            return mapped;
        }

        /// <summary>The outer ellipse becomes the one inscribed in the box, unrotated; angles and scale stay.</summary>
        public override void FitToBoundingBox(CogRectangle boundingRectangle)
        {
            if (boundingRectangle == null) throw new ArgumentNullException(nameof(boundingRectangle));
            double k = mRadialScale > 1 ? mRadialScale : 1;
            SetCenterRadiusXYRotationAngleStartAngleSpanRadialScale(boundingRectangle.CenterX, boundingRectangle.CenterY,
                Math.Abs(boundingRectangle.Width) / 2 / k, Math.Abs(boundingRectangle.Height) / 2 / k, 0, mAngleStart, mAngleSpan, mRadialScale);
        }

        public override CogRectangle EnclosingRectangle(CogCopyShapeConstants copyFlags)
        {
            return SectionGeometry.Box(this, mCenterX, mCenterY, mRadiusX, mRadiusY, mRotation, mAngleStart, mAngleSpan, mRadialScale);
        }

        /// <summary>
        /// The arc at radialFraction across the section: 0 gives the arc of RadiusX and RadiusY, 1 the arc of both
        /// times RadialScale, values between lie linearly between. With BasicGraphics the arc takes the section's look.
        /// </summary>
        public CogEllipticalArc CreateEllipticalArc(double radialFraction = 0.5, CogCopyShapeConstants copyFlags = CogCopyShapeConstants.All)
        {
            double scale = 1 + radialFraction * (mRadialScale - 1);
            CogEllipticalArc arc = new CogEllipticalArc();
            arc.SelectedSpaceName = SelectedSpaceName;
            if ((copyFlags & CogCopyShapeConstants.BasicGraphics) != 0) { arc.Color = Color; arc.LineStyle = LineStyle; arc.LineWidthInScreenPixels = LineWidthInScreenPixels; }
            arc.SetCenterRadiusXYRotationAngleStartAngleSpan(mCenterX, mCenterY, mRadiusX * scale, mRadiusY * scale, mRotation, mAngleStart, mAngleSpan);
            return arc;
        }

        public override object Clone() { return new CogEllipticalAnnulusSection(this); }
    }
}
