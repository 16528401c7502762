/*
 * Converts vision images into System.Drawing bitmaps and scaled thumbnails. ToBitmap picks a
 * converter by the image's runtime type: 8-bit and 16-bit grey images become 8bpp indexed bitmaps
 * with a grey palette, and planar colour images become 24bpp RGB bitmaps. Each converter reads the
 * source pixel memory read-only, locks the new bitmap for writing and copies row by row, advancing
 * the source and destination pointers by their own strides. GetThumbnailImage builds on ToBitmap
 * and scales the result down so it fits a square of the requested size.
 */
using System;
using System.Drawing;
using MivaNix;
using ArgumentException = System.ArgumentException;
using ArgumentNullException = System.ArgumentNullException;
using NotSupportedException = System.NotSupportedException;
using Rectangle = System.Drawing.Rectangle;

namespace Cognex.VisionProUI.Controls
{
    public static class ImageExtensions
    {
        /// <summary>
        /// Returns a new Image owned by the caller, and the caller must dispose it; the temporary
        /// full-size bitmap is disposed before this returns. Throws for a null image, an
        /// unallocated image or a non-positive size.
        /// </summary>
        public static Image GetThumbnailImage(this IImage image, int thumbSize)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image", "inputImage cannot be null");
            }

            if (!image.Allocated)
            {
                throw new ArgumentException("inputImage is not allocated", "image");
            }

            if (thumbSize <= 0)
            {
                throw new ArgumentException("thumbSize must be greater than 0", "thumbSize");
            }

            var imageWidth = image.Width;
            var imageHeight = image.Height;

            // Only shrinks: an image that already fits inside thumbSize on both sides keeps its
            // own width and height.
            if (imageWidth > thumbSize || imageHeight > thumbSize)
            {
                var largestDimension = imageHeight > imageWidth ?
                    imageHeight : imageWidth;

                // Scaling both sides by one factor keeps the aspect ratio and makes the longer
                // side equal thumbSize. For example, 640x480 with thumbSize 100 gives a factor of
                // 100/640 = 0.15625, so the result is 100x75.
                var resizeFactor = ((double)thumbSize) / largestDimension;

                var resizedWidth = imageWidth * resizeFactor;
                var resizedHeight = imageHeight * resizeFactor;

                // Convert.ToInt32 rounds to the nearest integer rather than truncating, so 74.6
                // becomes 75.
                imageWidth = Convert.ToInt32(resizedWidth);
                imageHeight = Convert.ToInt32(resizedHeight);
            }

            // GetThumbnailImage needs an abort delegate, and this one always returns false.
            Image.GetThumbnailImageAbort dummyThumbnailGetter =
                new Image.GetThumbnailImageAbort(() => { return false; });
            
            using (var fullBitmap = image.ToBitmap())
            {
                var thumbnail = fullBitmap.GetThumbnailImage(
                    imageWidth, imageHeight, dummyThumbnailGetter, IntPtr.Zero);

                return thumbnail;
            }
        }

        /// <summary>
        /// The type tests run in a fixed order, and the first match wins. Any other image type
        /// throws NotSupportedException.
        /// </summary>
        public static Bitmap ToBitmap(this IImage image)
        {
            if (image == null)
                throw new ArgumentNullException("image");

            Image8Grey grey8Image = image as Image8Grey;
            if (grey8Image != null)
                return grey8Image.ConvertToBitmap8BppIndexed();

            var grey16Image = image as Image16Grey;
            if (grey16Image != null)
                return grey16Image.ConvertToBitmap8BppIndexed();

            var colorImage = image as Image24PlanarColor;
            if (colorImage != null)
                return colorImage.ConvertToBitmap24BppRgb();

            throw new NotSupportedException("The image type " + image.GetType().Name + " is not supported. Only Image8Grey, Image16Grey and Image24PlanarColor are supported.");
        }

        private static unsafe Bitmap ConvertToBitmap24BppRgb(this Image24PlanarColor colorImage)
        {
            IImage8PixelMemory redMemory;
            IImage8PixelMemory greenMemory;
            IImage8PixelMemory blueMemory;
            // Requests read-only access to the whole image as three separate 8-bit planes, one for
            // each colour channel.
            colorImage.Get24PlanarColorPixelMemory(ImageDataModeConstants.ReadOnly, 0, 0, colorImage.Width, colorImage.Height,
                out redMemory, out greenMemory, out blueMemory);
            var bitmap = new Bitmap(colorImage.Width, colorImage.Height,
                System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            System.Drawing.Imaging.BitmapData bitmapData =
                bitmap.LockBits(new Rectangle(0, 0,
                    bitmap.Width, bitmap.Height),
                    System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            byte* redScan = (byte*)(void*)redMemory.Scan0;// Get the address of the first line.
            byte* greenScan = (byte*)(void*)greenMemory.Scan0;// Get the address of the first line.
            byte* blueScan = (byte*)(void*)blueMemory.Scan0;// Get the address of the first line.
            byte* bitmapDataScan = (byte*)(void*)bitmapData.Scan0;

            // The checks run after LockBits, so a failure here throws while the bitmap is still
            // locked.
            if (redScan == (byte*)0 || greenScan == (byte*)0 || blueScan == (byte*)0)
            {
                throw new ArgumentNullException("Source image pixel data not found: colorImage");
            }

            if (bitmapDataScan == (byte*)0)
            {
                throw new ArgumentNullException("Destination bitmap pixel data not found: bitmapPixelData");
            }

            for (var y = 0; y < bitmap.Height; y++)
            {
                // Format24bppRgb stores each pixel as blue, green, red in memory, so blue goes at
                // offset 0 and red at offset 2 of each 3-byte group.
                for (var x = 0; x < bitmap.Width; x++)
                {
                    bitmapDataScan[x * 3] = blueScan[x];
                    bitmapDataScan[x * 3 + 1] = greenScan[x];
                    bitmapDataScan[x * 3 + 2] = redScan[x];
                }
                // Each pointer moves by its own stride because rows can be padded. The GDI+ stride
                // is a multiple of 4 bytes, so it can be wider than Width*3.
                bitmapDataScan += bitmapData.Stride;
                redScan += redMemory.Stride;
                greenScan += greenMemory.Stride;
                blueScan += blueMemory.Stride;
            }
            bitmap.UnlockBits(bitmapData);

            return bitmap;
        }

        private static unsafe Bitmap ConvertToBitmap8BppIndexed(this Image16Grey grey16Image)
        {
            // Gets read-only 16-bit access to the whole image. Its Stride is added to a ushort
            // pointer below.
            IImage16PixelMemory omxImagePixelData = grey16Image.Get16GreyPixelMemory(ImageDataModeConstants.ReadOnly, 0, 0, grey16Image.Width, grey16Image.Height);

            //construct a bitmap with manufactured palette 
            Bitmap bitmap = new Bitmap(grey16Image.Width, grey16Image.Height,
                System.Drawing.Imaging.PixelFormat.Format8bppIndexed);
            // Bitmap.Palette returns a copy, so the edited palette only takes effect once it is
            // assigned back. Index i maps to grey level i, so each stored byte is its own
            // brightness.
            System.Drawing.Imaging.ColorPalette greyscalePalette = bitmap.Palette;
            for (int i = 0; i < greyscalePalette.Entries.Length; i++)
            {
                greyscalePalette.Entries[i] = System.Drawing.Color.FromArgb(i, i, i);
            }
            bitmap.Palette = greyscalePalette;
            System.Drawing.Imaging.BitmapData bitmapData =
                bitmap.LockBits(new Rectangle(0, 0,
                    bitmap.Width, bitmap.Height),
                    System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format8bppIndexed);

            // Despite its name, this is a right-shift count that keeps the top 8 significant bits
            // for each encoding.
            int divideThreshold;

            switch (grey16Image.Encoding)
            {
                case Image16EncodingConstants.Unsigned10Bit:
                    divideThreshold = 2;
                    break;
                case Image16EncodingConstants.Unsigned12Bit:
                    divideThreshold = 4;
                    break;
                case Image16EncodingConstants.Unsigned14Bit:
                    divideThreshold = 6;
                    break;
                case Image16EncodingConstants.Unsigned8Bit:
                    divideThreshold = 0;
                    break;
                // Full 16-bit data and any unlisted encoding shift by 8.
                default:
                    divideThreshold = 8;
                    break;
            }

            ushort* omxScan = (ushort*)(void*)omxImagePixelData.Scan0;
            byte* bitmapDataScan = (byte*)(void*)bitmapData.Scan0;

            if (omxScan == (ushort*)0)
            {
                throw new ArgumentNullException("Source image pixel data not found: omxImagePixelData");
            }

            if (bitmapDataScan == (byte*)0)
            {
                throw new ArgumentNullException("Destination bitmap pixel data not found: bitmapPixelData");
            }

            for (var y = 0; y < bitmap.Height; y++)
            {
                for (var x = 0; x < bitmap.Width; x++)
                {
                    // For 12-bit data, 4095 >> 4 = 255 and 2048 >> 4 = 128. The byte cast keeps
                    // only the low 8 bits, so a value above the encoding's range wraps around
                    // instead of clamping.
                    var value = (byte)(omxScan[x] >> divideThreshold);
                    bitmapDataScan[x] = value;
                }
                bitmapDataScan += bitmapData.Stride;
                // Pointer arithmetic on ushort* moves by Stride 16-bit elements, so this source
                // stride is counted in pixels, not bytes.
                omxScan += omxImagePixelData.Stride;
            }
            bitmap.UnlockBits(bitmapData);

            return bitmap;
        }

        private static unsafe System.Drawing.Bitmap ConvertToBitmap8BppIndexed(this Image8Grey greyImage)
        {
            // Gets read-only 8-bit access to the whole image. The bitmap is then sized from this
            // pixel memory rather than from the image itself.
            IImage8PixelMemory omxImagePixelData =
                greyImage.Get8GreyPixelMemory(
                    ImageDataModeConstants.ReadOnly, 0, 0, greyImage.Width, greyImage.Height);

            //construct a bitmap with manufactured palette 
            var bitmap = new System.Drawing.Bitmap(
                omxImagePixelData.Width,
                omxImagePixelData.Height,
                System.Drawing.Imaging.PixelFormat.Format8bppIndexed);
            // The palette must be copied, edited and assigned back, as in the 16-bit converter, so
            // that pixel values map straight to grey levels.
            var greyscalePalette = bitmap.Palette;
            for (var i = 0; i < greyscalePalette.Entries.Length; i++)
            {
                greyscalePalette.Entries[i] = System.Drawing.Color.FromArgb(i, i, i);
            }
            bitmap.Palette = greyscalePalette;
            System.Drawing.Imaging.BitmapData bitmapData =
                bitmap.LockBits(new System.Drawing.Rectangle(0, 0,
                    bitmap.Width, bitmap.Height),
                    System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format8bppIndexed);

            byte* omxScan = (byte*)(void*)omxImagePixelData.Scan0;// Get the address of the first line.
            byte* bitmapDataScan = (byte*)(void*)bitmapData.Scan0;

            if (omxScan == (byte*)0)
            {
                throw new ArgumentNullException("Source image pixel data not found: greyImage");
            }

            if (bitmapDataScan == (byte*)0)
            {
                throw new ArgumentNullException("Destination bitmap pixel data not found: bitmapPixelData");
            }

            for (var y = 0; y < bitmap.Height; y++)
            {
                for (var x = 0; x < bitmap.Width; x++)
                {
                    // Copies each value unchanged, because the identity palette already shows it
                    // as the matching grey.
                    bitmapDataScan[x] = omxScan[x];
                }
                // Source and destination strides can differ, so each pointer moves by its own
                // stride per row.
                bitmapDataScan += bitmapData.Stride;
                omxScan += omxImagePixelData.Stride;
            }
            bitmap.UnlockBits(bitmapData);

            return bitmap;
        }
    }
}
