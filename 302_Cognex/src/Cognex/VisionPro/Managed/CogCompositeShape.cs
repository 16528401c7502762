using System;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <summary>
    /// A shape made of other shapes, as the tools put their result graphics (the points of a fit, a blob's
    /// boundary) into a graphic collection, held in managed memory. It stands in for the engine's wrapper of the
    /// same name (CogCompositeShape.cs), which points into the native engine that is not rebuilt; it holds what its
    /// callers use: the ID that ties a graphic to its result row, its sub-shapes and how they are composed, and the
    /// graphic's look of the other shapes. The state flags are the wrapper's.
    /// </summary>
    [Serializable]
    public class CogCompositeShape : CogShapeBase
    {
        public const long SfID = 34359738368L;
        public const long SfParentFromChildTransform = 17179869184L;
        public const long SfShapes = 8589934592L;
        public const long SfCompositionMode = 137438953472L;

        private int mID;
        private CogTransform2DLinear mParentFromChild = new CogTransform2DLinear();
        private CogGraphicCollection mShapes = new CogGraphicCollection();
        private CogCompositeShapeCompositionModeConstants mCompositionMode = CogCompositeShapeCompositionModeConstants.Uniform;
        private CogCompositeShapeDOFConstants mGraphicDOFEnable = CogCompositeShapeDOFConstants.All;

        public CogCompositeShape() { }

        /// <summary>A copy of other (its sub-shapes copied too).</summary>
        public CogCompositeShape(CogCompositeShape other) : base(other)
        {
            mID = other.mID;
            mParentFromChild = new CogTransform2DLinear(other.mParentFromChild);
            foreach (ICogGraphic shape in other.mShapes) mShapes.Add(shape.CopyBase(CogCopyShapeConstants.All));
            mCompositionMode = other.mCompositionMode;
            mGraphicDOFEnable = other.mGraphicDOFEnable;
        }

        public int ID
        {
            get { return mID; }
            set { if (value == mID) return; mID = value; OnChanged(SfID); }
        }

        /// <summary>Maps the child shapes' space into the composite's parent space (identity at first).</summary>
        public CogTransform2DLinear ParentFromChildTransform
        {
            get { return mParentFromChild; }
            set { if (value == null) throw new ArgumentNullException(nameof(value)); mParentFromChild = value; OnChanged(SfParentFromChildTransform); }
        }

        /// <summary>The sub-shapes, in order, in the child space.</summary>
        public CogGraphicCollection Shapes
        {
            get { return mShapes; }
            set { if (value == null) throw new ArgumentNullException(nameof(value)); mShapes = value; OnChanged(SfShapes); }
        }

        public CogCompositeShapeCompositionModeConstants CompositionMode
        {
            get { return mCompositionMode; }
            set { if (value == mCompositionMode) return; mCompositionMode = value; OnChanged(SfCompositionMode); }
        }

        public CogCompositeShapeDOFConstants GraphicDOFEnable
        {
            get { return mGraphicDOFEnable; }
            set { if (value == mGraphicDOFEnable) return; mGraphicDOFEnable = value; OnChanged(SfGraphicDOFEnable); }
        }

        /// <summary>The distance to the nearest sub-shape, in the composite's space (infinity when it has none).</summary>
        public override double DistanceToPoint(double x, double y)
        {
            double cx, cy;
            mParentFromChild.InvertBase().MapPoint(x, y, out cx, out cy);
            double d = double.PositiveInfinity;
            foreach (ICogGraphic g in mShapes)
            {
                ICogShape s = g as ICogShape;
                if (s != null) d = Math.Min(d, s.DistanceToPoint(cx, cy));
            }
            return d;
        }

        /// <summary>A copy whose child space is mapped through the transform (the sub-shapes are left as they are).</summary>
        public override ICogShape Map(ICogTransform2D transform, CogCopyShapeConstants copyFlags)
        {
            if (transform == null) throw new ArgumentNullException(nameof(transform));
            CogCompositeShape mapped = new CogCompositeShape(this);
            mapped.mParentFromChild = transform.ComposeBase(mParentFromChild).LinearTransform(0, 0);
            return mapped;
        }

        /// <summary>Scales and moves the child space so that the enclosing rectangle becomes the box.</summary>
        public override void FitToBoundingBox(CogRectangle boundingRectangle)
        {
            if (boundingRectangle == null) throw new ArgumentNullException(nameof(boundingRectangle));
            CogRectangle box = EnclosingRectangle(CogCopyShapeConstants.GeometryOnly);
            CogTransform2DLinear t = new CogTransform2DLinear();
            double sx = box.Width == 0 ? 1 : boundingRectangle.Width / box.Width, sy = box.Height == 0 ? 1 : boundingRectangle.Height / box.Height;
            t.SetScalingsRotationsTranslation(sx, sy, 0, 0, boundingRectangle.X - sx * box.X, boundingRectangle.Y - sy * box.Y);
            ParentFromChildTransform = t.ComposeBase(mParentFromChild).LinearTransform(0, 0);
        }

        /// <summary>The box enclosing the sub-shapes' boxes' corners mapped into the composite's space.</summary>
        public override CogRectangle EnclosingRectangle(CogCopyShapeConstants copyFlags)
        {
            double minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue;
            foreach (ICogGraphic g in mShapes)
            {
                ICogShape s = g as ICogShape;
                if (s == null) continue;
                CogRectangle r = s.EnclosingRectangle(copyFlags);
                foreach (double[] c in new[] { new[] { r.X, r.Y }, new[] { r.X + r.Width, r.Y }, new[] { r.X, r.Y + r.Height }, new[] { r.X + r.Width, r.Y + r.Height } })
                {
                    double mx, my;
                    mParentFromChild.MapPoint(c[0], c[1], out mx, out my);
                    minX = Math.Min(minX, mx); minY = Math.Min(minY, my);
                    maxX = Math.Max(maxX, mx); maxY = Math.Max(maxY, my);
                }
            }
            CogRectangle box = new CogRectangle();
            box.SelectedSpaceName = SelectedSpaceName;
            if (minX <= maxX) box.SetXYWidthHeight(minX, minY, maxX - minX, maxY - minY);
            else box.SetXYWidthHeight(0, 0, 0, 0);
            return box;
        }

        public override object Clone() { return new CogCompositeShape(this); }
    }
}
