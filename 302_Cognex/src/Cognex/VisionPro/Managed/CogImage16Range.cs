using System;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro3D;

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
        private string _selectedSpaceName3D = "Sensor3D";
        private Cog3DCoordinateSpaceTree _tree3D;
        private ICog3DTransform _pixelFromRoot3D = new Cog3DTransformLinear();

        /// <summary>The 3D spaces start with the sensor's space under the root ("Sensor3D", the selected one).</summary>
        public CogImage16Range()
        {
            _tree3D = new Cog3DCoordinateSpaceTree();
            _tree3D.AddSpace("@", "Sensor3D", new Cog3DTransformLinear(), CogAddSpaceConstants.ReplaceDuplicate);
        }

        /// <summary>An image of width x height heights, none measured yet; the sensor's space is rootFromSensor3D under the root.</summary>
        public CogImage16Range(int width, int height, ICog3DTransform rootFromSensor3D) : this(rootFromSensor3D)
        {
            if (width <= 0) throw new ArgumentOutOfRangeException(nameof(width));
            if (height <= 0) throw new ArgumentOutOfRangeException(nameof(height));
            Allocate(width, height);
        }

        /// <summary>The heights of pixelData, measured where maskData is not 0; the sensor's space is rootFromSensor3D under the root.</summary>
        public CogImage16Range(CogImage16Grey pixelData, CogImage8Grey maskData, ICog3DTransform rootFromSensor3D) : this(rootFromSensor3D)
        {
            if (pixelData == null) throw new ArgumentNullException(nameof(pixelData));
            if (maskData == null) throw new ArgumentNullException(nameof(maskData));
            if (maskData.Width != pixelData.Width || maskData.Height != pixelData.Height)
                throw new ArgumentException("The mask and the pixel data differ in size.", nameof(maskData));
            Allocate(pixelData.Width, pixelData.Height);
            for (int y = 0; y < Height; y++)
                for (int x = 0; x < Width; x++)
                {
                    Plane(0)[Index(x, y)] = pixelData.GetPixel(x, y);
                    Plane(1)[Index(x, y)] = (ushort)(maskData.GetPixel(x, y) != 0 ? 1 : 0);
                }
        }

        private CogImage16Range(ICog3DTransform rootFromSensor3D)
        {
            if (rootFromSensor3D == null) throw new ArgumentNullException(nameof(rootFromSensor3D));
            _tree3D = new Cog3DCoordinateSpaceTree();
            _tree3D.AddSpace("@", "Sensor3D", rootFromSensor3D, CogAddSpaceConstants.ReplaceDuplicate);
        }

        /// <summary>A copy of other, pixels included.</summary>
        public CogImage16Range(CogImage16Range other) : this(other, CogImageCopyModeConstants.CopyPixels) { }

        /// <summary>A copy of other: pixels as copyMode says, its 2D and 3D spaces copied.</summary>
        private CogImage16Range(CogImage16Range other, CogImageCopyModeConstants copyMode) : base(other, copyMode)
        {
            _selectedSpaceName3D = other._selectedSpaceName3D;
            _tree3D = new Cog3DCoordinateSpaceTree(other._tree3D);
            _pixelFromRoot3D = other._pixelFromRoot3D.CopyBase();
        }

        public string SelectedSpaceName3D
        {
            get { return _selectedSpaceName3D; }
            set { _selectedSpaceName3D = value ?? throw new ArgumentNullException(nameof(value)); OnChanged(0); }
        }

        public Cog3DCoordinateSpaceTree CoordinateSpaceTree3D
        {
            get { return _tree3D; }
            set { _tree3D = value ?? throw new ArgumentNullException(nameof(value)); OnChanged(0); }
        }

        /// <summary>Maps the root 3D space's points into the pixel space ("#": x, y in pixels, z the stored height).</summary>
        public ICog3DTransform PixelFromRootTransform3D
        {
            get { return _pixelFromRoot3D; }
            set { _pixelFromRoot3D = value ?? throw new ArgumentNullException(nameof(value)); OnChanged(0); }
        }

        /// <summary>
        /// The 3D transform from fromSpaceName to toSpaceName; "#" names the pixel space, "." the
        /// selected 3D space, other names are spaces of the 3D tree.
        /// </summary>
        public ICog3DTransform GetTransform3D(string toSpaceName, string fromSpaceName)
        {
            ICog3DTransform rootFromTo = RootFrom3D(toSpaceName);
            ICog3DTransform rootFromFrom = RootFrom3D(fromSpaceName);
            return rootFromTo.InverseBase().ComposeBase(rootFromFrom);
        }

        private ICog3DTransform RootFrom3D(string name)
        {
            if (name == null) throw new ArgumentNullException(nameof(name));
            if (name == "#") return _pixelFromRoot3D.InverseBase();
            if (name == ".") name = _selectedSpaceName3D;
            return _tree3D.GetTransform("@", name);
        }

        /// <summary>A copy of this image with its pixels and its 2D and 3D spaces.</summary>
        public CogImage16Range Clone() { return Copy(CogImageCopyModeConstants.CopyPixels); }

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

        /// <summary>The visibility as an 8-bit grey image with this image's spaces: 255 where a height was measured, 0 elsewhere.</summary>
        public CogImage8Grey GetMaskData()
        {
            CogImage8Grey mask = new CogImage8Grey();
            mask.CoordinateSpaceTree = new CogCoordinateSpaceTree(CoordinateSpaceTree);
            mask.PixelFromRootTransform = PixelFromRootTransform.CopyBase();
            mask.SelectedSpaceName = SelectedSpaceName;
            if (!Allocated) return mask;
            mask.Allocate(Width, Height);
            for (int y = 0; y < Height; y++)
                for (int x = 0; x < Width; x++)
                    mask.SetPixel(x, y, (byte)(Plane(1)[Index(x, y)] != 0 ? 255 : 0));
            return mask;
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
