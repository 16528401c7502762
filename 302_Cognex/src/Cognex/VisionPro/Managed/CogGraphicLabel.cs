using System;
using System.Drawing;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <summary>
    /// A text label held in managed memory: Text drawn at (X, Y) of its selected space, turned by Rotation
    /// (radians), placed by Alignment (which point of the text box sits at the anchor) and shifted by Offset along
    /// OffsetAngle, in a Font, a Color and a BackgroundColor. The engine's label points into the native engine that is
    /// not rebuilt. A label is a graphic, not a shape: MapLinear maps it. Its text box is measured at one unit of the
    /// selected space a screen pixel; DistanceFrom is the hit test on that box. The base state flags are those of
    /// the other graphics; the label's own flags follow them (chosen here: no source gives them).
    /// </summary>
    [Serializable]
    public class CogGraphicLabel : CogSerializableChangedEventBase, ICogGraphicInteractive, ICloneable
    {
        public const long SfGraphicDOFEnable = 1L << 32, SfX = 1L << 33, SfY = 1L << 34, SfText = 1L << 35,
            SfRotation = 1L << 36, SfAlignment = 1L << 37, SfFont = 1L << 38, SfBackgroundColor = 1L << 39,
            SfSelectedBackgroundColor = 1L << 40, SfDragBackgroundColor = 1L << 41, SfOffset = 1L << 42, SfOffsetAngle = 1L << 43, SfOffsetSpaceName = 1L << 44;

        private string mSpace = ".", mTipText = "", mText = "", mOffsetSpaceName = ".";
        private bool mVisible = true, mInteractive, mSelected;
        private CogColorConstants mColor = CogColorConstants.Green, mSelectedColor = CogColorConstants.Green, mDragColor = CogColorConstants.Green;
        private CogColorConstants mBackground = CogColorConstants.None, mSelectedBackground = CogColorConstants.None, mDragBackground = CogColorConstants.None;
        private CogGraphicLineStyleConstants mLineStyle, mSelectedLineStyle, mDragLineStyle;
        private int mLineWidth = 1, mSelectedLineWidth = 1, mDragLineWidth = 1;
        private CogStandardCursorConstants mCursor;
        private CogGraphicDOFConstants mDOFBase = CogGraphicDOFConstants.All;
        private CogGraphicLabelDOFConstants mDOF = CogGraphicLabelDOFConstants.All;
        private CogGraphicLabelAlignmentConstants mAlignment;
        private double mX, mY, mRotation, mOffset, mOffsetAngle;
        private Font mFont;

        public CogGraphicLabel() { mLineStyle = mSelectedLineStyle = mDragLineStyle = CogGraphicLineStyleConstants.Solid; }

        /// <summary>A copy of other (all its state).</summary>
        public CogGraphicLabel(CogGraphicLabel other)
        {
            if (other == null) throw new ArgumentNullException(nameof(other));
            mSpace = other.mSpace; mTipText = other.mTipText; mText = other.mText;
            mVisible = other.mVisible; mInteractive = other.mInteractive; mSelected = other.mSelected;
            mColor = other.mColor; mSelectedColor = other.mSelectedColor; mDragColor = other.mDragColor;
            mBackground = other.mBackground; mSelectedBackground = other.mSelectedBackground; mDragBackground = other.mDragBackground;
            mLineStyle = other.mLineStyle; mSelectedLineStyle = other.mSelectedLineStyle; mDragLineStyle = other.mDragLineStyle;
            mLineWidth = other.mLineWidth; mSelectedLineWidth = other.mSelectedLineWidth; mDragLineWidth = other.mDragLineWidth;
            mCursor = other.mCursor; mDOFBase = other.mDOFBase; mDOF = other.mDOF; mAlignment = other.mAlignment;
            mX = other.mX; mY = other.mY; mRotation = other.mRotation; mOffset = other.mOffset; mOffsetAngle = other.mOffsetAngle; mOffsetSpaceName = other.mOffsetSpaceName;
            mFont = other.mFont == null ? null : (Font)other.mFont.Clone();
        }

        private void Set<T>(ref T field, T value, long flag)
        {
            if (Equals(field, value)) return;
            field = value;
            OnChanged(flag);
        }

        public string SelectedSpaceName { get { return mSpace; } set { if (value == null) throw new ArgumentNullException(nameof(value)); Set(ref mSpace, value, CogShapeBase.SfSelectedSpaceName); } }
        public bool Visible { get { return mVisible; } set { Set(ref mVisible, value, CogShapeBase.SfVisible); } }
        public CogColorConstants Color { get { return mColor; } set { Set(ref mColor, value, CogShapeBase.SfColor); } }
        public CogGraphicLineStyleConstants LineStyle { get { return mLineStyle; } set { Set(ref mLineStyle, value, CogShapeBase.SfLineStyle); } }
        public int LineWidthInScreenPixels { get { return mLineWidth; } set { Set(ref mLineWidth, value, CogShapeBase.SfLineWidthInScreenPixels); } }
        public bool Interactive { get { return mInteractive; } set { Set(ref mInteractive, value, CogShapeBase.SfInteractive); } }
        public string TipText { get { return mTipText; } set { Set(ref mTipText, value ?? "", CogShapeBase.SfTipText); } }
        public bool Selected { get { return mSelected; } set { Set(ref mSelected, value, CogShapeBase.SfSelected); } }
        public CogColorConstants SelectedColor { get { return mSelectedColor; } set { Set(ref mSelectedColor, value, CogShapeBase.SfSelectedColor); } }
        public CogGraphicLineStyleConstants SelectedLineStyle { get { return mSelectedLineStyle; } set { Set(ref mSelectedLineStyle, value, CogShapeBase.SfSelectedLineStyle); } }
        public int SelectedLineWidthInScreenPixels { get { return mSelectedLineWidth; } set { Set(ref mSelectedLineWidth, value, CogShapeBase.SfSelectedLineWidthInScreenPixels); } }
        public CogColorConstants DragColor { get { return mDragColor; } set { Set(ref mDragColor, value, CogShapeBase.SfDragColor); } }
        public CogGraphicLineStyleConstants DragLineStyle { get { return mDragLineStyle; } set { Set(ref mDragLineStyle, value, CogShapeBase.SfDragLineStyle); } }
        public int DragLineWidthInScreenPixels { get { return mDragLineWidth; } set { Set(ref mDragLineWidth, value, CogShapeBase.SfDragLineWidthInScreenPixels); } }
        public CogStandardCursorConstants MouseCursor { get { return mCursor; } set { Set(ref mCursor, value, CogShapeBase.SfMouseCursor); } }
        public CogGraphicDOFConstants GraphicDOFEnableBase { get { return mDOFBase; } set { Set(ref mDOFBase, value, CogShapeBase.SfGraphicDOFEnableBase); } }

        public CogGraphicLabelDOFConstants GraphicDOFEnable { get { return mDOF; } set { Set(ref mDOF, value, SfGraphicDOFEnable); } }
        public double X { get { return mX; } set { Set(ref mX, value, SfX); } }
        public double Y { get { return mY; } set { Set(ref mY, value, SfY); } }
        public string Text { get { return mText; } set { Set(ref mText, value ?? "", SfText); } }
        public double Rotation { get { return mRotation; } set { Set(ref mRotation, value, SfRotation); } }
        public CogGraphicLabelAlignmentConstants Alignment { get { return mAlignment; } set { Set(ref mAlignment, value, SfAlignment); } }
        public CogColorConstants BackgroundColor { get { return mBackground; } set { Set(ref mBackground, value, SfBackgroundColor); } }
        public CogColorConstants SelectedBackgroundColor { get { return mSelectedBackground; } set { Set(ref mSelectedBackground, value, SfSelectedBackgroundColor); } }
        public CogColorConstants DragBackgroundColor { get { return mDragBackground; } set { Set(ref mDragBackground, value, SfDragBackgroundColor); } }
        /// <summary>The distance the text is moved from (X, Y), along OffsetAngle (radians).</summary>
        public double Offset { get { return mOffset; } set { Set(ref mOffset, value, SfOffset); } }
        public double OffsetAngle { get { return mOffsetAngle; } set { Set(ref mOffsetAngle, value, SfOffsetAngle); } }
        /// <summary>The space that Offset is measured in (its own, independent of SelectedSpaceName).</summary>
        public string OffsetSpaceName { get { return mOffsetSpaceName; } set { if (value == null) throw new ArgumentNullException(nameof(value)); Set(ref mOffsetSpaceName, value, SfOffsetSpaceName); } }

        /// <summary>The text's font; a new label has the system's default dialog font.</summary>
        public Font Font
        {
            get { return mFont ?? (mFont = (Font)SystemFonts.DefaultFont.Clone()); }
            set { if (value == null) throw new ArgumentNullException(nameof(value)); mFont = value; OnChanged(SfFont); }
        }

        public void SetXYText(double x, double y, string text)
        {
            mX = x; mY = y; mText = text ?? "";
            OnChanged(SfX | SfY | SfText);
        }

        public event CogDraggingEventHandler Dragging;
        public event CogDraggingStoppedEventHandler DraggingStopped;
        protected virtual void OnDragging(CogDraggingEventArgs e) { Dragging?.Invoke(this, e); }
        protected virtual void OnDraggingStopped(CogDraggingEventArgs e) { DraggingStopped?.Invoke(this, e); }

        public CogGraphicLabel Copy(CogCopyShapeConstants copyFlags) { return new CogGraphicLabel(this); }
        public ICogGraphic CopyBase(CogCopyShapeConstants copyFlags) { return Copy(copyFlags); }
        public object Clone() { return Copy(CogCopyShapeConstants.All); }

        /// <summary>
        /// A copy whose anchor is (X, Y) mapped through the transform and whose rotation turns as the transform
        /// turns the text's baseline direction; text, font and size on screen stay.
        /// </summary>
        public CogGraphicLabel MapLinear(CogTransform2DLinear transform, CogCopyShapeConstants copyFlags)
        {
            if (transform == null) throw new ArgumentNullException(nameof(transform));
            double x, y, x2, y2;
            transform.MapPoint(mX, mY, out x, out y);
            transform.MapPoint(mX + Math.Cos(mRotation), mY + Math.Sin(mRotation), out x2, out y2);
            CogGraphicLabel mapped = Copy(copyFlags);
            mapped.mX = x; mapped.mY = y; mapped.mRotation = Math.Atan2(y2 - y, x2 - x);
            return mapped;
        }

        /// <summary>
        /// The text box in the label's own frame (origin at the offset anchor, x along the baseline): left, top,
        /// width and height, placed by Alignment (baseline alignments put the font's ascent above the anchor).
        /// </summary>
        private void TextBox(out double left, out double top, out double width, out double height)
        {
            Font font = Font;
            using (Bitmap bitmap = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.PageUnit = GraphicsUnit.Pixel;
                SizeF size = g.MeasureString(mText, font);
                width = size.Width;
                height = size.Height;
            }
            FontStyle style = font.Style;
            double ascent = font.GetHeight(96f) * font.FontFamily.GetCellAscent(style) / font.FontFamily.GetLineSpacing(style);
            int a = (int)mAlignment;
            left = -width * (a % 3) / 2.0;
            top = a < 3 ? 0 : a < 6 ? -ascent : -height;
        }

        /// <summary>Hit test: 0 inside the (rotated) text box, else the distance from the point to it.</summary>
        public double DistanceFrom(double x, double y)
        {
            double left, top, width, height;
            TextBox(out left, out top, out width, out height);
            double dx = x - mX - mOffset * Math.Cos(mOffsetAngle), dy = y - mY - mOffset * Math.Sin(mOffsetAngle);
            double c = Math.Cos(mRotation), s = Math.Sin(mRotation);
            double u = dx * c + dy * s, v = -dx * s + dy * c;
            double ou = Math.Max(Math.Max(left - u, u - left - width), 0), ov = Math.Max(Math.Max(top - v, v - top - height), 0);
            return Math.Sqrt(ou * ou + ov * ov);
        }

        /// <summary>The smallest upright rectangle of the selected space that holds the (rotated) text box.</summary>
        public CogRectangle EnclosingRectangle(CogCopyShapeConstants copyFlags)
        {
            double left, top, width, height;
            TextBox(out left, out top, out width, out height);
            double ox = mX + mOffset * Math.Cos(mOffsetAngle), oy = mY + mOffset * Math.Sin(mOffsetAngle);
            double c = Math.Cos(mRotation), s = Math.Sin(mRotation);
            double minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue;
            foreach (double u in new[] { left, left + width })
                foreach (double v in new[] { top, top + height })
                {
                    double px = ox + u * c - v * s, py = oy + u * s + v * c;
                    minX = Math.Min(minX, px); maxX = Math.Max(maxX, px);
                    minY = Math.Min(minY, py); maxY = Math.Max(maxY, py);
                }
            CogRectangle box = new CogRectangle();
            box.SelectedSpaceName = mSpace;
            box.SetXYWidthHeight(minX, minY, maxX - minX, maxY - minY);
            return box;
        }
    }
}
