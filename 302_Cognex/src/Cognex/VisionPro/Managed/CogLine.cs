using System;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <summary>
    /// An infinite line (a point X, Y on it and its Rotation in radians) held in managed memory. It stands in for the
    /// engine's wrapper of the same name (CogLine.cs), which points into the native engine that is not rebuilt; it
    /// holds what the line editor and its callers use. The state flags are the wrapper's.
    /// </summary>
    [Serializable]
    public class CogLine : CogShapeBase
    {
        public const long SfX = 8589934592L;
        public const long SfY = 17179869184L;
        public const long SfRotation = 34359738368L;

        private double mX, mY, mRotation;
        private CogLineDOFConstants mGraphicDOFEnable = CogLineDOFConstants.All;

        public CogLine() { }

        /// <summary>A copy of other.</summary>
        public CogLine(CogLine other) : base(other)
        {
            mX = other.mX; mY = other.mY; mRotation = other.mRotation;
            mGraphicDOFEnable = other.mGraphicDOFEnable;
        }

        public double X { get { return mX; } set { SetXYRotation(value, mY, mRotation); } }
        public double Y { get { return mY; } set { SetXYRotation(mX, value, mRotation); } }
        public double Rotation { get { return mRotation; } set { SetXYRotation(mX, mY, value); } }

        public CogLineDOFConstants GraphicDOFEnable
        {
            get { return mGraphicDOFEnable; }
            set { if (value == mGraphicDOFEnable) return; mGraphicDOFEnable = value; OnChanged(SfGraphicDOFEnable); }
        }

        public void SetXYRotation(double x, double y, double rotation)
        {
            long flags = 0;
            if (x != mX) flags |= SfX;
            if (y != mY) flags |= SfY;
            if (rotation != mRotation) flags |= SfRotation;
            mX = x; mY = y; mRotation = rotation;
            if (flags != 0) OnChanged(flags);
        }

        /// <summary>The line through the start point, pointing toward the end point.</summary>
        public void SetFromStartXYEndXY(double startX, double startY, double endX, double endY)
        {
            SetXYRotation(startX, startY, Math.Atan2(endY - startY, endX - startX));
        }

        public void SetFromLineSegment(CogLineSegment segment)
        {
            SetFromStartXYEndXY(segment.StartX, segment.StartY, segment.EndX, segment.EndY);
        }

        public void GetXYRotation(out double x, out double y, out double rotation)
        {
            x = mX; y = mY; rotation = mRotation;
        }

        /// <summary>The distance from the line, positive on the left of its direction, negative on the right.</summary>
        public override double DistanceToPoint(double x, double y)
        {
            return -Math.Sin(mRotation) * (x - mX) + Math.Cos(mRotation) * (y - mY);
        }

        public override ICogShape Map(ICogTransform2D transform, CogCopyShapeConstants copyFlags)
        {
            if (transform == null) throw new ArgumentNullException(nameof(transform));
            double x, y, x2, y2;
            transform.MapPoint(mX, mY, out x, out y);
            transform.MapPoint(mX + Math.Cos(mRotation), mY + Math.Sin(mRotation), out x2, out y2);
            CogLine mapped = new CogLine(this);
            mapped.SetXYRotation(x, y, Math.Atan2(y2 - y, x2 - x));
            return mapped;
        }

        /// <summary>The line through the box's centre, keeping its rotation.</summary>
        public CogLine MapLinear(CogTransform2DLinear transform, CogCopyShapeConstants copyFlags)
        {
            return (CogLine)Map(transform, copyFlags);
        }

        public override void FitToBoundingBox(CogRectangle boundingRectangle)
        {
            if (boundingRectangle == null) throw new ArgumentNullException(nameof(boundingRectangle));
            SetXYRotation(boundingRectangle.CenterX, boundingRectangle.CenterY, mRotation);
        }

        /// <summary>An infinite line has no enclosing rectangle.</summary>
        public override CogRectangle EnclosingRectangle(CogCopyShapeConstants copyFlags)
        {
            throw new InvalidOperationException("A line is infinite and has no enclosing rectangle.");
        }

        public override object Clone() { return new CogLine(this); }
    }
}
