/*
 * Presents an In-Sight camera reached over FTP as a vision system. The constructor parses the host
 * string, resolves it, opens a native-mode connection (used by the software trigger) and an FTP
 * connection, then starts a WinForms timer. Each tick downloads a bitmap whose file name depends
 * on the current resolution, stores it as the pending image and raises ResultChanged and
 * UpdateReceived. AcceptUpdate then promotes the pending image to current, pushes it into the
 * tracked views and may raise the resolution used by the next download. Settings are cached in a
 * static field shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Diagnostics;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Common;
using System.Windows.Forms;
using Cognex.InSight.Sensor;
using Cognex.InSight.NativeMode;
using Cognex.Telvaren.Net.Ftp;

namespace Cognex.Telvaren.InSight
{
    [CoverageExclude]
    class TelvarenInSightFtpClientSystem : TelvarenVisionSystemBase, ITelvarenViewService, ITelvarenToolResultService, ITelvarenUpdateControl, ITelvarenSystemSettingsService, ITelvarenImageConfigureService, ITelvarenSoftwareTriggerService
    {
        /// <summary>
        /// Only one view item exists, and CreateView always builds its view from this entry.
        /// </summary>
        private static readonly ITelvarenNamedItem[] __availableViews = new ITelvarenNamedItem[] {
			new TelvarenNamedItem("ImageOnly", "ImageOnly", "ImageOnly")
		};

        private static string[][] __availableViewPaths = new string[][] {
			new string[] { "ImageOnly" }
		};

        /// <summary>
        /// Poll period in milliseconds for the update timer; the constructor may replace it from
        /// the host string.
        /// </summary>
        private readonly int _pollInterval = 125;
        private TelvarenReferenceHandle<TelvarenImage> _currentImage;
        /// <summary>
        /// The timer tick writes the pending image and AcceptUpdate copies it into the current one;
        /// UpdatePending compares the two.
        /// </summary>
        private TelvarenReferenceHandle<TelvarenImage> _pendingImage;
        private IPHostEntry _entry;
        private TelvarenFtpClient _ftpClient;
        private System.Windows.Forms.Timer _updateTimer;
        private SolmetorNativeModeClient _nativeMode;
        /// <summary>
        /// Chooses the file the tick downloads, and its integer value is the scale factor that
        /// AdjustImageResolution applies to the native size.
        /// </summary>
        private SolmetorImageResolution _imageResolution = SolmetorImageResolution.Quarter;
        private TelvarenImageConfiguration _imageConfig;
        /// <summary>
        /// Filled only once, on the first accepted image while it is still empty.
        /// </summary>
        private TelvarenImageConfiguration _nativeImageConfig;
        /// <summary>
        /// Static, so one settings object is shared by all instances for the life of the process.
        /// </summary>
        private static TelvarenVisionSystemSettings __visionSystemSettings = null;
        private readonly List<ITelvarenView> _views = new List<ITelvarenView>();

        /// <summary>
        /// Handlers are removed and the list is cleared before disposing, so View_Disposed cannot
        /// change the list while it is being walked.
        /// </summary>
        private void DisposeViews()
        {
            if (_views.Count > 0)
            {
                ITelvarenView[] temp = _views.ToArray();
                _views.Clear();
                foreach (var view in temp)
                {
                    view.Disposed -= View_Disposed;
                    view.Dispose();
                }
            }
        }
        /// <summary>
        /// Drops a view that was disposed elsewhere so AcceptUpdate stops updating it.
        /// </summary>
        void View_Disposed(object sender, EventArgs e)
        {
            _views.Remove((ITelvarenView)sender);
        }

        /// <summary>
        /// The host part may carry a port and a poll interval, as host:port,interval; for example
        /// "cam:2121,250" gives interval 250, then port 2121, then host "cam".
        /// </summary>
        public TelvarenInSightFtpClientSystem(TelvarenUrl address, string username, string password, ITelvarenSystemInformation info)
            : base(address.Host, address.Host, "In-Sight " + address.Host + " w/ user " + username)
        {
            if (address == null)
            {
                throw new ArgumentNullException("address");
            }

            this.SystemInformation = info;

            int port = 21;
            string host = address.Host;

            //Get the update time interval
            int c = host.IndexOf(',');
            // The comma is split off first; a comma at position 0 is not treated as a separator.
            if (c > 0)
            {
                try
                {
                    // A non-numeric value throws, is logged and leaves the default 125; zero or a
                    // negative number is reset to 125.
                    _pollInterval = Convert.ToInt32(host.Substring(c + 1));
                    if (_pollInterval <= 0)
                    {
                        _pollInterval = 125;
                    }
                }
                catch (Exception e)
                {
                    Debug.WriteLine(e.Message);
                }
                // The interval text is cut off even when it failed to parse.
                host = host.Substring(0, c);
            }

            int colon = host.IndexOf(':');
            if (colon > 0)
            {
                try
                {
                    // A bad port is logged and the port stays 21.
                    port = Convert.ToInt32(host.Substring(colon + 1));
                }
                catch (Exception e)
                {
                    Debug.WriteLine(e.Message);
                }
                host = host.Substring(0, colon);
            }

            try
            {
                // Resolution failures become TelvarenInvalidAddressException, with separate
                // messages for socket errors and malformed names; the connections below use the
                // host string itself.
                _entry = Dns.GetHostEntry(host);
            }
            catch (System.Net.Sockets.SocketException se)
            {
                throw new TelvarenInvalidAddressException(se, "Failed to connect - " + se.Message, address.ToString());
            }
            catch (System.ArgumentException ae)
            {
                throw new TelvarenInvalidAddressException(ae, "Malformed address - " + ae.Message, address.ToString());
            }
            //Test connection to the endpoint.
            _nativeMode = new SolmetorNativeModeClient();
            // Connected first; if this throws, nothing else has been opened yet.
            _nativeMode.Connect(host, username, password);

            _ftpClient = new TelvarenFtpClient();

            try
            {
                _ftpClient.Connect(host, username, password, port);
            }
            catch
            {
                // If the FTP connection fails, the open native-mode connection is closed before
                // the exception is rethrown.
                _nativeMode.Disconnect();
                _nativeMode = null;
                throw;
            }

            //Now start up the update timer
            _updateTimer = new Timer { Interval = _pollInterval, Enabled = true };
            _updateTimer.Tick += updateTimer_Tick;
        }

        /// <summary>
        /// Any error while downloading or decoding is traced and swallowed, so a failed poll skips
        /// that cycle and polling continues.
        /// </summary>
        void updateTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    if (_ftpClient != null)
                    {
                        // The file name follows the current resolution, which AcceptUpdate may
                        // have raised since the last tick.
                        _ftpClient.ReadFileFromSystem(stream, GetImageFileName());
                        stream.Position = 0L;
                        System.Drawing.Bitmap temp = new System.Drawing.Bitmap(stream);

                        _pendingImage.Set(new TelvarenImage(temp, new TelvarenVector2(temp.Width, temp.Height), TelvarenPixelFormat.Format8bpp, false));

                        // The bitmap is disposed right after the image is built from it, so
                        // TelvarenImage must not keep a reference to it.
                        temp.Dispose();

                        // ResultChanged fires for every image read, before UpdateReceived.
                        if (ResultChanged != null)
                        {
                            ResultChanged(this, EventArgs.Empty);
                        }
                    }
                    else
                    {
                        // With no FTP client, UpdateReceived is not raised either.
                        return;
                    }
                }
                // Notify UpdateReceived.
                if (UpdateReceived != null)
                {
                    UpdateReceived(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                TelvarenTrace.WriteLine("Timer: " + ex.Message);
            }
        }

        #region ITelvarenToolResultService Members

        public event EventHandler ResultChanged;

        #endregion

        /// <summary>
        /// The timer is stopped and disposed before the FTP client is disconnected and cleared, so
        /// no later tick can use it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.IsDisposing = true;

            if (disposing)
            {
                if (_nativeMode != null)
                {
                    _nativeMode.Disconnect();
                    _nativeMode = null;
                }

                if (_updateTimer != null)
                {
                    _updateTimer.Enabled = false;
                    _updateTimer.Dispose();
                    _updateTimer = null;
                }

                if (_ftpClient != null)
                {
                    _ftpClient.Disconnect();
                    // Views are disposed only while an FTP client is still present.
                    DisposeViews();
                }
                _ftpClient = null;

            }
            base.Dispose(disposing);
        }

        public override ITelvarenNamedItem[] AvailableViews
        {
            get { return __availableViews; }
        }

        /// <summary>
        /// Returns null instead of throwing when there is no connected FTP client; otherwise each
        /// call builds a new view over the single ImageOnly item and tracks it.
        /// </summary>
        public override ITelvarenView CreateView(string browseName)
        {
            if (_ftpClient == null || (_ftpClient != null && !_ftpClient.Connected))
            {
                return null;
            }

            TelvarenTrace.TraceInformation("CreateView: " + browseName);
            if (browseName == null)
            {
                browseName = "DefaultSingleSystem";
            }

            // Make sure we aren't disposed yet
            this.ThrowIfDisposed();

            ITelvarenView result = new TelvarenInSightFtpClientSystemView(__availableViews[0], this);
            // Subscribed so the tracking list drops the view if it is disposed by its owner.
            result.Disposed += View_Disposed;
            _views.Add(result);

            return result;
        }
        #region ITelvarenToolResultService Members

        ITelvarenToolResult ITelvarenToolResultService.Result
        {
            // A new fixed Ok result stamped with the current UTC time; it carries no image data.
            get { return new TelvarenTaskResult("Result", "Result", null, 0L, DateTime.UtcNow, TelvarenStatusLevel.Ok, "", null); }
        }

        #endregion

        public int UpdateInterval
        {
            // Reports the interval fixed at construction; assigned values are ignored.
            get { return _pollInterval; }
            set { } // do nothing.
        }

        public event EventHandler UpdateReceived;

        public event EventHandler Updating;
        public event EventHandler Updated;

        public bool UpdatePending
        {
            get
            {
                // True after a tick stored an image that has not yet been accepted.
                return _pendingImage.Get() != _currentImage.Get();
            }
        }


        /// <summary>
        /// Returns false and raises no events when nothing is pending; otherwise raises Updating,
        /// promotes the image, updates views, raises Updated and returns true.
        /// </summary>
        public bool AcceptUpdate()
        {
            if (UpdatePending)
            {
                if (Updating != null)
                {
                    Updating(this, EventArgs.Empty);
                }

                _currentImage.Set(_pendingImage.Get());

                foreach (var view in _views)
                {
                    // A disabled view still receives the image when it is the only view; every
                    // view that qualifies is made visible.
                    if (view.Enabled || _views.Count == 1)
                    {
                        view.Visible = true;
                        TelvarenImageView iv = FindImageView(view);
                        if (iv != null)
                        {
                            iv.Image = _currentImage.Get();
                            // The downloaded image size drives the resolution choice and the image
                            // configuration for the next download.
                            AdjustImageResolution(view, (int)iv.Image.Bounds.SizeX, (int)iv.Image.Bounds.SizeY);
                            iv.Visible = true;
                        }
                    }
                }
                if (Updated != null)
                {
                    Updated(this, EventArgs.Empty);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Depth-first search that returns the first image view, looking through nested aggregate
        /// views and skipping other children; returns null when none is found.
        /// </summary>
        public static TelvarenImageView FindImageView(ITelvarenView view)
        {
            if (view is TelvarenImageView)
            {
                return view as TelvarenImageView;
            }
            if (view is TelvarenAggregateView)
            {
                foreach (var v in (view as TelvarenAggregateView).GetViews())
                {
                    if (v is TelvarenAggregateView || v is TelvarenImageView)
                    {
                        var iv = FindImageView(v);
                        if (iv != null)
                        {
                            return iv;
                        }
                    }
                }
            }
            return null;
        }
        public void RequestUpdate()
        {
        }

        private void AdjustImageResolution(ITelvarenView view, int width, int height)
        {
            // On the first call the native size is the downloaded size multiplied by the integer
            // value of the resolution in force at that moment, and the change event fires just
            // this once.
            if (_nativeImageConfig.IsEmpty)
            {
                _nativeImageConfig.Size = new TelvarenVector2(width * (int)_imageResolution, height * (int)_imageResolution);
                _nativeImageConfig.ValidBounds = new TelvarenRectangleF(0, 0, _nativeImageConfig.Size.X, _nativeImageConfig.Size.Y);
                if (this.NativeImageConfigurationChanged != null)
                {
                    this.NativeImageConfigurationChanged(this, EventArgs.Empty);
                }
            }

            // When the image is narrower than the view's client area, the resolution steps up one
            // level (Eighth to Quarter, Half, Full); Full stays as it is, and the resolution never
            // steps down.
            if (width < view.ClientBounds.SizeX)
            {
                switch (_imageResolution)
                {
                    case SolmetorImageResolution.Quarter:
                        _imageResolution = SolmetorImageResolution.Half;
                        break;
                    case SolmetorImageResolution.Half:
                        _imageResolution = SolmetorImageResolution.Full;
                        break;
                    case SolmetorImageResolution.Eighth:
                        _imageResolution = SolmetorImageResolution.Quarter;
                        break;
                }
            }

            TelvarenVector2 imageSize = new TelvarenVector2(width, height);
            // The image configuration changes only when the downloaded size differs from the
            // stored one.
            if (imageSize != _imageConfig.Size)
            {
                _imageConfig.Size = imageSize;
                _imageConfig.ValidBounds = new TelvarenRectangleF(0, 0, imageSize.X, imageSize.Y);
            }
        }

        private string GetImageFileName()
        {
            string result;
            // Quarter maps to image4.bmp and Half to image2.bmp; Full, Eighth and any other value
            // fall through to image.bmp.
            switch (this._imageResolution)
            {
                case SolmetorImageResolution.Quarter:
                    {
                        result = "image4.bmp";
                        break;
                    }
                case SolmetorImageResolution.Half:
                    {
                        result = "image2.bmp";
                        break;
                    }
                default:
                    {
                        result = "image.bmp";
                        break;
                    }
            }
            return result;
        }

        #region ITelvarenSystemSettingsService.  Implemented in order to make the ZoomPan and FlipRotate settings persist between sessions.
        #region ITelvarenSystemSettingsService Members

        /// <summary>
        /// Makes sure the shared settings exist, then applies them to this system.
        /// </summary>
        protected override void InternalLoadSystemSettings()
        {
            InitializeVisionSystemSettings();
            ApplyCommonSettings(__visionSystemSettings);
        }

        /// <summary>
        /// The gathered settings replace the static cache even when no storage service is
        /// registered, in which case they last only for the process.
        /// </summary>
        protected override void InternalSaveSystemSettings()
        {
            InitializeVisionSystemSettings();
            TelvarenVisionSystemSettings settings = new TelvarenVisionSystemSettings();
            // Gather up the settings we've got
            this.CollectCommonSettings(settings);

            // save them as the official settings to save to disk
            __visionSystemSettings = settings;

            // ask our service container to save them for us
            var saver = TelvarenPlatformServices.GetService<ITelvarenSettingsStorageService>();
            if (saver != null)
            {
                saver.SaveSettings(settings);
            }
        }
        #endregion

        /// <summary>
        /// Loads settings at most once per process; later calls reuse the cache. A storage error, a
        /// wrong returned type or a null result falls back to a new default settings object.
        /// </summary>
        private void InitializeVisionSystemSettings()
        {
            if (__visionSystemSettings != null)
            {
                // So long as we have our settings structure
                // we can set things right
                return;
            }

            var settings = TelvarenPlatformServices.GetService<ITelvarenSettingsStorageService>();
            if (settings != null)
            {
                try
                {
                    // Ask for settings from the container...
                    __visionSystemSettings = (TelvarenVisionSystemSettings)settings.GetSettings(typeof(TelvarenVisionSystemSettings));
                }
                catch
                {
                    // Swallow.
                    __visionSystemSettings = null;
                }
            }

            // Things may have turned out wrong
            if (__visionSystemSettings == null)
            {
                // So build a new object here to store local information
                __visionSystemSettings = new TelvarenVisionSystemSettings();
            }
        }
        #endregion

        #region ITelvarenImageConfigureService

        TelvarenImageConfiguration ITelvarenImageConfigureService.NativeImageConfiguration
        {
            // Remains empty until the first image has been accepted.
            get { return _nativeImageConfig; }
        }

        public event EventHandler NativeImageConfigurationChanged;

        TelvarenImageConfiguration ITelvarenImageConfigureService.ImageConfiguration
        {
            // Tracks the size of the downloaded images; assigned values are ignored.
            get { return _imageConfig; }
            set { }// do nothing.
        }
        bool ITelvarenImageConfigureService.SendImagesEnabled
        {
            get { return true; }
            set { } // do nothing...
        }

        #endregion
        #region ITelvarenSoftwareTriggerService
        /// <summary>
        /// Sends the trigger command over the native-mode connection without waiting for a reply;
        /// send errors are logged as critical rather than thrown, but calling it while not
        /// connected throws InvalidOperationException.
        /// </summary>
        void ITelvarenSoftwareTriggerService.Trigger()
        {
            if (((ITelvarenSoftwareTriggerService)this).TriggerEnabled)
            {
                try
                {
                    _nativeMode.SendCommandNoWait("SE8");
                }
                catch (Exception ex)
                {
                    TelvarenApplication.LogCriticalException("ITelvarenSoftwareTriggerService.Trigger", ex);
                }
            }
            else
            {
                throw new InvalidOperationException();
            }
        }

        bool ITelvarenSoftwareTriggerService.TriggerEnabled
        {
            get
            {
                // True only while a native-mode connection exists and reports itself connected.
                return (_nativeMode != null && _nativeMode.Connected) ? true : false;
            }
        }

        private event EventHandler _triggerEnabledChanged;
        event EventHandler ITelvarenSoftwareTriggerService.TriggerEnabledChanged
        {
            add
            {
                _triggerEnabledChanged += value;
            }
            remove
            {
                _triggerEnabledChanged -= value;
            }
        }

        #endregion


    }//end TelvarenInSightFtpClientSystem
}
