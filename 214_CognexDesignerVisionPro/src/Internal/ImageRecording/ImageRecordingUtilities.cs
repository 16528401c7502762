/*
 * Copies VisionPro 8-bit grey images into GDI+ 8bpp indexed bitmaps row by row through raw
 * pointers, giving every result the same grayscale palette that the static constructor builds
 * once. The graphics-combining and downscaling methods do no image work themselves: each call
 * looks up the image graphics service in the component registry and passes the work to it, failing
 * when that service is not registered.
 */
using Cognex.Designer.Core;
using Cognex.Designer.VisionPro.Common;
using Cognex.VisionPro;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Imaging;

namespace Cognex.Designer.VisionPro.Internal.ImageRecording
{
    /// <summary>
    /// Provides utility methods for image recording.
    /// </summary>
    public abstract class ImageRecordingUtilities
    {
        /// <summary>
        /// The default downscale percentage value.
        /// </summary>
        public static readonly int DefaultDownscalePercent;

        static ImageRecordingUtilities()
        {
            // The Palette getter hands back a copy, so the entries are filled on this copy and the
            // copy is kept; it only takes effect once it is assigned to a bitmap's Palette.
            var palette = new Bitmap(1, 1, PixelFormat.Format8bppIndexed).Palette;
            for (var i = 0; i < palette.Entries.Length; i++)
            {
                // Entry i gets equal red, green and blue values of i, so index 0 is black and 255
                // is white, and each pixel byte reads as its grey level.
                palette.Entries[i] = Color.FromArgb(i, i, i);
            }
            s_grayscalePalette = palette;
        }

        /// <summary>
        /// Converts a <see cref="CogImage8Grey"/> to a <see cref="Bitmap"/>.
        /// </summary>
        /// <param name="grayCogImage">The gray cog image.</param>
        /// <returns>The converted bitmap</returns>
        /// <exception cref="ArgumentNullException">Thrown if <paramref name="grayCogImage"/> is null.</exception>
        public static unsafe Bitmap ConvertCogImage8GreyToBitmap(CogImage8Grey grayCogImage)
        {
            // Read access over the full image area; the pixel memory is disposed in the finally
            // block even when the copy throws.
            var image8 = grayCogImage.Get8GreyPixelMemory(CogImageDataModeConstants.Read, 0, 0,
                grayCogImage.Width, grayCogImage.Height);

            Bitmap bitmap;
            BitmapData data = null;
            try
            {
                bitmap = new Bitmap(grayCogImage.Width, grayCogImage.Height, PixelFormat.Format8bppIndexed)
                {
                    Palette = s_grayscalePalette
                };

                // Locking in the bitmap's own 8bpp format keeps one byte per pixel, so source
                // bytes can be copied across unchanged.
                data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.WriteOnly,
                    PixelFormat.Format8bppIndexed);

                byte* imagePointer = (byte*)(void*)data.Scan0;

                if (imagePointer == null)
                {
                    string exceptionMessage = UIRString.Get(UIRStringId.ImageConversionException);

                    throw new ArgumentNullException($"{nameof(grayCogImage)} {exceptionMessage}");
                }

                byte* pixels = (byte*)(void*)image8.Scan0;

                if (pixels == null)
                {
                    throw new ArgumentNullException($"{nameof(grayCogImage)} {UIRString.Get(UIRStringId.ImageConversionException)}");
                }

                // Each pointer advances by its own stride because rows can carry padding, and the
                // two strides may differ. For example, at width 10 a GDI+ row is 12 bytes long,
                // yet only the first 10 bytes of each row are written.
                for (var r = 0; r < grayCogImage.Height; imagePointer += data.Stride, pixels += image8.Stride, r++)
                {
                    for (var t = 0; t < grayCogImage.Width; t++)
                    {
                        imagePointer[t] = pixels[t];
                    }
                }

                // Unlocking writes the copied bytes back into the bitmap before it is returned.
                bitmap.UnlockBits(data);
            }
            finally
            {
                image8?.Dispose();
            }

            return bitmap;
        }

        /// <summary>
        /// Gets the combined image graphics bitmap from a cog record.
        /// </summary>
        /// <param name="record">The record.</param>
        /// <returns>The converted bitmap</returns>
        public static Bitmap GetCombinedImageGraphicsBitmap(ICogRecord record)
        {
            return GetImageGraphicsService().GetBitmapWithGraphics(record);
        }

        /// <summary>
        /// Downscales the image.
        /// </summary>
        /// <param name="img">The <see cref="ICogImage"/> to downscale.</param>
        /// <param name="scalePercentage">The scale percentage.</param>
        /// <returns>The downscaled image.</returns>
        public static ICogImage DownscaleImage(ICogImage img, int scalePercentage)
        {
            ImageGraphicsService imageGraphicsService = GetImageGraphicsService();

            return imageGraphicsService.DownscaleImage(img, scalePercentage);
        }

        private static ImageGraphicsService GetImageGraphicsService()
        {
            // The registry is queried on every call, with no caching, and a component that is not
            // an ImageGraphicsService is treated the same as a missing one.
            if (!(Register.GetComponent(WellKnownServices.ImageGraphicsServiceComponentId)
                is ImageGraphicsService imageGraphicsService))
            {
                throw new InvalidOperationException(UIRString.Get(UIRStringId.ImageGraphicsComponentNotFound));
            }

            return imageGraphicsService;
        }

        private static readonly ColorPalette s_grayscalePalette;
    }
}
