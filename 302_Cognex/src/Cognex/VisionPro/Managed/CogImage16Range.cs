using System;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <summary>
    /// A range image held in memory: a 16-bit height for each pixel and whether the pixel is visible (a height was
    /// measured there). It stands in for part 196's CogImage16Range, whose root lives in the native engine that is not
    /// rebuilt; it holds what the display and the acquisition setup use: the heights as a grey image (GetPixelData).
    /// </summary>
    [Serializable]
    public class CogImage16Range : CogImagePixels<ushort>
    {
        public CogImage16Range() { }

        /// <summary>A copy of other, pixels included.</summary>
        public CogImage16Range(CogImage16Range other) : base(other, CogImageCopyModeConstants.CopyPixels) { }

        private CogImage16Range(CogImage16Range other, CogImageCopyModeConstants copyMode) : base(other, copyMode) { }

        /// <summary>Plane 0 holds the heights, plane 1 the visibility (0: no height measured).</summary>
        protected override int PlaneCount { get { return 2; } }

        public ushort GetPixel(int x, int y, out bool visible)
        {
            int i = Index(x, y);
            visible = Plane(1)[i] != 0;
            return Plane(0)[i];
        }

        public void SetPixel(int x, int y, bool visible, ushort value)
        {
            int i = Index(x, y);
            Plane(0)[i] = value;
            Plane(1)[i] = (ushort)(visible ? 1 : 0);
            OnChanged(0);
        }

        /// <summary>The heights as a 16-bit grey image with this image's spaces (invisible pixels keep their stored value).</summary>
        public CogImage16Grey GetPixelData()
        {
            CogImage16Grey grey = new CogImage16Grey();
            grey.CoordinateSpaceTree = new CogCoordinateSpaceTree(CoordinateSpaceTree);
            grey.PixelFromRootTransform = PixelFromRootTransform.CopyBase();
            grey.SelectedSpaceName = SelectedSpaceName;
            if (!Allocated) return grey;
            grey.Allocate(Width, Height);
            for (int y = 0; y < Height; y++)
                for (int x = 0; x < Width; x++)
                    grey.SetPixel(x, y, Plane(0)[Index(x, y)]);
            return grey;
        }

        public CogImage16Range Copy(CogImageCopyModeConstants copyMode) { return new CogImage16Range(this, copyMode); }

        public CogImage16Range Copy() { return Copy(CogImageCopyModeConstants.CopyPixels); }

        public override ICogImage CopyBase(CogImageCopyModeConstants copyMode) { return Copy(copyMode); }

        /// <summary>Shown as the high byte of each height; invisible pixels black.</summary>
        protected override int Argb(int index)
        {
            int v = Plane(1)[index] == 0 ? 0 : Plane(0)[index] >> 8;
            return unchecked((int)0xFF000000) | (v << 16) | (v << 8) | v;
        }

        protected override void SetFromColor(int index, int argb)
        {
            Plane(0)[index] = (ushort)((((argb >> 16) & 0xFF) + ((argb >> 8) & 0xFF) + (argb & 0xFF)) / 3 * 257);
            Plane(1)[index] = 1;
        }
    }
}
