using System;
using System.Drawing;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <summary>A colour image held as three 8-bit planes in memory: red, green, blue.</summary>
    [Serializable]
    public class CogImage24PlanarColor : CogImagePixels<byte>
    {
        public CogImage24PlanarColor() { }

        public CogImage24PlanarColor(int width, int height) { Allocate(width, height); }

        /// <summary>A copy of other, pixels included.</summary>
        public CogImage24PlanarColor(CogImage24PlanarColor other) : base(other, CogImageCopyModeConstants.CopyPixels) { }

        private CogImage24PlanarColor(CogImage24PlanarColor other, CogImageCopyModeConstants copyMode) : base(other, copyMode) { }

        /// <summary>The colours of bitmap.</summary>
        public CogImage24PlanarColor(Bitmap bitmap) { LoadBitmap(bitmap); }

        protected override int PlaneCount { get { return 3; } }

        /// <summary>The colour space of the planes: the images held in memory are red, green, blue.</summary>
        public CogImageColorSpaceConstants ColorSpace { get { return CogImageColorSpaceConstants.RGB; } }

        public void GetPixel(int x, int y, out byte val0, out byte val1, out byte val2)
        {
            int i = Index(x, y);
            val0 = Plane(0)[i];
            val1 = Plane(1)[i];
            val2 = Plane(2)[i];
        }

        public void SetPixel(int x, int y, byte val0, byte val1, byte val2)
        {
            int i = Index(x, y);
            Plane(0)[i] = val0;
            Plane(1)[i] = val1;
            Plane(2)[i] = val2;
            OnChanged(0);
        }

        /// <summary>The image takes the roots' size and pixels, one root a plane (copied into its own memory).</summary>
        public void SetRoots(ICogImage8Root root0, ICogImage8Root root1, ICogImage8Root root2)
        {
            if (root0 == null || root1 == null || root2 == null) throw new ArgumentNullException(root0 == null ? nameof(root0) : root1 == null ? nameof(root1) : nameof(root2));
            if (root1.Width != root0.Width || root2.Width != root0.Width || root1.Height != root0.Height || root2.Height != root0.Height)
                throw new ArgumentException("The three roots are not of one size.");
            Allocate(root0.Width, root0.Height);
            CopyPlaneFrom(0, root0);
            CopyPlaneFrom(1, root1);
            CopyPlaneFrom(2, root2);
            OnChanged(0);
        }

        /// <summary>One plane as a grey image of its own (a copy).</summary>
        public CogImage8Grey GetPlane(CogImagePlaneConstants plane)
        {
            int p = (int)plane;
            var grey = new CogImage8Grey { CoordinateSpaceTree = new CogCoordinateSpaceTree(CoordinateSpaceTree), PixelFromRootTransform = PixelFromRootTransform.CopyBase(), SelectedSpaceName = SelectedSpaceName };
            if (!Allocated) return grey;
            grey.Allocate(Width, Height);
            for (int y = 0; y < Height; y++)
                for (int x = 0; x < Width; x++)
                    grey.SetPixel(x, y, Plane(p)[Index(x, y)]);
            return grey;
        }

        public CogImage24PlanarColor Copy(CogImageCopyModeConstants copyMode) { return new CogImage24PlanarColor(this, copyMode); }

        public CogImage24PlanarColor Copy() { return Copy(CogImageCopyModeConstants.CopyPixels); }

        public override ICogImage CopyBase(CogImageCopyModeConstants copyMode) { return Copy(copyMode); }

        protected override int Argb(int index)
        {
            return unchecked((int)0xFF000000) | (Plane(0)[index] << 16) | (Plane(1)[index] << 8) | Plane(2)[index];
        }

        protected override void SetFromColor(int index, int argb)
        {
            Plane(0)[index] = (byte)(argb >> 16);
            Plane(1)[index] = (byte)(argb >> 8);
            Plane(2)[index] = (byte)argb;
        }
    }
}
