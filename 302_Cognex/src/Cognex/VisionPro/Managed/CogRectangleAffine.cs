using System;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <summary>
    /// A parallelogram held in managed memory: a corner (the origin), side X of SideXLength along Rotation, side Y of
    /// SideYLength along Rotation + Skew + 90 degrees (angles in radians). It stands in for the engine's wrapper of
    /// the same name (Cognex.VisionPro.Core.visionpro.cs), which points into the native engine that is not rebuilt;
    /// it holds what the affine rectangle editor and its callers use. The state flags are the wrapper's.
    /// </summary>
    [Serializable]
    public class CogRectangleAffine : CogShapeBase, ICogRegion
    {
        public const long SfCenterX = 8589934592L;
        public const long SfCenterY = 17179869184L;
        public const long SfCornerOriginX = 34359738368L;
        public const long SfCornerOriginY = 68719476736L;
        public const long SfCornerXX = 137438953472L;
        public const long SfCornerXY = 274877906944L;
        public const long SfCornerYX = 549755813888L;
        public const long SfCornerYY = 1099511627776L;
        public const long SfCornerOppositeX = 2199023255552L;
        public const long SfCornerOppositeY = 4398046511104L;
        public const long SfSideXLength = 8796093022208L;
        public const long SfSideYLength = 17592186044416L;
        public const long SfRotation = 140737488355328L;
        public const long SfSkew = 281474976710656L;
        public const long SfArea = 562949953421312L;
        public const long SfPerimeter = 1125899906842624L;

        private double mOriginX, mOriginY, mSideXLength = 1, mSideYLength = 1, mRotation, mSkew;
        private CogRectangleAffineDOFConstants mGraphicDOFEnable = CogRectangleAffineDOFConstants.All;

        public CogRectangleAffine() { }

        /// <summary>A copy of other.</summary>
        public CogRectangleAffine(CogRectangleAffine other) : base(other)
        {
            mOriginX = other.mOriginX; mOriginY = other.mOriginY; mSideXLength = other.mSideXLength; mSideYLength = other.mSideYLength;
            mRotation = other.mRotation; mSkew = other.mSkew; mGraphicDOFEnable = other.mGraphicDOFEnable;
        }

        public CogRectangleAffineDOFConstants GraphicDOFEnable
        {
            get { return mGraphicDOFEnable; }
            set { if (value == mGraphicDOFEnable) return; mGraphicDOFEnable = value; OnChanged(SfGraphicDOFEnable); }
        }

        // The side vectors: X along Rotation, Y along Rotation + Skew + 90 degrees.
        private double XdX { get { return mSideXLength * Math.Cos(mRotation); } }
        private double XdY { get { return mSideXLength * Math.Sin(mRotation); } }
        private double YdX { get { return -mSideYLength * Math.Sin(mRotation + mSkew); } }
        private double YdY { get { return mSideYLength * Math.Cos(mRotation + mSkew); } }

        public double CornerOriginX { get { return mOriginX; } }
        public double CornerOriginY { get { return mOriginY; } }
        public double CornerXX { get { return mOriginX + XdX; } }
        public double CornerXY { get { return mOriginY + XdY; } }
        public double CornerYX { get { return mOriginX + YdX; } }
        public double CornerYY { get { return mOriginY + YdY; } }
        public double CornerOppositeX { get { return mOriginX + XdX + YdX; } }
        public double CornerOppositeY { get { return mOriginY + XdY + YdY; } }
        public double CenterX { get { return mOriginX + (XdX + YdX) / 2; } }
        public double CenterY { get { return mOriginY + (XdY + YdY) / 2; } }
        public double SideXLength { get { return mSideXLength; } }
        public double SideYLength { get { return mSideYLength; } }
        public double Rotation { get { return mRotation; } }
        public double Skew { get { return mSkew; } }
        public double Area { get { return Math.Abs(mSideXLength * mSideYLength * Math.Cos(mSkew)); } }
        public double Perimeter { get { return 2 * (Math.Abs(mSideXLength) + Math.Abs(mSideYLength)); } }

        public void SetOriginLengthsRotationSkew(double originX, double originY, double sideXLength, double sideYLength, double rotation, double skew)
        {
            bool changed = originX != mOriginX || originY != mOriginY || sideXLength != mSideXLength || sideYLength != mSideYLength || rotation != mRotation || skew != mSkew;
            mOriginX = originX; mOriginY = originY; mSideXLength = sideXLength; mSideYLength = sideYLength; mRotation = rotation; mSkew = skew;
            if (changed)
                OnChanged(SfCenterX | SfCenterY | SfCornerOriginX | SfCornerOriginY | SfCornerXX | SfCornerXY | SfCornerYX | SfCornerYY | SfCornerOppositeX | SfCornerOppositeY | SfSideXLength | SfSideYLength | SfRotation | SfSkew | SfArea | SfPerimeter);
        }

        public void GetOriginLengthsRotationSkew(out double originX, out double originY, out double sideXLength, out double sideYLength, out double rotation, out double skew)
        {
            originX = mOriginX; originY = mOriginY; sideXLength = mSideXLength; sideYLength = mSideYLength; rotation = mRotation; skew = mSkew;
        }

        public void SetCenterLengthsRotationSkew(double centerX, double centerY, double sideXLength, double sideYLength, double rotation, double skew)
        {
            double xdx = sideXLength * Math.Cos(rotation), xdy = sideXLength * Math.Sin(rotation);
            double ydx = -sideYLength * Math.Sin(rotation + skew), ydy = sideYLength * Math.Cos(rotation + skew);
            SetOriginLengthsRotationSkew(centerX - (xdx + ydx) / 2, centerY - (xdy + ydy) / 2, sideXLength, sideYLength, rotation, skew);
        }

        public void GetCenterLengthsRotationSkew(out double centerX, out double centerY, out double sideXLength, out double sideYLength, out double rotation, out double skew)
        {
            centerX = CenterX; centerY = CenterY; sideXLength = mSideXLength; sideYLength = mSideYLength; rotation = mRotation; skew = mSkew;
        }

        /// <summary>Sets the parallelogram from its origin corner and the corners at the ends of side X and side Y.</summary>
        public void SetOriginCornerXCornerY(double originX, double originY, double cornerXX, double cornerXY, double cornerYX, double cornerYY)
        {
            double xdx = cornerXX - originX, xdy = cornerXY - originY, ydx = cornerYX - originX, ydy = cornerYY - originY;
            double rotation = Math.Atan2(xdy, xdx);
            double yAngle = Math.Atan2(ydy, ydx) - Math.PI / 2;
            double skew = Math.IEEERemainder(yAngle - rotation, 2 * Math.PI);
            SetOriginLengthsRotationSkew(originX, originY, Math.Sqrt(xdx * xdx + xdy * xdy), Math.Sqrt(ydx * ydx + ydy * ydy), rotation, skew);
        }

        public void GetOriginCornerXCornerY(out double originX, out double originY, out double cornerXX, out double cornerXY, out double cornerYX, out double cornerYY)
        {
            originX = mOriginX; originY = mOriginY; cornerXX = CornerXX; cornerXY = CornerXY; cornerYX = CornerYX; cornerYY = CornerYY;
        }

        /// <summary>Negative inside, positive outside: the distance to the nearest side, signed.</summary>
        public override double DistanceToPoint(double x, double y)
        {
            double[] px = { mOriginX, CornerXX, CornerOppositeX, CornerYX };
            double[] py = { mOriginY, CornerXY, CornerOppositeY, CornerYY };
            double best = double.MaxValue;
            bool inside = false;
            for (int i = 0, j = 3; i < 4; j = i++)
            {
                double dx = px[i] - px[j], dy = py[i] - py[j], len2 = dx * dx + dy * dy;
                double t = len2 == 0 ? 0 : Math.Max(0, Math.Min(1, ((x - px[j]) * dx + (y - py[j]) * dy) / len2));
                double ex = px[j] + t * dx - x, ey = py[j] + t * dy - y;
                best = Math.Min(best, Math.Sqrt(ex * ex + ey * ey));
                if ((py[i] > y) != (py[j] > y) && x < px[j] + (y - py[j]) * dx / dy) inside = !inside;
            }
            return inside ? -best : best;
        }

        public override ICogShape Map(ICogTransform2D transform, CogCopyShapeConstants copyFlags)
        {
            if (transform == null) throw new ArgumentNullException(nameof(transform));
            double ox, oy, xx, xy, yx, yy;
            transform.MapPoint(mOriginX, mOriginY, out ox, out oy);
            transform.MapPoint(CornerXX, CornerXY, out xx, out xy);
            transform.MapPoint(CornerYX, CornerYY, out yx, out yy);
            CogRectangleAffine mapped = new CogRectangleAffine(this);
            mapped.SetOriginCornerXCornerY(ox, oy, xx, xy, yx, yy);
            return mapped;
        }

        /// <summary>The box itself, unrotated and unskewed.</summary>
        public override void FitToBoundingBox(CogRectangle boundingRectangle)
        {
            if (boundingRectangle == null) throw new ArgumentNullException(nameof(boundingRectangle));
            SetOriginLengthsRotationSkew(boundingRectangle.X, boundingRectangle.Y, boundingRectangle.Width, boundingRectangle.Height, 0, 0);
        }

        public override CogRectangle EnclosingRectangle(CogCopyShapeConstants copyFlags)
        {
            double minX = Math.Min(Math.Min(mOriginX, CornerXX), Math.Min(CornerYX, CornerOppositeX));
            double maxX = Math.Max(Math.Max(mOriginX, CornerXX), Math.Max(CornerYX, CornerOppositeX));
            double minY = Math.Min(Math.Min(mOriginY, CornerXY), Math.Min(CornerYY, CornerOppositeY));
            double maxY = Math.Max(Math.Max(mOriginY, CornerXY), Math.Max(CornerYY, CornerOppositeY));
            CogRectangle box = new CogRectangle();
            box.SelectedSpaceName = SelectedSpaceName;
            box.SetXYWidthHeight(minX, minY, maxX - minX, maxY - minY);
            return box;
        }

        public override object Clone() { return new CogRectangleAffine(this); }
    }
}
