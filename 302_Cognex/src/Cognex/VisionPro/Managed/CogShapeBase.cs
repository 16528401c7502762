using System;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Implementation.Internal
{
    /// <summary>
    /// What the shapes held in managed memory share (they stand in for the engine's wrappers, which point into the
    /// native engine that is not rebuilt): the selected space their coordinates are in, whether the user may drag
    /// them and which degrees of freedom the drag may change, and fitting to an image through the shape's own
    /// FitToBoundingBox. The state flags are the wrappers'.
    /// </summary>
    [Serializable]
    public abstract class CogShapeBase : CogSerializableChangedEventBase, ICogShape, ICogGraphic, ICloneable
    {
        public const long SfSelectedSpaceName = 1L;
        public const long SfVisible = 2L;
        public const long SfColor = 4L;
        public const long SfLineStyle = 8L;
        public const long SfLineWidthInScreenPixels = 16L;
        public const long SfInteractive = 32L;
        public const long SfGraphicDOFEnableBase = 32768L;
        public const long SfGraphicDOFEnable = 4294967296L;

        private string mSelectedSpaceName = ".";
        private bool mInteractive;
        private bool mVisible = true;
        private CogColorConstants mColor = CogColorConstants.Green;
        private CogGraphicLineStyleConstants mLineStyle = CogGraphicLineStyleConstants.Solid;
        private int mLineWidthInScreenPixels = 1;

        protected CogShapeBase() { }

        protected CogShapeBase(CogShapeBase other)
        {
            if (other == null) throw new ArgumentNullException(nameof(other));
            mSelectedSpaceName = other.mSelectedSpaceName;
            mInteractive = other.mInteractive;
            mVisible = other.mVisible;
            mColor = other.mColor;
            mLineStyle = other.mLineStyle;
            mLineWidthInScreenPixels = other.mLineWidthInScreenPixels;
        }

        public string SelectedSpaceName
        {
            get { return mSelectedSpaceName; }
            set
            {
                if (value == null) throw new ArgumentNullException(nameof(value));
                if (value == mSelectedSpaceName) return;
                mSelectedSpaceName = value;
                OnChanged(SfSelectedSpaceName);
            }
        }

        public bool Interactive
        {
            get { return mInteractive; }
            set { if (value == mInteractive) return; mInteractive = value; OnChanged(SfInteractive); }
        }

        public bool Visible
        {
            get { return mVisible; }
            set { if (value == mVisible) return; mVisible = value; OnChanged(SfVisible); }
        }

        public CogColorConstants Color
        {
            get { return mColor; }
            set { if (value == mColor) return; mColor = value; OnChanged(SfColor); }
        }

        public CogGraphicLineStyleConstants LineStyle
        {
            get { return mLineStyle; }
            set { if (value == mLineStyle) return; mLineStyle = value; OnChanged(SfLineStyle); }
        }

        public int LineWidthInScreenPixels
        {
            get { return mLineWidthInScreenPixels; }
            set { if (value == mLineWidthInScreenPixels) return; mLineWidthInScreenPixels = value; OnChanged(SfLineWidthInScreenPixels); }
        }

        /// <summary>A copy of the shape (all its state: the copy flags only narrow what the engine copied).</summary>
        public ICogGraphic CopyBase(CogCopyShapeConstants copyFlags)
        {
            return (ICogGraphic)Clone();
        }

        public abstract double DistanceToPoint(double x, double y);

        public abstract ICogShape Map(ICogTransform2D transform, CogCopyShapeConstants copyFlags);

        public abstract void FitToBoundingBox(CogRectangle boundingRectangle);

        public abstract CogRectangle EnclosingRectangle(CogCopyShapeConstants copyFlags);

        /// <summary>
        /// Fits the shape to the middle of the image: a box of xScale times the image's width and yScale times its
        /// height, centred on the image, taken into the shape's selected space (the box enclosing its mapped corners).
        /// </summary>
        public void FitToImage(ICogImage image, double xScale, double yScale)
        {
            if (image == null) throw new ArgumentNullException(nameof(image));
            double w = image.Width * xScale, h = image.Height * yScale;
            double x0 = (image.Width - w) / 2, y0 = (image.Height - h) / 2;
            ICogTransform2D toSelected = image.GetTransform(mSelectedSpaceName, "#");
            double minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue;
            foreach (double[] corner in new[] { new[] { x0, y0 }, new[] { x0 + w, y0 }, new[] { x0, y0 + h }, new[] { x0 + w, y0 + h } })
            {
                double mx, my;
                toSelected.MapPoint(corner[0], corner[1], out mx, out my);
                minX = Math.Min(minX, mx); minY = Math.Min(minY, my);
                maxX = Math.Max(maxX, mx); maxY = Math.Max(maxY, my);
            }
            CogRectangle box = new CogRectangle();
            box.SelectedSpaceName = mSelectedSpaceName;
            box.SetXYWidthHeight(minX, minY, maxX - minX, maxY - minY);
            FitToBoundingBox(box);
        }

        public abstract object Clone();

        /// <summary>
        /// The shape's pixels in its selected space (ICogRegion.CreateRLE for the closed shapes): a buffer over its
        /// enclosing rectangle, each pixel whose centre lies inside the shape (DistanceToPoint not above 0) set to
        /// insidePelValue, the others to outsidePelValue.
        /// </summary>
        public CogRLEBuffer CreateRLE(byte insidePelValue, byte outsidePelValue)
        {
            CogRectangle box = EnclosingRectangle(CogCopyShapeConstants.GeometryOnly);
            int x0 = (int)Math.Floor(box.X), y0 = (int)Math.Floor(box.Y);
            int x1 = (int)Math.Ceiling(box.X + box.Width), y1 = (int)Math.Ceiling(box.Y + box.Height);
            CogRLEBuffer rle = new CogRLEBuffer(x0, y0, x1 - x0, y1 - y0, outsidePelValue);
            for (int y = y0; y < y1; y++)
                for (int x = x0; x < x1; x++)
                    if (DistanceToPoint(x + 0.5, y + 0.5) <= 0)
                        rle.SetPixel(x, y, insidePelValue);
            return rle;
        }
    }
}
