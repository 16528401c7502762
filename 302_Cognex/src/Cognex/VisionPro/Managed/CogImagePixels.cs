using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Implementation.Internal
{
    /// <summary>
    /// What the library's image classes share: a rectangle of pixels held in managed memory
    /// (planes of T, row by row), the image's coordinate space tree and the pixel space's place in
    /// it. The engine that held the pixels natively is not rebuilt; an image is its pixels in memory.
    /// </summary>
    [Serializable]
    public abstract class CogImagePixels<T> : CogSerializableChangedEventBase, ICogImage, IPellaRioData, ICloneable where T : struct
    {
        private int _width, _height;
        private T[][] _planes;
        private string _selectedSpaceName = ".";
        private CogCoordinateSpaceTree _tree = new CogCoordinateSpaceTree();
        private ICogTransform2D _pixelFromRoot = new CogTransform2DLinear();

        protected CogImagePixels() { }

        /// <summary>A copy of other: pixels (as copyMode says), spaces and selected space.</summary>
        protected CogImagePixels(CogImagePixels<T> other, CogImageCopyModeConstants copyMode)
        {
            if (other == null) throw new ArgumentNullException(nameof(other));
            _width = other._width;
            _height = other._height;
            _selectedSpaceName = other._selectedSpaceName;
            _tree = new CogCoordinateSpaceTree(other._tree);
            _pixelFromRoot = other._pixelFromRoot.CopyBase();
            if (other._planes == null || copyMode == CogImageCopyModeConstants.NoPixels)
            {
                if (other._planes != null) Allocate(_width, _height);
            }
            else if (copyMode == CogImageCopyModeConstants.SharePixels)
                _planes = other._planes;
            else
                _planes = Array.ConvertAll(other._planes, p => (T[])p.Clone());
        }

        /// <summary>How many planes of pixels the image has.</summary>
        protected abstract int PlaneCount { get; }

        protected T[] Plane(int index)
        {
            if (_planes == null) throw new InvalidOperationException("The image has no pixels allocated.");
            return _planes[index];
        }

        protected int Index(int x, int y)
        {
            if (x < 0 || y < 0 || x >= _width || y >= _height)
                throw new ArgumentOutOfRangeException(x < 0 || x >= _width ? "x" : "y", "The pixel (" + x + ", " + y + ") is outside the " + _width + "x" + _height + " image.");
            return y * _width + x;
        }

        public bool Allocated { get { return _planes != null; } }
        public int Width { get { return _width; } }
        public int Height { get { return _height; } }

        public string SelectedSpaceName
        {
            get { return _selectedSpaceName; }
            set { _selectedSpaceName = value ?? throw new ArgumentNullException(nameof(value)); OnChanged(0); }
        }

        public CogCoordinateSpaceTree CoordinateSpaceTree
        {
            get { return _tree; }
            set { _tree = value ?? throw new ArgumentNullException(nameof(value)); OnChanged(0); }
        }

        public ICogTransform2D PixelFromRootTransform
        {
            get { return _pixelFromRoot; }
            set { _pixelFromRoot = value ?? throw new ArgumentNullException(nameof(value)); OnChanged(0); }
        }

        public void Allocate(int width, int height)
        {
            if (width <= 0 || height <= 0) throw new ArgumentOutOfRangeException(width <= 0 ? nameof(width) : nameof(height), "An image is at least one pixel wide and high.");
            _width = width;
            _height = height;
            _planes = new T[PlaneCount][];
            for (int i = 0; i < _planes.Length; i++) _planes[i] = new T[width * height];
            OnChanged(0);
        }

        /// <summary>
        /// A window of plane 0's pixels pinned in memory, as the image's root hands it out (GetRawPixelMemory);
        /// disposing it unpins it, and raises Changed unless it was opened only for reading.
        /// </summary>
        internal CogPinnedPixelMemory PinPixels(CogImageDataModeConstants dataMode, int x, int y, int width, int height)
        {
            if (width <= 0 || height <= 0 || x < 0 || y < 0 || x + width > _width || y + height > _height)
                throw new ArgumentOutOfRangeException(nameof(width), "The window (" + x + ", " + y + ", " + width + "x" + height + ") is not inside the " + _width + "x" + _height + " image.");
            Action written = null;
            if (dataMode != CogImageDataModeConstants.Read) written = () => OnChanged(0);
            return new CogPinnedPixelMemory(Plane(0), Marshal.SizeOf(typeof(T)), _width, x, y, width, height, written);
        }

        /// <summary>Copies a root's pixels into plane index; the image is at the root's size.</summary>
        internal void CopyPlaneFrom(int index, ICogImage8Root root)
        {
            ICogImage8PixelMemory m;
            root.GetRawPixelMemory(CogImageDataModeConstants.Read, 0, 0, _width, _height, out m);
            using (m) CopyPlaneFrom(index, m.Scan0, m.Stride);
        }

        /// <summary>Copies rows of pixels (stride counted in pixels) from scan0 into plane index.</summary>
        private void CopyPlaneFrom(int index, IntPtr scan0, int stride)
        {
            int size = Marshal.SizeOf(typeof(T));
            byte[] row = new byte[_width * size];
            T[] plane = Plane(index);
            for (int y = 0; y < _height; y++)
            {
                Marshal.Copy(IntPtr.Add(scan0, y * stride * size), row, 0, row.Length);
                Buffer.BlockCopy(row, 0, plane, y * row.Length, row.Length);
            }
        }

        public abstract ICogImage CopyBase(CogImageCopyModeConstants copyMode);

        /// <summary>
        /// The transform from fromSpaceName to toSpaceName; "#" names the pixel space, "." the
        /// selected space, other names are spaces of the tree.
        /// </summary>
        public ICogTransform2D GetTransform(string toSpaceName, string fromSpaceName)
        {
            ICogTransform2D rootFromTo = RootFrom(toSpaceName);
            ICogTransform2D rootFromFrom = RootFrom(fromSpaceName);
            return rootFromTo.InvertBase().ComposeBase(rootFromFrom);
        }

        private ICogTransform2D RootFrom(string name)
        {
            if (name == ".") name = _selectedSpaceName == "." ? "@" : _selectedSpaceName;
            if (name == "#") return _pixelFromRoot.InvertBase();
            return _tree.GetTransform("@", name);
        }

        /// <summary>The pixel as a 32-bit colour, for ToBitmap.</summary>
        protected abstract int Argb(int index);

        /// <summary>Sets the pixel from a colour, for the Bitmap constructors.</summary>
        protected abstract void SetFromColor(int index, int argb);

        public Bitmap ToBitmap()
        {
            if (!Allocated) throw new InvalidOperationException("The image has no pixels allocated.");
            var bitmap = new Bitmap(_width, _height, PixelFormat.Format32bppArgb);
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, _width, _height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            try
            {
                var row = new int[_width];
                for (int y = 0; y < _height; y++)
                {
                    for (int x = 0; x < _width; x++) row[x] = Argb(y * _width + x);
                    Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, _width);
                }
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
            return bitmap;
        }

        /// <summary>Fills the image with the pixels of bitmap.</summary>
        protected void LoadBitmap(Bitmap bitmap)
        {
            if (bitmap == null) throw new ArgumentNullException(nameof(bitmap));
            Allocate(bitmap.Width, bitmap.Height);
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, _width, _height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            try
            {
                var row = new int[_width];
                for (int y = 0; y < _height; y++)
                {
                    Marshal.Copy(data.Scan0 + y * data.Stride, row, 0, _width);
                    for (int x = 0; x < _width; x++) SetFromColor(y * _width + x, row[x]);
                }
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
        }

        /// <summary>A new image of width x height holding this one resampled (nearest pixel).</summary>
        public ICogImage ScaleImage(int width, int height)
        {
            var scaled = (CogImagePixels<T>)CopyBase(CogImageCopyModeConstants.NoPixels);
            if (!Allocated) return scaled;
            scaled.Allocate(width, height);
            var scale = new CogTransform2DLinear();
            scale.SetMatrixElementsTranslation((double)width / _width, 0, 0, (double)height / _height, 0, 0);
            scaled._pixelFromRoot = scale.ComposeBase(_pixelFromRoot);
            for (int p = 0; p < _planes.Length; p++)
                for (int y = 0; y < height; y++)
                    for (int x = 0; x < width; x++)
                        scaled._planes[p][y * width + x] = _planes[p][(int)((long)y * _height / height) * _width + (int)((long)x * _width / width)];
            return scaled;
        }

        object ICloneable.Clone() { return CopyBase(CogImageCopyModeConstants.CopyPixels); }
    }
}
