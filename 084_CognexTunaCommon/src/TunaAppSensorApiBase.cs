/*
 * Provides a shared base for 3D sensor APIs. Callers start a continuous grab, a single mesh grab
 * or a cancellation, and subclasses do the actual work through two abstract methods. A continuous
 * grab runs on a pool thread that awaits StartGrabContinuousInternal repeatedly until the
 * continuous flag is cleared or its token is cancelled. All grab paths share the single
 * _cancellationTokenSource field: each new grab replaces it, and CancelGrab cancels it. State is
 * exposed as read-only boolean views over settings and busy notifiers, and two nested classes hold
 * mesh data as plain properties.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;
using Cognex.Tako;

namespace Cognex.Tuna.Common
{
    /// <summary>
    /// Base class for sensor API implementations in Tuna applications, for both
    /// the hardware sensor and the Tuna reconstruction engine.
    /// This includes all aspects of requesting and acquiring the various flavors
    /// of 3D image data.
    /// </summary>
    public abstract class TunaAppSensorApiBase : ISensorApiBase
    {
        #region Private fields

        /// <summary>
        /// NearZ is positive and FarZ negative, so the near limit lies above the far one and they
        /// span 285 units.
        /// </summary>
        protected const float NearZ = 150.0f;
        protected const float FarZ = -135.0f;
        /// <summary>
        /// Both Z settings are built from the same two limits; the far one is given FarZ first and
        /// the near one NearZ first.
        /// </summary>
        private readonly FakeDoubleSetting _zRoiFar = new FakeDoubleSetting(
            FarZ, FarZ, NearZ);
        private readonly FakeDoubleSetting _zRoiNear = new FakeDoubleSetting(
            NearZ, FarZ, NearZ
        );
        protected const string SERIAL_NUMBER = "1234567890";
        protected CancellationTokenSource _cancellationTokenSource;

        #endregion Private fields

        public TunaAppSensorApiBase()
        {
            // GrabMode is already set here because property initializers run before the
            // constructor body.
            GrabMode.EnumValue = EmbeddedGrabMode.PointCloud;
            // The source is created with a zero delay, so it is cancelled at once. CancelGrab can
            // therefore run before any grab without meeting a null field.
            _cancellationTokenSource = new CancellationTokenSource(0);
            _runModeEnabled = new FakeBoolSetting(false);
            _acquisitionOnGoing = new FakeBoolSetting();
            _acquisitionContinuous = new FakeBoolSetting();
            _downloadingBusy = new UIBusyNotifier();
            _callBusy = new UIBusyNotifier();
        }

        #region INotifyDataSource

        private IGreyImageSource _dataSource;

        public IGreyImageSource DataSource { get { return _dataSource; } set { _dataSource = value; } }

        protected ISetting<bool> _runModeEnabled;
        protected ISetting<bool> _acquisitionOnGoing;
        protected ISetting<bool> _acquisitionContinuous;
        protected UIBusyNotifier _downloadingBusy;
        protected UIBusyNotifier _callBusy;

        public void StartGrabContinuous()
        {
            // The new source is also kept in a local. The loop and its finally block then see this
            // run's source even after GrabMesh or a later StartGrabContinuous replaces the field.
            var cts = _cancellationTokenSource = new CancellationTokenSource();
            // The flag is set before the task starts; otherwise the while condition in
            // RunGrabContinuous could read false and exit at once.
            _acquisitionContinuous.Value = true;

            // The call returns without waiting for the loop. The token here keeps the task from
            // starting if it is cancelled before it runs; a running loop checks it before each
            // pass.
            Task.Run(() => RunGrabContinuous(cts), cts.Token);
        }

        private async Task RunGrabContinuous(CancellationTokenSource cts)
        {
            try
            {
                // Cancellation is only noticed between passes, so a long pass in
                // StartGrabContinuousInternal delays the stop until it returns.
                while (_acquisitionContinuous.Value && !cts.IsCancellationRequested)
                {
                    await StartGrabContinuousInternal();
                }
            }
            finally
            {
                // The token is cancelled once the loop ends, whether it ended normally or by an
                // exception, so blocking code that checks IsCancellationRequested can stop.
                // Clearing the flag again keeps AcquisitionContinuous false after an exception
                // too, unless a newer run has since taken over.
                cts.Cancel();
                // If a newer run has replaced the field, this stale run leaves the flag alone so
                // it does not switch off the newer loop.
                if (cts == _cancellationTokenSource)
                    _acquisitionContinuous.Value = false;
            }
        }

        public virtual async Task GrabMesh()
        {
            // A fresh source is used so that an earlier cancellation does not carry over to this
            // grab.
            _cancellationTokenSource = new CancellationTokenSource();

            await GrabMeshInternal();
        }

        /// <summary>
        /// This is used to request that an ongoing acquisition, continuous or not, be cancelled. However, cancellation may not be
        /// immediate, so any cancellable blocking code must check <code>_cancellationTokenSource.IsCancellationRequested</code>
        /// frequently while blocked so that it can stop. The Commanders will ignore any remaining data when this has been called.
        /// </summary>
        public void CancelGrab()
        {
            // The flags are cleared and the current token is cancelled here.
            _cancellationTokenSource.Cancel();
            // Clearing this flag also ends the while loop in RunGrabContinuous, even if that run's
            // source is no longer the one in the field.
            _acquisitionContinuous.Value = false;
            _acquisitionOnGoing.Value = false;
        }

        public IEnumValue<EmbeddedGrabMode> GrabMode { get; } = new EnumValueObservable<EmbeddedGrabMode>();

        protected abstract Task StartGrabContinuousInternal();

        protected abstract Task GrabMeshInternal();

        #endregion INotifyDataSource

        #region ITunaSensorApi

        /// <summary>
        /// The returned object is the lock from _callBusy; the caller must dispose it to release
        /// the lock, which TunaCallBusy reflects.
        /// </summary>
        public IDisposable TunaCallBusyLock()
        {
            return _callBusy.GetLocker();
        }

        /// <summary>
        /// These casts require the setting objects to also implement IReadonly&lt;bool&gt;;
        /// otherwise the getter throws InvalidCastException.
        /// </summary>
        public IReadonly<bool> RunModeEnabled
        { get { return (IReadonly<bool>)_runModeEnabled; } }
        /// <summary>
        /// AcquisitionBusy and AcquisitionOngoing wrap the same setting, so they always report the
        /// same value.
        /// </summary>
        public IReadonly<bool> AcquisitionBusy
        { get { return (IReadonly<bool>)_acquisitionOnGoing; } }
        /// <summary>
        /// The busy notifiers are returned without a cast, so UIBusyNotifier itself serves as the
        /// read-only view.
        /// </summary>
        public IReadonly<bool> Downloading
        { get { return _downloadingBusy; } }
        public IReadonly<bool> AcquisitionContinuous
        { get { return (IReadonly<bool>)_acquisitionContinuous; } }
        public IReadonly<bool> AcquisitionOngoing
        { get { return (IReadonly<bool>)_acquisitionOnGoing; } }
        public IReadonly<bool> SynchronizingSettings
        { get; } = new FakeBoolSetting();
        public IReadonly<bool> TunaCallBusy
        { get { return _callBusy; } }

        public event EventHandler<EmbeddedRawData> NewRawData;
        public event EventHandler<IEmbeddedMeshDataDS2000> NewMeshData;
        public event EventHandler RequestAcquireRawImage;

        /// <summary>
        /// Subclasses call this to raise the event; when no handler is attached, nothing happens.
        /// </summary>
        protected virtual void OnNewRawData(object sender, EmbeddedRawData d)
        { NewRawData?.Invoke(sender, d); }

        protected virtual void OnNewMeshData(object sender, IEmbeddedMeshDataDS2000 d)
        { NewMeshData?.Invoke(sender, d); }

        private void RaiseRequestAcquireRawImage(object o, EventArgs e)
        {
            // Copying the delegate takes one snapshot of the subscribers, so handlers removed
            // after this line are still called once.
            var handler = RequestAcquireRawImage;

            handler?.Invoke(o, e);
        }

        protected class FakeMeshDataA1000 : IEmbeddedMeshDataA1000
        {
            private readonly List<AcqError> _acqErrors;

            /// <summary>
            /// The list is created once and has no setter, so callers add errors to this same
            /// instance.
            /// </summary>
            public FakeMeshDataA1000()
            {
                _acqErrors = new List<AcqError>();
            }

            public List<AcqError> AcqErrors { get { return _acqErrors; } }

            private BitmapSource _patternImage;
            private Node _mesh;
            private BitmapSource _greyImage;

            public BitmapSource PatternImage { get { return _patternImage; } set { _patternImage = value; } }

            public Node Mesh { get { return _mesh; } set { _mesh = value; } }

            public BitmapSource GreyImage { get { return _greyImage; } set { _greyImage = value; } }

            /// <summary>
            /// This value is fixed and ignores the object's contents.
            /// </summary>
            public double? ReconstructionTime_ms { get { return 123.123; } }

            /// <summary>
            /// Consumers must handle null texture coordinates and a null texture image from this
            /// class.
            /// </summary>
            public float[] TextureCoords { get { return null; } }

            public Image TextureImage { get { return null; } }
        }

        protected class FakeMeshData : IEmbeddedMeshDataDS2000
        {
            readonly List<AcqError> _acqErrors;

            public FakeMeshData()
            {
                // As in FakeMeshDataA1000, the error list is fixed at construction and shared with
                // every caller of AcqErrors.
                _acqErrors = new List<AcqError>();
            }

            public List<AcqError> AcqErrors { get { return _acqErrors; } }

            private Node _mesh;
            private long _numProfiles;
            private VertexColor _saturation;
            private VertexColor _greyVertexColor;
            private string _httpUrl;
            private string _urlPath;
            private double _lineStep;
            private Matrix3D _transform;
            private BitmapSource _greyImage;
            private double? _avgLineRateHz;
            private double? _peakLineRateHz;
            private double? _mmPerLine;

            public Node Mesh { get { return _mesh; } set { _mesh = value; } }

            public long NumProfiles { get { return _numProfiles; } set { _numProfiles = value; } }

            public VertexColor Saturation { get { return _saturation; } set { _saturation = value; } }

            public VertexColor GreyVertexColor { get { return _greyVertexColor; } set { _greyVertexColor = value; } }

            public string HttpUrl { get { return _httpUrl; } set { _httpUrl = value; } }

            public string UrlPath { get { return _urlPath; } set { _urlPath = value; } }

            private IFiltersInfo _filtersInfo;

            public IFiltersInfo FiltersInfo { get { return _filtersInfo; } set { _filtersInfo = value; } }

            public double LineStep { get { return _lineStep; } set { _lineStep = value; } }

            public Matrix3D Transform { get { return _transform; } set { _transform = value; } }

            public BitmapSource GreyImage { get { return _greyImage; } set { _greyImage = value; } }

            public double? AvgLineRateHz { get { return _avgLineRateHz; } set { _avgLineRateHz = value; } }

            public double? PeakLineRateHz { get { return _peakLineRateHz; } set { _peakLineRateHz = value; } }

            public double? MmPerLine { get { return _mmPerLine; } set { _mmPerLine = value; } }

            /// <summary>
            /// Both texture members always return null here, whatever else is set.
            /// </summary>
            public float[] TextureCoords { get { return null; } }

            public Image TextureImage { get { return null; } }

            public event EventHandler Completed;
        }

        #endregion

        #region Log level

        public void LogErrorException(string text, Exception e)
        {
        }

        #endregion Log level

        #region Private methods

        public void ChooseFiles()
        {
            // Any running grab is cancelled before files are chosen. If no data source is set, the
            // method only cancels.
            CancelGrab();

            // The property is read once into a local so that the null check and the call use the
            // same object.
            var dataSource = DataSource;

            if (dataSource != null)
            {
                dataSource.ChooseFiles();
            }
        }

        public string SerialNumber { get; } = "<serial number>";

        public string GetPublicUserDataFolder()
        {
            return "";
        }

        #endregion Private methods

        #region IDepthCameraConfiguration

        /// <summary>
        /// This stays null until a subclass assigns it through the protected setter.
        /// </summary>
        public ICameraFrustum CameraFrustum { get; protected set; }

        /// <summary>
        /// These are virtual so subclasses can supply their own Z limits in place of the shared
        /// fields.
        /// </summary>
        public virtual IDoubleSetting ZRoiFar { get { return _zRoiFar; } }
        public virtual IDoubleSetting ZRoiNear { get { return _zRoiNear; } }

        #endregion IDepthCameraConfiguration
    }
}
