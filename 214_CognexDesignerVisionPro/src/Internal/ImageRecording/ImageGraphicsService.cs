/*
 * Application service that exposes two operations: rendering a record with its graphics to a
 * Bitmap, and downscaling an image. OnStart creates a generator with a pool of 10 forms and sets
 * isStarted. Until that succeeds, and after OnStop, GetBitmapWithGraphics logs the problem and
 * returns null. DownscaleImage runs ScaleImage through the injected image access locker with a
 * timeout value of 10000.
 */
namespace Cognex.Designer.VisionPro.Internal.ImageRecording
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.VisionPro.Interfaces;
    using Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder;
    using Cognex.Diagnostics.Logging;
    using Cognex.VisionPro;
    using Cognex.VisionPro.ImageProcessing;
    using System;
    using System.Drawing;

    [Layer(ApplicationLayer.Services, 0.0), TypeName("ImageGraphicsService"), UIThreadService]
    public class ImageGraphicsService : ApplicationService
    {
        private static readonly ILogger Log = LogManager.GetLogger<ImageRecorderService>();
        private ImageGraphicsBmpGenerator imageAccessGenerator;
        private IImageAccessLocker _imageAccessLocker;
        private bool isStarted;

        public ImageGraphicsService(IImageAccessLocker imageAccessLocker)
        {
            this._imageAccessLocker = imageAccessLocker;
            this.isStarted = false;
        }

        protected override string GetServiceName()
        {
            return "Image Graphics Service";
        }

        protected override void OnStart()
        {
            try
            {
                // The generator handles its own STA failure internally, so isStarted can be true
                // with an empty pool; rendering requests then throw InvalidOperationException.
                this.imageAccessGenerator = new ImageGraphicsBmpGenerator(10);
                this.isStarted = true;
            }
            catch (Exception exception)
            {
                this.isStarted = false;
                Log.ErrorException(exception.Message, exception);
            }
        }

        protected override void OnStop()
        {
            this.isStarted = false;
            this.imageAccessGenerator.Dispose();
        }

        [Published]
        public Bitmap GetBitmapWithGraphics(ICogRecord recIn)
        {
            if (!this.isStarted)
            {
                Log.Trace("Error: the cogDisplayPool is not initialized");
                return null;
            }
            return this.imageAccessGenerator.GetBitmapWithGraphics(recIn);
        }

        [Published]
        public ICogImage DownscaleImage(ICogImage img, int scalePercentage)
        {
            // The lambda replaces the captured img, so the method returns what the action
            // assigned, or the input image if the action never ran.
            this._imageAccessLocker.LockExecuteRelease(img, () => img = this.ScaleImage(img, scalePercentage), 10000);
            return img;
        }

        private ICogImage ScaleImage(ICogImage imageIn, int scaleToPercent)
        {
            if (imageIn == null)
            {
                throw new ArgumentNullException("scaleImg");
            }
            // Only 1 to 99 percent is accepted; 0, 100 and anything outside that range throw.
            if ((scaleToPercent <= 0) || (scaleToPercent >= 100))
            {
                throw new ArgumentOutOfRangeException("scaleToPercent", "Scale must be between 1 and 99 percent");
            }
            // Integer arithmetic truncates the result: a width of 640 at 75 percent gives 480, and
            // 333 at 75 gives 249.
            int width = imageIn.Width * scaleToPercent / 100;
            int heigth = imageIn.Height * scaleToPercent / 100;
            // Above 50 percent the image is scaled directly to the computed size; at 50 percent or
            // below a Gauss sampler reduces it by a whole-number factor.
            if (scaleToPercent > 50)
            {
                imageIn = imageIn.ScaleImage(width, heigth);
            }
            else
            {
                // The factor is 100 divided by the percentage, with the remainder dropped: 30
                // gives 3 (about one third of the size), 40 gives 2 (half), and 50 gives 2.
                int iterationDownsample = 100 / scaleToPercent;
                CogIPOneImageTool tool = new CogIPOneImageTool();
                tool.InputImage = imageIn;
                // Both axes use the same sampling factor and smoothness, so the aspect ratio is
                // preserved.
                tool.Operators.Add(new CogIPOneImageGaussSampler { SampleX = iterationDownsample, SampleY = iterationDownsample, SmoothnessX = 2, SmoothnessY = 2 });
                tool.Run();
                imageIn = tool.OutputImage;
            }
            return imageIn;
        }
    }
}
