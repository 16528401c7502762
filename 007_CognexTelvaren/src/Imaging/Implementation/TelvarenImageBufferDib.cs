/*
 * Wraps a GDI bitmap as an image buffer. It is either a DIB section, whose pixel memory is reached
 * directly through Scan0 and Stride, or a device-dependent bitmap that is reached only through a
 * memory device context. Pixel reads, pixel writes, locking and streaming each choose their route
 * by whether _scan0 is set: pointer arithmetic for DIB sections, GDI calls through GetDc for the
 * rest. One cached device context is created on first use, shared by palette, pixel and
 * write-stream calls, and torn down by ReleaseDc during Dispose. A static byte total rises in each
 * constructor and falls when the handle is deleted or detached.
 */
namespace Cognex.Telvaren.Imaging.Implementation
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using Drawing;
    using ComponentModel.Implementation;
    using Geometry;
    using Cognex.Telvaren.Implementation;
    using Serialization;
    using Serialization.Implementation;

    [TelvarenSerializableAttribute(typeof(TelvarenImageBufferSchema))]
    internal class TelvarenImageBufferDib : TelvarenReferenceCountBase, ITelvarenImageBuffer
    {
        /// <summary>
        /// Not readonly because setting Palette on an 8bpp grayscale buffer switches it to
        /// Index8bppRgb.
        /// </summary>
        private TelvarenPixelFormat _pixelFormat;
        private readonly int _bytesPerPixel;
        private readonly bool _isDeviceDependent;
        /// <summary>
        /// Doubles as the disposed flag: ThrowIfDisposed treats a zero handle as disposed, and both
        /// Dispose and DetachHBitmap zero it.
        /// </summary>
        private IntPtr _hBitmap;
        private readonly TelvarenVector2 _size;
        /// <summary>
        /// Nonzero only for a DIB section whose pixel pointer came back from CreateDIBSection. It
        /// stays zero for device-dependent bitmaps, which sends pixel access through GDI.
        /// </summary>
        private IntPtr _scan0;
        private readonly int _stride;
        /// <summary>
        /// Set together with _hBitmapOld by GetDc and cleared together by ReleaseDc. _hBitmapOld
        /// holds whatever the new DC had selected, so it can be put back before the DC is deleted.
        /// </summary>
        private IntPtr _hdc;
        private IntPtr _hBitmapOld;
        /// <summary>
        /// Width × height × bytes per pixel with no row padding, e.g. 640×480 at 32 bits is
        /// 1,228,800. The same amount is added to __allocatedBytes here and removed later.
        /// </summary>
        private readonly int _bytes;
        /// <summary>
        /// Shared by all instances and only changed under a lock on the type object.
        /// </summary>
        internal static int __allocatedBytes;

        #region Construction / Destruction

        internal unsafe TelvarenImageBufferDib(TelvarenVector2 size, TelvarenPixelFormat pixelFormat, int[] palette, bool deviceDependent)
        {
            // Any is resolved to the screen format before validation, so a palette is accepted
            // only when the resolved format is Index8bppRgb, and it must have exactly 256 entries.
            if (pixelFormat == TelvarenPixelFormat.Any)
                pixelFormat = TelvarenImage.ScreenPixelFormat;

            if (pixelFormat != TelvarenPixelFormat.Index8bppRgb && palette != null)
            {
                throw new ArgumentException("Palette not applicable while constructing a non-palette-indexed bitmap.");
            }
            if (palette != null && palette.Length != 256)
            {
                throw new ArgumentOutOfRangeException("Invalid palette size while constructing a palette-indexed bitmap.");
            }

            int w = size.X;
            int h = size.Y;

            _size = new TelvarenVector2(w, h);
            _isDeviceDependent = deviceDependent;

            // A device-dependent bitmap ignores the requested format and takes the screen format.
            // It has no pixel pointer, so _scan0 stays zero and _stride is filled in by the
            // fallback below.
            if (deviceDependent)
            {
                _pixelFormat = TelvarenImage.ScreenPixelFormat;

                // The screen DC serves only as the compatibility template and is released in
                // finally even if creation throws.
                IntPtr screenDc = TelvarenNativeMethods.GetDC(IntPtr.Zero);
                try
                {
                    _hBitmap = TelvarenNativeMethods.CreateCompatibleBitmap(screenDc, w, h);
                }
                finally
                {
                    TelvarenNativeMethods.ReleaseDC(IntPtr.Zero, screenDc);
                }

                if (_hBitmap == IntPtr.Zero)
                    throw new OutOfMemoryException("Unable to allocate a bitmap with size " + size.ToString());

                // Setting Palette goes through ThrowIfDisposed and GetDc, so it has to come after
                // _hBitmap is known to be valid.
                if (palette != null)
                    Palette = palette;
            }
            else
            {
                _pixelFormat = pixelFormat;

                TelvarenNativeMethods.BITMAPINFO bitmapInfo = new TelvarenNativeMethods.BITMAPINFO(size, pixelFormat, palette);

                IntPtr scan0;
                // The out parameter receives the address of the pixel memory the section owns; it
                // becomes Scan0.
                _hBitmap = TelvarenNativeMethods.CreateDIBSection(IntPtr.Zero, ref bitmapInfo, 0, out scan0, IntPtr.Zero, 0);
                _scan0 = scan0;

                if (_hBitmap == IntPtr.Zero)
                    throw new OutOfMemoryException("Unable to allocate a bitmap with size " + size.ToString());

                if (_scan0 != IntPtr.Zero)
                {
                    // Get the real stride (Windows CE sometimes messes this up)
                    TelvarenNativeMethods.BITMAP bitmap = new TelvarenNativeMethods.BITMAP();
                    // Fills a BITMAP struct whose bmWidthBytes is the row width reported for the
                    // section. The next line rounds it up to a multiple of 4, e.g. 30 becomes 32
                    // and 32 stays 32.
                    TelvarenNativeMethods.GetObject(_hBitmap, Marshal.SizeOf(typeof(TelvarenNativeMethods.BITMAP)), new IntPtr(&bitmap));

                    // For some reason CE brings TWO DWORD alignments into the stride. Remove one.
                    _stride = (bitmap.bmWidthBytes + 3) / 4 * 4;
                }
            }

            // Taken from the final format, so for device-dependent bitmaps it reflects the screen
            // format rather than the requested one.
            _bytesPerPixel = TelvarenImage.BitsPerPixel(_pixelFormat) / 8;
            _bytes = w * h * _bytesPerPixel;

            // Fallback when no stride was read, as for device-dependent bitmaps or a null pixel
            // pointer. It assumes tightly packed rows, e.g. 101 pixels at 3 bytes gives 303.
            if (_stride == 0)
            {
                _stride = _size.X * _bytesPerPixel;
            }

            // Locking on the type object serialises updates from all instances, including Dispose
            // running on the finalizer thread.
            lock (typeof(TelvarenImageBufferDib))
            {
                __allocatedBytes += _bytes;
            }
        }

        /// <summary>
        /// Bitmap.GetHbitmap creates a separate GDI bitmap. This buffer owns that handle and
        /// deletes it in Dispose, while the managed Bitmap can be disposed on its own. The result
        /// is treated as device-dependent in the screen format; _scan0 and _stride are left zero,
        /// so pixel access goes through GetDc.
        /// </summary>
        internal TelvarenImageBufferDib(Bitmap bitmap)
        {
            // This is a BAD hack to forcibly detach the native HBITMAP
            // from the decoded image so that we can destroy the System.Drawing.Bitmap
            // object and it's stream without destroying the native bitmap.
            _hBitmap = bitmap.GetHbitmap();
            TelvarenNativeMethods.OnAllocatedBitmap(_hBitmap);
            _size = new TelvarenVector2(bitmap.Width, bitmap.Height);
            _isDeviceDependent = true;
            _pixelFormat = TelvarenImage.ScreenPixelFormat;
            _bytesPerPixel = TelvarenImage.BitsPerPixel(_pixelFormat) / 8;
            _bytes = bitmap.Width * bitmap.Height * _bytesPerPixel;

            lock (typeof(TelvarenImageBufferDib))
            {
                __allocatedBytes += _bytes;
            }
        }

        /// <summary>
        /// Passes false, so GC.SuppressFinalize is skipped but the DC and bitmap are still freed.
        /// </summary>
        ~TelvarenImageBufferDib()
        {
            Dispose(false);
        }

        /// <summary>
        /// Creates the memory DC once and keeps it until ReleaseDc; later calls return the same DC.
        /// A DC created before a SelectObject failure stays in _hdc and is deleted by ReleaseDc.
        /// </summary>
        internal IntPtr GetDc()
        {
            ThrowIfDisposed();

            if (_hdc == IntPtr.Zero)
            {
                _hdc = TelvarenNativeMethods.CreateCompatibleDC(IntPtr.Zero);
                if (_hdc == IntPtr.Zero)
                {
                    throw new OutOfMemoryException("Unable to create a device context for the image.");
                }

                // SelectObject returns the previously selected object, which ReleaseDc puts back;
                // a zero return is treated as failure.
                _hBitmapOld = TelvarenNativeMethods.SelectObject(_hdc, _hBitmap);
                if (_hBitmapOld == IntPtr.Zero)
                {
                    throw new OutOfMemoryException("Unable to select the image into a device context.");
                }

                TelvarenNativeMethods.SetGraphicsMode(_hdc, TelvarenNativeMethods.GraphicsMode.GM_ADVANCED);
                TelvarenNativeMethods.SetStretchBltMode(_hdc, 3);
                TelvarenNativeMethods.SetBkMode(_hdc, TelvarenNativeMethods.BkMode.TRANSPARENT);
            }

            // Every call resets the clip region and viewport origin, so clipping or offsets left
            // by an earlier drawer do not carry into the next use of the shared DC.
            TelvarenNativeMethods.SelectClipRgn(_hdc, IntPtr.Zero);
            TelvarenNativeMethods.SetViewportOrgEx(_hdc, 0, 0);

            return _hdc;
        }

        /// <summary>
        /// Putting the old bitmap back before DeleteDC leaves _hBitmap unselected, so it can be
        /// deleted or handed out afterward. When there is no DC the call does nothing.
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

        /// <summary>
        /// Zero for device-dependent buffers and after Dispose.
        /// </summary>
        internal IntPtr Scan0
        {
            get { return _scan0; }
        }

        internal int Stride
        {
            get { return _stride; }
        }

        #endregion

        #region ITelvarenImageBuffer Members

        public int[] Palette
        {
            // Returns null for every format except Index8bppRgb. Otherwise it allocates a new
            // 256-entry array and fills it from the DIB color table through the shared DC.
            get
            {
                ThrowIfDisposed();

                if (_pixelFormat != TelvarenPixelFormat.Index8bppRgb)
                    return null;

                int[] palette = new int[256];
                TelvarenNativeMethods.GetDIBColorTable(GetDc(), 0, 256, palette);
                
                return palette;
            }
            set
            {
                // Also accepts 8bpp grayscale and turns it into Index8bppRgb, so later GetPixel
                // and SetPixel go through the palette. Null values, non-8-bit formats and lengths
                // other than 256 throw before anything changes.
                ThrowIfDisposed();

                if (value == null)
                {
                    throw new ArgumentNullException("Trying to set a null palette to the bitmap.");
                }
                if (_pixelFormat != TelvarenPixelFormat.Index8bppRgb
                    && _pixelFormat != TelvarenPixelFormat.Format8bppGrayscale)
                {
                    throw new ArgumentException("Trying to set a palette to a bitmap that is not color indexed.");
                }
                if (value.Length != 256)
                {
                    throw new ArgumentOutOfRangeException("Trying to set a invalid palette size to the bitmap.");
                }

                _pixelFormat = TelvarenPixelFormat.Index8bppRgb;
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
        /// Checks bounds against Size before touching memory. Buffers without a pixel pointer, and
        /// premultiplied 32-bit buffers, are read with GDI GetPixel through the DC and converted
        /// from GDI order to ARGB. All other formats are decoded from the row at Scan0 + stride ×
        /// y.
        /// </summary>
        public TelvarenColor GetPixel(TelvarenVector2 location)
        {
            ThrowIfDisposed();

            int x = location.X;
            int y = location.Y;

            if (x < 0 || x >= this.Size.X
                || y < 0 || y >= this.Size.Y)
            {
                throw new ArgumentOutOfRangeException();
            }

            if (_scan0 == IntPtr.Zero || PixelFormat == TelvarenPixelFormat.Format32bppPArgb)
                return new TelvarenColor(TelvarenColorConversion.GdiToArgb(TelvarenNativeMethods.GetPixel(GetDc(), x, y)));

            unsafe
            {
                // Row address, e.g. stride 2560 and y 5 gives 12,800 bytes past Scan0.
                byte* pRow = (byte*)((IntPtr)_scan0).ToPointer() + _stride * y;
                switch (PixelFormat)
                {
                    case TelvarenPixelFormat.Format8bppGrayscale:
                        {
                            byte b = pRow[x];
                            return new TelvarenColor(b, b, b);
                        }

                    case TelvarenPixelFormat.Index8bppRgb:
                        {
                            byte i = pRow[x];
                            // Reads the color table on each call; the OR forces alpha to 255.
                            return new TelvarenColor(0xff << 24 | (int)Palette[i]);
                        }
                        
                    case TelvarenPixelFormat.Format16bppRgb565:
                        {
                            short p = ((short*)pRow)[x];
                            return new TelvarenColor(0xff << 24 | TelvarenColorConversion.Rgb565ToRgb888(p));
                        }

                    case TelvarenPixelFormat.Format24bppRgb888:
                        {
                            // Bytes are stored blue, green, red, so p[2] is red.
                            byte* p = pRow + 3 * x;
                            return new TelvarenColor(p[2], p[1], p[0]);
                        }

                    case TelvarenPixelFormat.Format32bppArgb888:
                    case TelvarenPixelFormat.Device:   // the screen's DIB format, 32 bits a pixel (TelvarenNativeMethods.BITMAPINFO.BitCount)
                        {
                            int p = ((int*)pRow)[x];
                            // The top byte is forced to 255, so a stored 0x00FF0000 reads back as
                            // 0xFFFF0000.
                            return new TelvarenColor(p | (0xff << 24));
                        }

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Mirrors GetPixel: the same bounds check, the same GDI fallback, and direct writes into
        /// the row for the listed formats.
        /// </summary>
        public void SetPixel(TelvarenVector2 location, TelvarenColor color)
        {
            ThrowIfDisposed();

            int x = location.X;
            int y = location.Y;

            if (x < 0 || x >= this.Size.X
                || y < 0 || y >= this.Size.Y)
            {
                throw new ArgumentOutOfRangeException();
            }

            if (_scan0 == IntPtr.Zero || PixelFormat == TelvarenPixelFormat.Format32bppPArgb)
            {
                TelvarenNativeMethods.SetPixel(GetDc(), x, y, TelvarenColorConversion.ArgbToGdi(color.Argb));
                return;
            }

            unsafe
            {
                byte* pRow = (byte*)((IntPtr)_scan0).ToPointer() + _stride * y;
                switch (PixelFormat)
                {
                    case TelvarenPixelFormat.Format8bppGrayscale:
                        {
                            // Writes the B byte of the color's grayscale form as the single 8-bit
                            // value.
                            pRow[x] = color.Grayscale.B;
                            break;
                        }

                    case TelvarenPixelFormat.Index8bppRgb:
                        {
                            // Picks the palette entry with the smallest squared RGB distance,
                            // ignoring alpha. The start value 3×255² = 195,075 is the largest
                            // possible distance, strict < keeps the lowest index on ties, and an
                            // exact match ends the scan. E.g. (10,20,30) against (12,20,27) costs
                            // 4+0+9 = 13. Palette is read anew on every pass through the loop.
                            byte nearest = 0;
                            int nearestError = 255*255 + 255*255 + 255*255;

                            for (int i = 0; i < 256; ++i)
                            {
                                TelvarenColor paletteColor = new TelvarenColor(Palette[i]);
                                int colorError = (paletteColor.R - color.R) * (paletteColor.R - color.R)
                                                    + (paletteColor.G - color.G) * (paletteColor.G - color.G)
                                                    + (paletteColor.B - color.B) * (paletteColor.B - color.B);

                                if (colorError < nearestError)
                                {
                                    nearest = (byte)i;
                                    nearestError = colorError;

                                    if (colorError == 0)
                                        break;
                                }
                            }

                            pRow[x] = nearest;
                            break;
                        }

                    case TelvarenPixelFormat.Format16bppRgb565:
                        {
                            short* p = ((short*)pRow) + x;
                            *p = TelvarenColorConversion.Rgb888ToRgb565(color.Argb);
                            break;
                        }

                    case TelvarenPixelFormat.Format24bppRgb888:
                        {
                            byte* p = pRow + 3 * x;
                            p[0] = color.B;
                            p[1] = color.G;
                            p[2] = color.R;
                            break;
                        }

                    case TelvarenPixelFormat.Format32bppArgb888:
                    case TelvarenPixelFormat.Device:   // the screen's DIB format, 32 bits a pixel (TelvarenNativeMethods.BITMAPINFO.BitCount)
                        {
                            // Masking clears the top byte, so alpha is stored as 0; GetPixel
                            // restores it as 255 on read.
                            int* p = ((int*)pRow) + x;
                            *p = color.Argb & 0xFFFFFF;
                            break;
                        }

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Only DIB sections can be locked. The returned data starts at bounds.Location and keeps
        /// the full-buffer stride, e.g. location (10,5) at 4 bytes per pixel with stride 2560
        /// starts 40 + 12,800 = 12,840 bytes into Scan0.
        /// </summary>
        public ITelvarenImageData LockBits(TelvarenRectangle bounds, TelvarenImageLockMode lockMode)
        {
            ThrowIfDisposed();

            if (_scan0 == IntPtr.Zero)
            {
                throw new NotSupportedException("Cannot lock bits of a bitmap that is not a DIBSection");
            }

            unsafe
            {
                byte* pRow = ((byte*)(((IntPtr)_scan0).ToPointer()))
                    + bounds.Location.X * _bytesPerPixel
                    + bounds.Location.Y * _stride;

                return new TelvarenImageData(bounds.Size.X, bounds.Size.Y, new IntPtr(pRow), PixelFormat, _stride, lockMode);
            }

        }

        /// <summary>
        /// LockBits allocates nothing in this class, so there is nothing to release here.
        /// </summary>
        public void UnlockBits(ITelvarenImageData data)
        {
        }

        /// <summary>
        /// DIB sections stream straight over their pixel memory, whose length is Size.Y × stride.
        /// Device-dependent buffers stream only one way at a time. Writes go through
        /// TelvarenHBitmapWriter into the shared DC; reads first copy the requested area into a
        /// temporary DIB section and then stream over that.
        /// </summary>
        public Stream StreamBits(TelvarenRectangle bounds, TelvarenImageLockMode lockMode )
        {
            ThrowIfDisposed();

            if (_scan0 != IntPtr.Zero)
            {
                return new TelvarenImage.TelvarenImageDataStream(PixelFormat, bounds, lockMode, 
                    _scan0, Size.Y * _stride, _stride, null);
            }
            else
            {
                if (lockMode == TelvarenImageLockMode.Write)
                {
                    // Palette is null for non-indexed formats, and the writer passes that on to
                    // its BITMAPINFO.
                    return new TelvarenHBitmapWriter(PixelFormat, bounds, GetDc(), Palette);
                }
                else if (lockMode == TelvarenImageLockMode.Read)
                {
                    // CE9: GM_MODE_ADVANCED is VERY broken on device, so use the old .NET 
                    // managed drawing to get the image data back into a DIB
                    TelvarenRectangle local = new TelvarenRectangle(TelvarenVector2.Empty, bounds.Size);
                    // The sink is sized to bounds and inherits this buffer's format and palette,
                    // so the source area is drawn to its origin through local.
                    TelvarenImageBufferDib sink = new TelvarenImageBufferDib(
                                bounds.Size, 
                                PixelFormat, 
                                Palette, 
                                false/*device independent*/);
                    TelvarenRectangle wholeImage = new TelvarenRectangle(TelvarenVector2.Empty, Size);
                    // Wraps this buffer as the drawing source covering the whole image. The
                    // surface is disposed before the sink's bytes are streamed.
                    TelvarenImage source = new TelvarenImage(wholeImage, TelvarenCoordinateOrientation.OriginAtTopLeft, this, wholeImage);
                    using (ITelvarenSurface surface = TelvarenDrawing.CreateSurface(sink))
                    {
                        surface.DrawImage(source, local, bounds);
                    }

                    // Give the sink buffer to the TelvarenImageDataStream so that it may dispose it
                    return new TelvarenImage.TelvarenImageDataStream(PixelFormat, local, lockMode, sink._scan0
                            , sink.Size.Y * sink._stride, sink._stride, sink);
                }
                else
                {
                    // ReadWrite and any other mode end here.
                    throw new NotSupportedException("Cannot stream bits for both read and write access.");
                }
            }
        }

        #endregion

        #region TelvarenReferenceCountBase Members

        /// <summary>
        /// Runs from both the finalizer and explicit disposal. Each step checks its handle first,
        /// so a repeated call skips work already done.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                GC.SuppressFinalize(this);
            }

            // The DC goes first so the bitmap is no longer selected when it is deleted.
            ReleaseDc();

            // The byte total drops when a bitmap is deleted here. A bitmap detached earlier is not
            // deleted here; its bytes were subtracted when it was detached.
            if (_hBitmap != IntPtr.Zero)
            {
                TelvarenNativeMethods.DeleteBitmap(_hBitmap);

                lock (typeof(TelvarenImageBufferDib))
                {
                    __allocatedBytes -= _bytes;
                }

                _hBitmap = IntPtr.Zero;
            }

            // Makes Scan0 report zero after disposal.
            _scan0 = IntPtr.Zero;

            base.Dispose(disposing);
        }

        private void ThrowIfDisposed()
        {
            if (_hBitmap == IntPtr.Zero)
            {
                throw new ObjectDisposedException(
                    "Attempt to use an image buffer after it was disposed.");
            }
        }

        #endregion

        #region ITelvarenNativeStorable Members

        /// <summary>
        /// Hands out the live handle without giving up ownership; this buffer still deletes it on
        /// Dispose.
        /// </summary>
        public object GetNativeStorage()
        {
            ThrowIfDisposed();

            return _hBitmap;
        }

        /// <summary>
        /// Gives ownership of the handle to the caller. The byte total drops now, and the field is
        /// zeroed so Dispose neither deletes the handle nor subtracts again. The buffer counts as
        /// disposed afterward. Dispose still deletes the DC, first putting its old bitmap back.
        /// </summary>
        internal IntPtr DetachHBitmap()
        {
            ThrowIfDisposed();
            
            IntPtr hBitmap = _hBitmap;
            lock (typeof(TelvarenImageBufferDib))
            {
                __allocatedBytes -= _bytes;
            }
            _hBitmap = IntPtr.Zero;
            this.Dispose();

            return hBitmap;
        }

        public void ReleaseNativeStorage(object storage)
        {
        }

        #endregion

        #region Legacy Image Support

        /// <summary>
        /// Writes the file header followed by BITMAPINFO, with no palette, for this buffer's
        /// format. A height above -1 replaces the image height, so the header can describe a
        /// different row count than the buffer holds; -1 keeps Size.Y.
        /// </summary>
        public void WriteBitmapHeader(Stream stm, int height)
        {
            ThrowIfDisposed();

            Size imageSize = (Size)_size;
            if (height > -1)
            {
                imageSize.Height = height;
            }

            TelvarenNativeMethods.BITMAPINFO bitmapInfo = new TelvarenNativeMethods.BITMAPINFO(imageSize, PixelFormat, null);
            TelvarenNativeMethods.BITMAPFILEHEADER bitmapFileHeader = new TelvarenNativeMethods.BITMAPFILEHEADER(bitmapInfo);

            // The writer is flushed but not disposed, which leaves stm open for the body.
            BinaryWriter writer = new BinaryWriter(stm);

            bitmapFileHeader.Write(writer);
            bitmapInfo.Write(writer);

            writer.Flush();
        }

        /// <summary>
        /// Reads the whole image through StreamBits and writes it row by row, padding each row to a
        /// multiple of 4 bytes. Bytes per pixel come from biBitCount, e.g. 24 bits gives 3.
        /// </summary>
        public void WriteBitmapBody(Stream stm)
        {
            ThrowIfDisposed();

            TelvarenNativeMethods.BITMAPINFO bitmapInfo 
                = new TelvarenNativeMethods.BITMAPINFO(_size, PixelFormat, null);

            BinaryWriter writer = new BinaryWriter(stm);

            using (Stream pixels = StreamBits(new TelvarenRectangle(TelvarenVector2.Empty, this.Size), TelvarenImageLockMode.Read))
            {

            int srcBytesPerRow = bitmapInfo.bmiHeader.biBitCount / 8;
            int originalBytesPerRow = Size.X * srcBytesPerRow;
            // Rounds up to a multiple of 4: 100 pixels at 3 bytes is 300 and needs no padding,
            // while 101 pixels is 303 and becomes 304.
            int destBytesPerRow = ((originalBytesPerRow) + 3) & (~3);

            if (destBytesPerRow == originalBytesPerRow)
            {
                // Without padding the rows lie back to back in the stream, so the data is copied
                // in chunks of up to 16K × bytes per pixel bytes, and a short read throws.
                byte[] bytes = new byte[16 * 1024 * srcBytesPerRow];
                int cb = Size.Y * destBytesPerRow;

                while (cb > 0)
                {
                    int cbThisRead = Math.Min(cb, bytes.Length);

                    int cbActual = pixels.Read(bytes, 0, cbThisRead);
                    if (cbActual != cbThisRead)
                        throw new InvalidOperationException(
                            "Unexpected end of pixel data while saving a bitmap");

                    writer.Write(bytes, 0, cbActual);

                    cb -= cbActual;
                }
            }
            else
            {
                // Sized to the padded row, but each read fills only originalBytesPerRow, so the
                // padding bytes written are the array's zero-initialised tail.
                byte[] scanLine = new byte[destBytesPerRow];
                for (int y = 0; y < Size.Y; ++y)
                {
                    int cbActual = pixels.Read(scanLine, 0, originalBytesPerRow);
                    if (cbActual != originalBytesPerRow)
                        throw new InvalidOperationException(
                            "Unexpected end of pixel data while saving a bitmap");

                    writer.Write(scanLine, 0, destBytesPerRow);
                }
            }
            }

            writer.Flush();
        }

        public void WriteBitmap(Stream stm)
        {
            // Writes the header with the buffer's own height, then the body, to the same stream.
            WriteBitmapHeader(stm, -1);
            WriteBitmapBody(stm);
        }

        #endregion

        /// <summary>
        /// Write-only pixel stream that pushes each rectangle it receives onto the device context
        /// passed in, which StreamBits takes from GetDc.
        /// </summary>
        private class TelvarenHBitmapWriter : TelvarenPixelStream
        {
            private readonly IntPtr _hdc;
            private TelvarenNativeMethods.BITMAPINFO _bitmapInfo;

            public TelvarenHBitmapWriter(TelvarenPixelFormat pixelFormat, TelvarenRectangleF bounds, IntPtr hdc, int[] palette)
                : base(pixelFormat, bounds, TelvarenImageLockMode.Write)
            {
                _bitmapInfo = new TelvarenNativeMethods.BITMAPINFO(bounds.Size, pixelFormat, palette);
                _hdc = hdc;
            }

            protected override void TransferPixels(int x, int y, int xSize, int ySize, IntPtr data, bool write)
            {
                // Width and height are set on each call to describe just this block. The negative
                // height marks a top-down DIB, so the first row in data lands at y.
                _bitmapInfo.bmiHeader.biWidth = xSize;
                _bitmapInfo.bmiHeader.biHeight = -ySize;
                TelvarenNativeMethods.SetDIBitsToDevice(_hdc, x, y, xSize, ySize, 0, 0, 0, ySize, data, ref _bitmapInfo, 0);
            }
        }
    }
}
