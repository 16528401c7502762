using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Cognex.Designer.Remote;

namespace Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.Providers
{
    internal partial class LiveImageProvider : IDisposable
    {
        private readonly string _httpRootUrl;
        private readonly string _cameraId;

        private readonly IRemoteConnection _remoteConnection;

        private bool _liveMode;
        private bool _hasBeenDisposed;
        private double _currentExposure;

        /// <summary>
        /// Captured image changed.
        /// </summary>
        public event Action<ImageSource> ImageChanged;

        /// <summary>
        /// Get or set whether live image updates should occur.
        /// </summary>
        public bool LiveMode
        {
            get
            {
                return _liveMode;
            }
            set
            {
                // Setting the same value does nothing, so the saved exposure is never overwritten
                // by one that live adjustment already changed.
                if (_liveMode != value)
                {
                    _liveMode = value;

                    if (_liveMode)
                    {
                        // Read the exposure before live updates start, so that turning live mode
                        // off restores the value from before any adjustment.
                        _currentExposure = GetExposure();
                        AddControllerListener();
                        // Posting the image request starts the first image without waiting for a
                        // condition change.
                        GetImage();
                    }
                    else
                    {
                        // Stop condition notifications before restoring, so the restored exposure
                        // is set after the listener is removed.
                        RemoveControllerListener();
                        SetExposure(_currentExposure);
                    }
                }
            }
        }

        /// <summary>
        /// Creates an new instance of the <see cref="LiveImageProvider"/> class.
        /// </summary>
        /// <param name="remoteConnection">The remote connection.</param>
        /// <param name="httpRootUrl">The http root uri.</param>
        /// <param name="cameraId">The camera id</param>
        public LiveImageProvider(IRemoteConnection remoteConnection, string httpRootUrl, string cameraId)
        {
            _remoteConnection = remoteConnection;
            _httpRootUrl = httpRootUrl;
            _cameraId = cameraId;
        }


        #region Private Methods

        /// <summary>
        /// Gets the remote URI for changes to the controller condition.
        /// </summary>
        private string ConditionUri
        {
            get
            {
                return _cameraId + "/condition";
            }
        }

        /// <summary>
        /// Gets the remote URI for getting the (single) image.
        /// </summary>
        private string ImageUri
        {
            get
            {
                return _cameraId + "/image";
            }
        }

        /// <summary>
        /// Gets the remote URI for getting and setting the controller exposure.
        /// </summary>
        private string ExposureUri
        {
            get
            {
                return _cameraId + "/exposure";
            }
        }

        /// <summary>
        /// Adds listeners when entering live mode.
        /// </summary>
        private void AddControllerListener()
        {
            // The handler passed here must match the one passed to RemoveListener.
            _remoteConnection.AddListener(ConditionUri, new RemoteConnectionEventHandler(OnConditionChanged));
        }

        /// <summary>
        /// Removes listeners when leaving live mode.
        /// </summary>
        private void RemoveControllerListener()
        {
            _remoteConnection.RemoveListener(ConditionUri, new RemoteConnectionEventHandler(OnConditionChanged));
        }

        /// <summary>
        /// Causes the remote system to post the <see cref="ImageUri"/> url.
        /// </summary>
        private void GetImage()
        {
            _remoteConnection.Post(ImageUri);
        }

        /// <summary>
        /// Read (http GET) the 'url dynamic view' from the controller.
        /// </summary>
        /// <param name="url">The 'url dynamic view'.</param>
        /// <returns>The bitmap.</returns>
        private Bitmap ReadImage(string url)
        {
            try
            {
                using (WebClient webClient = new WebClient())
                {
                    // Any failure while opening or decoding returns null instead of throwing, so
                    // callers must handle a null bitmap.
                    using (Stream imageStream = webClient.OpenRead(url))
                    {
                        Bitmap bitmap;
                        using (Bitmap source = new Bitmap(imageStream))
                        {
                            bitmap = new Bitmap(source);
                        }

                        imageStream.Flush();
                        imageStream.Close();

                        return bitmap;
                    }
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Gets a bitmap image for the controller.
        /// </summary>
        /// <param name="imageBitmap">The image bitmap.</param>
        /// <returns>The <see cref="BitmapImage"/>.</returns>
        private BitmapImage GetBitmapImage(Bitmap imageBitmap)
        {
            MemoryStream memoryStream = new MemoryStream();
            imageBitmap.Save(memoryStream, ImageFormat.Bmp);

            // Save leaves the stream positioned at its end, so it is rewound before the image
            // reads it.
            memoryStream.Seek(0, SeekOrigin.Begin);

            BitmapImage bitmapImage = new BitmapImage();

            bitmapImage.BeginInit();
            bitmapImage.StreamSource = memoryStream;
            bitmapImage.EndInit();
            // Freezing makes the image read-only, so it can be used from threads other than the
            // one that created it.
            bitmapImage.Freeze();

            return bitmapImage;
        }

        /// <summary>
        /// Gets the brightness from brightness calculation.
        /// </summary>
        /// <param name="bitmap">The bitmap to calculate brightness for.</param>
        /// <returns>The brightness.</returns>
        private double GetBrightness(Bitmap bitmap)
        {
            long brightness = 0;

            for (int x = 0; x < bitmap.Width; x++)
            {
                for (int y = 0; y < bitmap.Height; y++)
                {
                    System.Drawing.Color pixel = bitmap.GetPixel(x, y);

                    // Per-pixel brightness is the integer mean of the three channels: (10 + 20 +
                    // 31) / 3 gives 20.
                    brightness += (pixel.R + pixel.G + pixel.B) / 3;
                }
            }

            // The result is an integer average from 0 to 255. A bitmap with zero width or height
            // throws DivideByZeroException here.
            return brightness / (bitmap.Width * bitmap.Height);
        }

        /// <summary>
        /// Adjusts the controller exposure.
        /// </summary>
        /// <param name="bitmap">The bitmap to use for exposure adjustment.</param>
        private void AdjustExposure(Bitmap bitmap)
        {
            double brightness = GetBrightness(bitmap);
            // The fraction is the distance from mid-grey 128, as a share of 128. For example, a
            // brightness of 64 gives 0.5.
            double fraction = Math.Abs(128 - brightness) / 128;
            double exposure = GetExposure();

            // Brightness from 127 to 129 is close enough to medium, and the exposure is left
            // unchanged.
            if (brightness < 127)
            {
                // A dark image raises the exposure by the fraction. For example, a brightness of
                // 64 gives the exposure times 1.5.
                SetExposure(exposure * (1 + fraction));
            }
            else if (brightness > 129)
            {
                // A bright image lowers the exposure by the fraction. For example, a brightness of
                // 192 gives the exposure times 0.5, and 255 gives about 0.008.
                SetExposure(exposure * (1 - fraction));
            }
        }

        /// <summary>
        /// Sets the controller exposure.
        /// </summary>
        /// <param name="exposure">The exposure to set.</param>
        /// <remarks>Uses synchronous wait until operation done.</remarks>
        private void SetExposure(double exposure)
        {
            // Blocks until the camera has accepted the value.
            _remoteConnection.Put(ExposureUri, exposure).Wait();
        }

        /// <summary>
        /// Gets the current controller exposure.
        /// </summary>
        /// <returns>The exposure.</returns>
        private double GetExposure()
        {
            // Blocks on the remote read. The returned value must convert to a double.
            return Convert.ToDouble(_remoteConnection.Get(ExposureUri).Result);
        }

        #endregion


        #region IDisposable Implementation

        /// <summary>
        /// Perform application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Dispose the <see cref="LiveImageProvider"/> object
        /// </summary>
        /// <param name="disposing">Called by an explicit call to Dispose() or the finalizer.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (_hasBeenDisposed)
            {
                return;
            }

            if (disposing)
            {
                // Turning live mode off removes the listener and restores the saved exposure. This
                // only happens on an explicit Dispose.
                LiveMode = false;
            }

            // Marked after cleanup, so repeated calls do nothing.
            _hasBeenDisposed = true;
        }

        #endregion
    }
}
