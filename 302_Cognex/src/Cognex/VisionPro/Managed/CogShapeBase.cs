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
    public abstract class CogShapeBase : CogSerializableChangedEventBase, ICogShape, ICogGraphic, ICogGraphicInteractive, ICloneable
    {
        public const long SfSelectedSpaceName = 1L;
        public const long SfVisible = 2L;
        public const long SfColor = 4L;
        public const long SfLineStyle = 8L;
        public const long SfLineWidthInScreenPixels = 16L;
        public const long SfInteractive = 32L;
        public const long SfTipText = 0x40L;
        public const long SfSelected = 0x80L;
        public const long SfSelectedColor = 0x100L;
        public const long SfSelectedLineStyle = 0x200L;
        public const long SfSelectedLineWidthInScreenPixels = 0x400L;
        public const long SfDragColor = 0x800L;
        public const long SfDragLineStyle = 0x1000L;
        public const long SfDragLineWidthInScreenPixels = 0x2000L;
        public const long SfMouseCursor = 0x4000L;
        public const long SfGraphicDOFEnableBase = 32768L;
        public const long SfGraphicDOFEnable = 4294967296L;

        private string mSelectedSpaceName = ".";
        private bool mInteractive;
        private bool mVisible = true;
        private CogColorConstants mColor = CogColorConstants.Green;
        private CogGraphicLineStyleConstants mLineStyle = CogGraphicLineStyleConstants.Solid;
        private int mLineWidthInScreenPixels = 1;
        // The selected and dragged looks start as the normal look (green, solid, one pixel).
        private string mTipText = "";
        private bool mSelected;
        private CogColorConstants mSelectedColor = CogColorConstants.Green, mDragColor = CogColorConstants.Green;
        private CogGraphicLineStyleConstants mSelectedLineStyle = CogGraphicLineStyleConstants.Solid, mDragLineStyle = CogGraphicLineStyleConstants.Solid;
        private int mSelectedLineWidthInScreenPixels = 1, mDragLineWidthInScreenPixels = 1;
        private CogStandardCursorConstants mMouseCursor;
        private CogGraphicDOFConstants mGraphicDOFEnableBase = CogGraphicDOFConstants.All;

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
            mTipText = other.mTipText; mSelected = other.mSelected; mMouseCursor = other.mMouseCursor;
            mSelectedColor = other.mSelectedColor; mSelectedLineStyle = other.mSelectedLineStyle; mSelectedLineWidthInScreenPixels = other.mSelectedLineWidthInScreenPixels;
            mDragColor = other.mDragColor; mDragLineStyle = other.mDragLineStyle; mDragLineWidthInScreenPixels = other.mDragLineWidthInScreenPixels;
            mGraphicDOFEnableBase = other.mGraphicDOFEnableBase;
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
        public string TipText { get { return mTipText; } set { if (value == mTipText) return; mTipText = value ?? ""; OnChanged(SfTipText); } }
        public bool Selected { get { return mSelected; } set { if (value == mSelected) return; mSelected = value; OnChanged(SfSelected); } }
        public CogColorConstants SelectedColor { get { return mSelectedColor; } set { if (value == mSelectedColor) return; mSelectedColor = value; OnChanged(SfSelectedColor); } }
        public CogGraphicLineStyleConstants SelectedLineStyle { get { return mSelectedLineStyle; } set { if (value == mSelectedLineStyle) return; mSelectedLineStyle = value; OnChanged(SfSelectedLineStyle); } }
        public int SelectedLineWidthInScreenPixels { get { return mSelectedLineWidthInScreenPixels; } set { if (value == mSelectedLineWidthInScreenPixels) return; mSelectedLineWidthInScreenPixels = value; OnChanged(SfSelectedLineWidthInScreenPixels); } }
        public CogColorConstants DragColor { get { return mDragColor; } set { if (value == mDragColor) return; mDragColor = value; OnChanged(SfDragColor); } }
        public CogGraphicLineStyleConstants DragLineStyle { get { return mDragLineStyle; } set { if (value == mDragLineStyle) return; mDragLineStyle = value; OnChanged(SfDragLineStyle); } }
        public int DragLineWidthInScreenPixels { get { return mDragLineWidthInScreenPixels; } set { if (value == mDragLineWidthInScreenPixels) return; mDragLineWidthInScreenPixels = value; OnChanged(SfDragLineWidthInScreenPixels); } }
        public CogStandardCursorConstants MouseCursor { get { return mMouseCursor; } set { if (value == mMouseCursor) return; mMouseCursor = value; OnChanged(SfMouseCursor); } }
        public CogGraphicDOFConstants GraphicDOFEnableBase { get { return mGraphicDOFEnableBase; } set { if (value == mGraphicDOFEnableBase) return; mGraphicDOFEnableBase = value; OnChanged(SfGraphicDOFEnableBase); } }

        /// <summary>Raised by a display while the user drags the shape, and when the drag ends.</summary>
        public event CogDraggingEventHandler Dragging;
        public event CogDraggingStoppedEventHandler DraggingStopped;

        protected virtual void OnDragging(CogDraggingEventArgs e) { Dragging?.Invoke(this, e); }
        protected virtual void OnDraggingStopped(CogDraggingEventArgs e) { DraggingStopped?.Invoke(this, e); }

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
