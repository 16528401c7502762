/*
 * Holds the settings for hand-eye calibration, for hand-eye calibration with remote cameras, and
 * for calibrated image correction, as serializable objects that raise a change notification. Every
 * property setter stores a new value only when it differs from the current one, and then calls
 * OnChanged with the class's bit flag for that property. Some setters first check the value and
 * throw before anything is stored. Copy constructors assign the other instance's fields and
 * HasChanged directly. Dispose only sets a flag, which the accessors that check it turn into
 * ObjectDisposedException. The static ComputeRaw2DFromCamera2Ds checks its inputs, then fills
 * per-camera result arrays by calling ComputeRaw2DFromCamera2D once per camera index.
 */
namespace Cognex.VisionPro.CalibFix
{
    using System;
    using Cognex.VisionPro;
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Resources;

    /// <summary>
    /// Typed, serializable collection of CogHandEyeCalibrationResult elements.
    /// DefaultMember("Item") marks the indexer as the default member for reflection and COM
    /// clients.
    /// </summary>
    [System.Serializable()]
    [System.Reflection.DefaultMember("Item")]
    public class CogHandEyeCalibrationResults : Cognex.VisionPro.Implementation.CogSerializableCollectionBase<CogHandEyeCalibrationResult>
    {
        /// <summary>
        /// Internal, so code outside this assembly cannot create an empty collection directly and
        /// gets instances through the copy constructor or deserialization.
        /// </summary>
        internal CogHandEyeCalibrationResults() {}

        protected CogHandEyeCalibrationResults(System.Runtime.Serialization.SerializationInfo @Info, System.Runtime.Serialization.StreamingContext @Ctxt) : base(@Info, @Ctxt) {}

        /// <summary>
        /// Builds a new collection from another one, adding a CogHandEyeCalibrationResult built
        /// from each source element, in index order. A null source throws before anything is added.
        /// </summary>
        public CogHandEyeCalibrationResults(Cognex.VisionPro.CalibFix.CogHandEyeCalibrationResults @Other)
        {
            if (@Other == null)
            {
                throw new ArgumentNullException("Other");
            }
            // Count is read once before the loop. For a source of 3 elements, the loop adds items
            // built from indices 0, 1 and 2.
            int count = @Other.Count;
            for (int i = 0; i < count; i++)
            {
                Add(new CogHandEyeCalibrationResult(@Other[i]));
            }
        }
    }

    [System.Serializable()]
    public partial class CogHandEyeCalibrator : Cognex.VisionPro.Implementation.CogSerializableChangedEventBase, System.IDisposable
    {
        /// <summary>
        /// Excluded from formatter field serialization. A deserialized instance starts from this
        /// initializer as not disposed.
        /// </summary>
        [NonSerialized]
        private bool mIsDisposed = false;
        /// <summary>
        /// The default is stored by its numeric value, which is one of the values the
        /// DistortionModel setter accepts.
        /// </summary>
        private CogLensDistortionModelConstants mDistortionModel = (CogLensDistortionModelConstants)5;
        private CogHandEyeMotionCapabilityConstants mMotionCapability = CogHandEyeMotionCapabilityConstants.RotationAndTranslation2Axes;
        private CogHandEyeHome2DUnitLengthReferenceConstants mHome2DUnitLengthReference = CogHandEyeHome2DUnitLengthReferenceConstants.UseCalibrationPlate;
        private bool mMovingCamera = false;
        private bool mSeparateCalPlate = false;
        /// <summary>
        /// The default lies inside the open range (0, 2π) that the MinimumRotationSpan setter
        /// enforces, so it need not be validated.
        /// </summary>
        private double mMinimumRotationSpan = 0.08726646259971647;
        private bool mTrackedRaw2DFeaturesAreSparse = false;
        private bool mEstimateMotionYAxis = true;
        private bool mTimeoutEnabled = false;
        private double mTimeout = 120000d;

        /// <summary>
        /// Change flags passed to OnChanged. Each public flag is a distinct power of two, so
        /// several flags can be combined with bitwise OR into one mask.
        /// </summary>
        private const long Sf0 = 1L;
        public const long SfDistortionModel = 1L;
        public const long SfMotionCapability = 2L;
        public const long SfHome2DUnitLengthReference = 4L;
        public const long SfMovingCamera = 8L;
        public const long SfMinimumRotationSpan = 16L;
        public const long SfTimeoutEnabled = 32L;
        public const long SfTimeout = 64L;
        public const long SfSeparateCalPlate = 128L;
        public const long SfTrackedRaw2DFeaturesAreSparse = 256L;
        public const long SfEstimateMotionYAxis = 512L;
        /// <summary>
        /// The first bit not used here. A derived class can start its own flags from this value
        /// without colliding with the ones above.
        /// </summary>
        protected const long SfNextSf = 1024L;

        protected CogHandEyeCalibrator(System.Runtime.Serialization.SerializationInfo @Info, System.Runtime.Serialization.StreamingContext @Ctxt) : base(@Info, @Ctxt) {}

        /// <summary>
        /// Copies every setting field and the HasChanged state from Other. The fields are assigned
        /// directly, so no property setter, validation or OnChanged call runs during the copy.
        /// </summary>
        public CogHandEyeCalibrator(Cognex.VisionPro.CalibFix.CogHandEyeCalibrator @Other)
        {
            if (@Other == null)
            {
                throw new ArgumentNullException("Other");
            }
            HasChanged = @Other.HasChanged;
            mDistortionModel = @Other.mDistortionModel;
            mMotionCapability = @Other.mMotionCapability;
            mHome2DUnitLengthReference = @Other.mHome2DUnitLengthReference;
            mMovingCamera = @Other.mMovingCamera;
            mSeparateCalPlate = @Other.mSeparateCalPlate;
            mMinimumRotationSpan = @Other.mMinimumRotationSpan;
            mTrackedRaw2DFeaturesAreSparse = @Other.mTrackedRaw2DFeaturesAreSparse;
            mEstimateMotionYAxis = @Other.mEstimateMotionYAxis;
            mTimeout = @Other.mTimeout;
            mTimeoutEnabled = @Other.mTimeoutEnabled;
        }

        public CogHandEyeCalibrator() {}

        /// <summary>
        /// Getter and setter throw ObjectDisposedException once Dispose has run.
        /// </summary>
        public Cognex.VisionPro.CogLensDistortionModelConstants DistortionModel {
            get {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("DistortionModel");
                }
                return mDistortionModel;
            }
            set {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("DistortionModel");
                }
                // Only the numeric values 1, 4 and 5 pass. For example, 2 is not 1 and is ≤ 3, so
                // it throws. 4 is neither ≤ 3 nor > 5, so it is accepted. 6 is > 5, so it throws.
                if (value != (CogLensDistortionModelConstants)1 && ((int)value <= 3 || (int)value > 5))
                {
                    throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgEnum_1), "DistortionModel"));
                }
                // Assigning the current value again does nothing and raises no change
                // notification.
                if (value != mDistortionModel)
                {
                    mDistortionModel = value;
                    OnChanged(SfDistortionModel);
                }
            }
        }

        public Cognex.VisionPro.CalibFix.CogHandEyeMotionCapabilityConstants MotionCapability {
            get {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("MotionCapability");
                }
                return mMotionCapability;
            }
            set {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("MotionCapability");
                }
                // Casting to uint turns any negative value into a very large number, so this
                // single comparison rejects both negatives and values above 4. For example, -1
                // becomes 4294967295 and throws, while 0 through 4 pass.
                if ((uint)(int)value > 4u)
                {
                    throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgEnum_1), "MotionCapability"));
                }
                if (value != mMotionCapability)
                {
                    mMotionCapability = value;
                    OnChanged(SfMotionCapability);
                }
            }
        }

        public Cognex.VisionPro.CalibFix.CogHandEyeHome2DUnitLengthReferenceConstants Home2DUnitLengthReference {
            get {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Home2DUnitLengthReference");
                }
                return mHome2DUnitLengthReference;
            }
            set {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Home2DUnitLengthReference");
                }
                // The same unsigned-cast check admits only the numeric values 0 and 1.
                if ((uint)(int)value > 1u)
                {
                    throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgEnum_1), "Home2DUnitLengthReference"));
                }
                if (value != mHome2DUnitLengthReference)
                {
                    mHome2DUnitLengthReference = value;
                    OnChanged(SfHome2DUnitLengthReference);
                }
            }
        }

        /// <summary>
        /// This setter compares and stores without a disposed check, then raises SfMovingCamera
        /// when the value changes.
        /// </summary>
        public bool MovingCamera {
            get {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("MovingCamera");
                }
                return mMovingCamera;
            }
            set {
                if (value != mMovingCamera)
                {
                    mMovingCamera = value;
                    OnChanged(SfMovingCamera);
                }
            }
        }

        public bool SeparateCalPlate {
            get {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("SeparateCalPlate");
                }
                return mSeparateCalPlate;
            }
            set {
                if (value != mSeparateCalPlate)
                {
                    mSeparateCalPlate = value;
                    OnChanged(SfSeparateCalPlate);
                }
            }
        }

        /// <summary>
        /// An angle value, compared against 2π in the setter.
        /// </summary>
        public double MinimumRotationSpan {
            get {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("MinimumRotationSpan");
                }
                return mMinimumRotationSpan;
            }
            set {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("MinimumRotationSpan");
                }
                // Both ends are excluded. 0 and exactly 2π throw ArgumentOutOfRangeException,
                // while any value strictly between them is accepted.
                if (value <= 0d || value >= 2 * Math.PI)
                {
                    throw new ArgumentOutOfRangeException("MinimumRotationSpan");
                }
                if (value != mMinimumRotationSpan)
                {
                    mMinimumRotationSpan = value;
                    OnChanged(SfMinimumRotationSpan);
                }
            }
        }

        public bool TrackedRaw2DFeaturesAreSparse {
            get {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("TrackedRaw2DFeaturesAreSparse");
                }
                return mTrackedRaw2DFeaturesAreSparse;
            }
            set {
                if (value != mTrackedRaw2DFeaturesAreSparse)
                {
                    mTrackedRaw2DFeaturesAreSparse = value;
                    OnChanged(SfTrackedRaw2DFeaturesAreSparse);
                }
            }
        }

        public bool EstimateMotionYAxis {
            get {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("EstimateMotionYAxis");
                }
                return mEstimateMotionYAxis;
            }
            set {
                if (value != mEstimateMotionYAxis)
                {
                    mEstimateMotionYAxis = value;
                    OnChanged(SfEstimateMotionYAxis);
                }
            }
        }

        public bool TimeoutEnabled {
            get {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("TimeoutEnabled");
                }
                return mTimeoutEnabled;
            }
            set {
                if (value != mTimeoutEnabled)
                {
                    mTimeoutEnabled = value;
                    OnChanged(SfTimeoutEnabled);
                }
            }
        }

        /// <summary>
        /// The getter throws after Dispose. The setter checks for disposal first, then the range.
        /// </summary>
        public double Timeout {
            get {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Timeout");
                }
                return mTimeout;
            }
            set {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Timeout");
                }
                // Only negative values are rejected, so zero is accepted and stored.
                if (value < 0d)
                {
                    throw new ArgumentOutOfRangeException("Timeout");
                }
                if (value != mTimeout)
                {
                    mTimeout = value;
                    OnChanged(SfTimeout);
                }
            }
        }

        /// <summary>
        /// Computes one camera calibration transform per camera, together with four jagged error
        /// arrays. Slot i of the returned array and of each out array holds camera i's results,
        /// produced by ComputeRaw2DFromCamera2D. All null and empty checks run before any out array
        /// is allocated.
        /// </summary>
        public static Cognex.VisionPro.CogTransform2DCameraCalibration[] ComputeRaw2DFromCamera2Ds(System.Drawing.Rectangle[] @pelRects, Cognex.VisionPro.CogFeatureCrspsMCamerasNPoses @correspondedPointPairsForMCameraNPoses, Cognex.VisionPro.CogLensDistortionModelConstants @distortionModel, out double[][] @rmsErrsRaw2D, out double[][] @maxErrsRaw2D, out double[][] @rmsErrsPlate2D, out double[][] @maxErrsPlate2D)
        {
            if (@correspondedPointPairsForMCameraNPoses == null)
            {
                throw new ArgumentNullException("correspondedPointPairsForNPoses");
            }
            if (@pelRects == null)
            {
                throw new ArgumentNullException("pelRects");
            }
            if (@correspondedPointPairsForMCameraNPoses.Count == 0)
            {
                throw new ArgumentException("correspondedPointPairsForNPoses is empty");
            }
            if (@pelRects.Length == 0)
            {
                throw new ArgumentException("pelRects is empty");
            }
            // The camera count is taken from element 0's Count and is used for every camera index
            // below. An empty first element throws instead of returning empty arrays.
            int cameraCount = @correspondedPointPairsForMCameraNPoses[0].Count;
            if (cameraCount == 0)
            {
                throw new ArgumentException("number of cameras is 0");
            }
            // The outer arrays are sized by camera count. Each inner array is supplied by the
            // per-camera call through its out arguments.
            CogTransform2DCameraCalibration[] transforms = new CogTransform2DCameraCalibration[cameraCount];
            @rmsErrsRaw2D = new double[cameraCount][];
            @maxErrsRaw2D = new double[cameraCount][];
            @rmsErrsPlate2D = new double[cameraCount][];
            @maxErrsPlate2D = new double[cameraCount][];
            // pelRects is indexed by camera index, so it must hold at least cameraCount
            // rectangles. With 2 cameras, the loop calls ComputeRaw2DFromCamera2D with i = 0 and
            // pelRects[0], then with i = 1 and pelRects[1], passing the whole correspondence
            // collection each time.
            for (int i = 0; i < cameraCount; i++)
            {
                transforms[i] = ComputeRaw2DFromCamera2D(i, @pelRects[i], @correspondedPointPairsForMCameraNPoses, @distortionModel, out @rmsErrsRaw2D[i], out @maxErrsRaw2D[i], out @rmsErrsPlate2D[i], out @maxErrsPlate2D[i]);
            }
            return transforms;
        }

        /// <summary>
        /// Only marks the instance disposed. The `disposing` argument is not consulted, and calling
        /// this again leaves the flag true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            mIsDisposed = true;
        }

        /// <summary>
        /// Standard dispose pattern. SuppressFinalize tells the runtime not to run a finalizer for
        /// this instance after explicit disposal.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Settings object with the same change-flag, copy and dispose pattern as CogHandEyeCalibrator,
    /// limited to distortion model and timeout settings.
    /// </summary>
    [System.Serializable()]
    public class CogHandEyeCalibratorRemoteCameras : Cognex.VisionPro.Implementation.CogSerializableChangedEventBase, System.IDisposable
    {
        [NonSerialized]
        private bool mIsDisposed = false;
        private CogLensDistortionModelConstants mDistortionModel = (CogLensDistortionModelConstants)5;
        private bool mTimeoutEnabled = false;
        private double mTimeout = 120000d;

        /// <summary>
        /// This class numbers its own flags. Its values overlap CogHandEyeCalibrator's (for
        /// example, SfTimeout is 4 here and 64 there), so a flag is only meaningful together with
        /// the class that raised it.
        /// </summary>
        private const long Sf0 = 1L;
        public const long SfDistortionModel = 1L;
        public const long SfTimeoutEnabled = 2L;
        public const long SfTimeout = 4L;
        protected const long SfNextSf = 8L;

        protected CogHandEyeCalibratorRemoteCameras(System.Runtime.Serialization.SerializationInfo @Info, System.Runtime.Serialization.StreamingContext @Ctxt) : base(@Info, @Ctxt) {}

        /// <summary>
        /// Copies the three settings and HasChanged by direct field assignment, without running
        /// setters or raising OnChanged.
        /// </summary>
        public CogHandEyeCalibratorRemoteCameras(Cognex.VisionPro.CalibFix.CogHandEyeCalibratorRemoteCameras @Other)
        {
            if (@Other == null)
            {
                throw new ArgumentNullException("Other");
            }
            HasChanged = @Other.HasChanged;
            mTimeout = @Other.mTimeout;
            mTimeoutEnabled = @Other.mTimeoutEnabled;
            mDistortionModel = @Other.mDistortionModel;
        }

        public CogHandEyeCalibratorRemoteCameras() {}

        public Cognex.VisionPro.CogLensDistortionModelConstants DistortionModel {
            get {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("DistortionModel");
                }
                return mDistortionModel;
            }
            set {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("DistortionModel");
                }
                // Same rule as CogHandEyeCalibrator.DistortionModel: only the numeric values 1, 4
                // and 5 are accepted.
                if (value != (CogLensDistortionModelConstants)1 && ((int)value <= 3 || (int)value > 5))
                {
                    throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgEnum_1), "DistortionModel"));
                }
                if (value != mDistortionModel)
                {
                    mDistortionModel = value;
                    OnChanged(SfDistortionModel);
                }
            }
        }

        public bool TimeoutEnabled {
            get {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("TimeoutEnabled");
                }
                return mTimeoutEnabled;
            }
            set {
                if (value != mTimeoutEnabled)
                {
                    mTimeoutEnabled = value;
                    OnChanged(SfTimeoutEnabled);
                }
            }
        }

        public double Timeout {
            get {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Timeout");
                }
                return mTimeout;
            }
            set {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Timeout");
                }
                // Negative values are rejected. Zero is accepted.
                if (value < 0d)
                {
                    throw new ArgumentOutOfRangeException("Timeout");
                }
                if (value != mTimeout)
                {
                    mTimeout = value;
                    OnChanged(SfTimeout);
                }
            }
        }

        /// <summary>
        /// Validation only, with no return value and no stored state. It throws on a null primary
        /// transform, null remote array or null rectangle array, or on mismatched remote array
        /// lengths.
        /// </summary>
        private void CheckHome2DFromStage2Ds(System.Drawing.Rectangle[] remoteCamerasPelRects, Cognex.VisionPro.CogTransform2DRigid primaryCamerasUncorrectedHome2DFromStage2DFor, Cognex.VisionPro.CogTransform2DRigid[] remoteCamerasUncorrectedHome2DFromStage2DsForRemoteCameras)
        {
            if (primaryCamerasUncorrectedHome2DFromStage2DFor == null)
            {
                throw new ArgumentNullException("primaryCamerasUncorrectedHome2DFromStage2DFor");
            }
            if (remoteCamerasUncorrectedHome2DFromStage2DsForRemoteCameras == null)
            {
                throw new ArgumentNullException("remoteCamerasUncorrectedHome2DFromStage2DsForRemoteCameras");
            }
            if (remoteCamerasPelRects == null)
            {
                throw new ArgumentNullException("remoteCamerasPelRects");
            }
            // One remote transform is required per remote rectangle. For example, 3 rectangles
            // with 2 transforms throws ArgumentException, while 2 and 2 passes.
            if (remoteCamerasUncorrectedHome2DFromStage2DsForRemoteCameras.Length != remoteCamerasPelRects.Length)
            {
                throw new ArgumentException("remoteCamerasUncorrectedHome2DFromStage2DsForRemoteCameras.Length != remoteCamerasPelRects.Length");
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            mIsDisposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Run-time settings for calibrated image correction: an unfilled pixel value and whether to
    /// use it, the corrected space name, and which space to output. Uses the same change-flag and
    /// dispose pattern as the classes above.
    /// </summary>
    [System.Serializable()]
    public class CogCalibImageCorrectorRunParams : Cognex.VisionPro.Implementation.CogSerializableChangedEventBase, System.IDisposable
    {
        [NonSerialized]
        private bool mIsDisposed = false;
        private bool mUnfilledPelValueEnabled = true;
        /// <summary>
        /// The default, 128, satisfies the setter's only constraint that the value not be negative.
        /// </summary>
        private int mUnfilledPelValue = 128;
        /// <summary>
        /// Non-null by default. The CorrectedSpaceName setter refuses null, and the copy
        /// constructor relies on this to call string.Copy.
        /// </summary>
        private string mCorrectedSpaceName = "Corrected";
        private CogCalibImageCorrectorSpaceToOutputConstants mSpaceToOutput = CogCalibImageCorrectorSpaceToOutputConstants.Corrected;

        private const long Sf0 = 1L;
        public const long SfUnfilledPelValueEnabled = 1L;
        public const long SfUnfilledPelValue = 2L;
        public const long SfCorrectedSpaceName = 4L;
        public const long SfSpaceToOutput = 8L;
        protected const long SfNextSf = 16L;

        protected CogCalibImageCorrectorRunParams(System.Runtime.Serialization.SerializationInfo @Info, System.Runtime.Serialization.StreamingContext @Ctxt) : base(@Info, @Ctxt) {}

        public CogCalibImageCorrectorRunParams(Cognex.VisionPro.CalibFix.CogCalibImageCorrectorRunParams @Other)
        {
            if (@Other == null)
            {
                throw new ArgumentNullException("Other");
            }
            // Field-by-field copy with no setters or OnChanged. string.Copy gives this instance
            // its own string object with equal contents.
            HasChanged = @Other.HasChanged;
            mUnfilledPelValueEnabled = @Other.mUnfilledPelValueEnabled;
            mUnfilledPelValue = @Other.mUnfilledPelValue;
            mCorrectedSpaceName = string.Copy(@Other.mCorrectedSpaceName);
            mSpaceToOutput = @Other.mSpaceToOutput;
        }

        public CogCalibImageCorrectorRunParams() {}

        public bool UnfilledPelValueEnabled {
            get {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("UnfilledPelValueEnabled");
                }
                return mUnfilledPelValueEnabled;
            }
            set {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("UnfilledPelValueEnabled");
                }
                if (value != mUnfilledPelValueEnabled)
                {
                    mUnfilledPelValueEnabled = value;
                    OnChanged(SfUnfilledPelValueEnabled);
                }
            }
        }

        public int UnfilledPelValue {
            get {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("UnfilledPelValue");
                }
                return mUnfilledPelValue;
            }
            set {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("UnfilledPelValue");
                }
                // Only a lower bound of 0 is checked here. 0 and 255 both pass, and -1 throws with
                // a localized "must be ≥ 0" message.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGE_2), "UnfilledPelValue", "0"));
                }
                if (value != mUnfilledPelValue)
                {
                    mUnfilledPelValue = value;
                    OnChanged(SfUnfilledPelValue);
                }
            }
        }

        public string CorrectedSpaceName {
            get {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("CorrectedSpaceName");
                }
                return mCorrectedSpaceName;
            }
            set {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("CorrectedSpaceName");
                }
                // Null is rejected so that later string comparisons and copies always have an
                // instance to work with.
                if (value == null)
                {
                    throw new ArgumentNullException("CorrectedSpaceName");
                }
                // string.Equals compares ordinally and case-sensitively. Changing "Corrected" to
                // "corrected" counts as a change and raises SfCorrectedSpaceName.
                if (!string.Equals(value, mCorrectedSpaceName))
                {
                    mCorrectedSpaceName = value;
                    OnChanged(SfCorrectedSpaceName);
                }
            }
        }

        public Cognex.VisionPro.CalibFix.CogCalibImageCorrectorSpaceToOutputConstants SpaceToOutput {
            get {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("SpaceToOutput");
                }
                return mSpaceToOutput;
            }
            set {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("SpaceToOutput");
                }
                // The unsigned cast limits accepted values to the numeric values 0 and 1. Unlike
                // the other enum checks, this one throws with a plain, non-localized message.
                if ((uint)(int)value > 1u)
                {
                    throw new ArgumentException("SpaceToOutput");
                }
                if (value != mSpaceToOutput)
                {
                    mSpaceToOutput = value;
                    OnChanged(SfSpaceToOutput);
                }
            }
        }

        /// <summary>
        /// Only sets the flag. The accessors of this class check it and throw
        /// ObjectDisposedException afterwards.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            mIsDisposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
