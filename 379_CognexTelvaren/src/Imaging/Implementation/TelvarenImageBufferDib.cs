/*
 * Wraps a GDI bitmap handle as a reference-counted image buffer with per-pixel access, locked or
 * streamed access to the pixel bytes, and export in the BMP file layout. A DIB section exposes its
 * pixel memory through _scan0 and _stride, and pixel reads and writes use that memory directly. A
 * bitmap without such memory, such as one built from a Bitmap, is reached only through a memory
 * device context from GetDc, using GDI pixel calls, SetDIBitsToDevice, or a temporary DIB copy.
 * Each allocation adds its byte count to a shared static total and to GC memory pressure, and
 * Dispose or DetachHBitmap subtracts it again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;

using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Serialization;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Implementation;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Resources;
using Cognex.Telvaren.Geometry;

using GMode = Cognex.Telvaren.Implementation.TelvarenNativeMethods.GraphicsMode;
using BkMode = Cognex.Telvaren.Implementation.TelvarenNativeMethods.BkMode;

namespace Cognex.Telvaren.Imaging.Implementation
{
    /// <summary>
    /// Serialized through TelvarenImageBufferSchema; the bitmap handle is the single owned
    /// resource, and a zero handle marks the object as disposed.
    /// </summary>
    [TelvarenSerializable(typeof(TelvarenImageBufferSchema))]
    internal class TelvarenImageBufferDib : TelvarenReferenceCountBase, ITelvarenImageBuffer
    {
        /// <summary>
        /// Not readonly because the Palette setter can switch a Grayscale8 buffer to Palette8.
        /// </summary>
        TelvarenPixelFormat _pixelFormat;
        readonly int _bytesPerPixel;
        readonly bool _isDeviceDependent;
        /// <summary>
        /// Zero after Dispose or DetachHBitmap, which is what ThrowIfDisposed tests.
        /// </summary>
        IntPtr _hBitmap;
        readonly TelvarenVector2 _size;
        /// <summary>
        /// Start of the DIB section's pixel memory; stays zero for bitmaps created from a Bitmap,
        /// which sends pixel access through the device context instead.
        /// </summary>
        IntPtr _scan0;
        readonly int _stride;
        /// <summary>
        /// Memory device context created lazily by GetDc and kept until ReleaseDc, with _hBitmapOld
        /// holding the object it had selected before.
        /// </summary>
        IntPtr _hdc;
        IntPtr _hBitmapOld;
        /// <summary>
        /// Unpadded size w * h * bytesPerPixel used for memory accounting, e.g. 3 x 2 Rgb888 gives
        /// 18 even though the padded DIB rows hold 24 bytes.
        /// </summary>
        readonly int _bytes;
        /// <summary>
        /// Running total of bytes held by all live buffers; every change is made under a lock on
        /// the type.
        /// </summary>
        internal static int __allocatedBytes;

        /// <summary>
        /// Builds a bitmap of the given size and format, checks that a palette is given only for
        /// Palette8 and has exactly 256 entries, then records stride and memory accounting.
        /// </summary>
        internal TelvarenImageBufferDib(TelvarenVector2 size, TelvarenPixelFormat pixelFormat, int[] palette, bool deviceDependent)
        {
            // The argument is overwritten with false, so only the DIB section branch below runs
            // for buffers built by this constructor.
            deviceDependent = false;

            // None means the format is taken from the current screen format.
            if (pixelFormat == TelvarenPixelFormat.None)
                pixelFormat = TelvarenImage.ScreenPixelFormat;

            if (pixelFormat != TelvarenPixelFormat.Palette8 && palette != null)
                throw new ArgumentException("Palette not applicable while constructing a non-palette-indexed bitmap.");

            if (palette != null && palette.Length != 256)
                throw new ArgumentOutOfRangeException("Invalid palette size while constructing a palette-indexed bitmap.");

            int w = size.X, h = size.Y;
            _size = new TelvarenVector2(w, h); ;
            _isDeviceDependent = deviceDependent;

            unsafe
            {
                // Screen-compatible bitmap path: the screen DC is borrowed only for
                // CreateCompatibleBitmap and released in finally even if creation throws.
                if (deviceDependent)
                {
                    _pixelFormat = TelvarenImage.ScreenPixelFormat;
                    var hdc = TelvarenNativeMethods.GetDC(IntPtr.Zero);
                    try
                    {
                        _hBitmap = TelvarenNativeMethods.CreateCompatibleBitmap(hdc, w, h);
                    }
                    finally
                    {
                        TelvarenNativeMethods.ReleaseDC(IntPtr.Zero, hdc);
                    }
                    if (_hBitmap == IntPtr.Zero)
                        throw new OutOfMemoryException("Unable to allocate a bitmap with size " + size.ToString());
                    if (palette != null)
                        Palette = palette;
                }
                else
                {
                    _pixelFormat = pixelFormat;
                    // The BITMAPINFO carries size, format and palette, so CreateDIBSection returns
                    // both the handle and a pointer to its pixel memory.
                    var bi = new TelvarenNativeMethods.BITMAPINFO(size, pixelFormat, palette);
                    IntPtr bits = IntPtr.Zero;

                    _hBitmap = TelvarenNativeMethods.CreateDIBSection(IntPtr.Zero, ref bi, 0, out bits, IntPtr.Zero, 0);
                    _scan0 = bits;
                    if (_hBitmap == IntPtr.Zero)
                        throw new OutOfMemoryException("Unable to allocate a bitmap with size " + size.ToString());

                    // The stride is read back from the bitmap object instead of computed, e.g.
                    // width 3 Rgb888 reports 9 bytes and is rounded up to 12.
                    if (_scan0 != IntPtr.Zero)
                    {

                        var i = new TelvarenNativeMethods.BITMAP();
                        TelvarenNativeMethods.GetObject(_hBitmap, Marshal.SizeOf(typeof(TelvarenNativeMethods.BITMAP)), (IntPtr)((void*)&i));

                        // DIB bitmaps always have their strides aligned to 32bit boundaries
                        _stride = ((i.bmWidthBytes + 3) / 4) * 4;
                    }
                }

                // Integer division by 8 gives bytes per pixel: 1 for the 8-bit formats, 2 for
                // Rgb565, 3 for Rgb888, 4 for Rgba8888.
                _bytesPerPixel = TelvarenImage.BitsPerPixel(_pixelFormat) / 8;
                _bytes = w * h * _bytesPerPixel;

                // A bitmap without pixel memory gets an unpadded stride of width times bytes per
                // pixel.
                if (_stride == 0)
                    _stride = _size.X * _bytesPerPixel;

                // The static counter and GC pressure are updated together under one lock so
                // concurrent constructors and disposals keep them in step.
                lock (typeof(TelvarenImageBufferDib))
                {
                    __allocatedBytes += _bytes;
                    GC.AddMemoryPressure(_bytes);
                }
            }
        }

        /// <summary>
        /// Wraps a GDI copy of a Bitmap; no pixel pointer or stride is set, so pixel access,
        /// locking and streaming go through the device-context paths.
        /// </summary>
        internal TelvarenImageBufferDib(Bitmap bitmap)
        {
            _hBitmap = bitmap.GetHbitmap();
            TelvarenNativeMethods.OnAllocatedBitmap(_hBitmap);
            _size = new TelvarenVector2(bitmap.Width, bitmap.Height);
            _isDeviceDependent = true;

            // The format is assumed to be the screen format regardless of the source Bitmap's
            // format.
            _pixelFormat = TelvarenImage.ScreenPixelFormat;
            _bytesPerPixel = TelvarenImage.BitsPerPixel(_pixelFormat) / 8;
            _bytes = bitmap.Width * bitmap.Height * _bytesPerPixel;

            lock (typeof(TelvarenImageBufferDib))
            {
                __allocatedBytes += _bytes;
                GC.AddMemoryPressure(_bytes);
            }
        }

        /// <summary>
        /// The finalizer still releases the device context and the GDI bitmap when Dispose was
        /// never called.
        /// </summary>
        ~TelvarenImageBufferDib()
        {
            Dispose(false);
        }

        /// <summary>
        /// Returns the cached memory DC with the bitmap selected into it, creating it on first use;
        /// each call resets clipping and the viewport origin so earlier drawing state does not
        /// carry over.
        /// </summary>
        internal IntPtr GetDc()
        {
            ThrowIfDisposed();
            if (_hdc == IntPtr.Zero)
            {
                unsafe
                {
                    _hdc = TelvarenNativeMethods.CreateCompatibleDC(IntPtr.Zero);
                    if (_hdc == IntPtr.Zero)
                        throw new OutOfMemoryException("Unable to create a device context for the image.");

                    // SelectObject returns the previously selected object, which must be put back
                    // before the DC is deleted.
                    _hBitmapOld = TelvarenNativeMethods.SelectObject(_hdc, (IntPtr)_hBitmap);
                    if (_hBitmapOld == IntPtr.Zero)
                        throw new OutOfMemoryException("Unable to select the image into a device context.");

                    // Advanced graphics mode allows world transforms on this DC, and transparent
                    // background mode stops text and hatched brushes from filling their
                    // background.
                    TelvarenNativeMethods.SetGraphicsMode(_hdc, GMode.GM_ADVANCED);
                    TelvarenNativeMethods.SetStretchBltMode(_hdc, 3);
                    TelvarenNativeMethods.SetBkMode(_hdc, BkMode.TRANSPARENT);
                }
            }

            // A null region removes any clipping left by a previous user of the DC.
            TelvarenNativeMethods.SelectClipRgn(_hdc, IntPtr.Zero);
            TelvarenNativeMethods.SetViewportOrgEx(_hdc, 0, 0);
            return _hdc;
        }

        /// <summary>
        /// Reselects the original object so the bitmap is no longer held by the DC, then deletes
        /// the DC; calling it when no DC exists does nothing.
        /// </summary>
        internal void ReleaseDc()
        {
            if (_hdc != IntPtr.Zero)
            {
                TelvarenNativeMethods.SelectObject(_hdc, _hBitmapOld);
                _hBitmapOld = IntPtr.Zero;
                TelvarenNativeMethods.DeleteDC(_hdc);
                _hdc = IntPtr.Zero;
            }
        }

        internal IntPtr Scan0
        {
            get { return _scan0; }
        }

        internal int Stride
        {
            get { return _stride; }
        }

        /// <summary>
        /// Only Palette8 buffers have a readable palette; other formats return null.
        /// </summary>
        public int[] Palette
        {
            get
            {
                ThrowIfDisposed();
                if (_pixelFormat != TelvarenPixelFormat.Palette8)
                    return null;

                // Each get creates a DC if needed and copies all 256 color-table entries into a
                // new array.
                var ret = new int[256];
                TelvarenNativeMethods.GetDIBColorTable(GetDc(), 0, 256, ret);
                return ret;
            }

            set
            {
                ThrowIfDisposed();
                if (value == null)
                    throw new ArgumentNullException("Trying to set a null palette to the bitmap.");
                // A Grayscale8 buffer accepts a palette and from then on reports Palette8, so its
                // bytes are read as indices.
                if (_pixelFormat != TelvarenPixelFormat.Palette8 && _pixelFormat != TelvarenPixelFormat.Grayscale8)
                    throw new ArgumentException("Trying to set a palette to a bitmap that is not color indexed.");
                if (value.Length != 256)
                    throw new ArgumentOutOfRangeException("Trying to set a invalid palette size to the bitmap.");

                _pixelFormat = TelvarenPixelFormat.Palette8;
                TelvarenNativeMethods.SetDIBColorTable(GetDc(), 0, 256, value);
            }
        }

        public TelvarenPixelFormat PixelFormat
        {
            get { return _pixelFormat; }
        }

        public bool IsDeviceDependent
        {
            get { return _isDeviceDependent; }
        }

        public TelvarenVector2 Size
        {
            get { return _size; }
        }

        /// <summary>
        /// Reads one pixel as a color; coordinates outside the size throw, and formats without a
        /// case below throw NotImplementedException.
        /// </summary>
        public TelvarenColor GetPixel(TelvarenVector2 location)
        {
            ThrowIfDisposed();

            int x = location.X, y = location.Y;
            if (x < 0 || x >= Size.X || y < 0 || y >= Size.Y)
                throw new ArgumentOutOfRangeException();

            // With no pixel memory, the pixel is read through GDI and converted from GDI color
            // order to ARGB.
            if (_scan0 == IntPtr.Zero || PixelFormat == TelvarenPixelFormat.Device)
            {
                return new TelvarenColor(TelvarenColorConversion.GdiToArgb(TelvarenNativeMethods.GetPixel(GetDc(), x, y)));
            }

            unsafe
            {
                // Rows are _stride bytes apart, so padding at each row's end is skipped.
                byte* row = ((byte*)_scan0.ToPointer()) + (_stride * y);
                switch (PixelFormat)
                {
                    case TelvarenPixelFormat.Grayscale8:
                        {
                            byte c8 = row[x];
                            return new TelvarenColor(c8, c8, c8);
                        }

                    case TelvarenPixelFormat.Palette8:
                        {
                            byte index = row[x];
                            // The stored byte is a palette index; the entry is forced fully
                            // opaque.
                            return new TelvarenColor(unchecked((int) 0xff000000) | Palette[index]);
                        }

                    case TelvarenPixelFormat.Rgb565:
                        {
                            short raw = ((short*)row)[x];
                            return new TelvarenColor(unchecked((int)0xff000000) | TelvarenColorConversion.Rgb565ToRgb888(raw));
                        }

                    case TelvarenPixelFormat.Rgb888:
                        {
                            byte* p = row + x * 3;
                            // Bytes are stored blue, green, red, so p[2] is red.
                            return new TelvarenColor(p[2], p[1], p[0]);
                        }

                    case TelvarenPixelFormat.Rgba8888:
                        {
                            int* p = (int*)row;
                            // The stored alpha byte is ignored and every pixel reads as opaque.
                            return new TelvarenColor(p[x] | unchecked((int)0xff000000));
                        }
                }

                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Writes one pixel, converting the color to the buffer's format; the same range checks and
        /// GDI path as GetPixel apply.
        /// </summary>
        public void SetPixel(TelvarenVector2 location, TelvarenColor color)
        {
            ThrowIfDisposed();

            int x = location.X, y = location.Y;
            if (x < 0 || x >= Size.X || y < 0 || y >= Size.Y)
                throw new ArgumentOutOfRangeException();

            if (_scan0 == IntPtr.Zero || PixelFormat == TelvarenPixelFormat.Device)
            {
                TelvarenNativeMethods.SetPixel(GetDc(), x, y, TelvarenColorConversion.ArgbToGdi(color.Argb));
                return;
            }

            unsafe
            {
                byte* row = ((byte*)_scan0.ToPointer()) + (_stride * y);
                switch (PixelFormat)
                {
                    case TelvarenPixelFormat.Grayscale8:
                        // Grayscale stores one byte taken from the color's grayscale value.
                        row[x] = color.Grayscale.B;
                        break;

                    case TelvarenPixelFormat.Palette8:
                        {
                            // Picks the palette entry with the smallest squared RGB distance and
                            // stops early on an exact match; since the start value 3 * 255 * 255
                            // is the largest possible distance and the test is strict, a palette
                            // whose entries are all that far away, e.g. all black for a white
                            // color, leaves index 0.
                            byte best = 0;
                            int bestDist = 3 * 255 * 255;
                            for (int i = 0; i < 256; i++)
                            {
                                var p = new TelvarenColor(Palette[i]);
                                int dr = p.R - color.R, dg = p.G - color.G, db = p.B - color.B;
                                int dist = (dr * dr) + (dg * dg) + (db * db);
                                if (dist < bestDist)
                                {
                                    best = (byte)i;
                                    bestDist = dist;
                                    if (dist == 0)
                                        break;
                                }
                            }

                            row[x] = best;
                            break;
                        }

                    case TelvarenPixelFormat.Rgb565:
                        ((short*)row)[x] = TelvarenColorConversion.Rgb888ToRgb565(color.Argb);
                        break;

                    case TelvarenPixelFormat.Rgb888:
                        {
                            byte* p = row + x * 3;
                            *p++ = color.B;
                            *p++ = color.G;
                            *p = color.R;
                            break;
                        }

                    case TelvarenPixelFormat.Rgba8888:
                        ((int*)row)[x] = color.Argb & 0x00ffffff;
                        break;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Returns a view straight into the DIB memory, e.g. bounds at (2, 3) in Rgb888 with stride
        /// 12 start 2 * 3 + 3 * 12 = 42 bytes in, and rows keep the full image stride.
        /// </summary>
        public ITelvarenImageData LockBits(TelvarenRectangle bounds, TelvarenImageLockMode lockMode)
        {
            ThrowIfDisposed();

            if (_scan0 == IntPtr.Zero)
                throw new NotSupportedException("Cannot lock bits of a bitmap that is not a DIBSection");

            unsafe
            {
                byte* pb = ((byte*)_scan0.ToPointer()) + (bounds.Location.X * _bytesPerPixel) + (bounds.Location.Y * _stride);
                return new TelvarenImageData(bounds.Size.X, bounds.Size.Y, (IntPtr) pb, PixelFormat, _stride, lockMode);
            }
        }

        /// <summary>
        /// LockBits hands out the bitmap's own memory, so there is nothing to copy back here.
        /// </summary>
        public void UnlockBits(ITelvarenImageData data)
        {
        }

        /// <summary>
        /// Returns a stream over the pixels of bounds: over the DIB memory directly, or for
        /// handle-only bitmaps a GDI writer for Write or a temporary DIB copy for Read.
        /// </summary>
        public Stream StreamBits(TelvarenRectangle bounds, TelvarenImageLockMode lockMode)
        {
            ThrowIfDisposed();

            if (_scan0 != IntPtr.Zero)
            {
                unsafe
                {
                    return new TelvarenImage.TelvarenImageDataStream(PixelFormat, bounds, lockMode, _scan0, Size.Y * _stride, _stride, null);
                }
            }

            // Writes are pushed to the bitmap through its device context with SetDIBitsToDevice.
            if (lockMode == TelvarenImageLockMode.Write)
            {
                return new TelvarenHBitmapWriter(PixelFormat, bounds, GetDc(), Palette);
            }

            // Reads draw the requested region into a new DIB of the region's size, then stream
            // that copy's memory starting at its origin.
            if (lockMode == TelvarenImageLockMode.Read)
            {
                var bitmapBounds = new TelvarenRectangle(TelvarenVector2.Empty, bounds.Size);
                var tmp = new TelvarenImageBufferDib(bounds.Size, PixelFormat, Palette, false);
                var r = new TelvarenRectangle(TelvarenVector2.Empty, Size);
                var drawThis = new TelvarenImage(r, TelvarenCoordinateOrientation.LowerLeft, this, r);
                using (var s = TelvarenDrawing.CreateSurface(tmp))
                {
                    s.DrawImage(drawThis, bitmapBounds, bounds);
                }
                // Unlike the direct path, which passes null, the temporary buffer itself is handed
                // to the stream along with its memory.
                return new TelvarenImage.TelvarenImageDataStream(PixelFormat, bitmapBounds, lockMode, tmp._scan0, tmp.Size.Y * tmp._stride, tmp._stride, tmp);
            }

            throw new NotSupportedException("Cannot stream bits for both read and write access.");
        }

        /// <summary>
        /// Releases the DC before deleting the bitmap so it is no longer selected into a DC, and
        /// subtracts exactly the bytes the constructor added.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                GC.SuppressFinalize(this);

            ReleaseDc();

            if (_hBitmap != IntPtr.Zero)
            {
                TelvarenNativeMethods.DeleteBitmap(_hBitmap);
                lock (typeof(TelvarenImageBufferDib))
                {
                    __allocatedBytes -= _bytes;
                    GC.RemoveMemoryPressure(_bytes);
                }
                _hBitmap = IntPtr.Zero;
            }

            // Clearing the pointer keeps later code from touching freed DIB memory.
            _scan0 = IntPtr.Zero;
            base.Dispose(disposing);
        }

        void ThrowIfDisposed()
        {
            if (_hBitmap == IntPtr.Zero)
                throw new ObjectDisposedException("Attempt to use an image buffer after it was disposed.");
        }

        #region ITelvarenImageBuffer Members

        public object GetNativeStorage()
        {
            ThrowIfDisposed();
            return _hBitmap;
        }

        /// <summary>
        /// Gives the GDI bitmap handle to the caller: accounting is removed here and the handle
        /// zeroed before Dispose, so Dispose neither deletes the bitmap nor subtracts the bytes a
        /// second time.
        /// </summary>
        internal IntPtr DetachHBitmap()
        {
            ThrowIfDisposed();
            var ret = _hBitmap;
            lock (typeof(TelvarenImageBufferDib))
            {
                __allocatedBytes -= _bytes;
                GC.RemoveMemoryPressure(_bytes);
            }
            _hBitmap = IntPtr.Zero;
            Dispose();
            return ret;
        }

        /// <summary>
        /// GetNativeStorage returns the handle without any copy, so there is nothing to release.
        /// </summary>
        public void ReleaseNativeStorage(object storage)
        {
        }
        #endregion

        /// <summary>
        /// Writes the BMP file header and info header; a height of -1 or less keeps the buffer
        /// height, a larger value replaces it.
        /// </summary>
        public void WriteBitmapHeader(Stream stm, int height)
        {
            ThrowIfDisposed();
            unsafe
            {
                var p = (Size)_size;
                if (height > -1)
                    p.Height = height;
                var bi = new TelvarenNativeMethods.BITMAPINFO(p, PixelFormat, null);
                var bfh = new TelvarenNativeMethods.BITMAPFILEHEADER(bi);

                var bw = new BinaryWriter(stm);
                bfh.Write(bw);
                bi.Write(bw);
                bw.Flush();
            }
        }

        /// <summary>
        /// Writes the pixel bytes in BMP layout by reading the whole image through StreamBits and
        /// padding each row to a 4-byte multiple.
        /// </summary>
        public void WriteBitmapBody(Stream stm)
        {
            ThrowIfDisposed();
            unsafe
            {
                var bi = new TelvarenNativeMethods.BITMAPINFO(Size, PixelFormat, null);
                var bw = new BinaryWriter(stm);
                using (var s = StreamBits(new TelvarenRectangle(TelvarenVector2.Empty, Size), TelvarenImageLockMode.Read))
                {
                // Example: width 5 Rgb888 gives srcStride 15 and dstStride (15 + 3) & -4 = 16.
                var bytesPerPixel = bi.bmiHeader.biBitCount / 8;
                var srcStride = Size.X * bytesPerPixel;
                var dstStride = (srcStride + 3) & unchecked((int)(-4));
                if (dstStride == srcStride)
                {
                    // This will be most cases so we optimize this to the case where the
                    // source and destination stride are the same.
                    // In that case we don't need to go through the row by row transfer
                    // that the else condition does.
                    var temp = new byte[16384 * bytesPerPixel];
                    // When no padding is needed the rows are contiguous, so the data is copied in
                    // fixed-size chunks.
                    int remaining = Size.Y * dstStride;
                    while (remaining > 0)
                    {
                        int amt = Math.Min(remaining, temp.Length);
                        int read = s.Read(temp, 0, amt);
                        if (read != amt)
                            throw new InvalidOperationException("Unexpected end of pixel data while saving a bitmap");
                        bw.Write(temp, 0, read);
                        remaining -= read;
                    }
                }
                else
                {
                    // The buffer is dstStride long but only srcStride bytes are read into it, so
                    // the trailing padding bytes stay zero from allocation for every row.
                    var temp = new byte[dstStride];
                    for (int i = 0; i < Size.Y; ++i)
                    {
                        if (s.Read(temp, 0, srcStride) != srcStride)
                            throw new InvalidOperationException("Unexpected end of pixel data while saving a bitmap");
                        bw.Write(temp, 0, dstStride);
                    }
                }
                }
                bw.Flush();
            }
        }

        /// <summary>
        /// Header first, then body, giving a complete BMP with the buffer's own height.
        /// </summary>
        public void WriteBitmap(Stream stm)
        {
            WriteBitmapHeader(stm, -1);
            WriteBitmapBody(stm);
        }

        /// <summary>
        /// Pixel stream that writes blocks to the bitmap through its device context; created by
        /// StreamBits for Write access on bitmaps without pixel memory.
        /// </summary>
        class TelvarenHBitmapWriter : TelvarenPixelStream
        {
            readonly IntPtr _hdc;
            TelvarenNativeMethods.BITMAPINFO _bitmapInfo;

            public TelvarenHBitmapWriter(TelvarenPixelFormat pixelFormat, TelvarenRectangleF bounds, IntPtr hdc, int[] palette)
                : base(pixelFormat, bounds, TelvarenImageLockMode.Write)
            {
                _bitmapInfo = new TelvarenNativeMethods.BITMAPINFO(bounds.Size, pixelFormat, palette);
                _hdc = hdc;
            }

            /// <summary>
            /// Each block gets its own width and a negative height, which marks the data as
            /// top-down rows, and is drawn at x, y; the write flag is not consulted.
            /// </summary>
            protected override void TransferPixels(int x, int y, int xSize, int ySize, IntPtr data, bool write)
            {
                _bitmapInfo.bmiHeader.biWidth = xSize;
                _bitmapInfo.bmiHeader.biHeight = -ySize;
                TelvarenNativeMethods.SetDIBitsToDevice(_hdc, x, y, xSize, ySize, 0, 0, 0, ySize, data, ref _bitmapInfo, 0);
            }
        }
    }
}
