using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Media.Media3D;
using Cognex.Tako;

namespace Cognex.Tuna.Common
{
    /// <summary>
    /// User modes for calibration. These modes affect how long the process takes, i.e. the ROI length and scan time the user will have to perform.
    /// </summary>
    public enum CalibrationMode
    {
        /// <summary>
        /// Allows the user to freely scan the calibration frustum with no guidance about the scan direction. This mode applies filtering and outlier removal after importing the first frustum to ensure accurate knowledge of the
        /// calibrated ROI after an unpredictable number of subsequent scans have been imported. After the first scan is imported, the user knows that the entire ROI volume is
        /// covered by at least one calibration scan.
        /// </summary>
        Manual,

        /// <summary>
        /// Similar to Manual mode, but applies no filtering during import. This is generally faster than Manual, but does not guarantee that the entire ROI volume is covered by at least one calibration scan. Output from this mode can have similar geometric origin issues as in manual mode, but has no built-in protections and requires the user to scan the frustum on each side along the entire length of the frustum. The user is expected to notice any missing areas during the scanning process via the online surface display.
        /// </summary>
        Fast,

        /// <summary>
        /// A mode similar to Manual, but allows users to scan for less total time by reporting the most recent ROI coverage in real time. Unlike manual, this mode does not filter the imported data, requiring the user to fully cover the displayed ROI coverage. The user is expected to follow instructions for moving the frustum/scanner relative to each other in order to gather new data in non-visited regions.
        /// </summary>
        Robust
    }

    /// <summary>
    /// The members have no explicit values, so each one's number comes from its position.
    /// Reordering or inserting members changes the numbers of the members after them, and any
    /// stored or transmitted numeric values would change meaning. The
    /// ISensorApiDS2000.EncoderDirection property is a string setting, not this enum, even though
    /// the names match.
    /// </summary>
    public enum EncoderDirection
    {
        
        /// <summary>
        /// As the first member, this has the value 0. So default(EncoderDirection) and any
        /// uninitialized field of this type read as this member.
        /// </summary>
        DisabledWhenTimeBase,

        /// <summary>
        /// In "DualChannelLaserToLens" mode the scanner acquires profiles according to the encoder if the motion is from the laser projector to the receiving lens.
        /// Encoder band behind the sensor has no affect on the acquisition.
        /// </summary>
        DualChannelLaserToLens,

        /// <summary>
        /// In "DualChannelLensToLaser" mode the scanner acquires profiles according to the encoder if the motion is from the receiving lens to the laser projector.
        /// Encoder band in the front of the sensor has no affect on the acquisition.
        /// </summary>
        DualChannelLensToLaser,

        /// <summary>
        /// When using single-channel encoders, the scanner will roll the acquisition image when the motion stops and continues in the opposite direction.
        /// The scanner knows when the object reverses direction, but unable to tell if the object is moving away or toward the sensor
        /// </summary>
        SingleChannelMoving,

        /// <summary>
        /// In "StoppedWhenDistanceBase" mode the acquisition image rolls as soon as the encoder doesn't change
        /// </summary>
        StoppedWhenDistanceBase,

        /// <summary>
        /// Error is last, so its value equals the number of members declared before it, which is
        /// currently 5. Adding a member above it shifts that value.
        /// </summary>
        Error
    }

    /// <summary>
    /// Controls how embedded grabs acquire mesh data
    /// </summary>
    public enum EmbeddedGrabMode
    {
        /// <summary>
        /// Data is acquired and encoded into quad mesh format on the DS1000 sensor.
        /// </summary>
        Sensor,

        /// <summary>
        /// Data is acquired into a single field of view, and streamed from the sensor as a point cloud.
        /// </summary>
        PointCloud
    }

    /// <summary>
    /// Shows standard error dialog right after sending a command into the message box
    /// </summary>
    public interface IDialogApi
    {
        /// <summary>
        /// Both parameters are strings, so passing the title and message in the wrong order still
        /// compiles. Message comes first and title second.
        /// </summary>
        void ShowMessageBoxError(string message, string title);
    }

    /// <summary>
    /// Information about a measurable frustum.
    /// </summary>
    public interface ICameraFrustum
    {
        /// <summary>
        /// The smallest x distance measureable in the camera's field of fiew
        /// </summary>
        float NearFov { get; }

        /// <summary>
        /// The largest x distance measureable in the camera's field of fiew
        /// </summary>
        float FarFov { get; }

        /// <summary>
        /// The smallest valid z measurement
        /// </summary>
        float TopZ { get; }

        /// <summary>
        /// The largest valid z measurement. The "depth" in z is computed as this value minus the TopZ value.
        /// </summary>
        float BottomZ { get; }

        /// <summary>
        /// The distance between the sensor and the top z plane
        /// </summary>
        float CamDistance { get; }

        /// <summary>
        /// The smallest of the distances between the sensor and the top and bottom z planes, i.e. min(CamDistance, CamDistance + BottomZ - TopZ).
        /// </summary>
        float MeasRange { get; }

        /// <summary>
        /// The cameras x correction value determined during factory calibration that is applied to profiles in sensor mode only.
        /// </summary>
        float XCorrection { get; }
    }

    /// <summary>
    /// Contains the surface and texture data returned from the DS2000 sensor
    /// </summary>
    public interface IEmbeddedMeshData
    {
        /// <summary>
        /// The geometric mesh captured by the sensor
        /// </summary>
        Node Mesh { get; }

        /// <summary>
        /// The grayscale image generated by the sensor.
        /// </summary>
        System.Windows.Media.Imaging.BitmapSource GreyImage { get; }

        /// <summary>
        /// The network-transferred texture coordinates for the contained mesh.
        /// </summary>
        float[] TextureCoords { get; }

        /// <summary>
        /// The texture image for the mesh. The grayscale image for this mesh. Equivalent to the GreyImage property, but as a cognex image type.
        /// </summary>
        Image TextureImage { get; }

        /// <summary>
        /// A list of all errors encountered when acquiring the image captured by the sensor.
        /// </summary>
        List<AcqError> AcqErrors { get; }
    }

    /// <summary>
    /// Information about quad mesh image captured using sensor-side processing
    /// </summary>
    public interface IEmbeddedMeshDataA1000 : IEmbeddedMeshData
    {
        /// <summary>
        /// The grayscale image of the 3D pattern captured by the camera
        /// </summary>
        System.Windows.Media.Imaging.BitmapSource PatternImage { get; }

        /// <summary>
        /// Duration of creating the mesh from captured images in milliseconds (ms), if measured
        /// </summary>
        double? ReconstructionTime_ms { get; }
    }

    /// <summary>
    /// An api containing all information necessary to control and request data from an onboard laser triangulation sensor.
    /// </summary>
    public interface ISensorApiDS2000 : ISensorApiBase
    {
        /// <summary>
        /// Controls how embedded grab commands will be processed. (Point cloud vs sensor)
        /// </summary>
        IEnumValue<EmbeddedGrabMode> GrabMode { get; }

        /// <summary>
        /// Raised when new raw image data has been acquired.
        /// </summary>
        event EventHandler<EmbeddedRawData> NewRawData;

        /// <summary>
        /// Raised when new mesh data has been acquired.
        /// </summary>
        event EventHandler<IEmbeddedMeshDataDS2000> NewMeshData;

        /// <summary>
        /// Raised to request the acquisition of a raw image.
        /// </summary>
        event EventHandler RequestAcquireRawImage;

        /// <summary>
        /// Asynchronously acquires a profile.
        /// </summary>
        Task GrabProfile();

        /// <summary>
        /// Asynchronously acquires mesh data for field calibration.
        /// </summary>
        /// <param name="scanTime">The scan time</param>
        /// <param name="scanLength">The scan length</param>
        /// <param name="hybridYScale">Optional y scale</param>
        Task GrabMeshForFieldCal(double scanTime, double scanLength, double? hybridYScale);

        /// <summary>
        /// The current calibration status of the sensor.
        /// </summary>
        IReadonly<CalibrationStatus> CalibrationStatus { get; }

        /// <summary>
        /// The coordinates of the device.
        /// </summary>
        IReadonly<DeviceCoordinates> DeviceCoordinates { get; }

        /// <summary>
        /// The resolution in the y-direction.
        /// </summary>
        IDoubleSetting YResolution { get; }

        /// <summary>
        /// The laser minimum intensity. Laser extensions below this threshold will not be detected.
        /// This type is the underlying type for set/get and the equivalent to <c>int</c>
        /// </summary>
        int LaserIntensityLow { get; set; }

        /// <summary>
        /// The laser maximum intensity. Laser extensions above this threshold will not be detected.
        /// This type is the underlying type for set/get and the equivalent to <c>int</c>
        /// </summary>
        int LaserIntensityUp { get; set; }

        /// <summary>
        /// The threshold for minimum laser thickness. Laser extensions thinner than this threshold will not be detected.
        /// This type is the underlying type for set/get and the equivalent to <c>int</c>
        /// </summary>
        int LaserThicknessLow { get; set; }

        /// <summary>
        /// The threshold for maximum laser thickness. Laser extensions thicker than this threshold will not be measured.
        /// This type is the underlying type for set/get and the equivalent to <c>int</c>
        /// </summary>
        int LaserThicknessUp { get; set; }

        /// <summary>
        /// Selects whether the sensor uses the rising or falling edge of the start-stop signal.
        /// This type is the underlying type for set/get and the equivalent to <c>int</c>
        /// </summary>
        int StartStopLineInput { get; set; }

        /// <summary>
        /// Type of line step in the y direction to perform while acquiring. This impacts how 
        /// Mm per Line and EncoderCounter are interpreted.
        /// </summary>
        IStringSetting LineStepMode { get; }

        /// <summary>
        /// Indicates whether the movement from the laser projector to the receiving lens is causing the encoder count to increase (LaserToLens), or decrease (LensToLaser).
        /// This value is termed as "FwdEncoderGet"
        /// </summary>
        IStringSetting EncoderDirection { get; }

        /// <summary>
        /// Indicates whether the "positive" movement direction is in the direction of the receiving lens towards the detector (root->top or reference->distance),
        /// or in the direction of the detector to the receiving lens (top->root or distance->reference). 
        /// </summary>
        IStringSetting AcquireDirection { get; }

        /// <summary>
        /// The minimum length an object should move in the y direction while a scan must transverse for the scan to be considered a valid field cal.
        /// </summary>
        IDoubleSetting ScanLength { get; }

        /// <summary>
        /// If enabled, mesh alignment for Multi-Scan uses up to this many profiles to try find a closer fit between the two point clouds.
        /// </summary>
        IDoubleSetting OverlapLength { get; }

        /// <summary>
        /// The total length measured while actually performing the scan as reported by the sensor. This value is returned after acquiring is complete.
        /// If a scan has performed accurately, this value will be similar to the value of the TransformOnly scan length, aka FieldCalScanLength_mm.
        /// </summary>
        IDoubleSetting ActualScanLength { get; }

        /// <summary>
        /// The average line resolution measured in the y-direction on the sensor during actual acquisitions.
        /// </summary>
        IDoubleSetting ActualYResolution { get; }

        /// <summary>
        /// Like other ISetting values, Enabled can be false for the current sensor connection.
        /// Check it before relying on or writing Value.
        /// </summary>
        ISetting<bool> DeltaEncodingInvalid { get; }

        /// <summary>
        /// Selects whether to read the first or last peak in the middle of the laser region
        /// </summary>
        IStringSetting PeakSelection { get; }

        /// <summary>
        /// Selects the type of ethernet connection to use. TCP is the default, and UDP is selected for very fast UDP transfers.
        /// </summary>
        EthernetconnectionTypeTarget.EthernetConnectionType EthernetConnectionType { get; set; }

        /// <summary>
        /// Time (microseconds) from raising external trigger edge to start of exposure. Range 0-72,600.
        /// <para>This setting is used as default value for parameter "Request.TriggerDelayTime.value" in /Scan API</para>
        /// </summary>
        int TriggerDelay { get; set; }

        /// <summary>
        /// Number of external trigger pulses between consecutive exposures. Range 1-12.
        /// <para>This setting is used as default value for parameter "Request.TriggerEvery.value" in /Scan API</para>
        /// </summary>
        int TriggerEvery { get; set; }

        /// <summary>
        /// Minimum z depth required to report a profile as valid. Range 100 - 4000. 
        /// <para>This setting is used as default value for parameter "Request.HeightThreshold.value" in /Scan API</para>
        /// </summary>
        int HeightThreshold { get; set; }

        /// <summary>
        /// ON - Pairs of pixels in CCD are binned to produce 1024 profiles.
        /// <para>OFF - 2048 pixels in CCD produce 2048 profiles.</para>
        /// </summary>
        ISetting<bool> BinningEnable { get; }

        /// <summary>
        /// Camera X resolution (read only)
        /// </summary>
        int CameraXResolution { get; }

        /// <summary>
        /// Camera Y resolution (read only)
        /// </summary>
        int CameraYResolution { get; }

        /// <summary>
        /// The exposure setting used by the sensor
        /// </summary>
        IDoubleSetting Exposure { get; }

        /// <summary>
        /// The high exposure value.
        /// </summary>
        IDoubleSetting ExposureHigh { get; }

        /// <summary>
        /// The low exposure value.
        /// </summary>
        IDoubleSetting ExposureLow { get; }

        /// <summary>
        /// If true, the sensor is allowed to use the high exposure settings to acquire data.
        /// </summary>
        ISetting<bool> ExposureHighEnable { get; }

        /// <summary>
        /// If true, the sensor is allowed to use the low exposure settings to acquire data.
        /// </summary>
        ISetting<bool> ExposureLowEnable { get; }

        /// <summary>
        /// Detects the calibration frustum in the scan at the given URL
        /// </summary>
        /// <param name="url">The URL of the scan</param>
        /// <param name="frustumSize">The size of the frustum in mm</param>
        /// <returns>The result of the frustum detection.</returns>
        Task<FrustumDetectionResult> DetectFrustum(string url, double frustumSize);

        /// <summary>
        /// Performs a calibration
        /// </summary>
        /// <param name="frustumSize">The size of the frustum in mm</param>
        /// <param name="scanUrls">The URLs of the calibration scans</param>
        Task Calibrate(double frustumSize, List<string> scanUrls);

        
        /// <summary>
        /// Adjusts exposure times to fit the target while avoiding saturation.
        /// </summary>
        Task AutoExposure();

        /// <summary>
        /// The transformation matrix applied during calibration.
        /// </summary>
        Matrix3D FieldCalTransform { get; }

        /// <summary>
        /// Number of internal ‘virtual’ profiles used for non-encoder acquisition (time-based acquisition). Range 1-2560.
        /// </summary>
        IIntegerSetting NumProfiles { get; }

        /// <summary>
        /// Line rate in Hertz (Hz). Integer value only. Range range 100 -13500.
        /// </summary>
        IDoubleSetting LineRateHz { get; }

        /// <summary>
        /// Maximum allowed line rate in Hertz (Hz) for  based acquisition. Range range 100 -13500.
        /// </summary>
        IDoubleSetting MaxLineRateHz { get; }

        /// <summary>
        /// Enable/Disable scanner simulator (read only information, set by service only).
        /// </summary>
        ISetting<bool> EnableSimulator { get; }

        /// <summary>
        /// Number of pulses expected per profile when using the encoder channel. For single-channel encoders the expected number of pulses per line.
        /// This value is typically set by the encoder type.
        /// </summary>
        IIntegerSetting TicksPerLine { get; }

        /// <summary>
        /// Actual distance covered by an encoder count (not the same as Mm per Line settings)
        /// </summary>
        IDoubleSetting EncoderDistancePerTick { get; }

        /// <summary>
        /// Selects between default encoder settings for a set of devices: VersaMotion, PM or Generic encoders.
        /// This sets default values for TicksPerLine, LineStepIncrement, and start/stop IO mode for the given device.
        /// </summary>
        IStringSetting EncoderType { get; }

        /// <summary>
        /// The trigger delay as a time.
        /// </summary>
        IDoubleSetting TriggerDelayTime { get; }

        /// <summary>
        /// The trigger delay as a distance.
        /// </summary>
        IDoubleSetting TriggerDelayDistance { get; }

        /// <summary>
        /// The motion speed measured from the transport when no encoders are connected. Units are mm per second.
        /// </summary>
        IDoubleSetting MotionSpeed { get; }

        /// <summary>
        /// The line increment in the y-direction. This step determines how quadmesh normal data is aligned with the grayscale data.
        /// </summary>
        double LineStep { get; }

        /// <summary>
        /// Normalized sensitivity at which extensions are extracted and localized in the image. Recommended value is between 0.1 (least sensitive) to 1.0 (most sensitive).
        /// </summary>
        IDoubleSetting Sensitivity { get; }

        /// <summary>
        /// Selects the type of filter to apply to median date. Recommended value is 'On'
        /// </summary>
        IStringSetting MedianFilterMode { get; }

        /// <summary>
        /// Enables the filter that removes vertical spikes, which are small extensions above an otherwise flat surface
        /// </summary>
        ISetting<bool> SpikeRemovalEnable { get; }

        /// <summary>
        /// A tuning value used to determine strength of the spike removal filter. Values greater than 500 over filter occurs and small, holes may be created.
        /// </summary>
        IIntegerSetting SpikeRemovalStrength { get; }

        /// <summary>
        /// Enables the filter that fills holes caused by spikes and dips.
        /// </summary>
        ISetting<bool> SpikeHoleFillingEnable { get; }

        /// <summary>
        /// Set to  Z to fill spike in z exclusively, or X Z to fill spikes wide in x and in z.
        /// </summary>
        IStringSetting SpikeHoleFillMode { get; }

        /// <summary>
        /// Configure the SpikeHoleFilling to fill holes of maximum horizontal size on: 
        /// - A multiple of the CCD pixel width when the billet corrector is enabled, and properly calibrated.
        /// - In encoder ticks when the billet correctore is disabled and properly calibrated.
        /// </summary>
        IDoubleSetting SpikeHoleFillMaxSpikeSizeX { get; }

        /// <summary>
        /// The minimum vertical dip that is healed by spike hole filling.
        /// </summary>
        IDoubleSetting SpikeHoleFillMinSpikeSizeZ { get; }

        /// <summary>
        /// Boolean setting for whether or not the user interface should prevent an overwrite of the currently loaded field cal
        /// </summary>
        ISetting<bool> FieldCalLocked { get; }

        /// <summary>
        /// The rotation value of the field cal, applied as the move relative to the Z-axis. Units are degrees.
        /// </summary>
        IDoubleSetting FieldCalRotation { get; }


        /// <summary>
        /// The direction of tilt of the field cal , about the Z-axis, relative to the sensors X-axis. Useful for setting if the sensor and laser are in a rotation layout. Units are degrees.
        /// </summary>
        IDoubleSetting FieldCalTiltDirection { get; }


        /// <summary>
        /// The direction of tilt of the field cal, applied relative computed tilt direction direction. Units are degrees.
        /// </summary>
        IDoubleSetting FieldCalTilt { get; }


        /// <summary>
        /// the size of the calibration frustum in mm
        /// </summary>
        IDoubleSetting FrustumSize { get; }


        /// <summary>
        /// the time in seconds that it takes to scan the calibration frustum
        /// </summary>
        IDoubleSetting FrustumScanTime { get; }

        /// <summary>
        /// An object that allows the user to read encoder information from the sensor.
        /// </summary>
        EncoderInfoBase EncoderCounter { get; }

        /// <summary>
        /// Resets the internal encoder counter to its zero state.
        /// </summary>
        Task ResetEncoderCounter();

        /// <summary>
        /// Adds a reference of the given client to the sensor at the given URL.
        /// </summary>
        Task AddRemoteRef(string url, string client);

        /// <summary>
        /// Removes the reference of the given client from the sensor at the given URL.
        /// </summary>
        Task RemoveRemoteRef(string url, string client);

        /// <summary>
        /// Returns true if the given client holds a reference to the sensor at the given URL.
        /// </summary>
        Task<bool> HasRemoteRef(string url, string client);

        /// <summary>
        /// Reads the encoder distance per tick from the sensor at the given URL.
        /// </summary>
        Task<double> GetDistancePerTick(string url);

        /// <summary>
        /// A setting that allows the point cloud to be shown along with overlayed grayscale image for the object.
        /// </summary>
        ISetting<bool> PointCloudWithGreyImage { get; }

        /// <summary>
        /// There is a non-linear relation between the ISensorApiDS2000.LaserIntensity value and the intensity of the image on the grayscale image. This is a tuning paramater that changes the shape of the curve.
        /// </summary>
        IIntegerSetting GreyImageKneePointLow { get; }

        /// <summary>
        /// There is a non-linear relation between the ISensorApiDS2000.LaserIntensity value and the intensity of the image on the grayscale image. This is a tuning paramater that changes the shape of the curve.
        /// </summary>
        IIntegerSetting GreyImageKneePointHigh { get; }

        /// <summary>
        /// The percentage of how far along a high resolution download operation is.
        /// </summary>
        IReadonly<double> QuadMeshHighResDownloadProgress { get; }

        /// <summary>
        /// Applies a field correction file (byte content) to the currently loaded configuration
        /// </summary>
        Task ImportFieldCorrection(byte[] fieldCalFileData);

        /// <summary>
        /// Extracts a field cal file and returns the file bytes to the caller.
        /// </summary>
        Task<byte[]> ExportFieldCorrection();

        /// <summary>
        /// Settings to configure Width limit Filter. Maximum profile width before splitting meshes.
        /// </summary>
        IIntegerSetting WidthFilterMax { get; }

        /// <summary>
        /// Setting to Enable Width limit Filter. Recommended value is 'On'
        /// </summary>
        ISetting<bool> WidthFilterEnable { get; }

        /// <summary>
        /// Toggling this setting to enable will filter the 2D database directly to eliminate traps that can only be triangulated
        /// if the target has overfill. Recommended Value is off.
        /// </summary>
        ISetting<bool> GapFillEnable { get; }

        /// <summary>
        /// Toggling this setting to PerProfile enables the use of a 1D filter when eliminating traps. This is faster than the
        /// 2D filter but only fills in 180 degree traps per profile, not traps that flow with the object. Default value on is PerProfile.
        /// </summary>
        IStringSetting GapFillMode { get; }

        /// <summary>
        /// Adjusts the size of the internal scan window used to find traps in which to fill. Increasing this value increases the number 
        /// of traps that will be filled, but increases processing time. A value of 3 is reccomended for both 1D and 2D filter modes to eliminate 
        /// small spacing between extensions. Default value is 3.
        /// </summary>
        IDoubleSetting GapFillSize { get; }

        /// <summary>
        /// The z discontinuity threshold used for gap filling. Higher values will result in more filling of traps.
        /// </summary>
        IDoubleSetting GapZDiscontinuityThreshold { get; }

        /// <summary>
        /// Configure check for missing triggers esp. encoder triggers + direction encoder not generating enough triggers for forward directions.
        /// Drop errors are in addition to duplicated triggers
        /// </summary>
        ISetting<bool> DropDuplicatedTriggers { get; }

        /// <summary>
        /// Selects the source of the trigger signal.
        /// </summary>
        IStringSetting TriggerSource { get; }

        /// <summary>
        /// Selects the type of trigger on the trigger input signal.
        /// </summary>
        IStringSetting TriggerType { get; }

        /// <summary>
        /// Time (miliseconds) to wait for image acquisition after an acquisition request, before considering the acquisition failed.
        /// </summary>
        IIntegerSetting AcquisitionTimeout { get; }

        /// <summary>
        /// The global serial number of the sensor
        /// </summary>
        string SerialNumber { get; }


        /// <summary>
        /// This converts a z value into an ROI row. The binning flag is passed in explicitly and is
        /// not read from BinningEnable, so the caller decides which pixel layout the row refers to.
        /// </summary>
        Task<double> GetRoiRowFromZ(double z, bool binning);

        /// <summary>
        /// This is the inverse of GetRoiRowFromZ. A row only maps back to the same z when both
        /// calls use the same binning flag.
        /// </summary>
        Task<double> GetRoiZFromRow(double row, bool binning);

        /// <summary>
        /// The two ends of the range come back as unnamed Item1 and Item2 doubles. Callers and
        /// implementations must agree on which item is which.
        /// </summary>
        Task<Tuple<double,double>> GetRoiZRange();

        /// <summary>
        /// This takes the DS2000 mesh type, not the base IEmbeddedMeshData, so meshes from other
        /// sensor types cannot be passed here. The destination stream is supplied by the caller.
        /// </summary>
        Task SavePointcloud(IEmbeddedMeshDataDS2000 meshData, Stream fileStream);

        /// <summary>
        /// This reads point cloud data from a caller-supplied stream instead of grabbing from the
        /// sensor. The clientID string is passed along with the stream.
        /// </summary>
        Task GrabPointcloudFromStream(Stream stream, string clientID);

        /// <summary>
        /// This is exposed as a WPF ICommand so views can bind to it directly. Execution and
        /// availability then go through the command's Execute and CanExecute.
        /// </summary>
        ICommand GrabPointCloudCommand { get; }

        /// <summary>
        /// This returns a Task, so callers that need the filtered result must await it before
        /// reading the data.
        /// </summary>
        Task ApplyFilters();
    }

    /// <summary>
    /// Contains all panoramic api commands and tunings for panoramic camera setup.
    /// </summary>
    public interface ISensorApiA1000
        : ISensorApiBase
    {
        #region Non-settings

        /// <summary>
        /// Raised when new acquisition data is available
        /// </summary>
        event EventHandler<IEmbeddedMeshDataA1000> NewAcqData;

        #endregion // Non-settings

        #region Exposure and Gain settings

        /// <summary>
        /// Controls the sensors exposure (in us) settings for image patterns such as display and barcode reading.
        /// </summary>
        IDoubleSetting Exposure2d { get; }

        /// <summary>
        /// Controls the amplifier gain to be applied to the analog signal read from the sensor (2D). Permitted values.
        /// </summary>
        IStringSetting Gain2d { get; }

        /// <summary>
        /// Configure whether the strobe lamp is enabled during the sensor's exposure. Default value is false.
        /// </summary>
        ISetting<bool> StrobeEnable { get; }

        /// <summary>
        /// Controls the sensors exposure (in us) settings for surface mesh measurements. The exposure3d setting takes precedance over exposure2d.
        /// </summary>
        IDoubleSetting Exposure3d { get; }

        /// <summary>
        /// Controls whether the sensor acquires stereo images prior to uploading the image to the host computer. Disabling stereo will cause the sensor to act as a grayscale image source.
        /// </summary>
        ISetting<bool> Disable3d { get; }

        /// <summary>
        /// Minimum height in mm, used to determine if an otherwise valid measurement should be rejected.
        /// </summary>
        IDoubleSetting FilterZThreshold { get; }

        #endregion // Exposure and Gain settings

        #region Trigger settings

        /// <summary>
        /// Timeout in milliseconds
        /// </summary>
        IIntegerSetting Timeout { get; }

        /// <summary>
        /// Selects the direction of level transition (rising or falling edge) to be used during grab.
        /// </summary>
        IStringSetting TriggerTransitionType { get; }

        /// <summary>
        /// Calculates the duration of the level transition during grab (each pair of scans). Level transition is
        /// from the start of first scan to the end of second scan in milliseconds.
        /// </summary>
        IIntegerSetting TriggerLevelInterval { get; }

        /// <summary>
        /// Defines the duration on the time line only based on full rising (increasing edge) or full falling (decreasing
        /// edge). Its value is an interval in time in micro seconds. Grey areas before and after this interval are ignored.
        /// </summary>
        IDoubleSetting TriggerDebounce { get; }

        /// <summary>
        /// Selects the trigger delay mode.
        /// </summary>
        IStringSetting TriggerDelayMode { get; }

        /// <summary>
        /// Time delay in time mode, the time from the rising edge of a trigger pulse to the start-of-exposure in microseconds.
        /// </summary>
        IIntegerSetting TriggerDelayTime { get; }

        /// <summary>
        /// Distance delay in encoder mode, number of pulses from the rising edge of a trigger pulse to to the start-of-exposure.
        /// </summary>
        IIntegerSetting TriggerDelayDistance { get; }

        /// <summary>
        /// Configures the employed trigger mode.
        /// </summary>
        IStringSetting TriggerMode { get; }

        /// <summary>
        /// Configures the panoramic camera to only acquire images when sent an acquisition request while measuring an encoder count between TriggerDelayDistance + LaserToLaptopDist/2 and TriggerDelayDistance + 3/2 * LaserToLaptopDist.
        /// </summary>
        ISetting<bool> EncoderEnable { get; }
        #endregion // Trigger settings

        #region Image processing settings

        /// <summary>
        /// The tolerance at which to locate symbols in the 3D pattern.
        /// </summary>
        IDoubleSetting SymbolLocationThreshold { get; }

        /// <summary>
        /// An algorithm for finding the center of symbols in the 3D projection.
        /// </summary>
        IStringSetting SymbolDecodingAlgorithm { get; }

        /// <summary>
        /// Tolerance at which to accept symbols when decoding images.
        /// </summary>
        IDoubleSetting SymbolDecodingThreshold { get; }

        /// <summary>
        /// Sets the contrast tolerance at which dots in the 3d pattern are considered valid.
        /// </summary>
        IDoubleSetting MinimumDotContrast { get; }

        /// <summary>
        /// Tolerance level at which dot on edges are treated as valid measurements.
        /// </summary>
        IDoubleSetting DotRecoveryThreshold { get; }

        /// <summary>
        /// Whether to filter out symbols that do not correctly triangulate to a 3D location.
        /// </summary>
        ISetting<bool> IsolatedSymbolRemoval { get; }

        /// <summary>
        /// Maximum number of pixels between expected and observed subpixel locations of valid measurements.
        /// </summary>
        IIntegerSetting MaxSymbolSeparation { get; }

        /// <summary>
        /// Enable grayscale image computation and calculate image intensity correction for Field and focus corrections.
        /// </summary>
        ISetting<bool> Enable2dCorrection { get; }

        /// <summary>
        /// Whether to enable texture coordinate calculation when creating the height map.
        /// </summary>
        ISetting<bool> EnableTexture { get; }

        /// <summary>
        /// Whether to enable quad mesh information when creating the height map.
        /// </summary>
        ISetting<bool> EnableTriangles { get; }

        #endregion // Image processing settings

        #region Scene Filtering

        /// <summary>
        /// Filter to be applied to a scene (set of subparts).
        /// </summary>
        IStringSetting OutlierRemovalMode { get; }

        /// <summary>
        /// Vertical threshold between neighboring subparts.
        /// </summary>
        IDoubleSetting SegmentationZThreshold { get; }

        /// <summary>
        /// Minimum number of vertices in a subpart to be retained after segmentation.
        /// </summary>
        IIntegerSetting MinimumSegmentSize { get; }

        /// <summary>
        /// Number of rows and columns of the neighborhood around a vertex used for filtering.
        /// </summary>
        IIntegerSetting FilterRadius { get; }

        /// <summary>
        /// Minimum number of points in the neighborhood to retain the vertex.
        /// </summary>
        IIntegerSetting MinimumNeighborSize { get; }

        /// <summary>
        /// A lookup of tunings to text strings describing the tuning value.
        /// </summary>
        System.Collections.Generic.Dictionary<string, string> SettingsHelpStrings { get;  }

        #endregion // Scene Filtering
    }

    /// <summary>
    /// Contains mesh data returned from the DS2000 sensor along with embedded metadata
    /// </summary>
    public interface IEmbeddedMeshDataDS2000
        : IEmbeddedMeshData
    {
        /// <summary>
        /// While grabbing data in a stream, the number of profiles read so far.
        /// </summary>
        long NumProfiles { get; }

        /// <summary>
        /// The vertex saturation information.
        /// </summary>
        VertexColor Saturation { get; }

        /// <summary>
        /// Returns a grayscale vertex color corresponding to the given mesh.
        /// </summary>
        VertexColor GreyVertexColor { get; }

        /// <summary>
        /// The sensor's HTTP URL
        /// </summary>
        string HttpUrl { get; }

        /// <summary>
        /// A rest API path for the data as used to acquire the image.
        /// </summary>
        string UrlPath { get; }

        /// <summary>
        /// The distance in y units that the point cloud has moved per recorded scan
        /// </summary>
        double LineStep { get; }

        /// <summary>
        /// The displayed transform of the point cloud
        /// </summary>
        Matrix3D Transform { get; set; }

        /// <summary>
        /// The average line rate of the sensor while acquiring the image
        /// </summary>
        double? AvgLineRateHz { get; }

        /// <summary>
        /// The largest line rate of the sensor while acquiring the image
        /// </summary>
        double? PeakLineRateHz { get; }

        /// <summary>
        /// The y motion that the point cloud has moved between recorded scans
        /// </summary>
        double? MmPerLine { get; }

        /// <summary>
        /// An event that is triggered when the object is completed.
        /// </summary>
        event EventHandler Completed;

        /// <summary>
        /// Information about filters applied to the point cloud data, and if the filter adjustters are editable.
        /// </summary>
        IFiltersInfo FiltersInfo { get; }
    }

    /// <summary>
    /// Information about the filters applied to point cloud data.
    /// </summary>
    public interface IFiltersInfo
    {
        /// <summary>
        /// Boolean setting for whether gap filling is applied to a point cloud.
        /// </summary>
        bool GapFillEnable { get; }

        /// <summary>
        /// The name of the gap fill filter applied to the point cloud.
        /// </summary>
        string GapFillMode { get; }

        /// <summary>
        /// The size of the gap fill size adjustment factor applied during gap filling.
        /// </summary>
        double GapFillSize { get; }

        /// <summary>
        /// The size of the gap fill threshold to apply when gap filling is performed.
        /// </summary>
        double GapZDiscontinuityThreshold { get; }

        /// <summary>
        /// Boolean value indicating if spikes are filtered out.
        /// </summary>
        bool FilterOutSpikes { get; }

        /// <summary>
        /// Boolean value indicating if spike hole filling has been applied.
        /// </summary>
        bool SpikeHoleFillingEnable { get; }

        /// <summary>
        /// Max SpikeSize configured as a multiple of the CCD pixels (2-65 in Height map size width)
        /// </summary>
        double SpikeHoleFillMaxSpikeSizeX { get; }
        
        /// <summary>
        /// Min vertical spike size measured in z-units.
        /// </summary>
        double SpikeHoleFillMinSpikeSizeZ { get; }
        
        /// <summary>
        /// The mode applied for spike hole filling when spike hole filling has been applied.
        /// </summary>
        string SpikeHoleFillMode { get; }

        /// <summary>
        /// The strength to apply for spike removal when it is enabled.
        /// </summary>
        long SpikeRemovalStrength { get; }

        /// <summary>
        /// True if the gap fill settings are editable.
        /// </summary>
        bool GapFillEditable { get; }

        /// <summary>
        /// True if the spike filter setting is editable.
        /// </summary>
        bool FilterOutSpikesEditable { get; }

        /// <summary>
        /// True if the spike hole filling settings are editable.
        /// </summary>
        bool SpikeHoleFillingEditable { get; }
    }

    /// <summary>
    /// A source of grayscale images.
    /// </summary>
    public interface IGreyImageSource
    {
        /// <summary>
        /// Raised when the result of <see cref="HasFiles"/> changes.
        /// </summary>
        event EventHandler HasFilesChanged;

        /// <summary>
        /// Returns true if any input has been given to the image source to read data from.
        /// </summary>
        /// <returns></returns>
        bool HasFiles();
    
        /// <summary>
        /// Chooses the files to read images from.
        /// </summary>
        /// <returns></returns>
        bool ChooseFiles();

        /// <summary>
        /// Returns a <see cref="System.Windows.Media.Imaging.BitmapSource"/> based visualization of the file or set of files.
        /// </summary>
        /// <returns></returns>
        System.Windows.Media.Imaging.BitmapSource Grab();

        /// <summary>
        /// Asynchronously grabs an image. If the cancellationToken parameter is cancelled, data acquisition is cancelled.
        /// </summary>
        /// <param name="cancellationToken">The token used to cancel the acquisition.</param>
        /// <returns></returns>
        System.Threading.Tasks.Task<System.Windows.Media.Imaging.BitmapSource> GrabAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Returns true if this object will be the last object grabbed.
        /// </summary>
        /// <returns></returns>
        bool IsLast();
    }

    /// <summary>
    /// A sensor setting that allows numbers only.
    /// </summary>
    public interface INumericSetting<T>
        : ISetting<T>
    {
        /// <summary>
        /// The maximum valid value for this setting
        /// </summary>
        T Max { get; }

        /// <summary>
        /// The minimum valid value for this setting
        /// </summary>
        T Min { get; }
    }

    /// <summary>
    /// Any object that has a read only value and notifies of changes to the value.
    /// </summary>
    public interface IReadonly<T>
        : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// The current value
        /// </summary>
        T Value { get; }
    }

    /// <summary>
    /// Any api object that provides sensor settings
    /// </summary>
    public interface ISetting<T>
        : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// The value of the setting
        /// </summary>
        T Value { get; set; }

        /// <summary>
        /// True if the setting is enabled for the current sensor connection
        /// </summary>
        bool Enabled { get; }

        /// <summary>
        /// The setting's name, as displayed in Tuna
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// The setting's description, as displayed in Tuna.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// A set of indications used to indicate the level of difficulty a sensor setting change will have on an installation
        /// </summary>
        Indicators Indicators { get; }
    }

    /// <summary>
    /// Any setting that allows for values withing a discrete set.
    /// </summary>
    public interface IStringSetting
        : ISetting<string>, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// All allowed string values that can be read or set on the sensor. Values returned by LocalizedAllowedValues correspond 1-to-1 with this value.
        /// </summary>
        string[] AllowedValues { get; }

        /// <summary>
        /// All allowed string values that can be read or set of the sensor, localized to the users UI language
        /// </summary>
        string[] LocalizedAllowedValues { get; }
    }

    /// <summary>
    /// Any object that has an overridable value of a type given by T
    /// </summary>
    public interface IEnumValue<T>
        : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Sets or gets the value of the setting.
        /// </summary>
        T EnumValue { get; set; }
    }

    /// <summary>
    /// Any api object that provides sensor settings
    /// </summary>
    public interface IEnumSetting<T> : IStringSetting
    {
        /// <summary>
        /// The <see cref="EnumValue"/> of the setting without converting back and forth from string.
        /// </summary>
        T EnumValue { get; set; }
    }

    /// <summary>
    /// Common interface for all sensor api objects
    /// </summary>
    public interface ISensorApiBase
    {
        /// <summary>
        /// Asynchronously acquires mesh data.
        /// </summary>
        Task GrabMesh();

        /// <summary>
        /// Start continuously grabbing images.
        /// </summary>
        void StartGrabContinuous();

        /// <summary>
        /// Cancels the grab that is currently in progress.
        /// </summary>
        void CancelGrab();

        /// <summary>
        /// Contains up-to-date information about the frustum which can be acquired by the current camera module.
        /// </summary>
        ICameraFrustum CameraFrustum { get; }

        /// <summary>
        /// Allows for acquiring data within the region *closest* to the laser projector. This value is also not the same
        /// as FrustumSize, and instead applies only the the rows we want to capture in the frame.
        /// </summary>
        IDoubleSetting ZRoiFar { get; }

        /// <summary>
        /// Allows for acquiring data within the region *closest* to the receiving lens. This value is also not the same
        /// as FrustumSize, and instead applies only the the rows we want to capture in the frame.
        /// </summary>
        IDoubleSetting ZRoiNear { get; }
        
        /// <summary>True if the sensor is currently able to accept new commands. This means it isn't busy performing a command.</summary>
        IReadonly<bool> RunModeEnabled { get; }
        
        /// <summary>True if the sensor is busy downloading an image from the sensor that was just acquired.</summary>
        IReadonly<bool> Downloading { get; }
        
        /// <summary>True if the sensor is busy acquiring an image right now.</summary>
        IReadonly<bool> AcquisitionBusy { get; }
        
        /// <summary>
        /// True if the sensor is currently trying to acquire an image.
        /// </summary>
        IReadonly<bool> AcquisitionOngoing { get; }
        
        /// <summary>True if the sensor is switching into continuous acquisition mode now.</summary>
        IReadonly<bool> AcquisitionContinuous { get; }
        
        /// <summary>True if the sensor settings are currently being written to the device.</summary>
        IReadonly<bool> SynchronizingSettings { get; }

        /// <summary>True while a sensor api call is in progress.</summary>
        IReadonly<bool> TunaCallBusy { get; }

        /// <summary>
        /// Logs an error with the given text and exceptioon object.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="e"></param>
        void LogErrorException(string text, Exception e);

        /// <summary>
        /// Returns the user's public data folder for reading or writing
        /// </summary>
        string GetPublicUserDataFolder();

        /// <summary>
        /// A lock that can be used within asynchronous code to ensure that only a single sensor api call is being issued at a time.
        /// </summary>
        IDisposable TunaCallBusyLock();
    }
}
