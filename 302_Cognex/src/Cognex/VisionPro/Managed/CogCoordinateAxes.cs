using System;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <summary>
    /// A pair of coordinate axes (origin, rotation of the x axis, skew of the y axis against it, aspect of the y arm
    /// to the x arm, all angles in radians) held in managed memory, with a label at the tip of each arm. It stands in
    /// for the engine's wrapper of the same name (CogCoordinateAxes.cs), which points into the native engine that is
    /// not rebuilt; it holds what the drawing and web editing callers use. The state flags are the wrapper's.
    /// </summary>
    [Serializable]
    public class CogCoordinateAxes : CogShapeBase
    {
        public const long SfOriginX = 8589934592L;
        public const long SfOriginY = 17179869184L;
        public const long SfAspect = 68719476736L;
        public const long SfRotation = 137438953472L;
        public const long SfSkew = 274877906944L;
        public const long SfXAxisLabel = 549755813888L;
        public const long SfYAxisLabel = 1099511627776L;
        public const long SfDisplayedXAxisLength = 17592186044416L;
        public const long SfDisplayMode = 2199023255552L;
        public const long SfDisplayedScaleFactorX = 4398046511104L;
        public const long SfDisplayedScaleFactorY = 8796093022208L;

        // The arm length (30) and the labels' texts ("X", "Y") are chosen here: nothing in the parts gives them.
        private double mOriginX, mOriginY, mRotation, mSkew, mAspect = 1, mDisplayedXAxisLength = 30;
        private double mDisplayedScaleFactorX = 1, mDisplayedScaleFactorY = 1;
        private CogCoordinateAxesModeConstants mDisplayMode = CogCoordinateAxesModeConstants.Mathematical;
        private CogGraphicLabel mXAxisLabel = new CogGraphicLabel { Text = "X" }, mYAxisLabel = new CogGraphicLabel { Text = "Y" };

        public CogCoordinateAxes() { }

        /// <summary>A copy of other (its labels copied too).</summary>
        public CogCoordinateAxes(CogCoordinateAxes other) : base(other)
        {
            mOriginX = other.mOriginX; mOriginY = other.mOriginY; mRotation = other.mRotation; mSkew = other.mSkew;
            mAspect = other.mAspect; mDisplayedXAxisLength = other.mDisplayedXAxisLength;
            mDisplayMode = other.mDisplayMode; mDisplayedScaleFactorX = other.mDisplayedScaleFactorX; mDisplayedScaleFactorY = other.mDisplayedScaleFactorY;
            mXAxisLabel = new CogGraphicLabel(other.mXAxisLabel); mYAxisLabel = new CogGraphicLabel(other.mYAxisLabel);
        }

        public double OriginX { get { return mOriginX; } set { Set(ref mOriginX, value, SfOriginX); } }
        public double OriginY { get { return mOriginY; } set { Set(ref mOriginY, value, SfOriginY); } }
        public double Rotation { get { return mRotation; } set { Set(ref mRotation, value, SfRotation); } }
        public double Skew { get { return mSkew; } set { Set(ref mSkew, value, SfSkew); } }
        public double Aspect { get { return mAspect; } set { Set(ref mAspect, value, SfAspect); } }

        /// <summary>The length of the x arm as drawn; the y arm is Aspect times as long.</summary>
        public double DisplayedXAxisLength
        {
            get { return mDisplayedXAxisLength; }
            set { if (value < 0) throw new ArgumentOutOfRangeException(nameof(value)); Set(ref mDisplayedXAxisLength, value, SfDisplayedXAxisLength); }
        }

        /// <summary>Which of the axes' properties the drawing follows (see CogCoordinateAxesModeConstants).</summary>
        public CogCoordinateAxesModeConstants DisplayMode { get { return mDisplayMode; } set { if (value == mDisplayMode) return; mDisplayMode = value; OnChanged(SfDisplayMode); } }
        /// <summary>The lengths the x and y arms are drawn at, in the selected space.</summary>
        public double DisplayedScaleFactorX { get { return mDisplayedScaleFactorX; } set { Set(ref mDisplayedScaleFactorX, value, SfDisplayedScaleFactorX); } }
        public double DisplayedScaleFactorY { get { return mDisplayedScaleFactorY; } set { Set(ref mDisplayedScaleFactorY, value, SfDisplayedScaleFactorY); } }

        public CogGraphicLabel XAxisLabel { get { return mXAxisLabel; } set { if (value == null) throw new ArgumentNullException(nameof(value)); mXAxisLabel = value; OnChanged(SfXAxisLabel); } }
        public CogGraphicLabel YAxisLabel { get { return mYAxisLabel; } set { if (value == null) throw new ArgumentNullException(nameof(value)); mYAxisLabel = value; OnChanged(SfYAxisLabel); } }

        private void Set(ref double field, double value, long flag)
        {
            if (value == field) return;
            field = value;
            OnChanged(flag);
        }

        /// <summary>The tips of the x and y arms: the origin plus the arms mapped by aspect, rotation and skew.</summary>
        private void GetTips(out double xTipX, out double xTipY, out double yTipX, out double yTipY)
        {
            double len = mDisplayedXAxisLength, ylen = len * mAspect;
            xTipX = mOriginX + len * Math.Cos(mRotation); xTipY = mOriginY + len * Math.Sin(mRotation);
            yTipX = mOriginX - ylen * Math.Sin(mRotation + mSkew); yTipY = mOriginY + ylen * Math.Cos(mRotation + mSkew);
        }

        /// <summary>The distance to the nearer arm.</summary>
        public override double DistanceToPoint(double x, double y)
        {
            double xx, xy, yx, yy;
            GetTips(out xx, out xy, out yx, out yy);
            return Math.Min(new CogLineSegment { StartX = mOriginX, StartY = mOriginY, EndX = xx, EndY = xy }.DistanceToPoint(x, y),
                            new CogLineSegment { StartX = mOriginX, StartY = mOriginY, EndX = yx, EndY = yy }.DistanceToPoint(x, y));
        }

        /// <summary>A copy whose origin and arm tips are mapped through the transform (rotation, skew and aspect taken from the mapped arms).</summary>
        public override ICogShape Map(ICogTransform2D transform, CogCopyShapeConstants copyFlags)
        {
            if (transform == null) throw new ArgumentNullException(nameof(transform));
            double xx, xy, yx, yy, ox, oy, mxx, mxy, myx, myy;
            GetTips(out xx, out xy, out yx, out yy);
            transform.MapPoint(mOriginX, mOriginY, out ox, out oy);
            transform.MapPoint(xx, xy, out mxx, out mxy);
            transform.MapPoint(yx, yy, out myx, out myy);
            double xlen = Math.Sqrt((mxx - ox) * (mxx - ox) + (mxy - oy) * (mxy - oy)), ylen = Math.Sqrt((myx - ox) * (myx - ox) + (myy - oy) * (myy - oy));
            double rot = Math.Atan2(mxy - oy, mxx - ox);
            CogCoordinateAxes mapped = new CogCoordinateAxes(this);
            mapped.mOriginX = ox; mapped.mOriginY = oy; mapped.mRotation = rot;
            mapped.mSkew = Math.Atan2(-(myx - ox), myy - oy) - rot;
            mapped.mDisplayedXAxisLength = xlen; mapped.mAspect = xlen == 0 ? 1 : ylen / xlen;
            return mapped;
        }

        /// <summary>The origin goes to the box's top left corner, the x arm along its width and the y arm along its height, unrotated.</summary>
        public override void FitToBoundingBox(CogRectangle boundingRectangle)
        {
            if (boundingRectangle == null) throw new ArgumentNullException(nameof(boundingRectangle));
            OriginX = boundingRectangle.X; OriginY = boundingRectangle.Y; Rotation = 0; Skew = 0;
            DisplayedXAxisLength = boundingRectangle.Width;
            Aspect = boundingRectangle.Width == 0 ? 1 : boundingRectangle.Height / boundingRectangle.Width;
        }

        public override CogRectangle EnclosingRectangle(CogCopyShapeConstants copyFlags)
        {
            double xx, xy, yx, yy;
            GetTips(out xx, out xy, out yx, out yy);
            double minX = Math.Min(mOriginX, Math.Min(xx, yx)), minY = Math.Min(mOriginY, Math.Min(xy, yy));
            CogRectangle box = new CogRectangle();
            box.SelectedSpaceName = SelectedSpaceName;
            box.SetXYWidthHeight(minX, minY, Math.Max(mOriginX, Math.Max(xx, yx)) - minX, Math.Max(mOriginY, Math.Max(xy, yy)) - minY);
            return box;
        }

        public override object Clone() { return new CogCoordinateAxes(this); }
    }
}
