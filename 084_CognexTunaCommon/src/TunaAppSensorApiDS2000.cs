/*
 * Simulates a laser-profile sensor API with delays and generated data. Profile grabs take an image
 * from DataSource, run peak detection and pass the result to OnNewRawData. Point-cloud grabs build
 * a frustum mesh, optionally with a one-row grey image, and pass it to OnNewMeshData. Frustum
 * detection and calibration fail at random unless a flag is set, and reuse the rotation stored by
 * the last mesh grab. The grab paths share _cancellationTokenSource, which must be created before
 * they run, plus the _acquisitionOnGoing flag and the _downloadingBusy locker.
 */
using Cognex.Tako;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;

namespace Cognex.Tuna.Common
{
    public class TunaAppSensorApiDS2000 : TunaAppSensorApiBase, ISensorApiDS2000
    {
        public IDoubleSetting YResolution { get; protected set; }
        public int LaserIntensityLow { get; set; }
        public int LaserIntensityUp { get; set; }
        public int LaserThicknessLow { get; set; }
        public int LaserThicknessUp { get; set; }
        public int StartStopLineInput { get; set; }
        public IStringSetting LineStepMode { get; protected set; }
        public IDoubleSetting ActualScanLength { get; protected set; }
        public IDoubleSetting ActualYResolution { get; protected set; }
        public IStringSetting PeakSelection { get; protected set; }
        public EthernetconnectionTypeTarget.EthernetConnectionType EthernetConnectionType { get; set; }
        public int TriggerDelay { get; set; }
        public int TriggerEvery { get; set; }
        public int HeightThreshold { get; set; }

        /// <summary>
        /// When false, DetectFrustum and Calibrate each throw on roughly half their calls, decided
        /// by a fresh Random; when true those random failures are skipped.
        /// </summary>
        private bool _dontUseThis_calibrationFail;
        private FakeSetting<CalibrationStatus> _calibStatus;
        private FakeSetting<DeviceCoordinates> _deviceCoordinates;
        private FakeEncoderCounter _encoderCounter;
        /// <summary>
        /// Z-axis rotation applied to the most recent generated mesh; DetectFrustum reuses it so
        /// the corners it reports match that mesh, which means a mesh grab should come before
        /// detection.
        /// </summary>
        private double fakeFrustumRotation;
        private Frustum3DGenerator frustumGenerator;
        /// <summary>
        /// Progress of the simulated mesh download, stepped 0, 30, 100 by GrabMeshInternal and
        /// exposed read-only through QuadMeshHighResDownloadProgress.
        /// </summary>
        private FakeDoubleSetting quadMeshDownloadProgress;
        private readonly IDoubleSetting _sensitivity;
        /// <summary>
        /// Reference counts keyed by URL only, so every client adding the same URL shares one
        /// count.
        /// </summary>
        private protected Dictionary<string, int> _remoteRefs;
        private readonly ICommand _grabPointCloudCommand;

        public IReadonly<CalibrationStatus> CalibrationStatus => _calibStatus;

        /// <summary>
        /// Dispatches by GrabMode: PointCloud runs the mesh path, Point the profile path, and any
        /// other mode does nothing. It creates no new cancellation token source, so it uses
        /// whatever _cancellationTokenSource already holds.
        /// </summary>
        protected override async Task StartGrabContinuousInternal()
        {
            if (GrabMode.EnumValue == EmbeddedGrabMode.PointCloud)
                await GrabMeshInternal();
            else if (GrabMode.EnumValue == EmbeddedGrabMode.Point)
                await GrabProfileInternal();
        }

        /// <summary>
        /// Builds the profile model from the raw image with fixed detector arguments that no sensor
        /// setting affects.
        /// </summary>
        protected ProfileModel DetectPeak(BitmapSource raw)
        {
            return PeakDetector.GetProfileFrom2DImage(raw, 25, 0.06, 0.1);
        }

        /// <summary>
        /// A fresh cancellation token source is created first because GrabProfileInternal reads
        /// _cancellationTokenSource.Token, and would otherwise reuse whatever source was set
        /// before.
        /// </summary>
        public virtual async Task GrabProfile()
        {
            _cancellationTokenSource = new CancellationTokenSource();
            await GrabProfileInternal();
        }

        private async Task GrabProfileInternal()
        {
            // Set before the data-source check so that the finally block clears it on every exit,
            // including the early return when there are no files.
            _acquisitionOnGoing.Value = true;
            try
            {
                if (DataSource == null || !DataSource.HasFiles())
                    return;
                var image = await DataSource.GrabAsync(_cancellationTokenSource.Token);
                // The locker is held through the simulated 500 ms transfer and across the
                // OnNewRawData call.
                using (_downloadingBusy.GetLocker())
                {
                    await Task.Delay(500);
                    // The row range leaves off the last two rows: a 1466-row image gives (0,
                    // 1464), which equals CameraYResolution.
                    var roi = (0, image.PixelHeight - 2);
                    // Images exactly 1466 rows tall use the embedded peak decoder for the third
                    // argument, and every other height uses PeakDetector.DetectPeak; both branches
                    // pass DetectPeak's profile and the current binning flag.
                    if (image.PixelHeight == 1466)
                        OnNewRawData(this, new EmbeddedRawData(image, DetectPeak(image), DecodePeakFunctions.DecodeEmbeddedPeak(image), roi, BinningEnable.Value, 0));
                    else
                        OnNewRawData(this, new EmbeddedRawData(image, DetectPeak(image), PeakDetector.DetectPeak(image), roi, BinningEnable.Value, 0));
                }
            }
            finally
            {
                _acquisitionOnGoing.Value = false;
            }
        }

        /// <summary>
        /// The generated mesh depends only on NumProfiles and YResolution, which GrabMeshInternal
        /// reads; this method only supplies a new cancellation token source first.
        /// </summary>
        public virtual async Task GrabMeshForFieldCal(double scanTime, double scanLength, double? hybridYScale)
        {
            _cancellationTokenSource = new CancellationTokenSource();
            await GrabMeshInternal();
        }

        protected override async Task GrabMeshInternal()
        {
            // Progress is reset before anything else, so a new grab starts at 0 even if it returns
            // at once on cancellation.
            quadMeshDownloadProgress.Value = 0;
            _acquisitionOnGoing.Value = true;
            try
            {
                // Cancellation is checked only here, before any delay; a cancel requested later
                // lets the grab run to the end and still raise OnNewMeshData.
                if (_cancellationTokenSource.IsCancellationRequested)
                    return;
                await Task.Delay(500);
                quadMeshDownloadProgress.Value = 30;
                // Mesh size follows NumProfiles and YResolution, and the rotation applied to the
                // mesh is saved for DetectFrustum.
                var mesh = this.frustumGenerator.GenerateFrustumMesh((int)this.NumProfiles.Value, this.YResolution.Value);
                this.fakeFrustumRotation = this.frustumGenerator.RotateFrustumOnZAxis(mesh);
                using (_downloadingBusy.GetLocker())
                {
                    await Task.Delay(500);
                    var random = new Random();
                    BitmapSource greyImage = null;
                    if (PointCloudWithGreyImage.Value)
                    {
                        // The grey image is 300 by 200 Gray8 pixels, all black except one row
                        // picked from 0 to 199 and set to 255; at one byte per pixel the stride
                        // passed to Create equals the width, 300.
                        int width = 300;
                        int height = 200;
                        int whiteRow = random.Next() % height;
                        var pixels = new byte[width * height];
                        for (int row = 0; row < height; row++)
                        {
                            for (int column = 0; column < width; column++)
                            {
                                if (row != whiteRow)
                                    pixels[row * width + column] = 0;
                                else
                                    pixels[row * width + column] = 255;
                            }
                        }
                        greyImage = BitmapSource.Create(width, height, 96, 96, PixelFormats.Gray8, null, pixels, width);
                    }
                    // Freezing makes the bitmap immutable, so it can be read from other threads;
                    // the null-conditional skips this when no grey image was requested.
                    greyImage?.Freeze();
                    quadMeshDownloadProgress.Value = 100;
                    // Progress reaches 100 before the event, so handlers see a finished download.
                    OnNewMeshData(this, new FakeMeshData(mesh, NumProfiles.Value, greyImage));
                }
            }
            finally
            {
                _acquisitionOnGoing.Value = false;
            }
        }

        public async Task<FrustumDetectionResult> DetectFrustum(string url, double frustumSize)
        {
            var random = new Random();
            // The count ranges from -1 to 8, because random.Next() is non-negative and the
            // remainder runs from 0 to 9.
            var frustumCount = random.Next() % 10 - 1;
            // The random failure is decided before the one-second delay, so a failing call throws
            // at once.
            if (!_dontUseThis_calibrationFail && random.Next() % 2 == 0)
                throw new Exception("Dummy fake exception");
            await Task.Delay(1000);
            // Corners use the rotation stored by the last GrabMeshInternal, so they line up with
            // that mesh.
            var frustumCorners = this.frustumGenerator.GenerateFrustumCorners((int)this.NumProfiles.Value, fakeFrustumRotation, this.YResolution.Value);
            return new FrustumDetectionResult(frustumCount, frustumCorners);
        }

        /// <summary>
        /// After a one-second delay, more than one scan URL selects Ohv2 and one or none selects
        /// Fieldcomp, while ticksMode records whether line steps are in encoder ticks. On success
        /// it stores a status whose first value is random in [0, 1) and locks field calibration;
        /// scanUrls must not be null because its Count is read.
        /// </summary>
        public virtual async Task Calibrate(double frustumSize, List<string> scanUrls)
        {
            var random = new Random();

            await Task.Delay(1000);

            var ticksMode = this.LineStepMode.Value == LSMInfo.LSM_TICKS;
            var multipleScans = scanUrls.Count > 1;
            // This is the same random failure as in DetectFrustum, checked after the delay; a
            // throw leaves _calibStatus and FieldCalLocked unchanged.
            if (!_dontUseThis_calibrationFail && random.Next() % 2 == 0)
                throw new Exception("Calibration failure");
            _calibStatus.Value = new CalibrationStatus(random.NextDouble(), multipleScans ? CalibrationMode.Ohv2 : CalibrationMode.Fieldcomp, DateTime.Now, Matrix3D.Identity, _calibrationDirection, ticksMode, "Status Message");
            FieldCalLocked.Value = true;
        }

        /// <summary>
        /// Shared by every instance; Calibrate and CreateFakeCalib both pass this +Y unit vector as
        /// the calibration direction.
        /// </summary>
        private static Vector3D _calibrationDirection = new Vector3D(0, 1, 0);

        /// <summary>
        /// Returns the stored status after a delay; it is null once OnFieldCalLockedChanged has
        /// cleared it.
        /// </summary>
        public async Task<CalibrationStatus> GetCalibrationStatus()
        {
            await Task.Delay(1000);
            return _calibStatus.Value;
        }
        public ISetting<bool> BinningEnable { get; protected set; }
        public IDoubleSetting Exposure { get; protected set; }
        public IDoubleSetting ExposureLow { get; protected set; }
        public IDoubleSetting ExposureHigh { get; protected set; }
        public ISetting<bool> ExposureLowEnable { get; protected set; }
        public ISetting<bool> ExposureHighEnable { get; protected set; }
        public IIntegerSetting NumProfiles { get; protected set; }
        public IDoubleSetting LineRateHz { get; protected set; }
        public IDoubleSetting MaxLineRateHz { get; protected set; }
        public IStringSetting EncoderDirection { get; protected set; }
        public IStringSetting AcquireDirection { get; protected set; }
        public IDoubleSetting ScanLength { get; protected set; }
        public IDoubleSetting OverlapLength { get; protected set; }
        public ISetting<bool> EnableSimulator { get; protected set; }
        public IIntegerSetting TicksPerLine { get; protected set; }
        public IDoubleSetting EncoderDistancePerTick { get; protected set; }
        public IStringSetting EncoderType { get; protected set; }
        public IDoubleSetting TriggerDelayTime { get; protected set; }
        public IDoubleSetting TriggerDelayDistance { get; protected set; }
        public IDoubleSetting MotionSpeed { get; protected set; }
        public ISetting<bool> FieldCalLocked { get; protected set; }
        public IDoubleSetting FieldCalRotation { get; protected set; }
        public IDoubleSetting FieldCalTiltDirection { get; protected set; }
        public IDoubleSetting FieldCalTilt { get; protected set; }
        public IDoubleSetting FrustumSize { get; protected set; }
        public IDoubleSetting FrustumScanTime { get; protected set; }
        public ISetting<bool> GapFillEnable { get; protected set; }
        public IStringSetting GapFillMode { get; protected set; }
        public IDoubleSetting GapFillSize { get; protected set; }
        public IDoubleSetting GapZDiscontinuityThreshold { get; protected set; }
        public IStringSetting MedianFilterMode { get; protected set; }
        public ISetting<bool> SpikeRemovalEnable { get; protected set; }
        public IIntegerSetting SpikeRemovalStrength { get; protected set; }
        public ISetting<bool> SpikeHoleFillingEnable { get; protected set; }
        public IStringSetting SpikeHoleFillMode { get; protected set; }
        public IDoubleSetting SpikeHoleFillMaxSpikeSizeX { get; protected set; }
        public IDoubleSetting SpikeHoleFillMinSpikeSizeZ { get; protected set; }
        public IStringSetting TriggerSource { get; set; }
        public IStringSetting TriggerType { get; set; }
        public IIntegerSetting AcquisitionTimeout { get; protected set; }
        public ISetting<bool> DropDuplicatedTriggers { get; protected set; }
        /// <summary>
        /// In tick mode the step is distance per tick times ticks per line, for example 0.01 × 5 =
        /// 0.05; in any other mode it is YResolution.
        /// </summary>
        public double LineStep => this.LineStepMode.Value == LSMInfo.LSM_TICKS ? this.EncoderDistancePerTick.Value * this.TicksPerLine.Value : this.YResolution.Value;
        public Matrix3D FieldCalTransform => _fieldCalTransform;
        private Matrix3D _fieldCalTransform = Matrix3D.Identity;

        public IReadonly<DeviceCoordinates> DeviceCoordinates => _deviceCoordinates;

        public IDoubleSetting Sensitivity => _sensitivity;
        public EncoderInfoBase EncoderCounter => _encoderCounter;

        /// <summary>
        /// The entry is created at 0 on first use and then incremented, so two adds for one URL
        /// leave a count of 2.
        /// </summary>
        public async Task AddRemoteRef(string url, string client)
        {
            if (!this._remoteRefs.ContainsKey(url))
                this._remoteRefs.Add(url, 0);
            this._remoteRefs[url]++;
            await Task.Delay(1000);
            Console.WriteLine(string.Format("AddRemoteRef {0}", url));
        }
        public async Task RemoveRemoteRef(string url, string client)
        {
            // The dictionary indexer throws KeyNotFoundException for a URL that was never added,
            // so AddRemoteRef must come first.
            this._remoteRefs[url]--;
            await Task.Delay(1000);
            Console.WriteLine(string.Format("RemoveRemoteRef {0}", url));
        }

        public async Task<bool> HasRemoteRef(string url, string client)
        {
            await Task.Delay(100);
            // ContainsKey guards the lookup, so an unknown URL returns false instead of throwing,
            // and so does a URL whose count has dropped to 0.
            return this._remoteRefs.ContainsKey(url) && this._remoteRefs[url] > 0;
        }
        public async Task ResetEncoderCounter()
        {
            await Task.Delay(500);
            _encoderCounter.Reset();
        }
        public async Task ImportFieldCorrection(byte[] fieldCalFileData)
        {
            await Task.Delay(500);
            // Importing replaces the calibration status with a new random one from
            // CreateFakeCalib, which also locks field calibration.
            CreateFakeCalib();
        }
        public ISetting<bool> PointCloudWithGreyImage { get; }
        public IIntegerSetting GreyImageKneePointLow { get; }
        public IIntegerSetting GreyImageKneePointHigh { get; }
        public virtual IReadonly<double> QuadMeshHighResDownloadProgress => quadMeshDownloadProgress;
        public IIntegerSetting WidthFilterMax { get; }
        public ISetting<bool> WidthFilterEnable { get; }
        public int CameraXResolution => 1920;

        public int CameraYResolution => 1464;
        public ISetting<bool> DeltaEncodingInvalid { get; }

        public async Task<double> GetDistancePerTick(string url)
        {
            await Task.Delay(500);
            // Returns 10 for every URL after the delay.
            return 10;
        }
        /// <summary>
        /// Maps Z linearly onto a camera row over a 285-unit span whose top, Z = 150, is row 0. Z =
        /// 7.5 gives 0.5 × 1464 = 732, and Z = -135 gives row 1464; the result is not clamped to
        /// the sensor's rows.
        /// </summary>
        public async Task<double> GetRoiRowFromZ(double z, bool binning)
        {
            float height = 285;
            var dist = -z + 150;
            var ret = (dist / height) * CameraYResolution;
            await Task.Delay(2000);
            return ret;
        }
        /// <summary>
        /// This is the inverse of GetRoiRowFromZ: row 0 gives Z = 150, row 732 gives 150 - 142.5 =
        /// 7.5, and row 1464 gives -135.
        /// </summary>
        public async Task<double> GetRoiZFromRow(double row, bool binning)
        {
            float height = 285;
            var offset = height * row / CameraYResolution;
            await Task.Delay(2000);
            return -offset + 150;
        }
        /// <summary>
        /// Row 0 has the highest Z and the last row the lowest, so the tuple is (min, max) = (-135,
        /// 150); the two calls run one after the other and take about four seconds.
        /// </summary>
        public async Task<Tuple<double, double>> GetRoiZRange()
        {
            var max = await GetRoiZFromRow(0, false);
            var min = await GetRoiZFromRow(CameraYResolution, false);
            return new Tuple<double, double>(min, max);
        }

        /// <summary>
        /// Like GrabMeshForFieldCal, it starts with a fresh cancellation token source; because it
        /// is async void, callers can't await the grab or observe its exceptions through a task.
        /// </summary>
        private async void GrabPointCloud()
        {
            _cancellationTokenSource = new CancellationTokenSource();
            await GrabMeshInternal();
        }

        public ICommand GrabPointCloudCommand => _grabPointCloudCommand;

        /// <summary>
        /// Unlocking field calibration discards the stored status; locking again does not restore
        /// it, so a new Calibrate or import is needed.
        /// </summary>
        private void OnFieldCalLockedChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!FieldCalLocked.Value)
                _calibStatus.Value = null;
        }

        private void CreateFakeCalib()
        {
            var random = new Random();

            var ticksMode = this.LineStepMode.Value == LSMInfo.LSM_TICKS;

            // The cast picks the enum member whose value is 1 or 2 at random.
            CalibrationMode mode = (CalibrationMode)(random.Next() % 2 + 1);

            // Unlike Calibrate, this never throws; it sets the same status fields and lock.
            this._calibStatus.Value = new CalibrationStatus(random.NextDouble(), mode, DateTime.Now, Matrix3D.Identity, TunaAppSensorApiDS2000._calibrationDirection, ticksMode, "Status Message");
            FieldCalLocked.Value = true;
        }
    }
}
