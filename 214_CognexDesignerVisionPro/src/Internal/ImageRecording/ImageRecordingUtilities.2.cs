using Cognex.VisionPro;
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Cognex.Designer.VisionPro.Internal.ImageRecording
{
    /// <summary>
    /// Common utility class which is leveraged by image recording data sinks and providers.  Handles downscaling
    /// the incoming data to conserve large amounts of memory if the downscale parameter is provided and rasterization and
    /// graphics storage of the data.
    /// </summary>
    public abstract class ImageRecordingUtilities
    {
        /// <summary>
        /// Simple grayscale palette for any grayscale images that are stored.
        /// </summary>
        private static readonly ColorPalette GrayPalette;

        /// <summary>
        /// Runs once per process, so every bitmap made by ConvertCogImage8GreyToBitmap shares one
        /// palette built here.
        /// </summary>
        static ImageRecordingUtilities()
        {
            // An 8bpp indexed bitmap is the only way to obtain a ColorPalette; the 1x1 bitmap is
            // disposed once its palette is taken.
            using (var bitmap = new System.Drawing.Bitmap(1, 1, PixelFormat.Format8bppIndexed))
            {
                GrayPalette = bitmap.Palette;
            }
            // Entry i maps to gray level i, for example index 128 becomes RGB (128, 128, 128), so
            // pixel bytes copy across unchanged.
            for (int i = 0; i < GrayPalette.Entries.Length; i++)
            {
                GrayPalette.Entries[i] = Color.FromArgb(i, i, i);
            }
        }

        /// <summary>
        /// Performs an optimized bitwise copy of the grayscale image to a managed bitmap.
        /// </summary>
        /// <param name="grayCogImage">Grayscale image to be converted to a <see cref="System.Drawing.Bitmap"/></param>
        /// <returns>The converted <see cref="System.Drawing.Bitmap"/></returns>
        public static unsafe System.Drawing.Bitmap ConvertCogImage8GreyToBitmap(CogImage8Grey grayCogImage)
        {
            // The read-only pixel memory is released when the using block ends, so the source
            // pointer is only valid inside it.
            using (ICogImage8PixelMemory pixelMemory = grayCogImage.Get8GreyPixelMemory(CogImageDataModeConstants.Read,
                0, 0, grayCogImage.Width, grayCogImage.Height))
            {
                var managedBitmap = new System.Drawing.Bitmap(grayCogImage.Width, grayCogImage.Height,
                    System.Drawing.Imaging.PixelFormat.Format8bppIndexed);

                // Set grays color table
                managedBitmap.Palette = GrayPalette;
                BitmapData bitmapData = managedBitmap.LockBits(
                    new Rectangle(0, 0, managedBitmap.Width, managedBitmap.Height),
                    ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
                byte* destinationPtr = (byte*)bitmapData.Scan0;

                byte* imagePtr = (byte*)pixelMemory.Scan0;

                // Both buffers are checked before any write so a missing scan line throws instead
                // of dereferencing null.
                if (destinationPtr == null || imagePtr == null)
                {
                    string pointerName = destinationPtr == null ? "destinationPtr" : "imagePtr";
                    throw new ArgumentNullException("Null pointer: " + pointerName);
                }
                // Rows are copied one at a time because source and bitmap strides can differ; only
                // Width bytes per row are copied, leaving padding untouched.
                for (int i = 0; i < grayCogImage.Height; i++)
                {
                    for (int j = 0; j < grayCogImage.Width; j++)
                    {
                        destinationPtr[j] = imagePtr[j];
                    }
                    // Each pointer advances by its own stride, for example 640 pixels may sit in
                    // rows of 640 source bytes and 640 or more bitmap bytes.
                    imagePtr += pixelMemory.Stride;
                    destinationPtr += bitmapData.Stride;
                }

                // UnlockBits is not reached if the copy throws, so the bitmap stays locked in that
                // case.
                managedBitmap.UnlockBits(bitmapData);

                return managedBitmap;
            }
        }

        /// <summary>
        /// Helper function to handle getting the <see cref="System.Drawing.Bitmap"/> of an
        /// opaque<see cref="ICogRecord"/> object with the graphics rendered in it.
        /// </summary>
        /// <param name="record">The <see cref="ICogRecord"/> to be rasterized and rendered.</param>
        /// <returns>A <see cref="System.Drawing.Bitmap"/> which is the rendering of the <see cref="ICogRecord"/></returns>
        public static System.Drawing.Bitmap GetCombinedImageGraphicsBitmap(ICogRecord record)
        {
            return GetImageGraphicsService().GetBitmapWithGraphics(record);
        }

        /// <summary>
        /// Performs a downscale of the incoming image to save memory in cases when high resolution image recordings are
        /// not strictly required, such as <see cref="RecordingSinkType.Display"/>
        /// </summary>
        /// <param name="img">The image to be downscaled</param>
        /// <param name="scalePercentage">An integer for the requested percent to downscale e.g. 50 will reduce the size of the image record by 50%.</param>
        /// <returns>The <see cref="ICogImage"/> downscaled by the provided percentage.</returns>
        public static ICogImage DownscaleImage(ICogImage img, int scalePercentage)
        {
            return GetImageGraphicsService().DownscaleImage(img, scalePercentage);
        }

        public static readonly int DefaultDownscalePercent = 100;

        /// <summary>
        /// The service is looked up on every call, so it must already be registered under this key
        /// before recording starts.
        /// </summary>
        private static ImageGraphicsService GetImageGraphicsService()
        {
            var register = Core.Internal.Host.Register;
            if (register.GetComponent("com.cognex.vpro.designerbackend.imagegraphicsservice") is ImageGraphicsService imgGraphicsService)
            {
                return imgGraphicsService;
            }
            else
            {
                throw new InvalidOperationException("Unable to get an ImageGraphicsService instance from the register!");
            }
        }
    }
}
