using System;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <summary>
    /// A line segment (start and end point) held in managed memory. It stands in for the engine's wrapper of the
    /// same name (CogLineSegment.cs), which points into the native engine that is not rebuilt; it holds what the
    /// segment editor and its callers use. Rotation is the angle of end minus start, in radians. The state flags
    /// are the wrapper's.
    /// </summary>
    [Serializable]
    public class CogLineSegment : CogShapeBase
    {
        public new const long SfGraphicDOFEnable = 8589934592L;
        public const long SfStartX = 17179869184L;
        public const long SfStartY = 34359738368L;
        public const long SfEndX = 68719476736L;
        public const long SfEndY = 137438953472L;
        public const long SfRotation = 1099511627776L;
        public const long SfLength = 2199023255552L;
        public const long SfMidpointX = 4398046511104L;
        public const long SfMidpointY = 8796093022208L;
        public const long SfEndPointAdornment = 549755813888L;
        public const long SfChildren = 0x20000L;

        private double mStartX, mStartY, mEndX = 1, mEndY;
        private CogLineSegmentDOFConstants mGraphicDOFEnable = CogLineSegmentDOFConstants.All;
        private CogLineSegmentAdornmentConstants mEndPointAdornment = CogLineSegmentAdornmentConstants.None;
        private CogGraphicChildren mChildren;

        public CogLineSegment() { }

        /// <summary>A copy of other.</summary>
        public CogLineSegment(CogLineSegment other) : base(other)
        {
            mStartX = other.mStartX; mStartY = other.mStartY; mEndX = other.mEndX; mEndY = other.mEndY;
            mGraphicDOFEnable = other.mGraphicDOFEnable;
            mEndPointAdornment = other.mEndPointAdornment;
            if (other.mChildren != null) mChildren = new CogGraphicChildren(other.mChildren);
        }

        public double StartX { get { return mStartX; } set { SetStartEnd(value, mStartY, mEndX, mEndY); } }
        public double StartY { get { return mStartY; } set { SetStartEnd(mStartX, value, mEndX, mEndY); } }
        public double EndX { get { return mEndX; } set { SetStartEnd(mStartX, mStartY, value, mEndY); } }
        public double EndY { get { return mEndY; } set { SetStartEnd(mStartX, mStartY, mEndX, value); } }
        public double Length { get { return Math.Sqrt((mEndX - mStartX) * (mEndX - mStartX) + (mEndY - mStartY) * (mEndY - mStartY)); } set { SetStartLengthRotation(mStartX, mStartY, value, Rotation); } }
        public double Rotation { get { return Math.Atan2(mEndY - mStartY, mEndX - mStartX); } set { SetStartLengthRotation(mStartX, mStartY, Length, value); } }
        public double MidpointX { get { return (mStartX + mEndX) / 2; } }
        public double MidpointY { get { return (mStartY + mEndY) / 2; } }

        public CogLineSegmentDOFConstants GraphicDOFEnable
        {
            get { return mGraphicDOFEnable; }
            set { if (value == mGraphicDOFEnable) return; mGraphicDOFEnable = value; OnChanged(SfGraphicDOFEnable); }
        }

        /// <summary>The graphics drawn with the segment (a label at it, say); made when first asked for.</summary>
        public CogGraphicChildren Children { get { return mChildren ?? (mChildren = new CogGraphicChildren()); } }

        /// <summary>The mark drawn at the end point (an arrow shows the segment's direction).</summary>
        public CogLineSegmentAdornmentConstants EndPointAdornment
        {
            get { return mEndPointAdornment; }
            set { if (value == mEndPointAdornment) return; mEndPointAdornment = value; OnChanged(SfEndPointAdornment); }
        }

        public void SetStartEnd(double startX, double startY, double endX, double endY)
        {
            long flags = 0;
            if (startX != mStartX) flags |= SfStartX | SfMidpointX;
            if (startY != mStartY) flags |= SfStartY | SfMidpointY;
            if (endX != mEndX) flags |= SfEndX | SfMidpointX;
            if (endY != mEndY) flags |= SfEndY | SfMidpointY;
            if (flags != 0) flags |= SfLength | SfRotation;
            mStartX = startX; mStartY = startY; mEndX = endX; mEndY = endY;
            if (flags != 0) OnChanged(flags);
        }

        public void GetStartEnd(out double startX, out double startY, out double endX, out double endY)
        {
            startX = mStartX; startY = mStartY; endX = mEndX; endY = mEndY;
        }

        public void SetStartLengthRotation(double startX, double startY, double length, double rotation)
        {
            SetStartEnd(startX, startY, startX + length * Math.Cos(rotation), startY + length * Math.Sin(rotation));
        }

        public void GetStartLengthRotation(out double startX, out double startY, out double length, out double rotation)
        {
            startX = mStartX; startY = mStartY; length = Length; rotation = Rotation;
        }

        /// <summary>The distance to the nearest point of the segment.</summary>
        public override double DistanceToPoint(double x, double y)
        {
            double dx = mEndX - mStartX, dy = mEndY - mStartY, len2 = dx * dx + dy * dy;
            double t = len2 == 0 ? 0 : Math.Max(0, Math.Min(1, ((x - mStartX) * dx + (y - mStartY) * dy) / len2));
            double px = mStartX + t * dx - x, py = mStartY + t * dy - y;
            return Math.Sqrt(px * px + py * py);
        }

        public override ICogShape Map(ICogTransform2D transform, CogCopyShapeConstants copyFlags)
        {
            if (transform == null) throw new ArgumentNullException(nameof(transform));
            double sx, sy, ex, ey;
            transform.MapPoint(mStartX, mStartY, out sx, out sy);
            transform.MapPoint(mEndX, mEndY, out ex, out ey);
            CogLineSegment mapped = new CogLineSegment(this);
            mapped.SetStartEnd(sx, sy, ex, ey);
            return mapped;
        }

        /// <summary>The box's diagonal from its top left to its bottom right corner.</summary>
        public override void FitToBoundingBox(CogRectangle boundingRectangle)
        {
            if (boundingRectangle == null) throw new ArgumentNullException(nameof(boundingRectangle));
            SetStartEnd(boundingRectangle.X, boundingRectangle.Y, boundingRectangle.X + boundingRectangle.Width, boundingRectangle.Y + boundingRectangle.Height);
        }

        public override CogRectangle EnclosingRectangle(CogCopyShapeConstants copyFlags)
        {
            CogRectangle box = new CogRectangle();
            box.SelectedSpaceName = SelectedSpaceName;
            box.SetXYWidthHeight(Math.Min(mStartX, mEndX), Math.Min(mStartY, mEndY), Math.Abs(mEndX - mStartX), Math.Abs(mEndY - mStartY));
            return box;
        }

        /// <summary>A copy whose start and end are mapped through the transform.</summary>
        public CogLineSegment MapLinear(CogTransform2DLinear transform, CogCopyShapeConstants copyFlags)
        {
            return (CogLineSegment)Map(transform, copyFlags);
        }

        public override object Clone() { return new CogLineSegment(this); }
    }
}
