using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;

using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Serialization;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Implementation;
using Cognex.Telvaren.Geometry.Implementation;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Platform;

namespace Cognex.Telvaren.Imaging.Implementation
{

    [TelvarenSerializable]
    public class TelvarenImage : TelvarenReferenceCountedComponentBase, ITelvarenImage
    {
        private const bool DefaultDeviceDependent = true;

        TelvarenRectangleF _bounds;
        TelvarenCoordinateOrientation _orientation;
        TelvarenReferenceHandle<ITelvarenImageBuffer> _buffer;
        TelvarenRectangle _bufferBounds;
        ITelvarenTransform2DLinear _imageToBufferTransform;

        private static readonly TelvarenPixelFormat __screenPixelFormat;
        private static Byte[] __grayLut;
        private static int __grayLutBrightness;
        private static int __grayLutContrast;

        static TelvarenImage()
        {
            __imageCache = new Dictionary<Bitmap, ITelvarenImage>();
            __screenPixelFormat = TelvarenApplication.ImageConfiguration.ImageConvertFormat;
        }

        public TelvarenImage(TelvarenRectangleF bounds, TelvarenCoordinateOrientation orientation, ITelvarenImageBuffer buffer, TelvarenRectangle bufferBounds)
            : base("Image", "Image", null)
        {
            Initialize(bounds, orientation, buffer, bufferBounds);
        }

        public TelvarenImage(ITelvarenImageBuffer buffer)
            : base("Image", "Image", null)
        {
            var bufferBounds = new TelvarenRectangle(TelvarenVector2.Empty, buffer.Size);
            Initialize(bufferBounds, TelvarenCoordinateOrientation.Normal, buffer, bufferBounds);
        }

        public void Initialize(TelvarenRectangleF bounds, TelvarenCoordinateOrientation orientation, ITelvarenImageBuffer buffer, TelvarenRectangle bufferBounds)
        {
            TelvarenPerformanceCounters.CheckForGC();
            
            if (buffer == null)
                throw new ArgumentNullException("buffer");

            TelvarenRectangle imageBufferBounds = new TelvarenRectangle(TelvarenVector2.Empty, buffer.Size);
            // The buffer bounds must lie inside the buffer, or pixel access through them could
            // leave it.
            if (!imageBufferBounds.Contains(bufferBounds))
                throw new ArgumentException("Buffer bounds must be within the given image buffer.", "bufferBounds");

            _bounds = bounds;
            _orientation = orientation;
            // The handle holds the buffer; Dispose sets it to null.
            _buffer.Set(buffer);
            _bufferBounds = bufferBounds;
            _imageToBufferTransform = null;
        }

        /// <summary>
        /// Create a TelvarenImage from a Bitmap.
        /// </summary>
        public TelvarenImage(Bitmap bitmap) : this(bitmap, new TelvarenVector2(bitmap.Width, bitmap.Height))
        {
        }

        /// <summary>
        /// Create a TelvarenImage from a Bitmap at the given size.
        /// </summary>
        public TelvarenImage(Bitmap bitmap, TelvarenVector2 size)
            : this(bitmap, size, TelvarenPixelFormat.Unknown, DefaultDeviceDependent)
        {
        }

        public TelvarenImage(Bitmap bitmap, TelvarenVector2 size, TelvarenPixelFormat pixelFormat, bool deviceDependent)
            : this(new TelvarenRectangleF(0.0f, 0.0f, size.X, size.Y), TelvarenCoordinateOrientation.Normal,
                new TelvarenImageBufferDib(size, pixelFormat, null, deviceDependent),
                new TelvarenRectangle(0, 0, size.X, size.Y))
        {
            // The bitmap is scaled from its full size onto the new buffer's size.
            IntPtr dc = ((TelvarenImageBufferDib)Buffer).GetDc();
            using (Graphics g = Graphics.FromHdc(dc))
            {
                g.DrawImage(
                    bitmap,
                    new Rectangle(0, 0, size.X, size.Y),
                    new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                    GraphicsUnit.Pixel);
            }
        }

        /// <summary>
        /// Construct a TelvarenImage from an Icon.
        /// </summary>
        public TelvarenImage(Icon icon)
            : this(icon, TelvarenPixelFormat.Unknown, DefaultDeviceDependent)
        {
        }

        /// <summary>
        /// Construct a TelvarenImage from an Icon.
        /// </summary>
        public TelvarenImage(Icon icon, TelvarenPixelFormat pixelFormat, bool deviceDependent)
            : this(new TelvarenRectangleF(0.0f, 0.0f, icon.Width, icon.Height), TelvarenCoordinateOrientation.Normal,
                new TelvarenImageBufferDib(new TelvarenVector2(icon.Width, icon.Height), pixelFormat, null, deviceDependent),
                new TelvarenRectangle(0, 0, icon.Width, icon.Height))
        {
            IntPtr dc = ((TelvarenImageBufferDib)Buffer).GetDc();
            using (Graphics g = Graphics.FromHdc(dc))
            {
                g.DrawIcon(icon, 0, 0);
            }
        }

        private static readonly Dictionary<Bitmap, ITelvarenImage> __imageCache;

        public static ITelvarenImage CacheBitmap(Bitmap bitmap)
        {
            // Only bitmaps of at most 6400 pixels, such as 80 by 80, are cached; larger ones get a
            // new uncached image each call.
            if (bitmap.Width * bitmap.Height <= 6400)
            {
                ITelvarenImage img;
                lock (__imageCache)
                {
                    // The cache is keyed by Bitmap instance, so an equal bitmap in a different
                    // object gets its own entry.
                    if (!__imageCache.TryGetValue(bitmap, out img))
                    {
                        img = new TelvarenImage(bitmap);
                        // The cache keeps its own reference so cached images stay alive while the
                        // cache holds them.
                        img.AddReference();
                        __imageCache.Add(bitmap, img);
                        TelvarenNativeMethods.OnBitmapCached();
                    }
                }
                return img;
            }
            else
            {
                return new TelvarenImage(bitmap);
            }
        }

        public static void SaveImageCacheToUSB()
        {
            try
            {
                TelvarenTrace.WriteLine(String.Format("Saving cached bitmaps to USB."));
                int count = 0;
                IEnvironmentService svc = TelvarenPlatformServices.GetService<IEnvironmentService>();
                string path = svc.GetUSBRootPath();
                
                // With no USB root path nothing is written and the count logged is 0.
                if (path != null)
                { 
                    path = System.IO.Path.Combine(path, "SavedImageCache");
                    // Any earlier dump is removed first so the folder holds only the current cache
                    // contents.
                    if (System.IO.Directory.Exists(path))
                        System.IO.Directory.Delete(path, true);
                    System.IO.Directory.CreateDirectory(path);
                    // Files are numbered by enumeration order starting at 1.
                    lock (__imageCache)
                    foreach (System.Drawing.Bitmap bm in __imageCache.Keys)
                    {
                        bm.Save(System.IO.Path.Combine(path, string.Format("cache_{0}.bmp", ++count)),
                            System.Drawing.Imaging.ImageFormat.Bmp);
                    }
                }
                TelvarenTrace.WriteLine(String.Format("Number of saved cached bitmaps: {0}", count));
            }
            catch (Exception ex)
            {
                TelvarenTrace.WriteLine(String.Format("Error while saving cached bitmaps: {0}", ex.Message));
            }

        }

        public TelvarenImage(TelvarenVector2 size, TelvarenPixelFormat pixelFormat, int[] palette, bool deviceDependent)
            : base("Image", "Image", null)
        {
            TelvarenRectangle bounds = new TelvarenRectangle(TelvarenVector2.Empty, size);
            ITelvarenImageBuffer buffer = CreateBuffer(size, pixelFormat, palette, deviceDependent);
            Initialize(bounds, TelvarenCoordinateOrientation.Normal, buffer, bounds);
        }

        /// <summary>
        /// Create a new device dependent image with the given pixel format.
        /// </summary>
        public TelvarenImage(TelvarenVector2 size, TelvarenPixelFormat pixelFormat)
            : this(size, pixelFormat, null, DefaultDeviceDependent)
        {
        }

        private TelvarenImage()
            : base("Image", "Image", null)
        {
        }

        /// <summary>
        /// The pixel format that the system display rendering engine natively understands.
        /// </summary>
        public static TelvarenPixelFormat ScreenPixelFormat
        {
            get { return __screenPixelFormat; }
        }

        #region Static members

        /// <summary>
        /// Returns the number of bits used by each pixel in the given pixel format.
        /// </summary>
        public static int BitsPerPixel(TelvarenPixelFormat pixelFormat)
        {
            switch (pixelFormat)
            {
                case TelvarenPixelFormat.Format1bppIndexed:
                    return 1;
                case TelvarenPixelFormat.Format8bppIndexed:
                case TelvarenPixelFormat.Format8bppGrayscale:
                    return 8;
                case TelvarenPixelFormat.Format16bppRgb565:
                    return 16;
                case TelvarenPixelFormat.Format24bppRgb888:
                    return 24;
                case TelvarenPixelFormat.Format32bppRgb8888:
                case TelvarenPixelFormat.Format32bppArgb8888:
                    return 32;
                default:
                    throw new ArgumentException("Unsupported pixel format");
            }
        }

        /// <summary>
        /// Create a new image buffer with the given specifications.  The number of bits of
        /// memory allocated by the new buffer is specified by the given pixel format.
        /// </summary>
        /// <param name="size">The size of the image buffer to create.</param>
        /// <param name="pixelFormat">The pixel format of the image buffer.  If this is TelvarenPixelFormat.Unknown,
        /// the platform's screen pixel format will be selected.</param>
        /// <param name="palette">The indexed palette to use if the pixel format is indexed.  If null, one will be created
        /// automatically.</param>
        /// <param name="deviceDependent">If false, the create buffer will use system memory.  If true, the created buffer
        /// will use video memory if possible on the current platform.</param>
        public static ITelvarenImageBuffer CreateBuffer(TelvarenVector2 size, TelvarenPixelFormat pixelFormat, int[] palette, bool deviceDependent)
        {
            if (TelvarenTrace.Switch.TraceVerbose)
            {
                TelvarenTrace.TraceVerbose(String.Format("TelvarenImage.CreateBuffer {0}", size));
                TelvarenTrace.TraceWithTimestamp(">TelvarenImage.CreateBuffer {0}", size);
            }
            // Unknown resolves to the screen format; device-dependent memory is kept only for that
            // format.
            if (pixelFormat == TelvarenPixelFormat.Unknown)
                pixelFormat = __screenPixelFormat;
            if (pixelFormat != __screenPixelFormat)
                deviceDependent = false;
            ITelvarenImageBuffer buffer = new TelvarenImageBufferDib(size, pixelFormat, palette, deviceDependent);
            if (TelvarenTrace.Switch.TraceVerbose)
                TelvarenTrace.TraceWithTimestamp("<TelvarenImage.CreateBuffer {0}", size);
            return buffer;
        }

        /// <summary>
        /// Create a new image buffer with the given specifications.  The number of bits of
        /// memory allocated by the new buffer is specified by the given pixel format.
        /// </summary>
        /// <param name="size">The size of the image buffer to create.</param>
        /// <param name="pixelFormat">The pixel format of the image buffer.  If this is TelvarenPixelFormat.Unknown,
        /// the platform's screen pixel format will be selected.</param>
        /// <param name="palette">The indexed palette to use if the pixel format is indexed.  If null, one will be created
        /// automatically.</param>
        public static ITelvarenImageBuffer CreateBuffer(TelvarenVector2 size, TelvarenPixelFormat pixelFormat, int[] palette)
        {
            return CreateBuffer(size, pixelFormat, palette, DefaultDeviceDependent);
        }

        /// <summary>
        /// Create a new image buffer with the given specifications.  The number of bits of
        /// memory allocated by the new buffer is specified by the given pixel format.
        /// </summary>
        /// <param name="size">The size of the image buffer to create.</param>
        /// <param name="pixelFormat">The pixel format of the image buffer.  If this is TelvarenPixelFormat.Unknown,
        /// the platform's screen pixel format will be selected.</param>
        public static ITelvarenImageBuffer CreateBuffer(TelvarenVector2 size, TelvarenPixelFormat pixelFormat)
        {
            return CreateBuffer(size, pixelFormat, null, DefaultDeviceDependent);
        }

        /// <summary>
        /// Create a new image buffer with the given size.  The number of bits of memory
        /// allocated by the new buffer is specified by the given pixel format.
        /// </summary>
        /// <param name="size">The size of the image buffer to create.</param>
        public static ITelvarenImageBuffer CreateBuffer(TelvarenVector2 size)
        {
            return CreateBuffer(size, TelvarenPixelFormat.Unknown, null, DefaultDeviceDependent);
        }

        /// <summary>
        /// Returns the given image if it is already the given pixel format, otherwise
        /// creates a new image of the given pixel format to which the given image is
        /// drawn.
        /// </summary>
        /// <param name="image">The image to be sampled from/drawn into.</param>
        /// <param name="deviceDependent">True if the returned image is to be device dependent.</param>
        /// <param name="pixelFormat">The requested pixel format of the image.</param>
        public static ITelvarenImage GetDeviceImage(ITelvarenImage image, bool deviceDependent, TelvarenPixelFormat pixelFormat)
        {
            return GetDeviceImage(image, deviceDependent, pixelFormat, image.BufferBounds.Size);
        }

        /// <summary>
        /// Returns the given image if it is already the given pixel format, otherwise
        /// creates a new image of the given pixel format to which the given image is
        /// drawn.
        /// </summary>
        /// <param name="image">The image to be sampled from/drawn into.</param>
        /// <param name="deviceDependent">True if the returned image is to be device dependent.</param>
        /// <param name="pixelFormat">The requested pixel format of the image.</param>
        /// <param name="bufferSize">The size of buffer to return.</param>
        public static ITelvarenImage GetDeviceImage(ITelvarenImage image, bool deviceDependent, TelvarenPixelFormat pixelFormat, TelvarenVector2 bufferSize)
        {
            // The image is returned as is only when memory kind, pixel format and buffer size all
            // already match; Unknown format matches any format.
            if (image.Buffer.IsDeviceDependent == deviceDependent &&
                ((pixelFormat == TelvarenPixelFormat.Unknown) ||
                (pixelFormat == image.Buffer.PixelFormat)) &&
                (bufferSize == image.BufferBounds.Size))
            {
                return image;
            }
            ITelvarenImageBuffer buffer = CreateBuffer(bufferSize, pixelFormat, null, deviceDependent);
            ITelvarenImage rvalue = new TelvarenImage(image.Bounds, image.Orientation, buffer,
                new TelvarenRectangle(TelvarenVector2.Empty, bufferSize));
            using (ITelvarenSurface surface = TelvarenDrawing.CreateSurface(rvalue))
            {
                surface.DrawImage(image, rvalue.BufferBounds, image.Bounds);
            }
            return rvalue;
        }

        /// <summary>
        /// Scales the supplied image to produce an image of the specified buffer size.
        /// </summary>
        public static ITelvarenImage ScaleImage(ITelvarenImage image, TelvarenVector2 size)
        {
            // Null, empty target size or an unchanged buffer size returns the input image itself
            // rather than a copy.
            if ((image == null) || (image.Buffer != null && size == image.Buffer.Size) || size.IsEmpty)
                return image;

            // setup for a buffered image surface of the given size and pixel format.
            ITelvarenImageBuffer imageBuffer = image.Buffer;
            TelvarenPixelFormat pixelFormat = imageBuffer == null ? TelvarenPixelFormat.Unknown : imageBuffer.PixelFormat;
            // With no buffer the new buffer defaults to device dependent and the screen format.
            bool deviceDependent = imageBuffer == null || imageBuffer.IsDeviceDependent;
            ITelvarenImageBuffer buffer = TelvarenImage.CreateBuffer(size, pixelFormat,
                null /* no new palette, use original image palette */,
                deviceDependent);
            ITelvarenImage newImage = new TelvarenImage(new TelvarenRectangleF(TelvarenVector2F.Empty, size), image.Orientation, buffer,
                new TelvarenRectangle(TelvarenVector2.Empty, size));

            // Copy the supplied image into the new image.
            using (ITelvarenSurface surface = TelvarenDrawing.CreateSurface(newImage))
            {
                surface.DrawImage(image, newImage.Bounds, image.Bounds);
            }
            return newImage;
        }

        /// <summary>
        /// Read an image in from a stream (formatted as a Windows device independent bitmap).
        /// </summary>
        public static ITelvarenImage ReadBitmap(Stream stm)
        {
            BinaryReader br = new BinaryReader(stm);
            TelvarenNativeMethods.BITMAPFILEHEADER fileHeader = new TelvarenNativeMethods.BITMAPFILEHEADER();
            TelvarenNativeMethods.BITMAPINFO bitmapInfo = new TelvarenNativeMethods.BITMAPINFO();
            fileHeader.Read(br);
            bitmapInfo.Read(br);
            TelvarenPixelFormat pixelFormat = bitmapInfo.PixelFormat;
            if (pixelFormat == TelvarenPixelFormat.Unknown)
                throw new ArgumentException("Unsupported pixel format.");
            int[] palette = null;
            if (pixelFormat == TelvarenPixelFormat.Format8bppIndexed)
                palette = bitmapInfo.GetPalette();

            // Height may be negative in the header to mark a top-down bitmap, so its absolute
            // value is used as the row count. Rows are copied in file order without flipping.
            TelvarenImage image = new TelvarenImage(new TelvarenVector2(bitmapInfo.bmiHeader.biWidth, Math.Abs(bitmapInfo.bmiHeader.biHeight)), bitmapInfo.PixelFormat, palette, false);
            using (Stream imageStream = new TelvarenImageDataStream(image.Buffer, image.BufferBounds, TelvarenImageLockMode.WriteOnly))
            {
                int bitsPerPixel = BitsPerPixel(image.Buffer.PixelFormat);
                int dataBytesPerRow = image.BufferBounds.SizeX * bitsPerPixel / 8;
                // BMP rows are padded to a multiple of four bytes. Example: width 3 at 24 bpp
                // gives 9 data bytes and 12 file bytes per row.
                int fileBytesPerRow = (dataBytesPerRow + 3) & ~0x03;

                // With no padding, file rows and buffer rows have the same layout, so pixel data
                // is moved in large chunks instead of row by row.
                if (fileBytesPerRow == dataBytesPerRow)
                {
                    // The chunk holds 16384 pixels' worth of bytes, for example 32768 bytes at 16
                    // bpp; a 1 bpp format gives 2048 bytes.
                    byte[] scanLines = new byte[16384 * bitsPerPixel / 8];
                    int sizeLeft = image.BufferBounds.SizeY * fileBytesPerRow;
                    while (sizeLeft > 0)
                    {
                        int xferSize = Math.Min(sizeLeft, scanLines.Length);
                        int count = br.Read(scanLines, 0, xferSize);
                        if (count != xferSize)
                            throw new InvalidOperationException("Unexpected end of pixel data while loading a bitmap");
                        imageStream.Write(scanLines, 0, count);
                        sizeLeft -= count;
                    }
                }
                else
                {
                    // Padded rows are read whole so the stream stays aligned, but only the data
                    // bytes are written into the buffer.
                    byte[] scanLine = new byte[fileBytesPerRow];
                    for (int y = 0; y < image.BufferBounds.SizeY; y++)
                    {
                        int count = br.Read(scanLine, 0, fileBytesPerRow);
                        if (count != fileBytesPerRow)
                            throw new InvalidOperationException("Unexpected end of pixel data while loading a bitmap");
                        // The pad bytes at the end of each file row are dropped here.
                        imageStream.Write(scanLine, 0, dataBytesPerRow);
                    }
                }
            }
            return image;
        }

        /// <summary>
        /// Write an image to a stream (as a Windows device independent bitmap).
        /// </summary>
        public static void WriteBitmap(ITelvarenImage image, Stream stm)
        {
            WriteBitmapHeader(image, stm, -1, true);
            WriteBitmapBody(image, stm);
        }

        /// <summary>
        /// Write an image to a stream (as a Windows device independent bitmap).
        /// </summary>
        public static void WriteBitmapHeader(ITelvarenImage image, Stream stm, int height, bool topDown)
        {
            Size size = image.BufferBounds.Size;
            if (height > -1)
                size.Height = height;
            TelvarenNativeMethods.BITMAPINFO bitmapInfo = new TelvarenNativeMethods.BITMAPINFO(size, image.Buffer.PixelFormat,
                image.Buffer.Palette, topDown);
            TelvarenNativeMethods.BITMAPFILEHEADER fileHeader = new TelvarenNativeMethods.BITMAPFILEHEADER(bitmapInfo);
            BinaryWriter bw = new BinaryWriter(stm);
            fileHeader.Write(bw);
            bitmapInfo.Write(bw);
            bw.Flush();
        }

        /// <summary>
        /// Write an image to a stream (as a Windows device independent bitmap).
        /// </summary>
        public static void WriteBitmapBody(ITelvarenImage image, Stream stm)
        {
            TelvarenRectangle bounds = image.BufferBounds;
            BinaryWriter bw = new BinaryWriter(stm);
            using (Stream imageStream = new TelvarenImageDataStream(image.Buffer, bounds, TelvarenImageLockMode.ReadOnly))
            {
                int bitsPerPixel = BitsPerPixel(image.Buffer.PixelFormat);
                int dataBytesPerRow = bounds.SizeX * bitsPerPixel / 8;
                int fileBytesPerRow = (dataBytesPerRow + 3) & ~0x03;

                if (fileBytesPerRow == dataBytesPerRow)
                {
                    byte[] scanLines = new byte[16384 * bitsPerPixel / 8];
                    int sizeLeft = bounds.SizeY * fileBytesPerRow;
                    while (sizeLeft > 0)
                    {
                        int xferSize = Math.Min(sizeLeft, scanLines.Length);
                        int count = imageStream.Read(scanLines, 0, xferSize);
                        if (count != xferSize)
                            throw new InvalidOperationException("Unexpected end of pixel data while saving a bitmap");
                        bw.Write(scanLines, 0, count);
                        sizeLeft -= count;
                    }
                }
                else
                {
                    // The row buffer is sized to the padded length; the pad bytes written after
                    // the data come from this array.
                    byte[] scanLine = new byte[fileBytesPerRow];
                    for (int y = 0; y < bounds.SizeY; y++)
                    {
                        int count = imageStream.Read(scanLine, 0, dataBytesPerRow);
                        if (count != dataBytesPerRow)
                            throw new InvalidOperationException("Unexpected end of pixel data while saving a bitmap");
                        // Writes the padded row length so each row in the file keeps four-byte
                        // alignment.
                        bw.Write(scanLine, 0, fileBytesPerRow);
                    }
                }
            }
            bw.Flush();
        }

        #endregion

        #region from ITelvarenImage

        /// <summary>
        /// The bounds of the image in the real-world coordinate space.
        /// </summary>
        public TelvarenRectangleF Bounds
        {
            get { return _bounds; }
            private set { _bounds = value; }
        }

        /// <summary>
        /// The valid bounds of the buffer image in the real world coordinate space.
        /// </summary>
        public TelvarenRectangleF ValidBounds
        {
            get { return _bounds; }
        }

        /// <summary>
        /// The orientation of the image data in the given buffer.
        /// </summary>
        public TelvarenCoordinateOrientation Orientation
        {
            get { return _orientation; }
            private set { _orientation = value; }
        }

        /// <summary>
        /// The image data buffer.
        /// </summary>
        public ITelvarenImageBuffer Buffer
        {
            get { return _buffer.Get(); }
            private set { _buffer.Set(value); }
        }

        /// <summary>
        /// The bounds of the pixel data that this image represents in the given buffer
        /// </summary>
        public TelvarenRectangle BufferBounds
        {
            get { return _bufferBounds; }
            private set { _bufferBounds = value; }
        }

        /// <summary>
        /// The transformation to map the real world space into the buffer and orientation we actually store.
        /// </summary>
        /// <remarks>When storing or reading pixel data that is to be stored in TelvarenImage, it always must be
        /// stored or represented in the storage orientation and buffer.  The real world, document coordinate
        /// space is provided for higher level (non-TelvarenImage) algorithns to know more characteristics of the
        /// image they are processing, such as resolution (in case the image is part of a larger document or model)
        /// and scale for consistent tolerance execution, and orientation which is necessary for proper presentation.
        /// </remarks>
        [TelvarenNonSerialized]
        public ITelvarenTransform2DLinear ImageToBufferTransform
        {
            get
            {
                // The transform is built lazily and cached; Initialize resets it to null so it is
                // rebuilt after the bounds, orientation or buffer change.
                if (_imageToBufferTransform == null)
                {
                    // need to consider orientation and non-uniform scale when generating our transform
                    ITelvarenTransform2DLinear scale = new TelvarenTransform2DLinear(Bounds.Center * -1.0f, 1.0f, 1.0f);

                    // for the parts of the transform pipeline that are homogeneous orthogonal operations, we should
                    // pre-concatenate them to save the runtime hit of processing them at each transform-using operation.
                    TelvarenOrthogonalOperation reorientOp = TelvarenOrthogonalOperation.ReorientationOperation(
                        Orientation, TelvarenCoordinateOrientation.Normal);
                    // Applies the orientation change around that origin before scaling.
                    scale = reorientOp.GetTransform().Combine(scale) as ITelvarenTransform2DLinear;

                    float xscale, yscale;

                    try
                    {
                        // A sideways reorientation swaps axes, so each buffer axis is scaled
                        // against the opposite real-world axis.
                        if (Bounds.Size.X == 0.0f || Bounds.Size.Y == 0.0f)
                            throw new DivideByZeroException();
                        if (reorientOp.IsSideways) // x' = y && y' = x
                        {
                            xscale = (float)(BufferBounds.Size.X) / Bounds.Size.Y;
                            yscale = (float)(BufferBounds.Size.Y) / Bounds.Size.X;
                        }
                        else
                        {
                            xscale = (float)(BufferBounds.Size.X) / Bounds.Size.X;
                            yscale = (float)(BufferBounds.Size.Y) / Bounds.Size.Y;
                        }
                    }
                    catch
                    {
                        // pixel size was empty
                        xscale = 1.0f;
                        yscale = 1.0f;
                    }

                    // Finally scales to buffer pixels and moves the origin to the buffer center.
                    _imageToBufferTransform = new TelvarenTransform2DLinear(((TelvarenRectangleF)BufferBounds).Center, xscale, yscale).Combine(scale)
                        as ITelvarenTransform2DLinear;
                }
                return _imageToBufferTransform;
            }
        }

        /// <summary>
        /// Gets the point in buffer coordinates corresponding to the given
        /// image coordinates.
        /// </summary>
        internal TelvarenVector2 GetBufferPoint(TelvarenVector2F location)
        {
            // The location must lie within the real-world bounds and, after mapping, within the
            // buffer bounds; either failure throws.
            if (!Bounds.Contains(location))
                throw new ArgumentOutOfRangeException();
            TelvarenVector2F bufferPoint = ImageToBufferTransform.MapPoint(location);
            // Add a fudge factor to make the truncation do a proper rounding operation.
            const float fudge = 0.0001f; 
            // Values just below an integer because of float error would truncate one pixel short;
            // the small offset pushes them over.
            TelvarenVector2 p = new TelvarenVector2((int)(bufferPoint.X + fudge), (int)(bufferPoint.Y + fudge));
            if (!_bufferBounds.Contains(p))
                throw new ArgumentOutOfRangeException("location", "The specified pixel location is outside of the valid bounds of the image.");
            return p;
        }

        /// <summary>
        /// Returns the color of the specified pixel in this image.
        /// </summary>
        public TelvarenColor GetPixel(TelvarenVector2F location)
        {
            TelvarenVector2 bufferPoint = GetBufferPoint(location);
            return Buffer.GetPixel(bufferPoint);
        }

        /// <summary>
        /// Sets the color of the specified pixel in this image.
        /// </summary>
        public void SetPixel(TelvarenVector2F location, TelvarenColor color)
        {
            TelvarenVector2 bufferPoint = GetBufferPoint(location);
            Buffer.SetPixel(bufferPoint, color);
        }

        internal class TelvarenImageDataStream : TelvarenPixelStream
        {
            // must ensure the temporary object is disposed when this object is,
            // as it is typically used to explicitly operator on the temporary object
            private IntPtr _bufferData;
            private readonly int _stride;
            private readonly IDisposable _tempObject;
            private readonly int _bufferLength;

            public TelvarenImageDataStream(TelvarenPixelFormat pixelFormat, TelvarenRectangleF bounds, TelvarenImageLockMode lockMode,
                IntPtr bufferData, int bufferLength, int stride, IDisposable tempObject)
                : base(pixelFormat, bounds, lockMode)
            {
                // A null pointer, empty length or zero stride is rejected before any transfer can
                // use it.
                if (bufferData == IntPtr.Zero || bufferLength < 1 || stride == 0)
                    throw new InvalidOperationException("Invalid buffer passed to TelvarenImageDataStream");

                _bufferData = bufferData;
                _bufferLength = bufferLength;
                _stride = stride;
                _tempObject = tempObject;
            }

            public TelvarenImageDataStream(ITelvarenImageBuffer buffer, TelvarenRectangle bounds, TelvarenImageLockMode lockMode)
                : base(buffer.PixelFormat, bounds, lockMode)
            {
                ITelvarenImageData imageData = buffer.LockBits(bounds, lockMode);
                _bufferData = imageData.Scan0;
                // Length covers whole rows of the locked region and is used to bound every
                // transfer.
                _bufferLength = imageData.Stride * imageData.Height;
                _stride = imageData.Stride;
                // Disposing the stream unlocks the buffer through this object.
                _tempObject = new BufferUnlocker(buffer, imageData);
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    if (_tempObject != null)
                        _tempObject.Dispose();
                }
                base.Dispose(disposing);
            }

            unsafe protected override void TransferPixels(int x, int y, int xSize, int ySize, System.IntPtr data, bool write)
            {
                int startOffset = y * _stride + x * BytesPerPixel;
                // Offset one past the last byte of the last row, minus one, so the bounds check
                // covers the whole rectangle. Example: stride 640, 2 bytes per pixel, x=10, y=2,
                // xSize=4, ySize=3 gives start 1300 and end 4*640+14*2-1 = 2587.
                int endOffset = ((y + ySize - 1) * _stride) + (x + xSize) * BytesPerPixel - 1;
                if (startOffset < 0 || startOffset > endOffset || endOffset >= _bufferLength)
                    throw new InvalidOperationException("Invalid coordinates were specified for streaming pixel data.");
                byte* pSurface = (byte*)(_bufferData).ToPointer() + startOffset;
                int xferWidth = xSize * BytesPerPixel;
                // Rows are contiguous only when the transfer spans the full stride, so one block
                // copy is valid only then; otherwise each row is copied and the surface pointer
                // steps by stride while the caller's data steps by the packed row width.
                if (xferWidth == _stride)
                {
                    // xfer the entire range at once
                    if (write)
                    {
                        TelvarenNativeMethods.CopyMemory(new IntPtr(pSurface), data, xferWidth * ySize);
                    }
                    else
                    {
                        TelvarenNativeMethods.CopyMemory(data, new IntPtr(pSurface), xferWidth * ySize);
                    }
                }
                else
                {
                    byte* p = (byte*)(data.ToPointer());
                    for (int i = 0; i < ySize; i++)
                    {
                        if (write)
                        {
                            TelvarenNativeMethods.CopyMemory(new IntPtr(pSurface), new IntPtr(p), xferWidth);
                        }
                        else
                        {
                            TelvarenNativeMethods.CopyMemory(new IntPtr(p), new IntPtr(pSurface), xferWidth);
                        }
                        pSurface += _stride;
                        p += xferWidth;
                    }
                }
            }

            private class BufferUnlocker : IDisposable
            {
                private ITelvarenImageBuffer _buffer;
                private readonly ITelvarenImageData _data;
                public BufferUnlocker(ITelvarenImageBuffer buffer, ITelvarenImageData data)
                {
                    _buffer = buffer;
                    _data = data;
                }
                public void Dispose()
                {
                    // Clearing the buffer makes a second Dispose a no-op, so the bits are unlocked
                    // only once.
                    if (_buffer != null)
                    {
                        _buffer.UnlockBits(_data);
                        _buffer = null;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Build a gray scale rendition of the given image
        /// </summary>
        unsafe public static ITelvarenImage CreateGrayImage(ITelvarenImage image, TelvarenColor transparencyKey, int brightness, int contrast)
        {
            if (image == null || image.Buffer == null || image.Buffer.PixelFormat == TelvarenPixelFormat.Unknown)
                return image;
            ITelvarenImage originalImage = image;
            // don't want our new image device dependent, as its buffer will exist in more than one location
            image = GetDeviceImage(image, false, TelvarenPixelFormat.Format16bppRgb565);
            ITelvarenImage grayImage = new TelvarenImage(image.BufferBounds.Size, TelvarenPixelFormat.Format16bppRgb565, null, false);
            ITelvarenImageData sourceData = image.Buffer.LockBits(image.BufferBounds, TelvarenImageLockMode.ReadOnly);
            ITelvarenImageData grayData = grayImage.Buffer.LockBits(grayImage.BufferBounds, TelvarenImageLockMode.ReadOnly);
            try
            {
                if (sourceData.PixelFormat != TelvarenPixelFormat.Format16bppRgb565 || grayData.PixelFormat != TelvarenPixelFormat.Format16bppRgb565)
                    throw new InvalidOperationException("Invalid pixel format for grayscale conversion.");
                int ignoreColor;

                // A transparency key that is not fully opaque disables keying; -1 never equals a
                // 16-bit pixel read as a signed short.
                if (transparencyKey.A != 255)
                    ignoreColor = -1;
                else
                    ignoreColor = TelvarenColorConversion.Rgb888ToRgb565(transparencyKey.Argb);

                int xSize = grayData.Width;
                int ySize = grayData.Height;
                short* sourcePtr = (short*)sourceData.Scan0.ToPointer();
                short* grayPtr = (short*)grayData.Scan0.ToPointer();
                fixed (byte* lut = GetGrayLut(brightness, contrast))
                {
                    for (int y = 0; y < ySize; y++)
                    {
                        short* sp = sourcePtr;
                        short* gp = grayPtr;
                        for (int x = 0; x < xSize; x++)
                        {
                            short sourcePixel = *sp;
                            // Pixels matching the key color are copied unchanged so transparency
                            // survives the gray conversion.
                            if (sourcePixel != ignoreColor)
                            {
                                byte gray8 = TelvarenColorConversion.Rgb565ToGray8(sourcePixel);
                                byte lutResult = lut[gray8];
                                sourcePixel = TelvarenColorConversion.Gs8ToRgb565(lutResult);
                            }
                            *gp = sourcePixel;
                            ++sp;
                            ++gp;
                        }
                        // Stride is in bytes while the pointers are 16-bit, so it is halved to
                        // step one row.
                        sourcePtr += sourceData.Stride / 2;
                        grayPtr += grayData.Stride / 2;
                    }
                }
            }
            finally
            {
                image.Buffer.UnlockBits(sourceData);
                // A converted copy was made by GetDeviceImage only when it is a different object,
                // so only that copy is disposed here; the caller's image is left alone.
                if (!ReferenceEquals(originalImage, image))
                    image.Dispose();
                grayImage.Buffer.UnlockBits(grayData);
            }
            return grayImage;
        }

        private static byte[] GetGrayLut(int brightness, int contrast)
        {
            // Locking keeps another thread from reading the table while it is being rebuilt for
            // different settings.
            lock (typeof(ITelvarenImage))
            {
                // The table is rebuilt only when brightness or contrast change; repeated calls
                // with the same settings reuse it.
                if (__grayLut == null || __grayLutBrightness != brightness || __grayLutContrast != contrast)
                {
                    __grayLut = new byte[256];
                    __grayLutBrightness = brightness;
                    __grayLutContrast = contrast;
                    // Contrast is clamped to 1..256 so the slope never reaches zero or goes
                    // negative.
                    int modifiedContrast = contrast > 254 ? 256 : contrast < 1 ? 1 : contrast;
                    // Offset chosen so that input 128 maps to the brightness value. Example:
                    // brightness 128, contrast 256 gives b = 0 and an identity table; contrast 128
                    // gives b = 16384, so input 0 maps to 64 and 255 maps to 191.
                    int b = 256 * brightness - 128 * modifiedContrast;
                    for (int i = 0; i < 256; i++)
                    {
                        int result = (modifiedContrast * i + b) / 256;
                        __grayLut[i] = (byte)(result < 0 ? 0 : result > 255 ? 255 : result);
                    }
                }
                return __grayLut;
            }
        }


        /// <summary>
        /// Add one image to the end of another
        /// </summary>
        public static ITelvarenImage CreateCombinedImage(ITelvarenImage img1, ITelvarenImage img2)
        {
            // Both images are required.
            if (img1 == null || img2 == null)
                throw new ArgumentNullException();
            try
            {
                int width = img1.BufferBounds.SizeX + img2.BufferBounds.SizeX;
                int height = Math.Max(img1.BufferBounds.SizeY, img2.BufferBounds.SizeY);
                // Each image is centered vertically in the taller combined height; the second
                // starts right after the first's width.
                TelvarenRectangleF drawRect1 = new TelvarenRectangleF(0, (height - img1.BufferBounds.SizeY) / 2, img1.BufferBounds.SizeX, img1.BufferBounds.SizeY);
                TelvarenRectangleF drawRect2 = new TelvarenRectangleF(img1.BufferBounds.SizeX, (height - img2.BufferBounds.SizeY) / 2, img2.BufferBounds.SizeX, img2.BufferBounds.SizeY);
                TelvarenImage combinedImage = new TelvarenImage(new TelvarenVector2(width, height), TelvarenPixelFormat.Unknown);
                TelvarenColor transKey1;
                TelvarenColor transKey2;
                try
                {
                     // The top-left pixel of each image is used as its transparency key; if it
                     // cannot be read, magenta is used.
                     transKey1 = img1.GetPixel(TelvarenVector2F.Empty);
                }
                catch { transKey1 = TelvarenColors.Magenta; }

                try
                {
                    transKey2 = img2.GetPixel(TelvarenVector2F.Empty);
                }
                catch { transKey2 = TelvarenColors.Magenta; }
                using (ITelvarenSurface combinedSurface = TelvarenDrawing.CreateSurface(combinedImage))
                {
                    // The background is filled with the first image's key color before both images
                    // are drawn transparently.
                    combinedSurface.FillRectangle(TelvarenBrush.Get(transKey1), combinedImage.Bounds);
                    combinedSurface.DrawImageTransparent(img1, drawRect1, img1.BufferBounds, transKey1);
                    combinedSurface.DrawImageTransparent(img2, drawRect2, img2.BufferBounds, transKey2);
                }
                return combinedImage; 
            }
            catch { return new TelvarenImage(img1.Buffer); }
        }

        /// <summary>
        /// Dispose the object.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if (disposing)
            {
                // Releases this image's hold on the buffer.
                _buffer.Set(null);
            }
            base.Dispose( disposing );
        }
    }
}
