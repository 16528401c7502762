using System;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <summary>
    /// A graphic that shows a mask: each of the 256 mask values is drawn in its own colour and transparency. It is
    /// held in managed memory and stands in for the engine's wrapper of the same name (CogMaskGraphic.cs), which
    /// points into the native engine that is not rebuilt; it holds the graphic's common state and the two maps its
    /// callers set. The state flags are the wrapper's.
    /// </summary>
    [Serializable]
    public class CogMaskGraphic : CogSerializableChangedEventBase, ICogGraphic, ICloneable
    {
        public const long SfGetColorMap = 0x1000000000L;
        public const long SfGetTransparencyMap = 0x2000000000L;
        public const long SfImage = 0x200000000L;
        public const long SfOffsetX = 0x400000000L;
        public const long SfOffsetY = 0x800000000L;

        private string mSpace = ".";
        private bool mVisible = true;
        private CogColorConstants mColor = CogColorConstants.Green;
        private CogGraphicLineStyleConstants mLineStyle = CogGraphicLineStyleConstants.Solid;
        private int mLineWidth = 1;
        private bool mInteractive;
        private string mTipText = "";
        private CogColorConstants mSelectedColor = CogColorConstants.Green;
        private CogGraphicDOFConstants mDOF;
        private CogImage8Grey mImage;
        private int mOffsetX, mOffsetY;
        private readonly CogColorConstants[] mColorMap = new CogColorConstants[256];
        private readonly CogMaskGraphicTransparencyConstants[] mTransparencyMap = new CogMaskGraphicTransparencyConstants[256];

        public CogMaskGraphic() { }

        /// <summary>A copy of other (its maps copied too).</summary>
        public CogMaskGraphic(CogMaskGraphic other)
        {
            if (other == null) throw new ArgumentNullException(nameof(other));
            mSpace = other.mSpace; mVisible = other.mVisible; mColor = other.mColor; mLineStyle = other.mLineStyle; mLineWidth = other.mLineWidth;
            mInteractive = other.mInteractive; mTipText = other.mTipText; mSelectedColor = other.mSelectedColor; mDOF = other.mDOF;
            mImage = other.mImage; mOffsetX = other.mOffsetX; mOffsetY = other.mOffsetY;
            Array.Copy(other.mColorMap, mColorMap, 256);
            Array.Copy(other.mTransparencyMap, mTransparencyMap, 256);
        }

        public string SelectedSpaceName { get { return mSpace; } set { if (value == null) throw new ArgumentNullException(nameof(value)); if (value == mSpace) return; mSpace = value; OnChanged(CogShapeBase.SfSelectedSpaceName); } }
        public bool Visible { get { return mVisible; } set { if (value == mVisible) return; mVisible = value; OnChanged(CogShapeBase.SfVisible); } }
        public CogColorConstants Color { get { return mColor; } set { if (value == mColor) return; mColor = value; OnChanged(CogShapeBase.SfColor); } }
        public CogGraphicLineStyleConstants LineStyle { get { return mLineStyle; } set { if (value == mLineStyle) return; mLineStyle = value; OnChanged(CogShapeBase.SfLineStyle); } }
        public int LineWidthInScreenPixels { get { return mLineWidth; } set { if (value == mLineWidth) return; mLineWidth = value; OnChanged(CogShapeBase.SfLineWidthInScreenPixels); } }

        public bool Interactive { get { return mInteractive; } set { if (value == mInteractive) return; mInteractive = value; OnChanged(CogShapeBase.SfInteractive); } }
        public string TipText { get { return mTipText; } set { if (value == mTipText) return; mTipText = value ?? ""; OnChanged(CogShapeBase.SfTipText); } }
        public CogColorConstants SelectedColor { get { return mSelectedColor; } set { if (value == mSelectedColor) return; mSelectedColor = value; OnChanged(CogShapeBase.SfSelectedColor); } }
        public CogGraphicDOFConstants GraphicDOFEnable { get { return mDOF; } set { if (value == mDOF) return; mDOF = value; OnChanged(CogShapeBase.SfGraphicDOFEnable); } }

        /// <summary>The mask image whose pixel values pick the colour and transparency, drawn with its pixel (0, 0) at (OffsetX, OffsetY).</summary>
        public CogImage8Grey Image { get { return mImage; } set { if (value == mImage) return; mImage = value; OnChanged(SfImage); } }
        public int OffsetX { get { return mOffsetX; } set { if (value == mOffsetX) return; mOffsetX = value; OnChanged(SfOffsetX); } }
        public int OffsetY { get { return mOffsetY; } set { if (value == mOffsetY) return; mOffsetY = value; OnChanged(SfOffsetY); } }

        /// <summary>The colour that pixels of the mask value are drawn in.</summary>
        public void SetColorMap(byte maskValue, CogColorConstants color)
        {
            if (mColorMap[maskValue] == color) return;
            mColorMap[maskValue] = color;
            OnChanged(SfGetColorMap);
        }

        public CogColorConstants GetColorMap(byte maskValue) { return mColorMap[maskValue]; }

        /// <summary>How far pixels of the mask value let the image show through.</summary>
        public void SetTransparencyMap(byte maskValue, CogMaskGraphicTransparencyConstants transparency)
        {
            if (mTransparencyMap[maskValue] == transparency) return;
            mTransparencyMap[maskValue] = transparency;
            OnChanged(SfGetTransparencyMap);
        }

        public CogMaskGraphicTransparencyConstants GetTransparencyMap(byte maskValue) { return mTransparencyMap[maskValue]; }

        public ICogGraphic CopyBase(CogCopyShapeConstants copyFlags) { return new CogMaskGraphic(this); }

        public object Clone() { return new CogMaskGraphic(this); }
    }
}
