/*
 * Connects to a device over a command client and an FTP client, then polls for a bitmap on a timer
 * and hands it to views on request. The constructor parses the host, port and poll interval,
 * resolves the name, opens both links and starts the timer. Each tick downloads the image file for
 * the current resolution into a pending image. AcceptUpdate then promotes it to the current image,
 * pushes it into the attached views and may raise the resolution used on the next tick. Dispose
 * closes the links, stops the timer and disposes the views.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Net.Ftp;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;
using Cognex.InSight.NativeMode;
using Cognex.InSight.Sensor;

namespace Cognex.Telvaren.InSight {
    /// <summary>
    /// Creates an In-Sight system opened using FTP.
    /// </summary>
    class TelvarenInSightFtpClientSystem: TelvarenVisionSystemBase,
                                     ITelvarenViewService,
                                     ITelvarenToolResultService,
                                     ITelvarenUpdateControl,
                                     ITelvarenSystemSettingsService,
                                     ITelvarenImageConfigureService,
                                     ITelvarenSoftwareTriggerService {
        /// <summary>
        /// The one view name offered to callers; CreateView builds every view from this entry.
        /// </summary>
        readonly static ITelvarenNamedItem[] __availableViews = { new TelvarenNamedItem("ImageOnly", "ImageOnly", "ImageOnly")};
        readonly static string[][] __availableViewPaths = { new[] { "ImageOnly" }};


        /// <summary>
        /// Static, so every instance shares this settings cache; InitializeVisionSystemSettings
        /// loads it lazily and each save replaces it.
        /// </summary>
        static TelvarenVisionSystemSettings __visionSystemSettings = null;
        /// <summary>
        /// Image currently shown in the views; UpdatePending compares it by reference with
        /// _pendingImage.
        /// </summary>
        TelvarenReferenceHandle<TelvarenImage> _currentImage;
        /// <summary>
        /// Most recent image downloaded by the timer that AcceptUpdate has not yet promoted.
        /// </summary>
        TelvarenReferenceHandle<TelvarenImage> _pendingImage;
        IPHostEntry _entry;
        TelvarenFtpClient _ftpClient;
        /// <summary>
        /// Poll period in milliseconds; it stays 125 unless the host carries a positive ',interval'
        /// suffix.
        /// </summary>
        readonly int _pollInterval = 125;
        Timer _updateTimer;
        SolmetorNativeModeClient _nativeMode;
        /// <summary>
        /// Starts at the smallest image; AdjustImageResolution only steps it up, which changes the
        /// file name each tick downloads.
        /// </summary>
        SolmetorImageResolution _imageResolution = SolmetorImageResolution.Quarter;
        /// <summary>
        /// Views handed out by CreateView; View_Disposed removes an entry when its view is
        /// disposed.
        /// </summary>
        readonly List<ITelvarenView> _views = new List<ITelvarenView>();

        public event EventHandler ResultChanged;

        void DisposeViews() {
            if (_views.Count > 0) {
                // The list is copied and cleared first, and the handler detached, because
                // disposing a view can raise Disposed, whose handler removes from _views; changing
                // the list while iterating it would throw.
                ITelvarenView[] views = _views.ToArray();
                _views.Clear();
                foreach (ITelvarenView view in views) {
                    view.Disposed -= View_Disposed;
                    view.Dispose();
                }
            }
        }

        protected override void Dispose(bool disposing) {
            IsDisposing = true;
            if (disposing) {
                if (_nativeMode != null) {
                    _nativeMode.Disconnect();
                    _nativeMode = null;
                }
                // The timer is stopped before the FTP client is released, and updateTimer_Tick
                // also returns early once _ftpClient is null.
                if (_updateTimer != null) {
                    _updateTimer.Enabled = false;
                    _updateTimer.Dispose();
                    _updateTimer = null;
                }
                if (_ftpClient != null) {
                    _ftpClient.Disconnect();
                    // Views are disposed here only when an FTP client still exists.
                    DisposeViews();
                }
                _ftpClient = null;
            }
            base.Dispose(disposing);
        }

        public override ITelvarenNamedItem[] AvailableViews {
            get { return __availableViews; }
        }

        public override ITelvarenView CreateView(string browseName) {
            // Without a connected FTP client no view is created and the caller gets null.
            if (_ftpClient == null || !_ftpClient.Connected) {
                return null;
            }
            TelvarenTrace.TraceInformation("CreateView: " + browseName);
            if (browseName == null) {
                browseName = "DefaultSingleSystem";
            }
            ThrowIfDisposed();
            // Every call builds a new view; subscribing to Disposed lets _views drop it when it is
            // disposed elsewhere.
            ITelvarenView view = new TelvarenInSightFtpClientSystemView(__availableViews[0], this);
            view.Disposed += View_Disposed;
            _views.Add(view);
            return view;
        }

        ITelvarenToolResult ITelvarenToolResultService.Result {
            get {
                // A fresh placeholder result is built on each read, stamped with the current UTC
                // time and a stopped status.
                return
                        new TelvarenTaskResult("Result", "Result", null, 0, DateTime.UtcNow, TelvarenStatusLevel.Stopped,
                            string.Empty, null);
            }
        }

        void View_Disposed(object sender, EventArgs e) {
            _views.Remove((ITelvarenView)sender);
        }

        public TelvarenInSightFtpClientSystem(TelvarenUrl address, string username, string password, ITelvarenSystemInformation info): base(address.Host, address.Host,
                                                                                                 "In-Sight " + address.Host + " w/ user " + username) {
            if (address == null) {
                throw new ArgumentNullException("address");
            }
            SystemInformation = info;
            // The host string may have the form 'name:port,interval'. The interval after the comma
            // is split off first, then the port after the colon. For example 'cam1:2121,250' gives
            // an interval of 250 ms, port 2121 and host 'cam1'. A comma or colon at index 0 is not
            // treated as a separator.
            int port = 21;
            string host = address.Host;
            int comma = host.IndexOf(',');
            if (comma > 0) {
                try {
                    // A non-numeric interval is swallowed and 125 stays; zero or a negative value
                    // also falls back to 125.
                    _pollInterval = Convert.ToInt32(host.Substring(comma + 1));
                    if (_pollInterval <= 0) {
                        _pollInterval = 125;
                    }
                }
                catch (Exception) {
                }
                host = host.Substring(0, comma);
            }
            int colon = host.IndexOf(':');
            if (colon > 0) {
                try {
                    // An unparsable port is ignored and port 21 is kept.
                    port = Convert.ToInt32(host.Substring(colon + 1));
                }
                catch (Exception) {
                }
                host = host.Substring(0, colon);
            }
            try {
                // Resolving the name up front turns DNS failures and malformed names into an
                // invalid-address exception that carries the original URL.
                _entry = Dns.GetHostEntry(host);
            }
            catch (SocketException e) {
                TelvarenInvalidAddressException ex =
                        new TelvarenInvalidAddressException(e, "Failed to connect - " + e.Message, address.ToString());
                throw ex;
            }
            catch (ArgumentException e) {
                TelvarenInvalidAddressException ex =
                        new TelvarenInvalidAddressException(e, "Malformed address - " + e.Message, address.ToString());
                throw ex;
            }
            // The command link is opened before FTP; if this throws, nothing else has been created
            // yet.
            _nativeMode = new SolmetorNativeModeClient();
            _nativeMode.Connect(host, username, password);

            _ftpClient = new TelvarenFtpClient();
            // If the FTP connect fails, the already open command link is closed and the error
            // rethrown, so it does not stay open after a failed construction.
            try {
                _ftpClient.Connect(host, username, password, port);
            }
            catch {
                _nativeMode.Disconnect();
                _nativeMode = null;
                throw;
            }

            // Polling starts only after both links are up. A Windows Forms timer raises Tick on
            // the thread running the message loop, so ticks do not run concurrently with UI code
            // on that thread.
            Timer updateTimer = new Timer();
            updateTimer.Interval = _pollInterval;
            updateTimer.Enabled = true;
            updateTimer.Tick += updateTimer_Tick;
            _updateTimer = updateTimer;
        }

        void updateTimer_Tick(object sender, EventArgs e) {
            try {
                using (MemoryStream imageStream = new MemoryStream()) {
                    if (_ftpClient != null) {
                        // The downloaded file depends on the current resolution, so a resolution
                        // change made in AcceptUpdate takes effect on the next tick.
                        _ftpClient.ReadFileFromSystem(imageStream, GetImageFileName());
                        imageStream.Position = 0;
                        Bitmap bitmap = new Bitmap(imageStream);
                        // Only the pending slot is set; views see this image after AcceptUpdate
                        // promotes it.
                        _pendingImage.Set(new TelvarenImage(bitmap,
                                                       new TelvarenVector2(bitmap.Width, bitmap.Height),
                                                       TelvarenPixelFormat.Format8bppIndexed, false));
                        // The bitmap is disposed right after wrapping, so TelvarenImage must not
                        // keep a reference to it.
                        bitmap.Dispose();
                        if (ResultChanged != null) {
                            ResultChanged(this, EventArgs.Empty);
                        }
                    }
                    else {
                        return;
                    }
                }
                // Raised after the stream is closed and only when an image was read; the early
                // return above skips it once the FTP client is gone.
                if (UpdateReceived != null) {
                    UpdateReceived(this, EventArgs.Empty);
                }
            }
            catch (Exception ex) {
                // Any failure in download, decoding or the handlers is only traced, and polling
                // continues on the next tick.
                TelvarenTrace.WriteLine("Timer: " + ex.Message);
            }
        }

        /// <summary>
        /// Maps the resolution to the file name requested over FTP; Full and any unlisted value
        /// share the full-size name.
        /// </summary>
        string GetImageFileName() {
            switch (_imageResolution) {
                case SolmetorImageResolution.Quarter:
                    return "image4.bmp";
                case SolmetorImageResolution.Half:
                    return "image2.bmp";
                case SolmetorImageResolution.Full:
                default:
                    return "image.bmp";
            }
        }

        TelvarenImageConfiguration _imageConfig = new TelvarenImageConfiguration();
        TelvarenImageConfiguration _nativeImageConfig = new TelvarenImageConfiguration();

        /// <summary>
        /// While the native configuration is empty, it is filled from the received size multiplied
        /// by the integer value of the current resolution, and NativeImageConfigurationChanged is
        /// raised. If the image is narrower than the view's client area, the resolution steps from
        /// Quarter to Half or from Half to Full. Full stays put, so the resolution never steps
        /// down. Finally the image configuration follows the received size.
        /// </summary>
        void AdjustImageResolution(ITelvarenView view, int width, int height) {
            if (_nativeImageConfig.IsEmpty) {
                _nativeImageConfig.Size = new TelvarenVector2(width*(int) _imageResolution,
                                                         height*(int) _imageResolution);
                _nativeImageConfig.ValidBounds = new TelvarenRectangleF(0, 0, _nativeImageConfig.Size.X, _nativeImageConfig.Size.Y);

                if (NativeImageConfigurationChanged != null) {
                    NativeImageConfigurationChanged(this, EventArgs.Empty);
                }
            }
            if (width < view.ClientBounds.SizeX) {
                switch (_imageResolution) {
                    case SolmetorImageResolution.Quarter:
                        _imageResolution = SolmetorImageResolution.Half;
                        break;
                    case SolmetorImageResolution.Half:
                        _imageResolution = SolmetorImageResolution.Full;
                        break;
                }
            }
            TelvarenVector2 currentSize = new TelvarenVector2(width, height);
            if (currentSize != _imageConfig.Size) {
                _imageConfig.Size = currentSize;
                _imageConfig.ValidBounds = new TelvarenRectangleF(0, 0, currentSize.X, currentSize.Y);
            }
        }

        #region ITelvarenUpdateControl Members

        /// <summary>
        /// Reports the poll period; assignments are ignored because the timer interval is fixed at
        /// construction.
        /// </summary>
        public int UpdateInterval {
            get { return _pollInterval; }
            set { }
        }

        public event EventHandler UpdateReceived;

        public event EventHandler Updating;

        public event EventHandler Updated;

        public bool UpdatePending {
            // This is a reference comparison. It is true from the moment a tick stores a new image
            // until AcceptUpdate copies it to the current slot.
            get { return _pendingImage.Get() != _currentImage.Get(); }
        }

        public bool AcceptUpdate() {
            if (UpdatePending) {
                if (Updating != null) {
                    Updating(this, EventArgs.Empty);
                }
                _currentImage.Set(_pendingImage.Get());

                // A disabled view is skipped only when more than one view exists, so a sole view
                // is updated even while disabled.
                foreach (ITelvarenView view in _views) {
                    if (!view.Enabled && _views.Count > 1) {
                        continue;
                    }
                    view.Visible = true;
                    TelvarenImageView imageView = FindImageView(view);
                    if (imageView != null) {
                        imageView.Image = _currentImage.Get();
                        // Feeding the image size back may raise the resolution used by the next
                        // download.
                        AdjustImageResolution(view, (int) imageView.Image.Bounds.SizeX, (int) imageView.Image.Bounds.SizeY);
                        imageView.Visible = true;
                    }
                }

                if (Updated != null) {
                    Updated(this, EventArgs.Empty);
                }
                // True means the views received a new image; false means nothing was pending and
                // no events were raised.
                return true;
            }
            return false;
        }

        /// <summary>
        /// Inside an aggregate, image views placed directly in it and nested aggregates are
        /// searched.
        /// </summary>
        public static TelvarenImageView FindImageView(ITelvarenView view) {
            // The search is depth-first, so the first image view met in child order wins; it
            // returns null when none is found.
            if (view is TelvarenImageView) {
                return view as TelvarenImageView;
            }
            if (view is TelvarenAggregateView) {
                foreach (ITelvarenView subview in (view as TelvarenAggregateView).GetViews()) {
                    if (subview is TelvarenAggregateView || subview is TelvarenImageView) {
                        TelvarenImageView imageView = FindImageView(subview);
                        if (imageView != null) {
                            return imageView;
                        }
                    }
                }
            }
            return null;
        }

        public void RequestUpdate() {
            // will be triggered by an internal timer
        }
        #endregion

        #region ITelvarenSystemSettingsService Members

        /// <summary>
        /// Loads or creates the shared settings, then applies them to this instance.
        /// </summary>
        protected override void InternalLoadSystemSettings() {
            InitializeVisionSystemSettings();
            ApplyCommonSettings(__visionSystemSettings);
        }

        protected override void InternalSaveSystemSettings() {
            InitializeVisionSystemSettings();
            // A new settings object is filled from this instance and replaces the shared cache, so
            // every instance sees it on its next load. It is also saved when a storage service
            // exists.
            TelvarenVisionSystemSettings vsettings = new TelvarenVisionSystemSettings();
            CollectCommonSettings(vsettings);
            __visionSystemSettings = vsettings;
            ITelvarenSettingsStorageService storageService = TelvarenPlatformServices.GetService<ITelvarenSettingsStorageService>();
            if (storageService != null) {
                storageService.SaveSettings(vsettings);
            }
        }

        void InitializeVisionSystemSettings() {
            // Fills the static cache once. A missing storage service, a failed or mistyped read,
            // or a null result all end in default settings, so later callers always find a
            // non-null object.
            if (__visionSystemSettings == null) {
                ITelvarenSettingsStorageService storageService = TelvarenPlatformServices.GetService<ITelvarenSettingsStorageService>();
                if (storageService != null) {
                    try {
                        __visionSystemSettings = (TelvarenVisionSystemSettings)storageService.GetSettings(typeof(TelvarenVisionSystemSettings));
                    }
                    catch {
                        __visionSystemSettings = null;
                    }
                }
                if (__visionSystemSettings == null) {
                    __visionSystemSettings = new TelvarenVisionSystemSettings();
                }
            }
        }

        #endregion

        /// <summary>
        /// AdjustImageResolution fills this in; the image configuration below follows the last
        /// received size, and its setter, like SendImagesEnabled's, ignores the value.
        /// </summary>
        TelvarenImageConfiguration ITelvarenImageConfigureService.NativeImageConfiguration {
            get { return _nativeImageConfig; }
        }

        public event EventHandler NativeImageConfigurationChanged;

        TelvarenImageConfiguration ITelvarenImageConfigureService.ImageConfiguration {
            get { return _imageConfig; }
            set { /* not used */ }
        }

        bool ITelvarenImageConfigureService.SendImagesEnabled {
            get { return true; }
            set { /* not used */ }
        }

        void ITelvarenSoftwareTriggerService.Trigger() {
            // Triggering while not connected throws InvalidOperationException; a failure while
            // sending the command is logged and not rethrown.
            if (((ITelvarenSoftwareTriggerService) this).TriggerEnabled) {
                try {
                    _nativeMode.SendCommandNoWait("SE8");
                }
                catch (Exception ex) {
                    TelvarenApplication.LogCriticalException("ITelvarenSoftwareTriggerService.Trigger", ex);
                }
            }
            else {
                throw new InvalidOperationException();
            }
        }

        bool ITelvarenSoftwareTriggerService.TriggerEnabled {
            get {
                // True only while a command client exists and reports itself connected.
                if ((_nativeMode == null) || (!_nativeMode.Connected)) {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Backing field for the explicitly implemented TriggerEnabledChanged event.
        /// </summary>
        event EventHandler _triggerEnabledChanged;

        event EventHandler ITelvarenSoftwareTriggerService.TriggerEnabledChanged {
            add { _triggerEnabledChanged += value; }
            remove { _triggerEnabledChanged -= value; }
        }
    }
}
