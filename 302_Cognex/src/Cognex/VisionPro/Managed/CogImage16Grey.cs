using System;
using System.Drawing;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <summary>An image of 16-bit grey pixels, held in memory.</summary>
    [Serializable]
    public class CogImage16Grey : CogImagePixels<ushort>
    {
        public CogImage16Grey() { }

        public CogImage16Grey(int width, int height) { Allocate(width, height); }

        /// <summary>A copy of other, pixels included.</summary>
        public CogImage16Grey(CogImage16Grey other) : base(other, CogImageCopyModeConstants.CopyPixels) { mEncoding = other.mEncoding; }

        private CogImage16Grey(CogImage16Grey other, CogImageCopyModeConstants copyMode) : base(other, copyMode) { mEncoding = other.mEncoding; }

        /// <summary>An image of the same size whose pixels are those of image scaled to 16 bits (v * 257).</summary>
        public CogImage16Grey(CogImage8Grey image)
        {
            if (image == null) throw new ArgumentNullException(nameof(image));
            CoordinateSpaceTree = new CogCoordinateSpaceTree(image.CoordinateSpaceTree);
            PixelFromRootTransform = image.PixelFromRootTransform.CopyBase();
            SelectedSpaceName = image.SelectedSpaceName;
            if (!image.Allocated) return;
            Allocate(image.Width, image.Height);
            for (int y = 0; y < image.Height; y++)
                for (int x = 0; x < image.Width; x++)
                    Plane(0)[Index(x, y)] = (ushort)(image.GetPixel(x, y) * 257);
        }

        /// <summary>The grey levels of bitmap (the mean of red, green and blue), scaled to 16 bits.</summary>
        public CogImage16Grey(Bitmap bitmap) { LoadBitmap(bitmap); }

        protected override int PlaneCount { get { return 1; } }

        /// <summary>How many of the 16 bits the pixels use (Grey16, all of them, unless set).</summary>
        public CogImage16EncodingConstants Encoding
        {
            get { return mEncoding; }
            set { if (value == mEncoding) return; mEncoding = value; OnChanged(0); }
        }

        private CogImage16EncodingConstants mEncoding = CogImage16EncodingConstants.Grey16;

        /// <summary>The image's root: its pixels in memory.</summary>
        public void GetRoot(out ICogImage16Root root) { root = new CogImage16PixelRoot(this); }

        /// <summary>The window's pixels, pinned until the returned memory is disposed.</summary>
        public ICogImage16PixelMemory Get16GreyPixelMemory(CogImageDataModeConstants dataMode, int x, int y, int width, int height) { return PinPixels(dataMode, x, y, width, height); }

        public ushort GetPixel(int x, int y) { return Plane(0)[Index(x, y)]; }

        public void SetPixel(int x, int y, ushort value)
        {
            Plane(0)[Index(x, y)] = value;
            OnChanged(0);
        }

        public CogImage16Grey Copy(CogImageCopyModeConstants copyMode) { return new CogImage16Grey(this, copyMode); }

        public CogImage16Grey Copy() { return Copy(CogImageCopyModeConstants.CopyPixels); }

        public override ICogImage CopyBase(CogImageCopyModeConstants copyMode) { return Copy(copyMode); }

        /// <summary>Shown as the high byte of each pixel.</summary>
        protected override int Argb(int index)
        {
            int v = Plane(0)[index] >> 8;
            return unchecked((int)0xFF000000) | (v << 16) | (v << 8) | v;
        }

        protected override void SetFromColor(int index, int argb)
        {
            Plane(0)[index] = (ushort)((((argb >> 16) & 0xFF) + ((argb >> 8) & 0xFF) + (argb & 0xFF)) / 3 * 257);
        }
    }
}
