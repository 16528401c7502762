using System;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <summary>
    /// A marked point (X, Y, and the Rotation of its marker in radians) held in managed memory. It stands in for the
    /// engine's wrapper of the same name (CogPointMarker.cs), which points into the native engine that is not
    /// rebuilt; it holds what the colour-from-point editors use. The state flags are the wrapper's.
    /// </summary>
    [Serializable]
    public class CogPointMarker : CogShapeBase
    {
        public const long SfX = 8589934592L;
        public const long SfY = 17179869184L;
        public const long SfRotation = 34359738368L;
        public const long SfSizeInScreenPixels = 68719476736L;
        public const long SfChildren = 131072L;
        public const long SfGraphicType = 137438953472L;

        private double mX, mY, mRotation;
        private int mSizeInScreenPixels = 10;
        private CogPointMarkerDOFConstants mGraphicDOFEnable = CogPointMarkerDOFConstants.All;
        private CogPointMarkerGraphicTypeConstants mGraphicType = CogPointMarkerGraphicTypeConstants.Cross;
        private CogGraphicChildren mChildren;

        public CogPointMarker() { }

        /// <summary>A copy of other.</summary>
        public CogPointMarker(CogPointMarker other) : base(other)
        {
            mX = other.mX; mY = other.mY; mRotation = other.mRotation;
            mSizeInScreenPixels = other.mSizeInScreenPixels; mGraphicDOFEnable = other.mGraphicDOFEnable;
            mGraphicType = other.mGraphicType;
            if (other.mChildren != null) mChildren = new CogGraphicChildren(other.mChildren);
        }

        public double X { get { return mX; } set { if (value == mX) return; mX = value; OnChanged(SfX); } }
        public double Y { get { return mY; } set { if (value == mY) return; mY = value; OnChanged(SfY); } }
        public double Rotation { get { return mRotation; } set { if (value == mRotation) return; mRotation = value; OnChanged(SfRotation); } }

        public int SizeInScreenPixels
        {
            get { return mSizeInScreenPixels; }
            set { if (value == mSizeInScreenPixels) return; mSizeInScreenPixels = value; OnChanged(SfSizeInScreenPixels); }
        }

        public CogPointMarkerDOFConstants GraphicDOFEnable
        {
            get { return mGraphicDOFEnable; }
            set { if (value == mGraphicDOFEnable) return; mGraphicDOFEnable = value; OnChanged(SfGraphicDOFEnable); }
        }

        /// <summary>The mark drawn at the point (a cross at first).</summary>
        public CogPointMarkerGraphicTypeConstants GraphicType
        {
            get { return mGraphicType; }
            set { if (value == mGraphicType) return; mGraphicType = value; OnChanged(SfGraphicType); }
        }

        /// <summary>The graphics drawn with the marker (a neighbourhood box around it, say); made when first asked for.</summary>
        public CogGraphicChildren Children { get { return mChildren ?? (mChildren = new CogGraphicChildren()); } }

        public override double DistanceToPoint(double x, double y)
        {
            return Math.Sqrt((x - mX) * (x - mX) + (y - mY) * (y - mY));
        }

        public override ICogShape Map(ICogTransform2D transform, CogCopyShapeConstants copyFlags)
        {
            if (transform == null) throw new ArgumentNullException(nameof(transform));
            double x, y, x2, y2;
            transform.MapPoint(mX, mY, out x, out y);
            transform.MapPoint(mX + Math.Cos(mRotation), mY + Math.Sin(mRotation), out x2, out y2);
            CogPointMarker mapped = new CogPointMarker(this);
            mapped.mX = x; mapped.mY = y; mapped.mRotation = Math.Atan2(y2 - y, x2 - x);
            return mapped;
        }

        /// <summary>The marker moves to the box's centre.</summary>
        public override void FitToBoundingBox(CogRectangle boundingRectangle)
        {
            if (boundingRectangle == null) throw new ArgumentNullException(nameof(boundingRectangle));
            X = boundingRectangle.CenterX;
            Y = boundingRectangle.CenterY;
        }

        /// <summary>A rectangle of no size at the point.</summary>
        public override CogRectangle EnclosingRectangle(CogCopyShapeConstants copyFlags)
        {
            CogRectangle box = new CogRectangle();
            box.SelectedSpaceName = SelectedSpaceName;
            box.SetXYWidthHeight(mX, mY, 0, 0);
            return box;
        }

        /// <summary>A copy mapped through the transform (see Map).</summary>
        public CogPointMarker MapLinear(CogTransform2DLinear transform, CogCopyShapeConstants copyFlags)
        {
            return (CogPointMarker)Map(transform, copyFlags);
        }

        public override object Clone() { return new CogPointMarker(this); }
    }
}
