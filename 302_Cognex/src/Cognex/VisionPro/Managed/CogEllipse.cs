using System;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <summary>
    /// An ellipse (centre, radii along its own axes, Rotation of its X axis in radians) held in managed memory. It
    /// stands in for the engine's wrapper of the same name (CogEllipse.cs), which points into the native engine that
    /// is not rebuilt; it holds what the ellipse editor and its callers use. The state flags are the wrapper's.
    /// </summary>
    [Serializable]
    public class CogEllipse : CogShapeBase, ICogRegion
    {
        public const long SfCenterX = 0x200000000L;
        public const long SfCenterY = 0x400000000L;
        public const long SfRadiusX = 0x800000000L;
        public const long SfRadiusY = 0x1000000000L;
        public const long SfRotation = 0x2000000000L;
        public const long SfArea = 0x4000000000L;
        public const long SfPerimeter = 0x8000000000L;

        private double mCenterX, mCenterY, mRadiusX = 1, mRadiusY = 1, mRotation;
        private CogEllipseDOFConstants mGraphicDOFEnable = CogEllipseDOFConstants.All;

        public CogEllipse() { }

        /// <summary>A copy of other.</summary>
        public CogEllipse(CogEllipse other) : base(other)
        {
            mCenterX = other.mCenterX; mCenterY = other.mCenterY; mRadiusX = other.mRadiusX; mRadiusY = other.mRadiusY;
            mRotation = other.mRotation; mGraphicDOFEnable = other.mGraphicDOFEnable;
        }

        public double CenterX { get { return mCenterX; } set { SetCenterRadiusXYRotation(value, mCenterY, mRadiusX, mRadiusY, mRotation); } }
        public double CenterY { get { return mCenterY; } set { SetCenterRadiusXYRotation(mCenterX, value, mRadiusX, mRadiusY, mRotation); } }
        public double RadiusX { get { return mRadiusX; } set { SetCenterRadiusXYRotation(mCenterX, mCenterY, value, mRadiusY, mRotation); } }
        public double RadiusY { get { return mRadiusY; } set { SetCenterRadiusXYRotation(mCenterX, mCenterY, mRadiusX, value, mRotation); } }
        public double Rotation { get { return mRotation; } set { SetCenterRadiusXYRotation(mCenterX, mCenterY, mRadiusX, mRadiusY, value); } }
        public double Area { get { return Math.PI * mRadiusX * mRadiusY; } }

        /// <summary>Ramanujan's approximation of the circumference.</summary>
        public double Perimeter
        {
            get
            {
                double a = Math.Abs(mRadiusX), b = Math.Abs(mRadiusY);
                return Math.PI * (3 * (a + b) - Math.Sqrt((3 * a + b) * (a + 3 * b)));
            }
        }

        public CogEllipseDOFConstants GraphicDOFEnable
        {
            get { return mGraphicDOFEnable; }
            set { if (value == mGraphicDOFEnable) return; mGraphicDOFEnable = value; OnChanged(SfGraphicDOFEnable); }
        }

        /// <summary>The interface's name for SetCenterRadiusXYRotation.</summary>
        public void SetCenterXYRadiusXYRotation(double centerX, double centerY, double radiusX, double radiusY, double rotation)
        {
            SetCenterRadiusXYRotation(centerX, centerY, radiusX, radiusY, rotation);
        }

        public void SetCenterRadiusXYRotation(double centerX, double centerY, double radiusX, double radiusY, double rotation)
        {
            if (radiusX < 0 || radiusY < 0) throw new ArgumentOutOfRangeException(radiusX < 0 ? nameof(radiusX) : nameof(radiusY), "An ellipse's radii are not negative.");
            long flags = 0;
            if (centerX != mCenterX) flags |= SfCenterX;
            if (centerY != mCenterY) flags |= SfCenterY;
            if (radiusX != mRadiusX) flags |= SfRadiusX | SfArea | SfPerimeter;
            if (radiusY != mRadiusY) flags |= SfRadiusY | SfArea | SfPerimeter;
            if (rotation != mRotation) flags |= SfRotation;
            mCenterX = centerX; mCenterY = centerY; mRadiusX = radiusX; mRadiusY = radiusY; mRotation = rotation;
            if (flags != 0) OnChanged(flags);
        }

        public void GetCenterRadiusXYRotation(out double centerX, out double centerY, out double radiusX, out double radiusY, out double rotation)
        {
            centerX = mCenterX; centerY = mCenterY; radiusX = mRadiusX; radiusY = mRadiusY; rotation = mRotation;
        }

        /// <summary>
        /// Negative inside, positive outside: the distance to the nearest point of the ellipse, found by Newton's
        /// method on the angle of that point in the ellipse's own frame.
        /// </summary>
        public override double DistanceToPoint(double x, double y)
        {
            double c = Math.Cos(mRotation), s = Math.Sin(mRotation);
            double u = c * (x - mCenterX) + s * (y - mCenterY), v = -s * (x - mCenterX) + c * (y - mCenterY);
            double a = mRadiusX, b = mRadiusY;
            double t = Math.Atan2(a * v, b * u);
            for (int i = 0; i < 20; i++)
            {
                double ct = Math.Cos(t), st = Math.Sin(t);
                double f = (a * a - b * b) * st * ct - u * a * st + v * b * ct;
                double df = (a * a - b * b) * (ct * ct - st * st) - u * a * ct - v * b * st;
                if (df == 0) break;
                double step = f / df;
                t -= step;
                if (Math.Abs(step) < 1e-12) break;
            }
            double du = u - a * Math.Cos(t), dv = v - b * Math.Sin(t);
            double d = Math.Sqrt(du * du + dv * dv);
            bool inside = a > 0 && b > 0 && (u * u) / (a * a) + (v * v) / (b * b) < 1;
            return inside ? -d : d;
        }

        /// <summary>The ellipse through the mapped centre whose radii are the mapped lengths of its axes.</summary>
        public override ICogShape Map(ICogTransform2D transform, CogCopyShapeConstants copyFlags)
        {
            if (transform == null) throw new ArgumentNullException(nameof(transform));
            double c = Math.Cos(mRotation), s = Math.Sin(mRotation);
            double cx, cy, ax, ay, bx, by;
            transform.MapPoint(mCenterX, mCenterY, out cx, out cy);
            transform.MapPoint(mCenterX + mRadiusX * c, mCenterY + mRadiusX * s, out ax, out ay);
            transform.MapPoint(mCenterX - mRadiusY * s, mCenterY + mRadiusY * c, out bx, out by);
            CogEllipse mapped = new CogEllipse(this);
            mapped.SetCenterRadiusXYRotation(cx, cy, Math.Sqrt((ax - cx) * (ax - cx) + (ay - cy) * (ay - cy)), Math.Sqrt((bx - cx) * (bx - cx) + (by - cy) * (by - cy)), Math.Atan2(ay - cy, ax - cx));
            return mapped;
        }

        /// <summary>The ellipse inscribed in the box, unrotated.</summary>
        public override void FitToBoundingBox(CogRectangle boundingRectangle)
        {
            if (boundingRectangle == null) throw new ArgumentNullException(nameof(boundingRectangle));
            SetCenterRadiusXYRotation(boundingRectangle.CenterX, boundingRectangle.CenterY, Math.Abs(boundingRectangle.Width) / 2, Math.Abs(boundingRectangle.Height) / 2, 0);
        }

        public override CogRectangle EnclosingRectangle(CogCopyShapeConstants copyFlags)
        {
            double c = Math.Cos(mRotation), s = Math.Sin(mRotation);
            double hw = Math.Sqrt(mRadiusX * mRadiusX * c * c + mRadiusY * mRadiusY * s * s);
            double hh = Math.Sqrt(mRadiusX * mRadiusX * s * s + mRadiusY * mRadiusY * c * c);
            CogRectangle box = new CogRectangle();
            box.SelectedSpaceName = SelectedSpaceName;
            box.SetCenterWidthHeight(mCenterX, mCenterY, 2 * hw, 2 * hh);
            return box;
        }

        public override object Clone() { return new CogEllipse(this); }
    }
}
