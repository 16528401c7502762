using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Geometry.Implementation;
using Cognex.Telvaren.Implementation;
using Cognex.Telvaren.Platform;
using Cognex.Telvaren.Serialization;

namespace Cognex.Telvaren.Imaging.Implementation
{
    /// <summary>
    /// Represents a device-dependent TELVAREN image.
    /// </summary>
    [TelvarenSerializable]
    public class TelvarenImage : TelvarenReferenceCountedComponentBase, ITelvarenImage
    {
        private TelvarenRectangleF _bounds;
        private TelvarenCoordinateOrientation _orientation;
        private TelvarenReferenceHandle<ITelvarenImageBuffer> _buffer;
        private TelvarenRectangle _bufferBounds;
        private ITelvarenTransform2DLinear _imageToBufferTransform;

        private const bool DefaultDeviceDependent = true;
        private static readonly TelvarenPixelFormat __screenPixelFormat;    // set in ctor
        
        /// <summary>
        /// This is the palette for the current gray LUT
        /// </summary>
        private static Byte[] __grayLut;

        /// <summary>
        /// This is the brightness to which the current LUT applies.
        /// LUTs need to be recomputed when the user changes the brightness.
        /// </summary>
        private static int __grayLutBrightness;

        /// <summary>
        /// This is the contrast to which the current LUT applies.
        /// LUTs need to be recomputed when the user changes the contrast.
        /// </summary>
        private static int __grayLutContrast;

        private static readonly Dictionary<Bitmap, ITelvarenImage> __imageCache = new Dictionary<Bitmap, ITelvarenImage>();

        /// <summary>
        /// Initializes static members
        /// </summary>
        static TelvarenImage()
        {
            __screenPixelFormat = TelvarenApplication.ImageConfiguration.ImageConvertFormat;
        }

        /// <summary>
        /// Creates a new image from the given buffer.  The size of the image comes
        /// from the size of the buffer bounds.
        /// </summary>
        /// <param name="bounds">The region the image occupies in the plane.</param>
        /// <param name="orientation">The image's orientation.</param>
        /// <param name="buffer">The buffer for this image, whose ownership is taken.</param>
        /// <param name="bufferBounds">The image bounds in the buffer.</param>
        /// <exception cref="ArgumentNullException"><paramref name="buffer"/> is <b>null</b>.</exception>
        /// <exception cref="ArgumentException"><paramref name="bufferBounds"/> is not a subregion of <paramref name="buffer"/>.</exception>
        public TelvarenImage(TelvarenRectangleF bounds, TelvarenCoordinateOrientation orientation, ITelvarenImageBuffer buffer, TelvarenRectangle bufferBounds) : base("Image", "Image", null)
        {
            Initialize(bounds, orientation, buffer, bufferBounds);
        }

        /// <summary>
        /// Creates a new image from the given buffer.  The bounds of the image given will be
        /// the entirety of the buffer.
        /// </summary>
        /// <param name="buffer">The buffer for this image, whose ownership is taken.</param>
        /// <exception cref="ArgumentNullException"><paramref name="buffer"/> is <b>null</b>.</exception>
        public TelvarenImage(ITelvarenImageBuffer buffer) : base("Image", "Image", null)
        {
            TelvarenRectangle myRect = new TelvarenRectangle(TelvarenVector2.Empty, buffer.Size);
            Initialize(myRect, TelvarenCoordinateOrientation.UpRight, buffer, myRect);
        }

        /// <summary>
        /// This method supports the TELVAREN infrastructure and is not intended to be called by user code.
        /// </summary>
        /// <param name="bounds">The region the image occupies in the plane.</param>
        /// <param name="orientation">The image's orientation.</param>
        /// <param name="buffer">The buffer for this image, whose ownership is taken.</param>
        /// <param name="bufferBounds">The image bounds in the buffer.</param>
        /// <exception cref="ArgumentNullException"><paramref name="buffer"/> is <b>null</b>.</exception>
        /// <exception cref="ArgumentException"><paramref name="bufferBounds"/> is not a subregion of <paramref name="buffer"/>.</exception>
        public void Initialize(TelvarenRectangleF bounds, TelvarenCoordinateOrientation orientation, ITelvarenImageBuffer buffer, TelvarenRectangle bufferBounds)
        {
            if (buffer == null)
                throw new ArgumentNullException("buffer");
            if (!new TelvarenRectangle(TelvarenVector2.Empty, buffer.Size).Contains(bufferBounds))
                throw new ArgumentException("Buffer bounds must be within the given image buffer.", "bufferBounds");

            _bounds = bounds;
            _orientation = orientation;
            _buffer.Set(buffer);
            _bufferBounds = bufferBounds;

            _imageToBufferTransform = null;
        }

        /// <summary>
        /// Creates a new image from a System.Drawing.Bitmap.  The size of the image comes from the size of the
        /// bitmap.
        /// </summary>
        /// <param name="bitmap">The bitmap to create the image from.</param>
        public TelvarenImage(Bitmap bitmap) : this (bitmap, new TelvarenVector2(bitmap.Width, bitmap.Height)) { }

        /// <summary>
        /// Creates a new image from a System.Drawing.Bitmap.
        /// </summary>
        /// <param name="bitmap">The bitmap to create the image from.</param>
        /// <param name="size">The size of the image to create.</param>
        public TelvarenImage(Bitmap bitmap, TelvarenVector2 size) : this(bitmap, size, TelvarenPixelFormat.Unknown, DefaultDeviceDependent)
        {
        }

        /// <summary>
        /// Creates a new image from a System.Drawing.Bitmap.
        /// </summary>
        /// <param name="bitmap">The bitmap to create the image from.</param>
        /// <param name="size">The size of the image to create.</param>
        /// <param name="deviceDependent">Whether the resulting image should be device-dependent or not.</param>
        /// <param name="pixelFormat">The pixel format to use for the new image.
        /// TelvarenPixelFormat.Uknown means use the native format of the device.</param>
        public TelvarenImage(Bitmap bitmap, TelvarenVector2 size, TelvarenPixelFormat pixelFormat, bool deviceDependent) : this(new TelvarenRectangleF(0, 0, size.X, size.Y), TelvarenCoordinateOrientation.UpRight,
            new TelvarenImageBufferDib(size, pixelFormat, null, deviceDependent),
            new TelvarenRectangle(0, 0, size.X, size.Y))
        {
            // The bitmap is drawn into the new buffer through its device context and stretched
            // from its own size to the requested size.
            using (var screenGraphics = Graphics.FromHdc(((TelvarenImageBufferDib)Buffer).GetDc()))
            {
                screenGraphics.DrawImage(bitmap, new Rectangle(0, 0, size.X, size.Y), new Rectangle(0, 0, bitmap.Width, bitmap.Height), GraphicsUnit.Pixel);
            }
        }

        /// <summary>
        /// Creates a new image from a System.Drawing.Icon.  The size of the image comes from the size of
        /// the icon.
        /// </summary>
        /// <param name="icon">The icon to create the image from.</param>
        public TelvarenImage(Icon icon) : this(icon, TelvarenPixelFormat.Unknown, DefaultDeviceDependent)
        {
        }

        /// <summary>
        /// Creates a new image from a System.Drawing.Icon.
        /// </summary>
        /// <param name="icon">The icon to create the image from.</param>
        /// <param name="deviceDependent">Whether the resulting image should be device-dependent or not.</param>
        /// <param name="pixelFormat">The pixel format to use for the new image.
        /// TelvarenPixelFormat.Uknown means use the native format of the device.</param>
        public TelvarenImage(Icon icon, TelvarenPixelFormat pixelFormat, bool deviceDependent) : this(new TelvarenRectangleF(0, 0, icon.Width, icon.Height), TelvarenCoordinateOrientation.UpRight,
            new TelvarenImageBufferDib(new TelvarenVector2(icon.Width, icon.Height), pixelFormat, null, deviceDependent),
            new TelvarenRectangle(0, 0, icon.Width, icon.Height))
        {
            // The icon is drawn at the origin at its natural size, which is also the buffer size.
            using (var screenGraphics = Graphics.FromHdc(((TelvarenImageBufferDib)Buffer).GetDc()))
            {
                screenGraphics.DrawIcon(icon, 0, 0);
            }
        }

        /// <summary>
        /// Returns the ITelvarenImage representation of a System.Drawing.Bitmap which either exists in the image cache
        /// itself or converted and added to the image cache for future use.
        /// </summary>
        /// <param name="bitmap">The bitmap to retrieve the ITelvarenImage representation of.</param>
        /// <returns>The ITelvarenImage representation of <paramref name="bitmap"/></returns>
        public static ITelvarenImage CacheBitmap(Bitmap bitmap)
        {
            int bitmapArea = bitmap.Width*bitmap.Height;

            // ignore big images
            if (bitmapArea > 80*80)
                return new TelvarenImage(bitmap);

            // The lock keeps lookup and insert atomic, so two threads asking for the same bitmap
            // end up sharing one cached image.
            lock (__imageCache)
            {
                ITelvarenImage result;

                // The key is the Bitmap instance itself, so two equal-looking bitmaps that are
                // different objects get separate entries.
                if (!__imageCache.TryGetValue(bitmap, out result))
                {
                    result = new TelvarenImage(bitmap);

                    // The extra reference belongs to the cache, so the cached image stays alive
                    // while callers add and release their own references.
                    result.AddReference();
                    __imageCache.Add(bitmap, result);

                    // inform unitystream to retreive new bitmap
                    TelvarenNativeMethods.OnBitmapCached();
                }

                // Every caller gets the same shared instance for a given bitmap.
                return result;
            }
        }

        public static void SaveImageCacheToUSB()
        {
            try
            {
                // saves telvaren image cached bitmaps to USB stick if plugged in
                TelvarenTrace.WriteLine(String.Format("Saving cached bitmaps to USB."));
                // Counts the files written; the first file is named cache_1.bmp.
                int x = 0;
                string usbPath = TelvarenPlatformServices.GetService<IEnvironmentService>().GetUSBRootPath();
                // Without a USB root path nothing is written, and the count traced below stays
                // zero.
                if (usbPath != null)
                {
                    string dir = System.IO.Path.Combine(usbPath, @"SavedImageCache");
                    // Any earlier folder is removed first so files from a previous save are not
                    // mixed with the new set.
                    if (System.IO.Directory.Exists(dir))
                        System.IO.Directory.Delete(dir, true);
                    System.IO.Directory.CreateDirectory(dir);
                    lock (__imageCache)
                    foreach (Bitmap b in __imageCache.Keys)
                    {
                        b.Save(System.IO.Path.Combine(dir, String.Format("cache_{0}.bmp", ++x)), System.Drawing.Imaging.ImageFormat.Bmp);
                    }
                }
                TelvarenTrace.WriteLine(String.Format("Number of saved cached bitmaps: {0}", x));
            }
            catch (Exception e)
            {
                // Failures are only traced, so this method never throws to its caller.
                TelvarenTrace.WriteLine(String.Format("Error while saving cached bitmaps: {0}", e.Message));
            }
        }



        /// <summary>
        /// Creates a new image with the given parameters.
        /// </summary>
        /// <param name="size">The size of the buffer and of the bounds to create.</param>
        /// <param name="pixelFormat">The pixel format of the buffer.</param>
        /// <param name="palette">A list of colors defined by packed RGB values, or <b>null</b> if there is no palette.</param>
        /// <param name="deviceDependent">Whether to create a device-dependent buffer or not.</param>
        public TelvarenImage(TelvarenVector2 size, TelvarenPixelFormat pixelFormat, int[] palette, bool deviceDependent) : base("Image", "Image", null)
        {
            TelvarenRectangle bufferBounds = new TelvarenRectangle(TelvarenVector2.Empty, size);
            ITelvarenImageBuffer buffer = CreateBuffer(size, pixelFormat, palette, deviceDependent);
            Initialize(bufferBounds, TelvarenCoordinateOrientation.UpRight, buffer, bufferBounds);
        }
        /// <summary>
        /// Creates a new image with the given parameters.
        /// </summary>
        /// <param name="size">The size of the buffer and of the bounds to create.</param>
        /// <param name="pixelFormat">The pixel format of the buffer.</param>
        public TelvarenImage(TelvarenVector2 size, TelvarenPixelFormat pixelFormat) : this(size, pixelFormat, null, DefaultDeviceDependent) { }
        /// <summary>
        /// Creates a new image of the given size in the screen's pixel format.
        /// </summary>
        public TelvarenImage(TelvarenVector2 size) : this(size, TelvarenPixelFormat.Unknown) { }
        /// <summary>
        /// Creates a new image with the given palette, device-dependent where that is the default.
        /// </summary>
        public TelvarenImage(TelvarenVector2 size, TelvarenPixelFormat pixelFormat, int[] palette) : this(size, pixelFormat, palette, DefaultDeviceDependent) { }
        private TelvarenImage() : base("Image", "Image", null) { }

        /// <summary>
        /// Returns the pixel format to use for buffers used for screen rendering.
        /// </summary>
        public static TelvarenPixelFormat ScreenPixelFormat
        {
            get { return __screenPixelFormat; }
        }

        /// <summary>
        /// Returns the bits per pixel of the buffer for the specified pixel format.
        /// </summary>
        /// <param name="pixelFormat">The pixel format for which to return the buffer bits per pixel</param>
        /// <returns>The bits per pixel</returns>
        public static int BitsPerPixel(TelvarenPixelFormat pixelFormat)
        {
            switch (pixelFormat)
            {
                case TelvarenPixelFormat.Binary:
                    return 1;
                case TelvarenPixelFormat.Gms8:
                case TelvarenPixelFormat.Gs8:
                    return 8;
                case TelvarenPixelFormat.Rgb565:
                    return 16;
                case TelvarenPixelFormat.Rgb888:
                    return 24;
                case TelvarenPixelFormat.Rgb8888:
                case TelvarenPixelFormat.Argb8888:
                    return 32;
                default:
                    // The other names of the same layouts (the bitmap header's bit counts); unknown ones throw there.
                    return Cognex.Telvaren.Implementation.TelvarenNativeMethods.BITMAPINFO.BitCount(pixelFormat);
            }
        }

        /// <summary>
        /// Creates a new image buffer.
        /// </summary>
        /// <param name="size">The size of the buffer to create.</param>
        /// <param name="pixelFormat">The pixel format of the buffer.</param>
        /// <param name="palette">A list of colors defined by packed RGB values, or <b>null</b> if there is no palette.</param>
        /// <param name="deviceDependent">Whether to create a device-dependent buffer or not.</param>
        public static ITelvarenImageBuffer CreateBuffer(TelvarenVector2 size, TelvarenPixelFormat pixelFormat, int[] palette, bool deviceDependent)
        {
            if (TelvarenTrace.Switch.TraceVerbose)
            {
                TelvarenTrace.TraceVerbose(string.Format("TelvarenImage.CreateBuffer {0}", size));
                TelvarenTrace.TraceWithTimestamp(">TelvarenImage.CreateBuffer {0}", size);
            }
            
            // Unknown means the screen format.
            if (pixelFormat == TelvarenPixelFormat.Unknown)
                pixelFormat = __screenPixelFormat;
            // Any format other than the screen format always gets a device-independent buffer,
            // whatever the caller asked for.
            if (pixelFormat != __screenPixelFormat)
                deviceDependent = false;

            var result = new TelvarenImageBufferDib(size, pixelFormat, palette, deviceDependent);


            if (TelvarenTrace.Switch.TraceVerbose)
            {
                TelvarenTrace.TraceWithTimestamp("<TelvarenImage.CreateBuffer {0}", size);
            }
            
            return result;
        }

        /// <summary>
        /// Creates a new image buffer.
        /// </summary>
        /// <param name="size">The size of the buffer to create.</param>
        /// <param name="pixelFormat">The pixel format of the buffer.</param>
        /// <param name="palette">A list of colors defined by packed RGB values, or <b>null</b> if there is no palette.</param>
        public static ITelvarenImageBuffer CreateBuffer(TelvarenVector2 size, TelvarenPixelFormat pixelFormat, int[] palette)
        {
            return CreateBuffer(size, pixelFormat, palette, DefaultDeviceDependent);
        }
        
        /// <summary>
        /// Creates a new image buffer.
        /// </summary>
        /// <param name="size">The size of the buffer to create.</param>
        /// <param name="pixelFormat">The pixel format of the buffer.</param>
        public static ITelvarenImageBuffer CreateBuffer(TelvarenVector2 size, TelvarenPixelFormat pixelFormat)
        {
            return CreateBuffer(size, pixelFormat, null, DefaultDeviceDependent);
        }

        /// <summary>
        /// Creates a new image buffer.
        /// </summary>
        /// <param name="size">The size of the bufferto create.</param>
        public static ITelvarenImageBuffer CreateBuffer(TelvarenVector2 size)
        {
            return CreateBuffer(size, TelvarenPixelFormat.Unknown, null, DefaultDeviceDependent);
        }

        /// <summary>
        /// Convert an image to be either device dependent or not, and to use the given
        /// pixel format.  If the given image already has these properties, the method
        /// simply returns the passed-in image.
        /// </summary>
        /// <param name="image">The image to either optimize or deoptimize.</param>
        /// <param name="deviceDependent">Whether the image should be device dependent or not.</param>
        /// <param name="pixelFormat">The pixel format of the buffer to use when converting the image.</param>
        /// <returns>If <paramref name="image"/> already has the specified pixel format and
        /// orientation, the returned value will be <paramref name="image"/>.  Otherwise, the returned
        /// value will be a new image created as a transformation of <paramref name="image"/>.</returns>
        public static ITelvarenImage GetDeviceImage(ITelvarenImage image, bool deviceDependent, TelvarenPixelFormat pixelFormat)
        {
            return GetDeviceImage(image, deviceDependent, pixelFormat, image.BufferBounds.Size);
        }


        public static ITelvarenImage GetDeviceImage(ITelvarenImage image, bool deviceDependent, TelvarenPixelFormat pixelFormat, TelvarenVector2 bufferSize)
        {
            // The image is returned as is only when the device dependence, the pixel format
            // (Unknown matches any format) and the buffer size all already match.
            if (image.Buffer.IsDeviceDependent == deviceDependent && (pixelFormat == TelvarenPixelFormat.Unknown || pixelFormat == image.Buffer.PixelFormat) && bufferSize == image.BufferBounds.Size)
                return image;

            ITelvarenImageBuffer buffer = CreateBuffer(bufferSize, pixelFormat, null, deviceDependent);
            // The copy keeps the source's logical bounds and orientation, so coordinates in image
            // space mean the same thing on both images.
            ITelvarenImage newImage = new TelvarenImage(image.Bounds, image.Orientation, buffer, new TelvarenRectangle(TelvarenVector2.Empty, bufferSize));

            using (var surface = TelvarenDrawing.CreateSurface(newImage))
                surface.DrawImage(image, newImage.BufferBounds, image.Bounds);

            return newImage;
        }

        /// <summary>
        /// This method transforms an image buffer by scaling to a desired size.  
        /// </summary>
        /// <param name="image">The image to transform.</param>
        /// <param name="size">The size to scale to.</param>
        /// <returns></returns>
        public static ITelvarenImage ScaleImage(ITelvarenImage image, TelvarenVector2 size)
        {
            // A null image, an empty target size, or a size equal to the current buffer size
            // returns the input unchanged rather than a copy.
            if (image == null || (image.Buffer != null && size == image.Buffer.Size) || size.IsEmpty)
                return image;


            ITelvarenImageBuffer source = image.Buffer;
            TelvarenPixelFormat pixelFormat = source == null ? TelvarenPixelFormat.Unknown : source.PixelFormat;
            bool deviceDependent = source == null || source.IsDeviceDependent;

            ITelvarenImageBuffer buffer = CreateBuffer(size, pixelFormat, null, deviceDependent);
            // The scaled image's logical bounds are reset to start at the origin with the new
            // size, so the source's logical offset is not kept.
            ITelvarenImage newImage = new TelvarenImage(new TelvarenRectangleF(TelvarenVector2F.Empty, (TelvarenVector2F)size), image.Orientation, buffer, new TelvarenRectangle(TelvarenVector2.Empty, size));

            using (var surface = TelvarenDrawing.CreateSurface(newImage))
                surface.DrawImage(image, newImage.Bounds, image.Bounds);
            
            return newImage;
        }

        /// <summary>
        /// Reads an image from a DIB formatted bitmap stream.
        /// </summary>
        /// <param name="stm">The stream to read the bitmap from.</param>
        /// <returns>An image whose buffer bounds are the same as its bounds.</returns>
        public static ITelvarenImage ReadBitmap(Stream stm)
        {
            BinaryReader reader = new BinaryReader(stm);

            TelvarenNativeMethods.BITMAPFILEHEADER bfh = new TelvarenNativeMethods.BITMAPFILEHEADER();
            TelvarenNativeMethods.BITMAPINFO bi = new TelvarenNativeMethods.BITMAPINFO();
            bfh.Read(reader);
            bi.Read(reader);

            TelvarenPixelFormat pixelFormat = bi.PixelFormat;
            // Header formats that do not map to a known pixel format are rejected before any pixel
            // data is read.
            if (pixelFormat == TelvarenPixelFormat.Unknown)
                throw new ArgumentException("Unsupported pixel format.");

            int[] palette = null;
            // Only Gms8 data carries a palette into the new image; other formats are created
            // without one.
            if (pixelFormat == TelvarenPixelFormat.Gms8)
                palette = bi.GetPalette();
            // The absolute height is used because a negative BMP height marks a top-down bitmap.
            // Rows are copied in file order either way.
            TelvarenImage image = new TelvarenImage(
                new TelvarenVector2(bi.bmiHeader.biWidth, Math.Abs(bi.bmiHeader.biHeight)), bi.PixelFormat, palette, false);

            using (Stream dib = new TelvarenImageDataStream(image.Buffer, image.BufferBounds, TelvarenImageLockMode.Write))
            {
                int pixelBits = BitsPerPixel(image.Buffer.PixelFormat);
                // BMP rows are padded to a multiple of 4 bytes. For example, 3 pixels of Rgb888
                // make 9 bytes of data and a 12-byte row in the file.
                int unpaddedScanline = image.BufferBounds.SizeX * pixelBits / 8;
                int paddedScanline = (unpaddedScanline + 3) & ~3;
                // When no row has padding, the pixel data is one continuous block and is copied in
                // chunks instead of row by row.
                if (paddedScanline == unpaddedScanline)
                {
                    // The chunk holds 16384 pixels' worth of bytes, so it is 49152 bytes for
                    // Rgb888.
                    byte[] data = new byte[(16384) * pixelBits / 8];
                    int count = image.BufferBounds.SizeY * paddedScanline;
                    while (count > 0)
                    {
                        int numToRead = Math.Min(count, data.Length);
                        int numRead = reader.Read(data, 0, numToRead);

                        // A short read means the stream ended before the header's size was
                        // satisfied, so loading stops rather than leaving part of the image
                        // unfilled.
                        if (numRead != numToRead)
                            throw new InvalidOperationException("Unexpected end of pixel data while loading a bitmap");

                        dib.Write(data, 0, numRead);
                        count -= numRead;
                    }
                }
                else
                {
                    // Each padded row is read whole so the stream stays aligned, but only the
                    // unpadded bytes go into the buffer.
                    byte[] scanline = new byte[paddedScanline];
                    for (int y = 0; y < image.BufferBounds.SizeY; y++)
                    {
                        if (reader.Read(scanline, 0, paddedScanline) != paddedScanline)
                            throw new InvalidOperationException("Unexpected end of pixel data while loading a bitmap");
                        dib.Write(scanline, 0, unpaddedScanline);
                    }
                }
            }

            return image;
        }

        /// <summary>
        /// Writes an image to a stream in the bitmap format.
        /// </summary>
        /// <param name="image">The image to write.</param>
        /// <param name="stm">The stream to write to.</param>
        public static void WriteBitmap(ITelvarenImage image, Stream stm)
        {
            // The header is written top-down, so row order in the file matches the buffer's row
            // order.
            WriteBitmapHeader(image, stm, -1, true);
            WriteBitmapBody(image, stm);
        }

        /// <summary>
        /// Writes an image's bitmap header to a stream in the bitmap format.
        /// </summary>
        /// <param name="image">The image to write.</param>
        /// <param name="stm">The stream to write to.</param>
        /// <param name="height">The height to save the bitmap as. -1 indicates using the image height.</param>
        /// <param name="topDown">Whether to write the bitmap as BITMAP_ORIGIN_TOPDOWN or 
        /// BITMAP_ORIGIN_BOTTOMUP.</param>
        public static void WriteBitmapHeader(ITelvarenImage image, Stream stm, int height, bool topDown)
        {
            Size size = image.BufferBounds.Size;
            // A height of -1 or any other negative value keeps the buffer height. A non-negative
            // value overrides it, so a caller can write the rows in several parts.
            if (height > -1)
                size.Height = height;

            TelvarenNativeMethods.BITMAPINFO bi =
                new TelvarenNativeMethods.BITMAPINFO(size, image.Buffer.PixelFormat, image.Buffer.Palette, topDown);
            // The file header is built from the info header so that its size and offset fields
            // agree with it.
            TelvarenNativeMethods.BITMAPFILEHEADER bfh = new TelvarenNativeMethods.BITMAPFILEHEADER(bi);
            BinaryWriter writer = new BinaryWriter(stm);
            bfh.Write(writer);
            bi.Write(writer);
            // The writer is flushed but not disposed, so the caller's stream stays open.
            writer.Flush();
        }

        /// <summary>
        /// Writes an image's bitmap body to a stream in the bitmap format.
        /// </summary>
        /// <param name="image">The image to write.</param>
        /// <param name="stm">The stream to write to.</param>
        public static void WriteBitmapBody(ITelvarenImage image, Stream stm)
        {
            TelvarenRectangle rect = image.BufferBounds;
            BinaryWriter writer = new BinaryWriter(stm);
            
            using (Stream dib = new TelvarenImageDataStream(image.Buffer, rect, TelvarenImageLockMode.Read))
            {
                int pixelBits = BitsPerPixel(image.Buffer.PixelFormat);
                int unpaddedScanline = rect.SizeX * pixelBits / 8;
                int paddedScanline = (unpaddedScanline + 3) & ~3;
                if (paddedScanline == unpaddedScanline)
                {
                    // This is the same 16384-pixel chunk size used when reading.
                    byte[] data = new byte[16384 * pixelBits / 8];
                    int count = rect.SizeY * paddedScanline;
                    while (count > 0)
                    {
                        int numRead = Math.Min(count, data.Length);
                        int numRead2 = dib.Read(data, 0, numRead);
                        if (numRead2 != numRead)
                            throw new InvalidOperationException("Unexpected end of pixel data while saving a bitmap");

                        writer.Write(data, 0, numRead2);
                        count -= numRead2;
                    }
                }
                else
                {
                    // The padding bytes at the end of this array are never written to, so the
                    // padding in the output is always zero.
                    byte[] scanline = new byte[paddedScanline];
                    for (int y = 0; y < rect.SizeY; y++)
                    {
                        // Only the unpadded pixel bytes come from the image; the full padded row
                        // goes to the stream.
                        if (dib.Read(scanline, 0, unpaddedScanline) != unpaddedScanline)
                            throw new InvalidOperationException("Unexpected end of pixel data while saving a bitmap");
                        writer.Write(scanline, 0, paddedScanline);
                    }
                }
            }

            writer.Flush();
        }

        /// <summary>
        /// Write-protected to prevent GDI meltdown
        /// </summary>
        public TelvarenRectangleF Bounds
        {
            get { return _bounds; }
            private set { _bounds = value; }
        }

        public TelvarenRectangleF ValidBounds
        {
            get { return _bounds; }
        }

        /// <summary>
        /// Write-protected to prevent GDI meltdown
        /// </summary>
        public TelvarenCoordinateOrientation Orientation
        {
            get { return _orientation; }
            private set { _orientation = value; }
        }

        /// <summary>
        /// Write-protected to prevent GDI meltdown
        /// </summary>
        public ITelvarenImageBuffer Buffer
        {
            get { return _buffer.Get(); }
            private set { _buffer.Set(value); }
        }

        /// <summary>
        /// Write-protected to prevent GDI meltdown
        /// </summary>
        public TelvarenRectangle BufferBounds
        {
            get { return _bufferBounds; }
            private set { _bufferBounds = value; }
        }

        /// <summary>
        /// This method supports the TELVAREN infrastructure and is not intended to be called by user code.
        /// </summary>
        [TelvarenNonSerialized]
        public ITelvarenTransform2DLinear ImageToBufferTransform
        {
            get
            {
                // The transform is computed once and cached. Initialize resets it to null, so
                // replacing the buffer or bounds rebuilds it.
                if (_imageToBufferTransform == null)
                {
                    // The transform is built in steps: move the image center to the origin,
                    // reorient to UpRight, scale to buffer pixels, then move to the buffer center.
                    ITelvarenTransform2DLinear xform = new TelvarenTransform2DLinear(Bounds.Center * -1, 1, 1);
                    TelvarenOrthogonalOperation operation = TelvarenOrthogonalOperation.ReorientationOperation(Orientation,
                        TelvarenCoordinateOrientation.UpRight);
                    xform = operation.GetTransform().Combine(xform) as ITelvarenTransform2DLinear;
                    float scaleX, scaleY;
                    try
                    {
                        // A sideways reorientation swaps the axes, so each buffer axis is scaled
                        // against the opposite logical axis.
                        if (Bounds.Size.X == 0.0f || Bounds.Size.Y == 0.0f)
                            throw new DivideByZeroException();
                        if (operation.IsSideways)
                        {
                            scaleX = BufferBounds.Size.X / Bounds.Size.Y;
                            scaleY = BufferBounds.Size.Y / Bounds.Size.X;
                        }
                        else
                        {
                            scaleX = BufferBounds.Size.X / Bounds.Size.X;
                            scaleY = BufferBounds.Size.Y / Bounds.Size.Y;
                        }
                    }
                    catch
                    {
                        // If computing the scale throws, the transform falls back to no scaling.
                        scaleX = 1;
                        scaleY = 1;
                    }
                    _imageToBufferTransform =
                        new TelvarenTransform2DLinear(((TelvarenRectangleF)BufferBounds).Center, scaleX, scaleY).Combine(xform) as
                        ITelvarenTransform2DLinear;
                }

                return _imageToBufferTransform;
            }
        }

        /// <summary>
        /// Given a point in the image, return the pixel in the buffer where
        /// the point would fall.  If the point is outside the bounds of the 
        /// buffer, an exception is thrown.
        /// </summary>
        internal TelvarenVector2 GetBufferPoint(TelvarenVector2F location)
        {
            // Points outside the logical bounds are rejected before mapping.
            if (!Bounds.Contains(location))
                throw new ArgumentOutOfRangeException();

            TelvarenVector2F mapped = ImageToBufferTransform.MapPoint(location);

            // Adding epsilon here prevents problem with rounding when the point falls
            // on the pixel's edge--we don't want one of the integers to round down
            // and the other round up.
            TelvarenVector2 point = new TelvarenVector2((int)(mapped.X + 0.0001f), (int)(mapped.Y + 0.0001f));

            // Rounding can sometimes cause the location to fall outside the buffer bounds.
            if (!_bufferBounds.Contains(point))
                throw new ArgumentOutOfRangeException("location", "The specified pixel location is outside of the valid bounds of the image.");

            return point;
        }

        /// <summary>
        /// Returns the pixel in the given location, where the location is in
        /// logical space of the image
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">The given location was outside the bounds of the
        /// image.</exception>
        public TelvarenColor GetPixel(TelvarenVector2F location)
        {
            TelvarenVector2 point = GetBufferPoint(location);
            // The pixel is read from the buffer coordinate that the location maps to, so
            // orientation and scaling are taken into account.
            return Buffer.GetPixel(point);
        }

        /// <summary>
        /// Changes the pixel in the given location, where the location is in
        /// logical space of the image
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">The given location was outside the bounds of the
        /// image.</exception>
        public void SetPixel(TelvarenVector2F location, TelvarenColor color)
        {
            TelvarenVector2 point = GetBufferPoint(location);
            Buffer.SetPixel(point, color);
        }

        /// <summary>
        /// gs8 -> rgb565 lut transform.  Constructs a LUT to simultaneously alter contrast and
        /// brightness.  Bypasses instances which are unaltered by user preferences.  The transformation
        /// for a specific pixel value is computed as follows:
        /// 
        /// lut[x] = x * contrast / 256 + brightness - contrast / 2
        /// 
        /// This transform is identity if both contrast and brightness return to 128.  It increases
        /// contrast when contrast setting is greater than 128, decreases contrast when less than 128.
        /// It raises brightness when brightness above 128 and lowers brightness when below 128.  Produces a
        /// solid black image when brightness is zero and solid white image when brightness is 255.
        /// 
        /// The LUT is cached and computed only when changed.
        /// </summary>
        /// <param name="brightness">brightness factor, range 0..255</param>
        /// <param name="contrast">contrast factor, range 0..255</param>
        private static Byte[] GetGrayLut(int brightness, int contrast)
        {
            // This lock serializes rebuilding the shared LUT and the brightness and contrast
            // values recorded for it.
            lock (typeof(ITelvarenImage))
            {
                // The table is rebuilt only when the requested brightness or contrast differs from
                // the cached one.
                if (__grayLut == null || __grayLutBrightness != brightness || __grayLutContrast != contrast)
                {
                    __grayLut = new Byte[256];
                    __grayLutBrightness = brightness;
                    __grayLutContrast = contrast;

                    int cont = contrast;
                    // Contrast 255 is widened to 256, so the slope can reach exactly 1; values
                    // below 1 are raised to 1, so the slope never reaches zero.
                    if (cont > 254) cont = 256;
                    if (cont < 1) cont = 1;
                    // This is the offset in 1/256 units. For example, brightness 128 with contrast
                    // 255 (which becomes 256) gives 32768 - 32768 = 0, so j = i and the table is
                    // the identity.
                    int bri = (256 * brightness) - (128 * cont);

                    // compute contrast/brightness grayscale LUT
                    for (int i = 0; i < 256; ++i)
                    {
                        // Integer division truncates toward zero, and the clamp below keeps every
                        // entry in 0..255.
                        int j = (cont * i + bri) / 256;
                        __grayLut[i] = (Byte)(j < 0 ? 0 : j > 255 ? 255 : j);
                    }
                }

                // The returned array is the shared cached table, so callers must treat it as
                // read-only.
                return __grayLut;
            }
        }

        /// <summary>
        /// Creates a new image  from the given image where each of the pixels
        /// in the RGB565 are transformed into their gray scale equivalent where:
        ///     
        ///     G8 = 0.3R + 0.59G + 0.11B
        ///     
        /// where R, G and B are the color channels of the initial image, and G8 is the
        /// new grayscale value.  If transparencyKey and brightness and contrast are at their
        /// identity settings, this returns the original image.
        /// </summary>
        /// <param name="image">The initial image to create the gss8 image from</param>
        /// <param name="transparencyKey">A color who's changes shall be ignored so that no grayscale
        /// conversion or brightness or contrast alteration takes place in the corresponding pixel.</param>
        /// <param name="brightness">brightness factor, range 0..255</param>
        /// <param name="contrast">contrast factor, range 0..255</param>
        /// <returns>A new image in the gray format (or the original if possible and not altered).</returns>    
        public static unsafe ITelvarenImage CreateGrayImage(ITelvarenImage image, TelvarenColor transparencyKey, int brightness, int contrast)
        {
            // A null image, a missing buffer or an Unknown format is returned as is, with no copy.
            if (image == null || image.Buffer == null || image.Buffer.PixelFormat == TelvarenPixelFormat.Unknown)
                return image;

            // convert to rgb565 in case we are working with binary or gs8 images
            ITelvarenImage initialImage = image;
            // The source is first converted to device-independent Rgb565 so that the loop below
            // only ever handles 16-bit pixels. This may create a temporary copy.
            image = GetDeviceImage(image, false, TelvarenPixelFormat.Rgb565);
            
            ITelvarenImage newImg = new TelvarenImage(image.BufferBounds.Size, TelvarenPixelFormat.Rgb565, null, false);
            ITelvarenImageData bits = image.Buffer.LockBits(image.BufferBounds, TelvarenImageLockMode.Read);
            ITelvarenImageData newBits = newImg.Buffer.LockBits(newImg.BufferBounds, TelvarenImageLockMode.Read);

            try
            {
                // Both buffers must really be Rgb565, because the loop reads and writes raw 16-bit
                // values.
                if (bits.PixelFormat != TelvarenPixelFormat.Rgb565 || newBits.PixelFormat != TelvarenPixelFormat.Rgb565)
                    throw new InvalidOperationException("Invalid pixel format for grayscale conversion.");

                // Transparency key...
                int temp = transparencyKey.A != 255 ? -1 : TelvarenColorConversion.Rgb888ToRgb565(transparencyKey.Argb);

                // Local variables, cached for code optimization
                int width = newBits.Width;
                int height = newBits.Height;
                // Pointers to the first row of each buffer. They move by stride below because rows
                // can be wider than width times 2 bytes.
                short* top = (short*)bits.Scan0.ToPointer();
                short* ntop = (short*)newBits.Scan0.ToPointer();

                // pin LUT and use it
                fixed (byte* plut = GetGrayLut(brightness, contrast))
                {
                    for (int hh = 0; hh < height; ++hh)
                    {
                        // Iterate through each pixel and map the rgb565 into an 
                        // appropriately-contrasted and brightened rgb565 with channels
                        // set to the newly computed gray scale.
                        short* p = top;
                        short* np = ntop;
                        for (int ww = 0; ww < width; ++ww)
                        {
                            short val = *p;
                            // Pixels that match the key are copied unchanged, with no gray
                            // conversion and no LUT.
                            if (val != temp)
                            {
                                // first, gray-scale the RGB value
                                Byte gray = TelvarenColorConversion.Rgb565ToGray8(val);
                                // then, remap it using the LUT
                                val = TelvarenColorConversion.Gs8ToRgb565(plut[gray]);
                            }
                            *np = val;
                            p++; np++;
                        }
                        // next scan lines
                        top += bits.Stride / 2;
                        ntop += newBits.Stride / 2;
                    }
                }
            }
            finally
            {
                // The source is unlocked before the temporary Rgb565 copy is disposed.
                image.Buffer.UnlockBits(bits);
                
                // Only the temporary copy made by GetDeviceImage is disposed; the caller's image
                // is never disposed here.
                if (!ReferenceEquals(initialImage, image))
                    image.Dispose();
                
                newImg.Buffer.UnlockBits(newBits);
            }
            return newImg;
        }

        /// <summary>
        /// Creates a new image by combining two images side-by-side.  The x-coordinate of the top left pixel
        /// of the first image will remain unchanged, and its y-coordinate will be unchanged except that it
        /// will be moved towards zero by half the difference in heights between the two images.  If both
        /// images have the same height, this will result in no change.  If one image is taller than the other,
        /// the shorter image will appear centered on the taller.  The second image will be placed to the right
        /// of the first image in the same manner.
        /// </summary>
        /// <param name="img1">The left half of the resulting image, which will remain unchanged in position.</param>
        /// <param name="img2">The right half of the resulting image, which will be placed to the right of the
        /// first image.</param>
        /// <returns>An image consisting of the two images side-by-side, or, if the combination failed, an
        /// image consisting of only the first image.</returns>
        public static ITelvarenImage CreateCombinedImage(ITelvarenImage img1, ITelvarenImage img2)
        {
            if (img1 == null || img2 == null)
                throw new ArgumentNullException();

            try
            {
                // The result is as wide as both images together and as tall as the taller one.
                int w = img1.BufferBounds.SizeX + img2.BufferBounds.SizeX;
                int h = Math.Max(img1.BufferBounds.SizeY, img2.BufferBounds.SizeY);

                // destination rects
                TelvarenRectangleF rect1 = new TelvarenRectangleF(
                    0, (h - img1.BufferBounds.SizeY) / 2,
                    img1.BufferBounds.SizeX, img1.BufferBounds.SizeY);
                TelvarenRectangleF rect2 = new TelvarenRectangleF(
                    img1.BufferBounds.SizeX, (h - img2.BufferBounds.SizeY) / 2,
                    img2.BufferBounds.SizeX, img2.BufferBounds.SizeY);

                // transparent back
                TelvarenImage newImg = new TelvarenImage(new TelvarenVector2(w, h), TelvarenPixelFormat.Unknown);
                TelvarenColor tmask, tmask2;

                // Each image's top-left pixel is used as its transparent color. If it can't be
                // read, magenta is used instead.
                try { tmask = img1.GetPixel(TelvarenVector2F.Empty); }
                catch { tmask = TelvarenColors.Magenta; }

                try { tmask2 = img2.GetPixel(TelvarenVector2F.Empty); }
                catch { tmask2 = TelvarenColors.Magenta; }

                // combine
                using (ITelvarenSurface surf = TelvarenDrawing.CreateSurface(newImg))
                {
                    // The background is filled with the first image's key color, so the area
                    // beside the shorter image shows that color.
                    surf.FillRectangle(TelvarenBrush.Get(tmask), newImg.Bounds);
                    surf.DrawImageTransparent(img1, rect1, img1.BufferBounds, tmask);
                    surf.DrawImageTransparent(img2, rect2, img2.BufferBounds, tmask2);
                }

                return newImg;
            }
            catch
            {
                // If anything fails, the result is a new image built on the first image's buffer,
                // so only the first image is shown.
                return new TelvarenImage(img1.Buffer);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clearing the handle releases this image's reference to the buffer. Other holders
                // of the buffer keep it.
                _buffer.Set(null);
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Stream which provides pixels to or from an ITelvarenImageBuffer.
        /// </summary>
        internal class TelvarenImageDataStream : TelvarenPixelStream
        {
            private IntPtr _bufferData;
            private readonly int _stride;
            private readonly IDisposable _tempObject;
            private readonly int _bufferLength;

            /// <summary>
            /// Initializes a new instance of the <see cref="TelvarenImageDataStream"/> class. 
            /// </summary>
            /// <param name="pixelFormat">The pixel format.</param>
            /// <param name="bounds">The rectangle on ITelvarenImageBuffer to draw from.</param>
            /// <param name="lockMode">The lock mode.</param>
            /// <param name="bufferData">The pointer to the buffer to draw to.</param>
            /// <param name="bufferLength">The buffer's length.</param>
            /// <param name="stride">The stride of the pixel data.</param>
            /// <param name="tempObject">An <see cref="IDisposable"/> object for cleanup.</param>
            public TelvarenImageDataStream(TelvarenPixelFormat pixelFormat, TelvarenRectangleF bounds, TelvarenImageLockMode lockMode, IntPtr bufferData, int bufferLength, int stride, IDisposable tempObject) 
                : base(pixelFormat, bounds, lockMode)
            {
                // A null pointer, an empty length or a zero stride is rejected at construction, so
                // TransferPixels never works on an unusable buffer.
                if (bufferData == IntPtr.Zero || bufferLength < 1 || stride == 0)
                    throw new InvalidOperationException("Invalid buffer passed to TelvarenImageDataStream");

                _bufferData = bufferData;
                _bufferLength = bufferLength;
                _stride = stride;
                _tempObject = tempObject;
            }

            public TelvarenImageDataStream(ITelvarenImageBuffer buffer, TelvarenRectangle bounds, TelvarenImageLockMode lockMode) :
                base(buffer.PixelFormat, bounds, lockMode)
            {
                // The buffer stays locked for the whole life of the stream and is unlocked through
                // BufferUnlocker when the stream is disposed.
                ITelvarenImageData bits = buffer.LockBits(bounds, lockMode);
                _bufferData = bits.Scan0;
                // The usable length is stride times height, so the end-of-range check in
                // TransferPixels includes row padding.
                _bufferLength = bits.Stride * bits.Height;
                _stride = bits.Stride;

                _tempObject = new BufferUnlocker(buffer, bits);
            }

            /// <summary>
            /// Dispose all resources.  If <code>disposing</code> is <code>false</code>
            /// subclasses must not use any field logically declared in this class.
            /// </summary>
            /// <param name="disposing"> 
            /// true if <see cref="IDisposable.Dispose"/> or if the object is being
            /// disposed by the finalizer.
            /// </param>
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    // The temporary object is disposed only on an explicit Dispose, not during
                    // finalization.
                    if (_tempObject != null)
                        _tempObject.Dispose();
                }

                base.Dispose(disposing);
            }

            /// <summary>
            /// Called by BaseStream to transfer pixels between the image and a buffer.
            /// </summary>
            /// <param name="x">The X coordinate of the start of the rectangle.</param>
            /// <param name="y">The Y coordinate of the start of the rectangle.</param>
            /// <param name="xSize">The X size of the rectangle.</param>
            /// <param name="ySize">The Y size of the rectangle.</param>
            /// <param name="data">The pointer to the buffer.</param>
            /// <param name="write">True if pixels are to be written from the buffer to the image.
            /// False if pixels are to be read from the image into the buffer.</param>
            protected override unsafe void TransferPixels(int x, int y, int xSize, int ySize, IntPtr data, bool write)
            {
                // Compute an exact upper bound on the extent of the transfer in the buffer's memory.
                // since this is the same for read and write we compute it once up here.
                int xyStart = y*_stride + x*BytesPerPixel;
                // The end offset is the last byte of the last row, not a full stride. For example,
                // stride 40, 2 bytes per pixel, x = 2, y = 1, a 3 x 2 block: the start is 44 and
                // the end is 40*2 + 5*2 - 1 = 89.
                int xyEnd = ((y+ySize-1)*_stride) + ((x+xSize)*BytesPerPixel) - 1;
                // A negative start, an end before the start, or an end past the buffer length is
                // rejected before any memory is touched.
                if (xyStart < 0 || xyStart > xyEnd || xyEnd >= _bufferLength)
                    throw new InvalidOperationException("Invalid coordinates were specified for streaming pixel data.");

                // Compute pointer into image memory
                byte* imgPtr = (byte*)_bufferData.ToPointer() + xyStart;

                // Compute extent of memcpy
                int copyWidth = xSize * BytesPerPixel;

                // Copy entire buffer if width to copy is same as stride
                // this allows us to copy fewer larger blocks when possible
                if (copyWidth == _stride)
                {
                    if (write)  // buffer -> image
                        TelvarenNativeMethods.CopyMemory(new IntPtr(imgPtr), data, copyWidth*ySize);
                    else        // image -> buffer
                        TelvarenNativeMethods.CopyMemory(data, new IntPtr(imgPtr), copyWidth*ySize);
                }
                else
                {
                    // Otherwise, loop for each row
                    byte* bufPtr = (byte*)data.ToPointer();
                    for (int i = 0; i < ySize; i++)
                    {
                        if (write)  // buffer -> image
                            TelvarenNativeMethods.CopyMemory(new IntPtr(imgPtr), new IntPtr(bufPtr), copyWidth);
                        else        // image -> buffer
                            TelvarenNativeMethods.CopyMemory(new IntPtr(bufPtr), new IntPtr(imgPtr), copyWidth);
                        // Move pointers forward by stride or copyWidth accordingly.
                        imgPtr += _stride;
                        // The caller's buffer is packed with no padding, so it moves by copyWidth
                        // while image memory moves by stride.
                        bufPtr += copyWidth;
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
                    // Setting the buffer to null after unlocking makes a second Dispose do
                    // nothing, so the buffer is unlocked at most once.
                    if (_buffer != null)
                    {
                        _buffer.UnlockBits(_data);
                        _buffer = null;
                    }
                }
            }
        }
    }
}
