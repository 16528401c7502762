using System;
using System.Drawing;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <summary>An image of 8-bit grey pixels, held in memory.</summary>
    [Serializable]
    public class CogImage8Grey : CogImagePixels<byte>
    {
        public CogImage8Grey() { }

        public CogImage8Grey(int width, int height) { Allocate(width, height); }

        /// <summary>A copy of other, pixels included.</summary>
        public CogImage8Grey(CogImage8Grey other) : base(other, CogImageCopyModeConstants.CopyPixels) { }

        private CogImage8Grey(CogImage8Grey other, CogImageCopyModeConstants copyMode) : base(other, copyMode) { }

        /// <summary>The grey levels of bitmap (the mean of red, green and blue).</summary>
        public CogImage8Grey(Bitmap bitmap) { LoadBitmap(bitmap); }

        protected override int PlaneCount { get { return 1; } }

        /// <summary>The image's root: its pixels in memory.</summary>
        public void GetRoot(out ICogImage8Root root) { root = new CogImage8PixelRoot(this); }

        /// <summary>The image takes root's size and pixels (copied into its own memory).</summary>
        public void SetRoot(ICogImage8Root root)
        {
            if (root == null) throw new ArgumentNullException(nameof(root));
            Allocate(root.Width, root.Height);
            CopyPlaneFrom(0, root);
            OnChanged(0);
        }

        /// <summary>The window's pixels, pinned until the returned memory is disposed.</summary>
        public ICogImage8PixelMemory Get8GreyPixelMemory(CogImageDataModeConstants dataMode, int x, int y, int width, int height) { return PinPixels(dataMode, x, y, width, height); }

        public byte GetPixel(int x, int y) { return Plane(0)[Index(x, y)]; }

        public void SetPixel(int x, int y, byte value)
        {
            Plane(0)[Index(x, y)] = value;
            OnChanged(0);
        }

        public CogImage8Grey Copy(CogImageCopyModeConstants copyMode) { return new CogImage8Grey(this, copyMode); }

        public CogImage8Grey Copy() { return Copy(CogImageCopyModeConstants.CopyPixels); }

        public override ICogImage CopyBase(CogImageCopyModeConstants copyMode) { return Copy(copyMode); }

        protected override int Argb(int index)
        {
            int v = Plane(0)[index];
            return unchecked((int)0xFF000000) | (v << 16) | (v << 8) | v;
        }

        protected override void SetFromColor(int index, int argb)
        {
            Plane(0)[index] = (byte)((((argb >> 16) & 0xFF) + ((argb >> 8) & 0xFF) + (argb & 0xFF)) / 3);
        }
    }
}
