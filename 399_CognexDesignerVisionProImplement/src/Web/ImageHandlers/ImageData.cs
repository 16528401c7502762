/*
 * Renders a held VisionPro image as BMP bytes into a caller's stream. WriteAsync checks the pixel
 * format, clips any crop rectangle to the image bounds, then runs ProcessImage on a task-pool
 * task. ProcessImage does all its work inside the access locker's LockExecuteRelease call for the
 * same image: it crops first, then scales, then converts to a Bitmap. Failures are logged and
 * rethrown, wrapped with a fixed message.
 */
using System;
using System.Runtime.CompilerServices;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Cognex.Designer.VisionPro.Implementation.Web.Server;
using Cognex.Designer.VisionPro.Interfaces;
using Cognex.Designer.VisionPro.Internal.ImageRecording;
using Cognex.Diagnostics.Logging;
using Cognex.VisionPro;
using Cognex.VisionPro.ImageProcessing;

namespace Cognex.Designer.VisionPro.Implementation.Web.ImageHandlers
{
    /// <summary>
    /// Image data class.
    /// </summary>
    internal class ImageData
    {
        private static readonly ILogger log = LogManager.GetLogger(Cognex.Designer.VisionPro.Implementation.Strings.LogImageData);
        private readonly IImageAccessLocker imageAccessLocker;
        private readonly ICogImage cogImage;

        public ImageData(ICogImage cogImage, IImageAccessLocker accessLocker)
        {
            this.imageAccessLocker = accessLocker;
            this.cogImage = cogImage;
        }

        /// <summary>
        /// Cropping runs before scaling, so the expected width and height size the cropped area
        /// rather than the full image; timeout is passed straight to LockExecuteRelease.
        /// </summary>
        internal void ProcessImage(Stream stream, int expectedWidth, int expectedHeight, Int32Rect cropSize, int timeout = 10000)
        {
            try
            {
                this.imageAccessLocker.LockExecuteRelease(this.cogImage, () =>
                {
                    Bitmap bitmap;
                    var sourceImage = this.cogImage;
                    if (!cropSize.IsEmpty)
                    {
                        var copyRegion = new CogCopyRegion();
                        var rectangle = new CogRectangle {X = cropSize.X, Y = cropSize.Y, Width = cropSize.Width, Height = cropSize.Height, SelectedSpaceName = "@pixel"};
                        ICogRegion region = rectangle;
                        bool firstFlag, secondFlag;
                        sourceImage = copyRegion.Execute(this.cogImage, region, null, out firstFlag, out secondFlag, out region);
                    }

                    var cogImage = sourceImage;
                    // Scaling happens only when both expected dimensions are nonzero; a zero in
                    // either keeps the native size.
                    if (expectedHeight != 0 && expectedWidth != 0)
                    {
                        cogImage = sourceImage.ScaleImage(expectedWidth, expectedHeight);
                    }

                    // Greyscale images use the shared recording converter; every other image type
                    // falls back to ToBitmap.
                    if (cogImage is CogImage8Grey cogImage8GreyImage)
                        bitmap = ImageRecordingUtilities.ConvertCogImage8GreyToBitmap(cogImage8GreyImage);
                    else
                        bitmap = cogImage.ToBitmap();
                    
                    // The using disposes the bitmap after saving; the stream itself is left open
                    // for the caller.
                    using (bitmap)
                        bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Bmp);
                }, timeout);
            }
            catch (Exception exception)
            {
                log.WarnException(Cognex.Designer.VisionPro.Implementation.Strings.ErrorImgProcessException + exception.Message, exception);
                throw new Exception(Cognex.Designer.VisionPro.Implementation.Strings.ErrorImgProcessException,exception);
            }
        }

        internal async Task WriteAsync(Stream stream, CancellationToken token, int expectedWidth, int expectedHeight, Int32Rect cropSize)
        {
            // Only greyscale and planar colour images pass; anything else becomes an HTTP 400
            // before any work starts.
            if (!(this.cogImage is CogImage8Grey) && !(this.cogImage is CogImage24PlanarColor))
                throw new HtmlException(400, "Expected Image format : CogImage8Grey, Actual : " + this.cogImage.GetType().Name);

            if (!cropSize.IsEmpty)
                cropSize = this.ClipToImage(cropSize);

            // The token can only stop the task from starting; ProcessImage itself never sees it.
            await Task.Factory.StartNew(() => this.ProcessImage(stream, expectedWidth, expectedHeight, cropSize), token);
        }

        private Int32Rect ClipToImage(Int32Rect crop)
        {
            // Bounds are computed in long so X plus Width cannot overflow int. For example, a
            // 640x480 image with crop (-10, 20, 100, 1000) gives left 0, top 20, right 90 and
            // bottom 480, which returns (0, 20, 90, 460).
            long left = Math.Max(crop.X, 0);
            long top = Math.Max(crop.Y, 0);
            long right = Math.Min((long)crop.X + crop.Width, this.cogImage.Width);
            long bottom = Math.Min((long)crop.Y + crop.Height, this.cogImage.Height);
            // A crop with no overlap, such as one whose X is at or past the image width, has no
            // area left and is rejected with 400.
            if (right <= left || bottom <= top)
                throw new HtmlException(400, "Crop region lies outside the image");
            return new Int32Rect((int)left, (int)top, (int)(right - left), (int)(bottom - top));
        }
    }
}
