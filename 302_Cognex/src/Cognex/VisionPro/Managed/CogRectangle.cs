using System;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <summary>
    /// An axis-aligned rectangle (origin X, Y at its corner, Width, Height), held in managed memory. It stands in for
    /// the engine's wrapper of the same name (CognexCore.merged.cs), which points into the native engine that is not
    /// rebuilt; it holds what its callers (the display's content bitmap, the rectangle editor, the acquisition setup,
    /// the colour editor) use. The state flags are the wrapper's.
    /// </summary>
    [Serializable]
    public class CogRectangle : CogShapeBase, ICogRegion
    {
        public const long SfX = 8589934592L;
        public const long SfY = 17179869184L;
        public const long SfCenterX = 34359738368L;
        public const long SfCenterY = 68719476736L;
        public const long SfWidth = 137438953472L;
        public const long SfHeight = 274877906944L;
        public const long SfArea = 549755813888L;
        public const long SfPerimeter = 1099511627776L;

        private double mX, mY, mWidth = 1, mHeight = 1;
        private CogRectangleDOFConstants mGraphicDOFEnable = CogRectangleDOFConstants.All;

        public CogRectangle() { }

        /// <summary>A copy of other.</summary>
        public CogRectangle(CogRectangle other) : base(other)
        {
            mGraphicDOFEnable = other.mGraphicDOFEnable;
            mX = other.mX; mY = other.mY; mWidth = other.mWidth; mHeight = other.mHeight;
        }

        public CogRectangleDOFConstants GraphicDOFEnable
        {
            get { return mGraphicDOFEnable; }
            set { if (value == mGraphicDOFEnable) return; mGraphicDOFEnable = value; OnChanged(SfGraphicDOFEnable); }
        }

        public double X { get { return mX; } set { SetXYWidthHeight(value, mY, mWidth, mHeight); } }
        public double Y { get { return mY; } set { SetXYWidthHeight(mX, value, mWidth, mHeight); } }
        public double Width { get { return mWidth; } set { SetXYWidthHeight(mX, mY, value, mHeight); } }
        public double Height { get { return mHeight; } set { SetXYWidthHeight(mX, mY, mWidth, value); } }
        public double CenterX { get { return mX + mWidth / 2; } set { SetCenterWidthHeight(value, CenterY, mWidth, mHeight); } }
        public double CenterY { get { return mY + mHeight / 2; } set { SetCenterWidthHeight(CenterX, value, mWidth, mHeight); } }
        public double Area { get { return Math.Abs(mWidth * mHeight); } }
        public double Perimeter { get { return 2 * (Math.Abs(mWidth) + Math.Abs(mHeight)); } }

        public void SetXYWidthHeight(double x, double y, double width, double height)
        {
            long flags = 0;
            if (x != mX) flags |= SfX | SfCenterX;
            if (y != mY) flags |= SfY | SfCenterY;
            if (width != mWidth) flags |= SfWidth | SfCenterX | SfArea | SfPerimeter;
            if (height != mHeight) flags |= SfHeight | SfCenterY | SfArea | SfPerimeter;
            mX = x; mY = y; mWidth = width; mHeight = height;
            if (flags != 0) OnChanged(flags);
        }

        public void GetXYWidthHeight(out double x, out double y, out double width, out double height)
        {
            x = mX; y = mY; width = mWidth; height = mHeight;
        }

        public void SetCenterWidthHeight(double centerX, double centerY, double width, double height)
        {
            SetXYWidthHeight(centerX - width / 2, centerY - height / 2, width, height);
        }

        public void GetCenterWidthHeight(out double centerX, out double centerY, out double width, out double height)
        {
            centerX = CenterX; centerY = CenterY; width = mWidth; height = mHeight;
        }

        /// <summary>Negative inside, positive outside: the distance to the nearest side, signed.</summary>
        public override double DistanceToPoint(double x, double y)
        {
            double x0 = Math.Min(mX, mX + mWidth), x1 = Math.Max(mX, mX + mWidth);
            double y0 = Math.Min(mY, mY + mHeight), y1 = Math.Max(mY, mY + mHeight);
            if (x >= x0 && x <= x1 && y >= y0 && y <= y1)
                return -Math.Min(Math.Min(x - x0, x1 - x), Math.Min(y - y0, y1 - y));
            double dx = Math.Max(Math.Max(x0 - x, 0), x - x1), dy = Math.Max(Math.Max(y0 - y, 0), y - y1);
            return Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>The rectangle enclosing the mapped corners (a rectangle stays axis-aligned).</summary>
        public override ICogShape Map(ICogTransform2D transform, CogCopyShapeConstants copyFlags)
        {
            if (transform == null) throw new ArgumentNullException(nameof(transform));
            double minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue;
            foreach (double[] corner in new[] { new[] { mX, mY }, new[] { mX + mWidth, mY }, new[] { mX, mY + mHeight }, new[] { mX + mWidth, mY + mHeight } })
            {
                double mx, my;
                transform.MapPoint(corner[0], corner[1], out mx, out my);
                minX = Math.Min(minX, mx); minY = Math.Min(minY, my);
                maxX = Math.Max(maxX, mx); maxY = Math.Max(maxY, my);
            }
            CogRectangle mapped = new CogRectangle(this);
            mapped.SetXYWidthHeight(minX, minY, maxX - minX, maxY - minY);
            return mapped;
        }

        public override void FitToBoundingBox(CogRectangle boundingRectangle)
        {
            if (boundingRectangle == null) throw new ArgumentNullException(nameof(boundingRectangle));
            SetXYWidthHeight(boundingRectangle.X, boundingRectangle.Y, boundingRectangle.Width, boundingRectangle.Height);
        }

        public override CogRectangle EnclosingRectangle(CogCopyShapeConstants copyFlags)
        {
            return new CogRectangle(this);
        }

        public override object Clone() { return new CogRectangle(this); }
    }
}
