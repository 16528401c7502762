using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Diagnostics;
using Cognex.VisionPro;
using Cognex.VisionPro.ImageProcessing;
using Cognex.FieldCalibration.Core;
namespace Cognex.FieldCalibrationApplication.Core
{
    /// <summary>
    /// Encapsulates the automatic configuration tool.
    /// </summary>
    public class AutoConfigurationTool
    {
        #region private section

        /// <summary>
        /// Optional; every motion step first checks it for null and IsPluginLoaded, so without a
        /// controller the tool only polls encoders and scans while the motion is driven elsewhere.
        /// </summary>
        private MotionControllerPluginHandler mMotionController;
        /// <summary>
        /// One acquisition FIFO per sensor; every per-subject list below is sized to this count by
        /// Reset and indexed in the same order.
        /// </summary>
        private List<ICogAcqFifo> mSubject;
        private SensorList mSensorList;
        /// <summary>
        /// A single sensor model, looked up from the first FIFO's name, stands for every subject;
        /// exposures, scales and frustum data all come from it.
        /// </summary>
        private DynamicSensor mSensor;
        /// <summary>
        /// Only the DS900 and DS1000 families are accepted by the Subject setter; many steps branch
        /// on this value.
        /// </summary>
        private SensorFamily mSensorFamily;
        /// <summary>
        /// Target frustum geometry for the sensor model; several steps use the last descriptor's
        /// zFrustumHeight, usually halved, as the height guard band.
        /// </summary>
        private List<CogFieldCalibrateFrustumDescriptor> mFrustumDescriptors;
        /// <summary>
        /// Milliseconds slept between encoder polls in DetectEncoderParameters; it sets the time
        /// slice used for the motion threshold.
        /// </summary>
        private int mEncoderCountReadLatency = 40;
        /// <summary>
        /// Milliseconds slept after returning to the start position and again after motion stops,
        /// so counts from deceleration are still collected.
        /// </summary>
        private int mEncoderMotionLatency = 3000;
        /// <summary>
        /// Turned into a count threshold per poll as rate times encoder resolution times elapsed
        /// seconds, rounded up; for example 10 * 4 * 0.045 s = 1.8, which becomes 2 counts.
        /// </summary>
        private double mEncoderRateMotionThreshold = 10;
        /// <summary>
        /// Handed to SetLineScanParameters in every configuration step; it is checked only to be
        /// non-negative.
        /// </summary>
        private double mEncoderRateTolerance = 0.2;
        /// <summary>
        /// Handed to SetROIParameters together with the encoder count; it is checked only to be
        /// non-negative.
        /// </summary>
        private double mEncoderCountTolerance = 0.05;
        /// <summary>
        /// Switches DetectEncoderParameters to a timing estimate instead of counting encoder
        /// pulses, and makes later steps select camera-driven motion inputs instead of Encoder1.
        /// </summary>
        private bool isEncoderless = false;
        /// <summary>
        /// Selects an encoder resolution of 1 count per cycle instead of the 4 of quadrature, which
        /// changes every scan length and rate formula.
        /// </summary>
        private bool mSingleChannelEncoder = false;
        /// <summary>
        /// Set by the DistancePerCycle, ScanLength or MotionSpeed setters, or derived from the
        /// measured y-scale error in DetectAcquisitionParameters.
        /// </summary>
        private bool mDistancePerCycleAvailable = false;
        private double mDistancePerCycle = 0;
        private bool mEncoderParametersAvailable = false;
        /// <summary>
        /// -1 marks "not detected"; EncoderParametersAvailable refuses true until this and the rate
        /// are positive.
        /// </summary>
        private int mEncoderCount = -1;
        /// <summary>
        /// Encoder cycles per second, that is counts divided by the resolution and by the scan
        /// seconds; -1 until detected.
        /// </summary>
        private double mEncoderRate = -1;
        private bool mPositiveAcquireDirection = false;
        /// <summary>
        /// Set by DetectCoarseHeightParameters or by the validating setter; when it is false,
        /// height-dependent steps pass unbounded limits instead of the coarse lists.
        /// </summary>
        private bool mCoarseHeightAvailable = false;
        /// <summary>
        /// Per-subject lower height bound; Reset fills it with double.MinValue, meaning unbounded.
        /// </summary>
        private List<double> mCoarseBotHeight = null;
        /// <summary>
        /// Per-subject upper height bound; Reset fills it with double.MaxValue, meaning unbounded.
        /// </summary>
        private List<double> mCoarseTopHeight = null;
        /// <summary>
        /// Held in thousandths, so 600 is exposed as 0.6; each detection step overwrites it with
        /// the sensor model's default.
        /// </summary>
        private int mDetectionSensitivity = 600;
        /// <summary>
        /// With coverage 1, CalculateGreyValues computes a 0 percent level and therefore uses the
        /// first non-empty histogram bin above bin 0.
        /// </summary>
        private double mTargetExposurePlaneCoverage = 1;
        /// <summary>
        /// Multiplies the model's default exposure in every detection scan, and the measured
        /// exposure in ApplyParameters when wide exposure is not used.
        /// </summary>
        private double mSetupExposureScalar = 1;
        /// <summary>
        /// Multiplies the wide exposure in ApplyParameters when useWideExposure is true.
        /// </summary>
        private double mCalculatedExposureScalar = 1;
        /// <summary>
        /// Passed as the last argument of SetHeightParameters; the setter limits it to 0..127.
        /// </summary>
        private int mMeasuringField = 5;
        /// <summary>
        /// Multiplies the half-frustum guard height in the sensitivity scan and in ApplyParameters,
        /// but not in the earlier detection scans.
        /// </summary>
        private double mGuardHeightScalar = 1;
        /// <summary>
        /// Target image width in pixels for the Accuracy and Compatibility modes; the x scale is
        /// chosen so that this many pixels cover the sensor's field of view at the bottom height.
        /// </summary>
        private int mImageWidth = 1000;
        private List<CogImage16Range> mRangeScan = null;
        private List<CogImage16Grey> mGreyScan = null;
        private List<double> mScanYScaleError = null;
        /// <summary>
        /// Per sensor, the ids of the frustum subobjects found in its last horizontal scan; an
        /// empty list means the sensor did not resolve.
        /// </summary>
        private List<List<int>> mSubobjectIds = null;
        /// <summary>
        /// Nesting is sensor, then subobject, then corner point, then coordinates; the height code
        /// reads coordinate index 2 of points 0 to 7 as z.
        /// </summary>
        private List<List<List<List<double>>>> mPhys3DFeatures = null;
        /// <summary>
        /// Per sensor, one grey level per detected subobject, measured at the setup exposure.
        /// </summary>
        private List<List<int>> mGreyValues = null;
        /// <summary>
        /// True for a sensor once a scan in DetectAcquisitionParameters found at least one
        /// subobject; later steps refuse to run while any entry is false.
        /// </summary>
        private List<bool> mResolved = null;
        private List<bool> mRightHanded = null;
        private List<double> mBotHeight = null;
        private List<double> mTopHeight = null;
        /// <summary>
        /// Per-sensor exposure derived from the darkest subobject grey so that it reaches the
        /// model's target grey.
        /// </summary>
        private List<double> mExposure = null;
        private bool mSensitivityAndGreyAvailable = false;
        /// <summary>
        /// Results of the second scan taken by DetectSensitivityAndGreyParameters; these lists are
        /// replaced wholesale by that method.
        /// </summary>
        private List<CogImage16Range> mVerticalRangeScan = null;
        private List<CogImage16Grey> mVerticalGreyScan = null;
        private List<List<int>> mVerticalSubobjectIds = null;
        private List<List<List<List<double>>>> mVerticalPhys3DFeatures = null;
        /// <summary>
        /// Per-sensor sensitivity relative to sensor 0, which therefore always has 1.
        /// </summary>
        private List<double> mSubjectSensitivity = null;
        /// <summary>
        /// Pairs of subobject id and grey value with sensor sensitivity and surface brightness
        /// divided out, sorted by id.
        /// </summary>
        private List<Tuple<int, double>> mSubobjectNormalizedGreyValues = null;
        /// <summary>
        /// Per-sensor exposure chosen so the darkest subobject, as predicted for that sensor,
        /// reaches the target grey.
        /// </summary>
        private List<double> mWideExposure = null;
        /// <summary>
        /// Used only by the encoderless branch of DetectEncoderParameters, which also replaces it
        /// with 0.06 for the DS900 family.
        /// </summary>
        private double mExpectedDistancePerLine = 0.1;
        private bool mSimulationAvailable = false;
        private List<CogImage16Range> mSimulationRangeScan = null;
        private List<CogImage16Grey> mSimulationGreyScan = null;
        private List<List<int>> mSimulationSubobjectIds = null;
        private List<List<List<List<double>>>> mSimulationPhys3DFeatures = null;
        /// <summary>
        /// Per sensor, the smallest plane coverage of each frustum that the simulation scan saw
        /// fully inside the image.
        /// </summary>
        private List<List<double>> mSimulationSubobjectMinPlaneCoverage = null;
        /// <summary>
        /// Per sensor, whether every plane of each enclosed frustum met the minimum coverage passed
        /// to SimulateParameters.
        /// </summary>
        private List<List<bool>> mSimulationSubobjectIsValid = null;
        #endregion

        #region actions section
        
        /// <summary>
        /// Shut down actions
        /// </summary>
        public void shutDn()
        {
            // Only the motion controller is shut down; the FIFOs and detected results are left as
            // they are.
            if (mMotionController != null)
            {
                if (mMotionController.IsPluginLoaded)
                {
                    mMotionController.shutDn();
                }
            }
        }
        #endregion

        #region public section

        /// <summary>
        /// Gets or sets the motion controller.
        /// </summary>
        public MotionControllerPluginHandler MotionController
        {
            get
            {
                return mMotionController;
            }

            set
            {
                // Null is accepted; every motion step checks for null and IsPluginLoaded before
                // moving.
                mMotionController = value;
            }
        }

        /// <summary>
        /// Gets/Sets the IsEncoderless.
        /// </summary>
        public bool IsEncoderless
        {
            get
            {
                return isEncoderless;
            }
            set
            {
                // Nothing is reset here; the value is read by every detection and apply step, so
                // set it before DetectEncoderParameters.
                isEncoderless = value;
            }
        }

        /// <summary>
        /// Gets/Sets the Expected Distance Per Line.
        /// </summary>
        public double ExpectedDistancePerLine
        {
            get
            {
                return mExpectedDistancePerLine;
            }

            set
            {
                // Read only by the encoderless branch of DetectEncoderParameters, which overwrites
                // it with 0.06 for DS900 sensors.
                mExpectedDistancePerLine = value;
            }
        }

        /// <summary>
        /// Gets/Sets the sensor list.
        /// </summary>
        public SensorList SensorList
        {
            get
            {
                return mSensorList;
            }

            set
            {
                // Must be assigned before Subject, because the Subject setter validates the FIFOs
                // and resolves the sensor model through this list.
                mSensorList = value;
            }
        }

        /// <summary>
        /// Gets/Sets the subject of auto configuration.
        /// </summary>
        public List<ICogAcqFifo> Subject
        {
            get
            {
                return mSubject;
            }

            set
            {
                // Null and empty lists are rejected before any state is touched.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                if (value.Count == 0)
                {
                    throw new ArgumentException();
                }

                // When the new list holds the same FIFO objects, compared by reference in the same
                // order, the setter returns early and keeps all detected results.
                bool sameSubject = false;

                if (mSubject != null && mSubject.Count == value.Count)
                {
                    sameSubject = true;

                    for (int i = 0; i < mSubject.Count; i++)
                    {
                        if (mSubject[i] != value[i])
                        {
                            sameSubject = false;
                        }
                    }
                }

                if (sameSubject)
                {
                    return;
                }

                // Validates the new FIFOs against the sensor list before anything is read from
                // them.
                AcqFifoHandler.Check(value, mSensorList, false);

                // Only the first FIFO's name selects the sensor model, so mixed models in one
                // subject list are not told apart here.
                mSensor = mSensorList.GetSensorFromString(AcqFifoHandler.GetAcqFifoName(value[0]));

                mSensorFamily = SensorHandler.GetSensorFamily(mSensor);

                // The family test happens after mSensor and mSensorFamily are already overwritten,
                // but before mSubject changes, so a rejected list keeps the old subject and its
                // results.
                if (mSensorFamily != SensorFamily.DS900 && mSensorFamily != SensorFamily.DS1000)
                {
                    throw new AutoConfigurationToolInvalidSensorModelException();
                }
                mSubject = value;

                // Frustum descriptors are refreshed for the new model before Reset, because later
                // steps index them alongside the new per-subject lists.
                mFrustumDescriptors = SensorHandler.GetFrustumDescriptors(mSensor);

                // Reset resizes every per-subject list to the new FIFO count; without it, index
                // accesses by subject would run past the old lists.
                Reset();
            }
        }

        /// <summary>
        /// Gets/Sets the state of single-channel encoder.
        /// </summary>
        public bool SingleChannelEncoder
        {
            get
            {
                return mSingleChannelEncoder;
            }

            set
            {
                Trace.WriteLine("Setting single channel encoder to " + value.ToString());

                // Reset clears this flag, so it has to be set after Subject;
                // DetectEncoderParameters also forces it to true for encoderless DS1000 sensors.
                if (mSubject == null)
                {
                    throw new AutoConfigurationToolNoSubjectException();
                }

                // DS900 sensors only accept quadrature here, so true is rejected for that family.
                if (mSensorFamily == SensorFamily.DS900 & value)
                {
                    throw new ArgumentOutOfRangeException("SingleChannelEncoder");
                }

                mSingleChannelEncoder = value;
            }
        }

        /// <summary>
        /// Gets/Sets encoder rate motion threshold in pulses per millisecond above which the motion rate should be considered non-zero.
        /// </summary>
        public double EncoderRateMotionThreshold
        {
            get
            {
                return mEncoderRateMotionThreshold;
            }

            set
            {
                Trace.WriteLine("Setting encoder rate motion threshold to " + value);

                if (mSubject == null)
                {
                    throw new AutoConfigurationToolNoSubjectException();
                }

                // Zero is allowed, which makes any non-zero count change count as motion.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("EncoderRateMotionThreshold");
                }

                mEncoderRateMotionThreshold = value;
            }
        }

        /// <summary>
        /// Gets/Sets encoder rate tolerance as a ratio between the run-time measured motion rate and the scan time measured motion rate.
        /// </summary>
        public double EncoderRateTolerance
        {
            get
            {
                return mEncoderRateTolerance;
            }

            set
            {
                Trace.WriteLine("Setting encoder rate tolerance to " + value);

                if (mSubject == null)
                {
                    throw new AutoConfigurationToolNoSubjectException();
                }

                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("EncoderRateTolerance");
                }

                mEncoderRateTolerance = value;
            }
        }

        /// <summary>
        /// Gets/Sets encoder count tolerance as a ratio between the run-time measured motion rate and the scan time measured motion rate.
        /// </summary>
        public double EncoderCountTolerance
        {
            get
            {
                return mEncoderCountTolerance;
            }

            set
            {
                Trace.WriteLine("Setting encoder count tolerance to " + value);

                if (mSubject == null)
                {
                    throw new AutoConfigurationToolNoSubjectException();
                }

                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("EncoderCountTolerance");
                }

                mEncoderCountTolerance = value;
            }
        }

        /// <summary>
        /// Gets/Sets the state of encoder parameters availability.
        /// </summary>
        public bool EncoderParametersAvailable
        {
            get
            {
                return mEncoderParametersAvailable;
            }

            set
            {
                // The count and rate have to be set first, because marking them available is
                // refused while either is still non-positive.
                if (value && mEncoderCount <= 0)
                {
                    throw new ArgumentOutOfRangeException("EncoderCount");
                }

                if (value && mEncoderRate <= 0)
                {
                    throw new ArgumentOutOfRangeException("EncoderRate");
                }

                mEncoderParametersAvailable = value;
            }
        }

        /// <summary>
        /// Gets/Sets the detected or assumed encoder count for a full trigger to trigger/stop distance.
        /// </summary>
        public int EncoderCount
        {
            get
            {
                // Throws until availability is set, even if a count was already stored through the
                // setter.
                if (!mEncoderParametersAvailable)
                {
                    throw new AutoConfigurationToolEncoderParametersNotAvailableException();
                }

                return mEncoderCount;
            }

            set
            {
                Trace.WriteLine("Setting encoder count to " + value);

                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException("EncoderCount");
                }

                // Storing a count does not mark the parameters available; set
                // EncoderParametersAvailable afterwards.
                mEncoderCount = value;
            }
        }

        /// <summary>
        /// Gets/Sets the detected or assumed encoder rate in counts per second.
        /// </summary>
        public double EncoderRate
        {
            get
            {
                if (!mEncoderParametersAvailable)
                {
                    throw new AutoConfigurationToolEncoderParametersNotAvailableException();
                }

                return mEncoderRate;
            }

            set
            {
                Trace.WriteLine("Setting encoder rate to " + value);

                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException("EncoderRate");
                }

                // Like the count, storing a rate does not change availability.
                mEncoderRate = value;
            }
        }

        /// <summary>
        /// Gets/Sets the detected or assumed motion direction.
        /// </summary>
        public bool PositiveAcquireDirection
        {
            get
            {
                if (!mEncoderParametersAvailable)
                {
                    throw new AutoConfigurationToolEncoderParametersNotAvailableException();
                }

                return mPositiveAcquireDirection;
            }

            set
            {
                Trace.WriteLine("Setting positive acquire direction to " + value.ToString());

                // True means the detected count delta from the first sensor was positive;
                // ApplyParameters hands it to SetLineScanParameters.
                mPositiveAcquireDirection = value;
            }
        }

        /// <summary>
        /// Gets/Sets the state of distance per cycle availability.
        /// </summary>
        public bool DistancePerCycleAvailable
        {
            get
            {
                return mDistancePerCycleAvailable;
            }

            set
            {
                // Setting true needs a positive stored value; setting false keeps the stored value
                // but hides it from the getter.
                if (value && mDistancePerCycle <= 0)
                {
                    throw new ArgumentOutOfRangeException("DistancePerCycle");
                }

                mDistancePerCycleAvailable = value;
            }
        }

        /// <summary>
        /// Gets/Sets the detected distance per encoder cycle.
        /// </summary>
        public double DistancePerCycle
        {
            get
            {
                if (!mDistancePerCycleAvailable)
                {
                    throw new AutoConfigurationToolDistancePerCycleNotAvailableException();
                }

                return mDistancePerCycle;
            }

            set
            {
                Trace.WriteLine("Setting distancePerCycle to " + value);

                // Checks run in this order: value range, then subject, then encoder parameters.
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException("DistancePerCycle");
                }

                if (mSubject == null)
                {
                    throw new AutoConfigurationToolNoSubjectException();
                }

                if (!mEncoderParametersAvailable)
                {
                    throw new AutoConfigurationToolEncoderParametersNotAvailableException();
                }

                // Quadrature counts four edges per cycle, so cycles equal counts divided by 4, or
                // by 1 for a single channel.
                int encoderResolution = mSingleChannelEncoder ? 1 : 4;
                // Example: 0.02 per cycle * 40000 counts / 4 gives a scan length of 200.
                double scanLength = value * mEncoderCount / encoderResolution;
                Trace.WriteLine("\tencoderCount " + mEncoderCount + ", singleChannel " + mSingleChannelEncoder.ToString() + " -> scanLength " + scanLength);

                // The scan must fit in the sensor's longest image at the frustum-based x scale;
                // 200 / 4000 lines = 0.05 per line is refused if that scale is below 0.05.
                if (scanLength / SensorHandler.GetImageLengthMax(mSensor) > SensorHandler.CalculateXScaleFromFrustum(mSensor, 60))
                {
                    throw new AutoConfigurationToolScanLengthTooLongException();
                }

                mDistancePerCycle = value;

                // The setter marks the value available itself, unlike the encoder count and rate
                // setters.
                mDistancePerCycleAvailable = true;
            }
        }

        /// <summary>
        /// Gets/Sets the detected scan length in millimeters corresponding to FoV.
        /// </summary>
        public double ScanLength
        {
            get
            {
                Trace.WriteLine("Computing scan length");

                if (!mDistancePerCycleAvailable)
                {
                    throw new AutoConfigurationToolDistancePerCycleNotAvailableException();
                }

                if (!mEncoderParametersAvailable)
                {
                    throw new AutoConfigurationToolEncoderParametersNotAvailableException();
                }

                int encoderResolution = mSingleChannelEncoder ? 1 : 4;
                // Same formula as the setter: distance per cycle times cycles per scan.
                double scanLength = mDistancePerCycle * mEncoderCount / encoderResolution;

                Trace.WriteLine("\tdistancePerCycle " + mDistancePerCycle + ", encoderCount " + mEncoderCount + ", singleChannel " + mSingleChannelEncoder.ToString() + " -> scanLength " + scanLength);

                return scanLength;
            }

            set
            {
                Trace.WriteLine("Setting distancePerCycle w/ scan length " + value);

                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException("ScanLength");
                }

                if (!mEncoderParametersAvailable)
                {
                    throw new AutoConfigurationToolEncoderParametersNotAvailableException();
                }

                int encoderResolution = mSingleChannelEncoder ? 1 : 4;
                // Inverse of the getter; example: 200 * 4 / 40000 gives 0.02 per cycle. The
                // division is done in double because value is a double.
                double distancePerCycle = value * encoderResolution / mEncoderCount;

                Trace.WriteLine("\tencoderCount " + mEncoderCount + ", singleChannel " + mSingleChannelEncoder.ToString() + " -> distancePerCycle " + distancePerCycle);

                // Same length limit as the DistancePerCycle setter, but tested on the requested
                // length directly.
                if (value / SensorHandler.GetImageLengthMax(mSensor) > SensorHandler.CalculateXScaleFromFrustum(mSensor, 60))
                {
                    throw new AutoConfigurationToolScanLengthTooLongException();
                }

                mDistancePerCycle = distancePerCycle;

                mDistancePerCycleAvailable = true;
            }
        }

        /// <summary>
        /// Gets/Sets the detected encoder frequency corresponding to motion speed at FoV. This value sets distance per cycle.
        /// </summary>
        public double MotionSpeed
        {
            get
            {
                Trace.WriteLine("Computing motion speed");

                if (!mDistancePerCycleAvailable)
                {
                    throw new AutoConfigurationToolDistancePerCycleNotAvailableException();
                }

                if (!mEncoderParametersAvailable)
                {
                    throw new AutoConfigurationToolEncoderParametersNotAvailableException();
                }

                // The rate is in cycles per second, so 0.02 per cycle * 2500 cycles per second
                // gives 50 per second.
                double speed = mDistancePerCycle * mEncoderRate;

                Trace.WriteLine("\tdistancePerCycle " + mDistancePerCycle + ", encoderRate " + mEncoderRate + " -> motionSpeed " + speed);

                return speed;
            }

            set
            {
                Trace.WriteLine("Setting distancePerCycle w/ motion speed " + value);

                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException("MotionSpeed");
                }

                if (!mEncoderParametersAvailable)
                {
                    throw new AutoConfigurationToolEncoderParametersNotAvailableException();
                }

                // Example: a speed of 50 at 2500 cycles per second gives 0.02 per cycle, which
                // then goes through the same length limit as the other setters.
                double distancePerCycle = value / mEncoderRate;
                int encoderResolution = mSingleChannelEncoder ? 1 : 4;
                double scanLength = distancePerCycle * mEncoderCount / encoderResolution;

                // This is the distance per image line if the whole scan fills the longest image
                // the sensor allows.
                double imageScale = scanLength / SensorHandler.GetImageLengthMax(mSensor);

                Trace.WriteLine("\tencoderRate " + mEncoderRate + ", encoderCount " + mEncoderCount + ", singleChannel " + mSingleChannelEncoder.ToString() + " -> distancePerCycle " + distancePerCycle + ", scanLength " + scanLength);

                if (imageScale > SensorHandler.CalculateXScaleFromFrustum(mSensor, 60))
                {
                    throw new AutoConfigurationToolScanLengthTooLongException();
                }

                mDistancePerCycle = distancePerCycle;

                mDistancePerCycleAvailable = true;
            }
        }

        /// <summary>
        /// Gets the maximum motion speed calculated from Exposure parameter.
        /// </summary>
        public double MotionSpeedMax
        {
            get
            {
                Trace.WriteLine("Calculating max motion speed...");

                if (mSubject == null)
                {
                    throw new AutoConfigurationToolNoSubjectException();
                }

                double xScale = SensorHandler.CalculateXScaleFromFrustum(mSensor, 60);
                // The frustum-based scale is also taken as the y step per line, so the maximum
                // speed is that step times the maximum line rate.
                bool subjectsResolved = !mResolved.Contains(false);

                Trace.WriteLine("\tyScale " + xScale + ", subjectsResolved " + subjectsResolved);

                List<double> subjectMaxMotionSpeed = new List<double>();

                for (int i = 0; i < mSubject.Count; i++)
                {
                    // Measured exposures are used only once every sensor is resolved; otherwise
                    // the model default times the setup scalar is used for all sensors.
                    double exposure = subjectsResolved ? mExposure[i] : GetDefaultExposure(mSensor, mSetupExposureScalar);

                    Trace.WriteLine("\tsubject " + i + ": exposure " + exposure);

                    // The getter writes exposure and heights into the FIFOs, because the line
                    // frequency it queries depends on them.
                    AcqFifoHandler.SetExposureParameter(mSubject[i], exposure);

                    if (mSensorFamily == SensorFamily.DS1000)
                    {
                        // Height limits come from resolved heights, else coarse heights, else no
                        // limits, with a half-frustum guard.
                        double botHeight = subjectsResolved ? mBotHeight[i] : mCoarseHeightAvailable ? mCoarseBotHeight[i] : double.MinValue;
                        double topHeight = subjectsResolved ? mTopHeight[i] : mCoarseHeightAvailable ? mCoarseTopHeight[i] : double.MaxValue;

                        Trace.WriteLine("\tsubject " + i + ": botHeight " + botHeight + ", topHeight " + topHeight);

                        AcqFifoHandler.SetHeightParameters(mSubject[i], mSensorList, botHeight, topHeight, mFrustumDescriptors.Last().zFrustumHeight / 2, mMeasuringField);
                    }

                    // Prepare the AcqFifo
                    if (mSensorFamily == SensorFamily.DS900)
                    {
                        // DS900 FIFOs are prepared so the new exposure takes effect before the
                        // frequency query; DS1000 FIFOs are not prepared here.
                        mSubject[i].Prepare();
                    }

                    // Query the maximum line frequency
                    double maxLineFrequency = AcqFifoHandler.GetMaximumLineFrequency(mSubject[i], mSensorList);

                    // Example: 0.05 per line at 2000 lines per second allows 100 per second; the
                    // smallest result over all sensors is returned.
                    subjectMaxMotionSpeed.Add(xScale * maxLineFrequency);

                    Trace.WriteLine("\tsubject " + i + ": maxLineFreq " + maxLineFrequency + ", maxMotionSpeed " + subjectMaxMotionSpeed[i]);
                }

                // Find the minimum of all subjects and return
                return subjectMaxMotionSpeed.Min();
            }
        }

        /// <summary>
        /// Gets/Sets the state of coarse height availability.
        /// </summary>
        public bool CoarseHeightAvailable
        {
            get
            {
                return mCoarseHeightAvailable;
            }

            set
            {
                // Only turning availability on is validated; turning it off always succeeds.
                if (value)
                {
                    if (mSensorFamily != SensorFamily.DS1000)
                    {
                        throw new AutoConfigurationToolInvalidSensorModelException();
                    }

                    // Yields the lowest allowed base and the usable height span of the model's
                    // detection zone.
                    SensorHandler.GetZDetectionZone(mSensor, out double minBase, out double maxHeight);

                    // CoarseBotHeight and CoarseTopHeight must already hold real values, since
                    // Reset's MinValue defaults fail the base check.
                    for (int i = 0; i < mSubject.Count; i++)
                    {
                        Trace.WriteLine("\tsubject " + i + ": botHeight " + mCoarseBotHeight[i] + ", topHeight " + mCoarseTopHeight[i] + ", minBase " + minBase + ", maxHeight " + maxHeight);

                        // Each range must be non-empty and must lie inside the zone; with a base
                        // of 100 and a span of 300, the top may be at most 400.
                        if (mCoarseBotHeight[i] >= mCoarseTopHeight[i])
                        {
                            throw new ArgumentOutOfRangeException();
                        }

                        if (mCoarseBotHeight[i] < minBase)
                        {
                            throw new ArgumentOutOfRangeException();
                        }

                        if (mCoarseTopHeight[i] > minBase + maxHeight)
                        {
                            throw new ArgumentOutOfRangeException();
                        }
                    }
                }

                // DetectCoarseHeightParameters sets the field directly and skips these checks.
                mCoarseHeightAvailable = value;
            }
        }

        /// <summary>
        /// Gets/Sets the coarse bottom height parameters.
        /// </summary>
        public List<double> CoarseBotHeight
        {
            get
            {
                // Throws while coarse heights are unavailable, even though Reset has already
                // filled the list with unbounded values.
                if (!mCoarseHeightAvailable)
                {
                    throw new AutoConfigurationToolCoarseHeightParametersNotAvailableException();
                }

                return mCoarseBotHeight;
            }

            set
            {
                if (mSubject == null)
                {
                    throw new AutoConfigurationToolNoSubjectException();
                }

                if (value == null)
                {
                    throw new ArgumentNullException("CoarseBotHeight");
                }

                if (mSensorFamily != SensorFamily.DS1000)
                {
                    throw new AutoConfigurationToolInvalidSensorModelException();
                }

                // The incoming list must hold one entry per subject.
                if (value.Count != mSubject.Count)
                {
                    throw new ArgumentException("CoarseBotHeight");
                }

                // The caller's list object is kept, so later per-index writes by
                // DetectCoarseHeightParameters also change that list.
                mCoarseBotHeight = value;
            }
        }

        /// <summary>
        /// Gets/Sets the coarse top height parameters.
        /// </summary>
        public List<double> CoarseTopHeight
        {
            get
            {
                if (!mCoarseHeightAvailable)
                {
                    throw new AutoConfigurationToolCoarseHeightParametersNotAvailableException();
                }

                return mCoarseTopHeight;
            }

            set
            {
                if (mSubject == null)
                {
                    throw new AutoConfigurationToolNoSubjectException();
                }

                if (value == null)
                {
                    throw new ArgumentNullException("CoarseTopHeight");
                }

                if (mSensorFamily != SensorFamily.DS1000)
                {
                    throw new AutoConfigurationToolInvalidSensorModelException();
                }

                if (value.Count != mSubject.Count)
                {
                    throw new ArgumentException("CoarseTopHeight");
                }

                // Like CoarseBotHeight, the caller's list itself is stored and later written in
                // place.
                mCoarseTopHeight = value;
            }
        }

        /// <summary>
        /// Gets/Sets the detection sensitivity parameter.
        /// </summary>
        public double DetectionSensitivity
        {
            get
            {
                // Returns the stored thousandths as a fraction; 600 reads back as 0.6.
                return (double)mDetectionSensitivity / 1000;
            }

            set
            {
                Trace.WriteLine("Setting detection sensitivity to " + value);

                if (mSubject == null)
                {
                    throw new AutoConfigurationToolNoSubjectException();
                }

                if (value < 0 || value > 1)
                {
                    throw new ArgumentOutOfRangeException("DetectionSensitivity");
                }

                // Truncates to thousandths, so 0.6009 is stored as 600. Every detection, apply and
                // crosstalk step replaces it with the model default, so a set value is not kept.
                mDetectionSensitivity = (int)(value * 1000);
            }
        }

        /// <summary>
        /// Gets/Sets the exposure scalar for setup detection.
        /// </summary>
        public double SetupExposureScalar
        {
            get
            {
                return mSetupExposureScalar;
            }

            set
            {
                Trace.WriteLine("Setting setup exposure scalar to " + value);

                if (mSubject == null)
                {
                    throw new AutoConfigurationToolNoSubjectException();
                }

                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException("SetupExposureScalar");
                }

                // Applied both to the detection scans and, when wide exposure is not used, on top
                // of the measured exposure in ApplyParameters.
                mSetupExposureScalar = value;
            }
        }

        /// <summary>
        /// Gets/Sets the calculated exposure scalar.
        /// </summary>
        public double CalculatedExposureScalar
        {
            get
            {
                return mCalculatedExposureScalar;
            }

            set
            {
                Trace.WriteLine("Setting calculated exposure scalar to " + value);

                if (mSubject == null)
                {
                    throw new AutoConfigurationToolNoSubjectException();
                }

                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException("CalculatedExposureScalar");
                }

                // Used only by ApplyParameters when wide exposure is applied.
                mCalculatedExposureScalar = value;
            }
        }

        /// <summary>
        /// Gets/Sets the guard height scale.
        /// </summary>
        public double GuardHeightScalar
        {
            get
            {
                return mGuardHeightScalar;
            }

            set
            {
                Trace.WriteLine("Setting guard height scalar to " + value);

                if (mSubject == null)
                {
                    throw new AutoConfigurationToolNoSubjectException();
                }

                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException("GuardHeightScalar");
                }

                // Scales the half-frustum guard height used in the sensitivity scan and in
                // ApplyParameters.
                mGuardHeightScalar = value;
            }
        }

        /// <summary>
        /// Gets/Sets the measuring field parameter.
        /// </summary>
        public int MeasuringField
        {
            get
            {
                return mMeasuringField;
            }

            set
            {
                Trace.WriteLine("Setting measuring field to " + value);

                if (mSubject == null)
                {
                    throw new AutoConfigurationToolNoSubjectException();
                }

                // Accepted range is 0 to 127 inclusive.
                if (value < 0 || value > 127)
                {
                    throw new ArgumentOutOfRangeException("MeasuringField");
                }

                mMeasuringField = value;
            }
        }

        /// <summary>
        /// Gets the last captured range scan.
        /// </summary>
        public List<CogImage16Range> RangeScan
        {
            get
            {
                // Holds one slot per subject; a slot stays null until that sensor has been scanned
                // by DetectAcquisitionParameters.
                return mRangeScan;
            }
        }

        /// <summary>
        /// Gets the last captured grey scan.
        /// </summary>
        public List<CogImage16Grey> GreyScan
        {
            get
            {
                return mGreyScan;
            }
        }

        /// <summary>
        /// Gets the detected subobject indices.
        /// </summary>
        public List<List<int>> SubobjectIds
        {
            get
            {
                return mSubobjectIds;
            }
        }

        /// <summary>
        /// Gets the calculated 3D physical features.
        /// </summary>
        public List<List<List<List<double>>>> Phys3DFeatures
        {
            get
            {
                return mPhys3DFeatures;
            }
        }

        /// <summary>
        /// Gets the calculated grey values.
        /// </summary>
        public List<List<int>> GreyValues
        {
            get
            {
                return mGreyValues;
            }
        }

        /// <summary>
        /// Gets/Sets whether or not the sensor frustums are resolved.
        /// </summary>
        public List<bool> Resolved
        {
            get
            {
                return mResolved;
            }

            set
            {
                if (mSubject == null)
                {
                    throw new AutoConfigurationToolNoSubjectException();
                }

                if (value == null)
                {
                    throw new ArgumentNullException("Resolved");
                }

                if (value.Count != mSubject.Count)
                {
                    throw new ArgumentException("Resolved");
                }

                // The list object is stored as given; ApplyParameters and
                // DetectSensitivityAndGreyParameters refuse to run while it contains false.
                mResolved = value;
            }
        }

        /// <summary>
        /// Gets/Sets whether or not the sensor frustums are right-handed.
        /// </summary>
        public List<bool> RightHanded
        {
            get
            {
                return mRightHanded;
            }

            set
            {
                if (mSubject == null)
                {
                    throw new AutoConfigurationToolNoSubjectException();
                }

                if (value == null)
                {
                    throw new ArgumentNullException("RightHanded");
                }

                if (value.Count != mSubject.Count)
                {
                    throw new ArgumentException("RightHanded");
                }

                // A false entry makes ApplyParameters call SwitchCameraDirection for that sensor.
                mRightHanded = value;
            }
        }

        /// <summary>
        /// Gets/Sets the minimum base plane heights.
        /// </summary>
        public List<double> BotHeight
        {
            get
            {
                return mBotHeight;
            }

            set
            {
                if (mSubject == null)
                {
                    throw new AutoConfigurationToolNoSubjectException();
                }

                if (value == null)
                {
                    throw new ArgumentNullException("BotHeight");
                }

                if (value.Count != mSubject.Count)
                {
                    throw new ArgumentException("BotHeight");
                }

                // The value becomes the lower height limit in later scans and picks the field of
                // view for DS1000 sensors in ApplyParameters.
                mBotHeight = value;
            }
        }

        /// <summary>
        /// Gets/Sets the maximum frustum top plane heights.
        /// </summary>
        public List<double> TopHeight
        {
            get
            {
                return mTopHeight;
            }

            set
            {
                if (mSubject == null)
                {
                    throw new AutoConfigurationToolNoSubjectException();
                }

                if (value == null)
                {
                    throw new ArgumentNullException("TopHeight");
                }

                if (value.Count != mSubject.Count)
                {
                    throw new ArgumentException("TopHeight");
                }

                mTopHeight = value;
            }
        }

        /// <summary>
        /// Gets/Sets the exposure times in milliseconds.
        /// </summary>
        public List<double> Exposure
        {
            get
            {
                return mExposure;
            }

            set
            {
                if (mSubject == null)
                {
                    throw new AutoConfigurationToolNoSubjectException();
                }

                if (value == null)
                {
                    throw new ArgumentNullException("Exposure");
                }

                if (value.Count != mSubject.Count)
                {
                    throw new ArgumentException("Exposure");
                }

                // These values are used by ApplyParameters when wide exposure is not applied,
                // after multiplication by the setup scalar.
                mExposure = value;
            }
        }

        /// <summary>
        /// Gets the state of sensitivity and greyscale availability.
        /// </summary>
        public bool SensitivityAndGreyAvailable
        {
            get
            {
                return mSensitivityAndGreyAvailable;
            }
        }

        /// <summary>
        /// Gets the last captured vertical range scan.
        /// </summary>
        public List<CogImage16Range> VerticalRangeScan
        {
            get
            {
                return mVerticalRangeScan;
            }
        }

        /// <summary>
        /// Gets the last captured vertical grey scan.
        /// </summary>
        public List<CogImage16Grey> VerticalGreyScan
        {
            get
            {
                return mVerticalGreyScan;
            }
        }

        /// <summary>
        /// Gets the detected vertical subobject indices.
        /// </summary>
        public List<List<int>> VerticalSubobjectIds
        {
            get
            {
                return mVerticalSubobjectIds;
            }
        }

        /// <summary>
        /// Gets the calculated 3D vertical physical features.
        /// </summary>
        public List<List<List<List<double>>>> VerticalPhys3DFeatures
        {
            get
            {
                return mVerticalPhys3DFeatures;
            }
        }

        /// <summary>
        /// Gets the calculated subject sensitivity.
        /// </summary>
        public List<double> SubjectSensitivity
        {
            get
            {
                // Throws until DetectSensitivityAndGreyParameters has completed; Reset puts the
                // list back to null.
                if (!mSensitivityAndGreyAvailable)
                {
                    throw new AutoConfigurationToolSensitivityAndGreyNotAvailableException();
                }

                return mSubjectSensitivity;
            }
        }

        /// <summary>
        /// Gets the calculated subobject normalized grey values.
        /// </summary>
        public List<Tuple<int, double>> SubobjectNormalizedGreyValues
        {
            get
            {
                if (!mSensitivityAndGreyAvailable)
                {
                    throw new AutoConfigurationToolSensitivityAndGreyNotAvailableException();
                }

                return mSubobjectNormalizedGreyValues;
            }
        }

        /// <summary>
        /// Gets the calculated wide exposure.
        /// </summary>
        public List<double> WideExposure
        {
            get
            {
                if (!mSensitivityAndGreyAvailable)
                {
                    throw new AutoConfigurationToolSensitivityAndGreyNotAvailableException();
                }

                return mWideExposure;
            }
        }

        /// <summary>
        /// Gets the availability of simulation.
        /// </summary>
        public bool SimulationAvailable
        {
            get
            {
                // DetectSimulationParameters is not involved; SimulateParameters sets this flag
                // before it checks for sensors without enclosed frustums, so results stay readable
                // after that exception.
                return mSimulationAvailable;
            }
        }

        /// <summary>
        /// Gets the last captured simulation range scan.
        /// </summary>
        public List<CogImage16Range> SimulationRangeScan
        {
            get
            {
                return mSimulationRangeScan;
            }
        }

        /// <summary>
        /// Gets the last captured simulation grey scan.
        /// </summary>
        public List<CogImage16Grey> SimulationGreyScan
        {
            get
            {
                return mSimulationGreyScan;
            }
        }

        /// <summary>
        /// Gets the detected simulation subobject indices.
        /// </summary>
        public List<List<int>> SimulationSubobjectIds
        {
            get
            {
                return mSimulationSubobjectIds;
            }
        }

        /// <summary>
        /// Gets the calculated 3D simulation physical features.
        /// </summary>
        public List<List<List<List<double>>>> SimulationPhys3DFeatures
        {
            get
            {
                return mSimulationPhys3DFeatures;
            }
        }

        /// <summary>
        /// Gets the simulation subobject minimum plane coverage.
        /// </summary>
        public List<List<double>> SimulationSubobjectMinPlaneCoverage
        {
            get
            {
                return mSimulationSubobjectMinPlaneCoverage;
            }
        }

        /// <summary>
        /// Gets the simulation subobject validity.
        /// </summary>
        public List<List<bool>> SimulationSubobjectIsValid
        {
            get
            {
                return mSimulationSubobjectIsValid;
            }
        }

        /// <summary>
        /// Gets a default exposure time calculated from sensor model and an exposure scalar.
        /// </summary>
        /// <param name="sensor">DynamicSensor</param>
        /// <param name="exposureScalar">exposure scalar</param>
        /// <returns>Default exposure time</returns>
        public static double GetDefaultExposure(DynamicSensor sensor, double exposureScalar)
        {
            // A negative default marks a model without exposure data.
            if (sensor.DefaultExposure < 0)
            {
                throw new SensorHandlerInvalidModelException();
            }

            // Example: a default of 0.5 ms with scalar 1.2 gives 0.6 ms.
            return sensor.DefaultExposure * exposureScalar;
        }

        /// <summary>
        /// Gets a default detection sensitivity for the sensor model.
        /// </summary>
        /// <param name="sensor">DynamicSensor</param>
        /// <returns>Default detection sensitivity</returns>
        public static int GetDefaultDetectionSensitivity(DynamicSensor sensor)
        {
            // A negative default marks a model without sensitivity data; the value is in the same
            // thousandths as mDetectionSensitivity.
            if (sensor.DefaultDetectionSensitivity < 0)
            {
                throw new SensorHandlerInvalidModelException();
            }
            return sensor.DefaultDetectionSensitivity;
        }

        /// <summary>
        /// Calculates a vector of grey values (one per subobject) at a given plane coverage ratio.
        /// </summary>
        /// <param name="image">Grey profile</param>
        /// <param name="phys3DFeatures">3D physical features</param>
        /// <param name="targetPlaneCoverage">Plane coverage ratio</param>
        /// <returns>Calculated grey values</returns>
        public static List<int> CalculateGreyValues(CogImage16Grey image, List<List<List<double>>> phys3DFeatures, double targetPlaneCoverage)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            if (phys3DFeatures == null)
            {
                throw new ArgumentNullException("phys3DFeatures");
            }

            // Coverage must lie in (0, 1]; 1 asks for the darkest visible level of each plane.
            if (targetPlaneCoverage <= 0 || targetPlaneCoverage > 1)
            {
                throw new ArgumentOutOfRangeException("targetPlaneCoverage");
            }

            Trace.WriteLine("Calculating grey values of all subobjects w/ targetPlaneCoverage " + targetPlaneCoverage + "...");

            // Converts the coverage to the percentage used for the inverse cumulative query; a
            // coverage of 0.9 gives 10, and 1 gives 0.
            int coverage = (int)Math.Round((1 - targetPlaneCoverage) * 100);
            List<int> greys = new List<int>();

            // The result holds one grey level per subobject, in the order of phys3DFeatures.
            for (int subobj = 0; subobj < phys3DFeatures.Count; subobj++)
            {
                // Stays int.MaxValue when a subobject yields no plane histograms.
                int minGrey = int.MaxValue;
                List<CogHistogramResult> planeHistograms = new List<CogHistogramResult>();

                // Histogram visible part of frustum plane in image space
                ImageHandler.CalculatePlaneHistograms(image, phys3DFeatures[subobj], planeHistograms);

                for (int plane = 0; plane < planeHistograms.Count; plane++)
                {
                    List<int> histogramBins = planeHistograms[plane].GetHistogram().ToList();
                    int grey = 0;

                    // At 0 percent the first non-empty bin above bin 0 is used. Bins [5,0,0,3]
                    // become [0,0,3] after skipping bin 0, FindIndex gives 2, and adding 1 maps it
                    // back to grey 3.
                    if (coverage == 0)
                    {
                        // When every bin above 0 is empty, FindIndex returns -1 and the grey
                        // becomes 0.
                        grey = histogramBins.GetRange(1, histogramBins.Count - 1).FindIndex(n => n > 0) + 1;
                    }
                    else
                    {
                        grey = planeHistograms[plane].GetInverseCumulativeGreyLevel(coverage);

                        // A zero level from the inverse cumulative query falls back to the first
                        // non-empty bin above 0, the same rule as the 0 percent case.
                        if (grey == 0)
                        {
                            Trace.WriteLine("\tusing first non-zero bin as grey");
                            grey = histogramBins.GetRange(1, histogramBins.Count - 1).FindIndex(n => n > 0) + 1;
                        }
                    }

                    Trace.WriteLine("\tsubobject " + subobj + ", plane " + plane + ": grey " + grey + " (numSamples " + planeHistograms[plane].NumSamples + ", numBins " + histogramBins.Count + ", min " + planeHistograms[plane].Minimum + ", max " + planeHistograms[plane].Maximum + ", median " + planeHistograms[plane].Median + ", mean " + planeHistograms[plane].Mean + ", stdDev " + planeHistograms[plane].StandardDeviation + ")");

                    // The darkest plane decides the subobject's grey, so an exposure based on it
                    // lets every visible plane reach the target.
                    if (grey < minGrey)
                    {
                        minGrey = grey;
                    }
                }

                greys.Add(minGrey);
            }

            return greys;
        }

        /// <summary>
        /// Calculates an exposure accordingly to calibration grey level of sensor model.
        /// </summary>
        /// <param name="greyValue">Grey value</param>
        /// <param name="sensor">DynamicSensor</param>
        /// <param name="currentExposure">Exposure</param>
        /// <returns>Calculated exposure</returns>
        public static double CalculateExposure(int greyValue, DynamicSensor sensor, double currentExposure)
        {
            if (currentExposure <= 0)
            {
                throw new ArgumentOutOfRangeException("currentExposure");
            }

            Trace.WriteLine("Calculating exposure from horizontal greylevels...");

            // Read from the model rather than passed in, so all sensors of one model aim at the
            // same grey.
            int acquisitionTarget = 0;

            if (sensor.TargetGreyValue < 0)
            {
                throw new AutoConfigurationToolInvalidSensorModelException();
            }

            acquisitionTarget = sensor.TargetGreyValue;

            // Exposure scales linearly toward the sensor's target grey. Example: target 200,
            // measured 100 at 2 ms gives 4 ms. A greyValue of 0 or less is rejected.
            if (greyValue <= 0)
            {
                throw new ArgumentOutOfRangeException("greyValue");
            }

            double exposure = (double)acquisitionTarget / greyValue * currentExposure;

            Trace.WriteLine("\tgrey (@ " + currentExposure + " ms) " + greyValue + ", target " + acquisitionTarget + " -> " + exposure + " ms");

            return exposure;
        }

        /// <summary>
        /// Calculates sensor sensitivity and subobject grey information from grey values of sensors.
        /// </summary>
        /// <param name="horizontalSubobjectIds">Horizontal subobject indices</param>
        /// <param name="horizontalGreyValues">Horizontal grey profiles</param>
        /// <param name="verticalSubobjectIds">Vertical subobject indices</param>
        /// <param name="verticalGreyValues">Vertical grey profiles</param>
        /// <returns>Sensor sensitivities and subobject grey values</returns>
        public static Tuple<List<double>, List<Tuple<int, double>>> CalculateSensitivityAndGrey(List<List<int>> horizontalSubobjectIds, List<List<int>> horizontalGreyValues, List<int> verticalSubobjectIds, List<int> verticalGreyValues)
        {
            Trace.WriteLine("Calculating sensitivity and greylevel from horizontal and vertical greylevels...");

            // Input checks
            if (horizontalSubobjectIds == null)
            {
                throw new ArgumentNullException("horizontalSubobjectIds");
            }

            if (horizontalSubobjectIds.Count == 0)
            {
                throw new ArgumentException("horizontalSubobjectIds");
            }

            if (horizontalGreyValues == null)
            {
                throw new ArgumentNullException("horizontalGreyValues");
            }

            if (horizontalGreyValues.Count != horizontalSubobjectIds.Count)
            {
                throw new ArgumentException("horizontalGreyValues");
            }

            if (verticalSubobjectIds == null)
            {
                throw new ArgumentNullException("verticalSubobjectIds");
            }

            if (verticalSubobjectIds.Count == 0)
            {
                throw new ArgumentException("verticalSubobjectIds");
            }

            if (verticalGreyValues == null)
            {
                throw new ArgumentNullException("verticalGreyValues");
            }

            if (verticalGreyValues.Count != verticalSubobjectIds.Count)
            {
                throw new ArgumentException("verticalGreyValues");
            }

            // Every horizontal sensor must have subobjects and must share at least one id with the
            // vertical sensor; otherwise its sensitivity could not be tied to the reference.
            for (int horiz = 0; horiz < horizontalSubobjectIds.Count; horiz++)
            {
                if (horizontalSubobjectIds[horiz] == null)
                {
                    throw new ArgumentException("horizontalSubobjectIds[" + horiz + "]");
                }

                if (horizontalSubobjectIds[horiz].Count == 0)
                {
                    throw new ArgumentException("horizontalSubobjectIds[" + horiz + "]");
                }

                // A null grey list passes this test, but the trace loop below reads every grey
                // list.
                if (horizontalGreyValues[horiz] != null && horizontalGreyValues[horiz].Count != horizontalSubobjectIds[horiz].Count)
                {
                    throw new ArgumentException("horizontalSubobjectIds[" + horiz + "]");
                }

                if (!horizontalSubobjectIds[horiz].FindAll(n => verticalSubobjectIds.Contains(n)).Any())
                {
                    throw new AutoConfigurationToolUnresolvedSensorException(horiz.ToString());
                }
            }

            string subobjLine = "\thorizontalSubobjectIds ";
            string greyLine = "\thorizontalGreyValues   ";

            for (int horiz = 0; horiz < horizontalSubobjectIds.Count; horiz++)
            {
                if (horiz > 0)
                {
                    subobjLine += " ";
                    greyLine += " ";
                }

                subobjLine += "[" + string.Join(" ", horizontalSubobjectIds[horiz].Select(n => string.Format("{0,4}", n))) + "]";
                greyLine += "[" + string.Join(" ", horizontalGreyValues[horiz].Select(n => string.Format("{0,4}", n))) + "]";
            }

            Trace.WriteLine(subobjLine);
            Trace.WriteLine(greyLine);

            Trace.WriteLine("\tverticalSubobjectIds    [" + string.Join(" ", verticalSubobjectIds.Select(n => string.Format("{0,5}", n))) + "]");
            Trace.WriteLine("\tverticalGreyValues      [" + string.Join(" ", verticalGreyValues.Select(n => string.Format("{0,5}", n))) + "]");

            // Albedo is each vertical subobject's grey relative to the first vertical subobject;
            // greys [200,100] give [1, 0.5]. A first grey of 0 gives non-finite albedos.
            List<double> verticalSubobjectAlbedo = new List<double>();

            for (int vert = 0; vert < verticalSubobjectIds.Count; vert++)
            {
                double albedo = (double)verticalGreyValues[vert] / verticalGreyValues[0];

                verticalSubobjectAlbedo.Add(albedo);
            }

            Trace.WriteLine("\tverticalSubobjectAlbedo [" + string.Join(" ", verticalSubobjectAlbedo.Select(n => string.Format("{0,5:0.000}", n))) + "]");

            List<List<double>> normGreyValues = new List<List<double>>();
            List<double> sensorSensitivity = new List<double>();

            for (int horiz = 0; horiz < horizontalSubobjectIds.Count; horiz++)
            {
                // Only ids also seen vertically are used for sensitivity, because only they have
                // an albedo.
                List<int> subobjects = horizontalSubobjectIds[horiz].FindAll(id => verticalSubobjectIds.Contains(id));
                Trace.Write("\tsensor " + horiz + " subobjectIds [" + string.Join(" ", subobjects) + "]");
                normGreyValues.Add(new List<double>());

                for (int subobj = 0; subobj < subobjects.Count; subobj++)
                {
                    double albedo = verticalSubobjectAlbedo[verticalSubobjectIds.IndexOf(subobjects[subobj])];
                    // The horizontal grey is divided by the albedo, so surface brightness drops
                    // out and what is left reflects the sensor; grey 60 on albedo 0.5 gives 120.
                    double greyValue = (double)horizontalGreyValues[horiz][horizontalSubobjectIds[horiz].IndexOf(subobjects[subobj])] / albedo;

                    normGreyValues[horiz].Add(greyValue);
                }

                double avgGreyValue = normGreyValues[horiz].Average();

                Trace.WriteLine(", normGreyValues [" + string.Join(" ", normGreyValues[horiz].Select(n => string.Format("{0:0.000}", n))) + "] -> " + avgGreyValue);

                // Sensitivity is relative to sensor 0, which gets 1. If sensor 0 averages 120 and
                // sensor 1 gives 90 / 0.5 = 180, sensor 1 has sensitivity 1.5.
                double sensitivity = avgGreyValue / normGreyValues[0].Average();

                sensorSensitivity.Add(sensitivity);
            }

            Trace.WriteLine("\tsensorSensitivity [" + string.Join(" ", sensorSensitivity.Select(n => string.Format("{0:0.000}", n))) + "]");

            // The second pass covers every horizontal id, including ones the vertical sensor never
            // saw, and divides out the sensor sensitivity only.
            List<int> allSubobjectIds = new List<int>();
            List<List<double>> allSubobjectNormGreyValues = new List<List<double>>();

            for (int horiz = 0; horiz < horizontalSubobjectIds.Count; horiz++)
            {
                for (int subobj = 0; subobj < horizontalSubobjectIds[horiz].Count; subobj++)
                {
                    double normGreyValue = horizontalGreyValues[horiz][subobj] / sensorSensitivity[horiz];
                    // A linear search by id groups the values seen by several sensors under the
                    // first position where that id appeared.
                    int pos = allSubobjectIds.IndexOf(horizontalSubobjectIds[horiz][subobj]);

                    if (pos < 0)
                    {
                        allSubobjectIds.Add(horizontalSubobjectIds[horiz][subobj]);
                        allSubobjectNormGreyValues.Add(new List<double>());
                        pos = allSubobjectIds.Count - 1;
                    }

                    allSubobjectNormGreyValues[pos].Add(normGreyValue);
                }
            }

            List<Tuple<int, double>> subobjectNormGreyValues = new List<Tuple<int, double>>();

            for (int subobj = 0; subobj < allSubobjectIds.Count; subobj++)
            {
                // Ids seen by several sensors are averaged; id 2 seen as 60 by sensor 0 and as 90
                // / 1.5 = 60 by sensor 1 gives 60.
                double normGreyValue = allSubobjectNormGreyValues[subobj].Average();

                Trace.WriteLine("\tsubobjectId " + allSubobjectIds[subobj] + " [" + string.Join(" ", allSubobjectNormGreyValues[subobj].Select(n => string.Format("{0:0.000}", n))) + "] -> " + normGreyValue);

                subobjectNormGreyValues.Add(Tuple.Create(allSubobjectIds[subobj], normGreyValue));
            }

            // Sorted by id so the output order does not depend on sensor order.
            subobjectNormGreyValues.Sort(delegate (Tuple<int, double> x, Tuple<int, double> y) { return x.Item1.CompareTo(y.Item1); });

            Trace.WriteLine("\tsubobjectId    [" + string.Join(" ", subobjectNormGreyValues.Select(n => string.Format("{0,8}", n.Item1))) + "]");
            Trace.WriteLine("\tnormGreyValues [" + string.Join(" ", subobjectNormGreyValues.Select(n => string.Format("{0,8:0.000}", n.Item2))) + "]");

            return Tuple.Create(sensorSensitivity, subobjectNormGreyValues);
        }

        /// <summary>
        /// Calculates wide exposure for a sensor to see a given set of subobject planes.
        /// </summary>
        /// <param name="sensorSensitivity">Sensor sensitivities</param>
        /// <param name="subobjectNormGreyValues">Subobject normalized grey values</param>
        /// <param name="sensor">DynamicSensor</param>
        /// <param name="currentExposure">Current exposure</param>
        /// <param name="targetSensorIndex">Target sensor index</param>
        /// <param name="targetSubobjectIds">Target subobject indices</param>
        /// <returns>Calculated wide exposure</returns>
        public static double CalculateWideExposure(List<double> sensorSensitivity, List<Tuple<int, double>> subobjectNormGreyValues, DynamicSensor sensor, double currentExposure, int targetSensorIndex, List<int> targetSubobjectIds = null)
        {
            Trace.WriteLine("Calculating normalized exposure for sensor " + targetSensorIndex + "...");
            Trace.WriteLine("\tsensorSensitivity [" + string.Join(" ", sensorSensitivity.Select(n => string.Format("{0:0.000}", n))) + "]");
            Trace.WriteLine("\tsubobjectId       [" + string.Join(" ", subobjectNormGreyValues.Select(n => string.Format("{0,8}", n.Item1))) + "]");
            Trace.WriteLine("\tnormGreyValues    [" + string.Join(" ", subobjectNormGreyValues.Select(n => string.Format("{0,8:0.000}", n.Item2))) + "]");

            // Input checks
            if (sensorSensitivity == null)
            {
                throw new ArgumentNullException("sensorSensitivity");
            }

            if (sensorSensitivity.Count == 0)
            {
                throw new ArgumentException("sensorSensitivity");
            }

            if (subobjectNormGreyValues == null)
            {
                throw new ArgumentNullException("subobjectNormGreyValues");
            }

            if (subobjectNormGreyValues.Count == 0)
            {
                throw new ArgumentException("subobjectNormGreyValues");
            }

            if (targetSensorIndex < 0 || targetSensorIndex >= sensorSensitivity.Count)
            {
                throw new ArgumentOutOfRangeException("targetSensorIndex");
            }

            if (targetSubobjectIds != null)
            {
                if (targetSubobjectIds.Count == 0)
                {
                    throw new ArgumentException("targetSubobjectIds");
                }

                // At least one requested id must exist in the table; ids that do not exist are
                // ignored.
                if (!targetSubobjectIds.Any(n => subobjectNormGreyValues.Any(m => m.Item1 == n)))
                {
                    throw new ArgumentException("targetSubobjectIds");
                }
            }

            List<double> newGreyValues = new List<double>();

            for (int subobj = 0; subobj < subobjectNormGreyValues.Count; subobj++)
            {
                // A null target list takes every subobject into account.
                if (targetSubobjectIds == null || targetSubobjectIds.Contains(subobjectNormGreyValues[subobj].Item1))
                {
                    // The shared grey is multiplied by the target sensor's sensitivity to predict
                    // what that sensor sees; 60 * 1.5 gives 90.
                    double newGreyValue = subobjectNormGreyValues[subobj].Item2 * sensorSensitivity[targetSensorIndex];

                    newGreyValues.Add(newGreyValue);
                }
            }

            Trace.WriteLine("\tnewGreyValues     [" + string.Join(" ", newGreyValues.Select(n => string.Format("{0,8:0.000}", n))) + "]");

            // The darkest predicted grey, truncated to int, sets the exposure. With a target of
            // 200 at 2 ms, a grey of 90 gives about 4.44 ms, and a grey below 1 makes
            // CalculateExposure throw.
            int targetGreyValue = (int)newGreyValues.Min();
            double wideExposure = CalculateExposure(targetGreyValue, sensor, currentExposure);

            return wideExposure;
        }

        /// <summary>
        /// Calculates the delta encoder count while accounting for assumption of fewer than (totalEncoderCount/2) counts per query cycle.
        /// </summary>
        /// <param name="currentEncoderCount">Current encoder count</param>
        /// <param name="lastEncoderCount">Last encoder count</param>
        /// <param name="maxEncoderCount">Total encoder count in 360 degrees</param>
        /// <returns>Delta encoder count</returns>
        public static int CalculateDeltaEncoderCount(int currentEncoderCount, int lastEncoderCount, int maxEncoderCount)
        {
            if (maxEncoderCount <= 0)
            {
                throw new ArgumentOutOfRangeException("maxEncoderCount");
            }

            // Both counts must lie in [0, max), which is the raw range the encoder reports before
            // it wraps.
            if (currentEncoderCount < 0 || currentEncoderCount >= maxEncoderCount)
            {
                throw new ArgumentOutOfRangeException("currentEncoderCount");
            }

            if (lastEncoderCount < 0 || lastEncoderCount >= maxEncoderCount)
            {
                throw new ArgumentOutOfRangeException("lastEncoderCount");
            }

            // Forward and backward distances around the wrap. With max 1000, last 990 and current
            // 10, forward is 20 and backward is 980.
            int forwardDeltaEncoderCount = ((currentEncoderCount + maxEncoderCount) - lastEncoderCount) % maxEncoderCount;
            int backwardDeltaEncoderCount = ((lastEncoderCount + maxEncoderCount) - currentEncoderCount) % maxEncoderCount;

            // The shorter way wins, so the case above returns +20 and the reverse move returns
            // -20. An exact half turn returns the positive value, and equal counts return 0.
            if (forwardDeltaEncoderCount > backwardDeltaEncoderCount)
            {
                return -backwardDeltaEncoderCount;
            }
            else
            {
                return forwardDeltaEncoderCount;
            }
        }

        /// <summary>
        /// Resets the AutoConfigurationTool.
        /// </summary>
        public void Reset()
        {
            Trace.WriteLine("Resetting the auto configuration tool");

            // Without a subject there is no count to size the lists by.
            if (mSubject == null)
            {
                throw new AutoConfigurationToolNoSubjectException();
            }

            // Only detected results and flags are cleared; tolerances, latencies, scalars, the
            // measuring field and the expected line distance keep their values.
            mSingleChannelEncoder = false;
            mDistancePerCycleAvailable = false;
            mDistancePerCycle = 0;
            mEncoderParametersAvailable = false;
            mEncoderCount = -1;
            mEncoderRate = -1;
            mPositiveAcquireDirection = false;
            mCoarseHeightAvailable = false;
            mCoarseBotHeight = new List<double>();
            mCoarseTopHeight = new List<double>();
            mRangeScan = new List<CogImage16Range>();
            mGreyScan = new List<CogImage16Grey>();
            mScanYScaleError = new List<double>();
            mSubobjectIds = new List<List<int>>();
            mPhys3DFeatures = new List<List<List<List<double>>>>();
            mGreyValues = new List<List<int>>();
            mResolved = new List<bool>();
            mRightHanded = new List<bool>();
            mBotHeight = new List<double>();
            mTopHeight = new List<double>();
            mExposure = new List<double>();
            mSensitivityAndGreyAvailable = false;
            mVerticalRangeScan = new List<CogImage16Range>();
            mVerticalGreyScan = new List<CogImage16Grey>();
            mVerticalSubobjectIds = new List<List<int>>();
            mVerticalPhys3DFeatures = new List<List<List<List<double>>>>();
            // These three stay null rather than empty until DetectSensitivityAndGreyParameters
            // fills them.
            mSubjectSensitivity = null;
            mSubobjectNormalizedGreyValues = null;
            mWideExposure = null;
            mSimulationAvailable = false;
            mSimulationRangeScan = new List<CogImage16Range>();
            mSimulationGreyScan = new List<CogImage16Grey>();
            mSimulationSubobjectIds = new List<List<int>>();
            mSimulationPhys3DFeatures = new List<List<List<List<double>>>>();
            mSimulationSubobjectMinPlaneCoverage = new List<List<double>>();
            mSimulationSubobjectIsValid = new List<List<bool>>();

            // Every per-subject list gets one placeholder per FIFO so later steps can assign by
            // sensor index: unbounded coarse heights, a y-scale error of 1, not resolved, and zero
            // heights and exposure.
            for (int i = 0; i < mSubject.Count; i++)
            {
                mCoarseBotHeight.Add(double.MinValue);
                mCoarseTopHeight.Add(double.MaxValue);
                mSubobjectIds.Add(null);
                mPhys3DFeatures.Add(null);
                mGreyValues.Add(null);
                mRangeScan.Add(null);
                mGreyScan.Add(null);
                mScanYScaleError.Add(1);
                mResolved.Add(false);
                mRightHanded.Add(false);
                mBotHeight.Add(0);
                mTopHeight.Add(0);
                mExposure.Add(0);
                mVerticalRangeScan.Add(null);
                mVerticalGreyScan.Add(null);
                mVerticalSubobjectIds.Add(null);
                mVerticalPhys3DFeatures.Add(null);
                mSimulationRangeScan.Add(null);
                mSimulationGreyScan.Add(null);
                mSimulationSubobjectIds.Add(null);
                mSimulationPhys3DFeatures.Add(null);
                mSimulationSubobjectMinPlaneCoverage.Add(null);
                mSimulationSubobjectIsValid.Add(null);
            }
        }

        /// <summary>
        /// Detects encoder parameters matching motion speed.
        /// </summary>
        /// <param name="continuousMotion">True for continuous motion. Otherwise, false.</param>
        /// <param name="scanDuration">Scan duration in seconds.</param>
        /// <param name="timeout">Timeout in seconds.</param>
        public void DetectEncoderParameters(bool continuousMotion, double scanDuration, int timeout, double scanLen = 0)
        {
            Trace.WriteLine("Detecting encoder parameters...");
            // The DS900 value replaces whatever was set through ExpectedDistancePerLine, and this
            // happens before the subject checks.
            if (mSensorFamily == SensorFamily.DS900)
            {
                mExpectedDistancePerLine = 0.06;
            }

            if (mSubject == null)
            {
                throw new AutoConfigurationToolNoSubjectException();
            }

            if (mSensorFamily != SensorFamily.DS900 && mSensorFamily != SensorFamily.DS1000)
            {
                throw new AutoConfigurationToolInvalidSensorModelException();
            }

            // Continuous motion has no stop to detect, so it needs a positive scan duration in
            // seconds to know when to stop polling.
            if (continuousMotion && scanDuration <= 0)
            {
                throw new ArgumentOutOfRangeException("scanDuration");
            }

            Trace.WriteLine("\tcontinuousMotion " + continuousMotion.ToString() + ", scanDuration " + scanDuration + ", timeout " + timeout);

            // Encoderless DS1000 runs always use a resolution of 1 count per cycle.
            if (isEncoderless && mSensorFamily == SensorFamily.DS1000)
            {
                mSingleChannelEncoder = true;
            }

            int encoderResolution = mSingleChannelEncoder ? 1 : 4;

            #region prepare subjects

            // Each FIFO gets the timeout and is configured for count reads before anything is
            // polled.
            for (int i = 0; i < mSubject.Count; i++)
            {
                AcqFifoHandler.SetTimeoutParameters(mSubject[i], mSensorList, timeout);
                AcqFifoHandler.ConfigureForEncoderCountRead(mSubject[i], mSensorList, isEncoderless);

                if (mSensorFamily == SensorFamily.DS1000)
                {
                    mSubject[i].OwnedLineScanParams.UseSingleChannel = mSingleChannelEncoder;
                    // Gemini cameras with a single channel use Normal resolution; every other
                    // DS1000 case uses Quadrature.
                    mSubject[i].OwnedLineScanParams.EncoderResolution = mSingleChannelEncoder && mSubject[i].OwnedProfileCameraParams.CameraFamily == CogProfileCameraFamilyConstants.Gemini ?
                        CogEncoderResolutionConstants.Normal : CogEncoderResolutionConstants.Quadrature;
                }

                // Preparing and flushing makes the count reads and the acquisitions below start
                // from the new settings.
                AcqFifoHandler.PrepareAndFlush(mSubject[i]);
            }

            #endregion

            if (isEncoderless)
            {
                #region encoderless

                // Allows up to nine 500 ms waits, about 4.5 s, for the move to the start position
                // before going on regardless.
                int retries = 8;

                double scanMilliseconds = 0;

                if (!continuousMotion && mMotionController != null && mMotionController.IsPluginLoaded)
                {
                    mMotionController.MoveToStartPosition(true);
                    while (mMotionController.IsMoving())
                    {
                        Thread.Sleep(500);
                        if (retries-- <= 0)
                        {
                            break;
                        }
                    }

                    // These count reads are not kept; the timing of the blocking move to the stop
                    // position is what gets measured.
                    AcqFifoHandler.GetEncoderCount(mSubject[0], mSensorList);
                    Stopwatch moveTimer = Stopwatch.StartNew();
                    mMotionController.MoveToStopPosition(true);
                    while (mMotionController.IsMoving())
                    {
                        // Here the timeout is compared with milliseconds, while the encoder path
                        // below compares it with seconds.
                        if (moveTimer.ElapsedMilliseconds > timeout)
                        {
                            // Timeout
                            throw new AutoConfigurationToolTimeoutException();
                        }
                    }
                    moveTimer.Stop();
                    AcqFifoHandler.GetEncoderCount(mSubject[0], mSensorList);
                    scanMilliseconds = moveTimer.ElapsedMilliseconds;
                }
                else if (scanDuration > 0)
                {
                    // Without controlled motion, the given duration in seconds is the only timing
                    // source.
                    scanMilliseconds = scanDuration * 1000;
                }
                else
                {
                    throw new ArgumentOutOfRangeException("scanDuration");
                }

                mPositiveAcquireDirection = true;

                // The default scanLen of 0 gives a speed of 0, which the MotionSpeed setter below
                // rejects.
                double expectedMotionSpeed = scanLen / (scanMilliseconds / 1000);

                // The count is the number of image lines the scan length needs; DS900 multiplies
                // it by the resolution. With 200 and 0.06 per line, DS900 gets 3333 * 4 = 13332.
                mEncoderCount = mSensorFamily == SensorFamily.DS1000 ?
                    (int)(scanLen / mExpectedDistancePerLine) :
                    (int)(scanLen / mExpectedDistancePerLine) * encoderResolution;
                // The count is divided by the resolution in integer arithmetic; 13332 / 4 = 3333
                // cycles over 10 s gives 333.3 per second.
                mEncoderRate = mEncoderCount / encoderResolution / (scanMilliseconds / 1000);

                double distancePerCycle = (scanLen / (double)mEncoderCount);
                // The flag has to be set before the MotionSpeed and DistancePerCycle setters,
                // which both require it.
                mEncoderParametersAvailable = true;

                // This stores distance per cycle as speed divided by rate and runs the scan length
                // limit; the loop below overwrites it.
                MotionSpeed = expectedMotionSpeed;

                for (int i = 0; i < mSubject.Count; i++)
                {
                    // Each pass stores the same value, which is the distance per line times the
                    // resolution; 200 / 13332 * 4 gives about 0.06 for DS900.
                    DistancePerCycle = distancePerCycle * encoderResolution;

                    if (mSensorFamily == SensorFamily.DS1000)
                    {
                        mSubject[i].OwnedLineScanParams.ExpectedMotionSpeed = expectedMotionSpeed;
                        mSubject[i].OwnedLineScanParams.ExpectedDistancePerLine = mExpectedDistancePerLine;
                        // The DS1000 ROI is 1000 wide and one line per count tall.
                        mSubject[i].OwnedROIParams.SetROIXYWidthHeight(0, 0, 1000, mEncoderCount);
                    }
                    else
                    {
                        // DS900 takes motion settings as custom string properties; StepsPerLine is
                        // fixed at 4, and the ROI is 1280 wide.
                        AcqFifoHandler.SetCustomProperty(mSubject[i], "ExpectedMotionSpeed", expectedMotionSpeed.ToString());
                        AcqFifoHandler.SetCustomProperty(mSubject[i], "StepsPerLine", "4");
                        AcqFifoHandler.SetCustomProperty(mSubject[i], "DistancePerCycle", DistancePerCycle.ToString());
                        mSubject[i].OwnedROIParams.SetROIXYWidthHeight(0, 0, 1280, mEncoderCount);
                    }
                }

                // Only the local parameter changes; no field keeps this value.
                scanDuration = scanMilliseconds;
                AcqFifoHandler.AcquireDummyLine(mSubject, true);

                Trace.WriteLine("\tencoderCount " + mEncoderCount + ", encoderRate " + mEncoderRate + ", positiveAcquireDirection " + mPositiveAcquireDirection.ToString());
                #endregion

                // The encoderless estimate is final, so the pulse-counting path is skipped.
                return;
            }

            if (mSensorFamily == SensorFamily.DS900)
            {
                // DS900 takes a dummy line first; its counts are halved further down for the same
                // reason.
                AcqFifoHandler.AcquireDummyLine(mSubject, true);
            }

            #region detect encoder frequency

            // Read the raw encoder limit which might be different from the default value
            int maxEncoderCount = SensorHandler.GetEncoderCountMax(mSensor);

            // Return motion controller to start position
            if (!continuousMotion && mMotionController != null && mMotionController.IsPluginLoaded && mMotionController.IsReversible)
            {
                Trace.WriteLine("\treturning motion controller to start position");
                mMotionController.MoveToStartPosition(true);
                Trace.WriteLine("\twaiting " + mEncoderMotionLatency + " ms for motion to stablize");
                Thread.Sleep(mEncoderMotionLatency);
            }

            // Read subjects' encoder counts
            Stopwatch timer = Stopwatch.StartNew();

            // Per-subject running state; each parallel body writes only its own index.
            List<int> lastEncoderCounts = new List<int>();
            List<int> totalDeltaEncoderCounts = new List<int>();
            List<double> maxEncoderFrequency = new List<double>();

            for (int i = 0; i < mSubject.Count; i++)
            {
                lastEncoderCounts.Add(0);
                totalDeltaEncoderCounts.Add(0);
                maxEncoderFrequency.Add(0);
            }

            ParallelOptions options = new ParallelOptions();
            options.MaxDegreeOfParallelism = Environment.ProcessorCount;

            Parallel.For(0, mSubject.Count,
                options,
                i =>
                {
                    // Read the first count
                    lastEncoderCounts[i] = AcqFifoHandler.GetEncoderCount(mSubject[i], mSensorList);
                });

            // Start the motion
            if (!continuousMotion)
            {
                if (mMotionController != null && mMotionController.IsPluginLoaded)
                {
                    Trace.WriteLine("\tscheduling motion to stop position");
                    mMotionController.MoveToStopPosition(false);
                }

                // Detect when the motion started
                Trace.WriteLine("\twaiting for motion to start");

                double lastScanElapsedTotalSeconds = timer.Elapsed.TotalSeconds;

                do
                {
                    Thread.Sleep(mEncoderCountReadLatency);

                    int deltaEncoderCount0 = 0;

                    // Every sensor's delta is added to its total during start detection too, so
                    // counts from the moment motion starts are kept.
                    Parallel.For(0, mSubject.Count,
                        options,
                        i =>
                        {
                            int encoderCount = AcqFifoHandler.GetEncoderCount(mSubject[i], mSensorList);

                            int deltaEncoderCount = CalculateDeltaEncoderCount(encoderCount, lastEncoderCounts[i], maxEncoderCount);

                            // Only sensor 0 decides when motion has started; the other sensors are
                            // not looked at.
                            if (i == 0)
                            {
                                deltaEncoderCount0 = deltaEncoderCount;

                                Trace.WriteLine("\tencoderCount[0]: " + lastEncoderCounts[0] + ": " + encoderCount + " -> " + encoderCount + " = " + deltaEncoderCount0);
                            }

                            totalDeltaEncoderCounts[i] += deltaEncoderCount;
                            lastEncoderCounts[i] = encoderCount;
                        });

                    double deltaElapsedTotalSeconds = timer.Elapsed.TotalSeconds - lastScanElapsedTotalSeconds;

                    lastScanElapsedTotalSeconds = timer.Elapsed.TotalSeconds;

                    // The threshold scales with the real time since the last poll, because sleep
                    // and parallel reads make the interval vary.
                    int deltaEncoderCountThreshold = (int)Math.Ceiling(mEncoderRateMotionThreshold * encoderResolution * deltaElapsedTotalSeconds);

                    if (Math.Abs(deltaEncoderCount0) > deltaEncoderCountThreshold)
                    {
                        Trace.WriteLine("\tencoderResolution " + encoderResolution + ", deltaElapsedTotalSeconds " + deltaElapsedTotalSeconds + " sec, mEncoderRateMotionThreshold " + mEncoderRateMotionThreshold + " -> deltaEncoderCountThreshold " + deltaEncoderCountThreshold);

                        break;
                    }

                    // The timeout is in seconds, as SetTimeoutParameters takes it. The same timer
                    // covers both the start-detection and stop-detection loops.
                    if (timer.Elapsed.TotalSeconds >= timeout)
                    {
                        throw new AutoConfigurationToolTimeoutException();
                    }
                }
                while (true);
            }

            Trace.WriteLine("\twaiting for motion to stop or scan duration to elapse");

            // The scan duration is timed from the moment motion was seen, not from the start of
            // the call.
            Stopwatch scanTimer = Stopwatch.StartNew();

            double lastScanElapsedTotalSeconds2 = scanTimer.Elapsed.TotalSeconds;

            do
            {
                Thread.Sleep(mEncoderCountReadLatency);

                bool moving = true;

                Parallel.For(0, mSubject.Count,
                    options,
                    i =>
                    {
                        int encoderCount = AcqFifoHandler.GetEncoderCount(mSubject[i], mSensorList);

                        int deltaEncoderCount = CalculateDeltaEncoderCount(encoderCount, lastEncoderCounts[i], maxEncoderCount);

                        totalDeltaEncoderCounts[i] += deltaEncoderCount;

                        // As with start detection, sensor 0 alone decides that motion has stopped:
                        // its delta per poll has fallen to the threshold or below.
                        if (i == 0)
                        {
                            Trace.WriteLine(
                                "\tencoderCount[0] @ " + scanTimer.Elapsed.TotalMilliseconds + " ms: " +
                                lastEncoderCounts[0] + " -> " + encoderCount + " = " + deltaEncoderCount +
                                " (total " + totalDeltaEncoderCounts[0] + ")");

                            double deltaElapsedTotalSeconds = scanTimer.Elapsed.TotalSeconds - lastScanElapsedTotalSeconds2;

                            lastScanElapsedTotalSeconds2 = scanTimer.Elapsed.TotalSeconds;

                            int deltaEncoderCountThreshold = (int)Math.Ceiling(mEncoderRateMotionThreshold * encoderResolution * deltaElapsedTotalSeconds);

                            if (!continuousMotion && Math.Abs(deltaEncoderCount) <= deltaEncoderCountThreshold)
                            {
                                Trace.WriteLine("\tencoderResolution " + encoderResolution + ", deltaElapsedTotalSeconds " + deltaElapsedTotalSeconds + " sec, mEncoderRateMotionThreshold " + mEncoderRateMotionThreshold + " -> deltaEncoderCountThreshold " + deltaEncoderCountThreshold);
                                moving = false;
                            }
                        }

                        lastEncoderCounts[i] = encoderCount;

                        // The peak encoder frequency each DS1000 FIFO reports is recorded and
                        // shows up only in the trace.
                        if (mSensorFamily == SensorFamily.DS1000)
                        {
                            double encoderFrequency = Convert.ToDouble(FrameGrabberHandler.GetFeature(mSubject[i].FrameGrabber, "CPEncoderFrequency"));
                            if (encoderFrequency > maxEncoderFrequency[i])
                            {
                                maxEncoderFrequency[i] = encoderFrequency;
                            }
                        }
                    });

                if (isEncoderless)
                {
                    moving = mMotionController.IsMoving();
                }

                // Stepped motion ends when sensor 0 stops moving; continuous motion ends when
                // scanDuration seconds have passed.
                if ((!continuousMotion && !moving) ||
                    (continuousMotion && scanTimer.Elapsed.TotalSeconds >= scanDuration))
                {
                    break;
                }

                // This is the timer started before start detection, so the whole detection shares
                // one timeout.
                if (timer.Elapsed.TotalSeconds >= timeout)
                {
                    throw new AutoConfigurationToolTimeoutException();
                }
            }
            while (true);

            // From here on scanDuration holds the measured seconds, which the rate calculation
            // uses.
            scanDuration = scanTimer.Elapsed.TotalSeconds;

            #endregion

            #region read subjects' encoder counts and check motion direction

            if (!continuousMotion)
            {
                // After when motion stopped, wait a bit for rapid deceleration
                Trace.WriteLine("\twaiting " + mEncoderMotionLatency + " ms for motion to stabilize");
                // Counts arriving during deceleration are collected by one last read after the
                // wait; that wait is not part of the measured duration.
                Thread.Sleep(mEncoderMotionLatency);

                for (int i = 0; i < mSubject.Count; i++)
                {
                    int encoderCount = AcqFifoHandler.GetEncoderCount(mSubject[i], mSensorList);

                    int deltaEncoderCount = CalculateDeltaEncoderCount(encoderCount, lastEncoderCounts[i], maxEncoderCount);
                    totalDeltaEncoderCounts[i] += deltaEncoderCount;

                    if (i == 0)
                    {
                        Trace.WriteLine("\tencoderCount[" + i + "] @ " + scanTimer.Elapsed.TotalMilliseconds + " ms: " +
                            lastEncoderCounts[0] + " -> " + encoderCount + " = " + deltaEncoderCount +
                            " (" + totalDeltaEncoderCounts[i] + ")");
                    }

                    lastEncoderCounts[i] = encoderCount;
                }
            }

            Trace.WriteLine("\tscanDuration " + scanDuration);

            for (int i = 0; i < mSubject.Count; i++)
            {
                if (mSensorFamily == SensorFamily.DS900)
                {
                    // The total delta encoder counts will be doubled (because of the dummy grab).
                    totalDeltaEncoderCounts[i] /= 2;
                }

                Trace.WriteLine("\tacqFifos[" + i + "]: deltaEncoderCount " + totalDeltaEncoderCounts[i] + ", maxEncoderFrequency " + maxEncoderFrequency[i]);

                // A sensor that saw no counts at all has no encoder signal, and the whole
                // detection fails.
                if (totalDeltaEncoderCounts[i] == 0)
                {
                    throw new AutoConfigurationToolNoEncoderSignalException();
                }

                // Every sensor must count in the same direction as sensor 0, since mixed signs
                // would cancel out and give wrong counts.
                if ((totalDeltaEncoderCounts[0] > 0) != (totalDeltaEncoderCounts[i] > 0))
                {
                    // mixed motion signals may result in delta count cancellation
                    throw new AutoConfigurationToolMismatchedEncoderDirectionSignalException();
                }
            }

            mEncoderParametersAvailable = true;
            // Direction, count and rate all come from sensor 0. For example, 40002 quadrature
            // counts over 4.0 s give 10000 cycles, and 10000 / 4.0 gives 2500 per second.
            mPositiveAcquireDirection = totalDeltaEncoderCounts[0] > 0;
            mEncoderCount = Math.Abs(totalDeltaEncoderCounts[0]);
            mEncoderRate = mEncoderCount / encoderResolution / scanDuration;

            #endregion

            Trace.WriteLine("\tencoderCount " + mEncoderCount + ", encoderRate " + mEncoderRate + ", positiveAcquireDirection " + mPositiveAcquireDirection.ToString());
        }

        /// <summary>
        /// Detects coarse height parameters.
        /// </summary>
        /// <param name="continuousMotion">True for continuous motion. Otherwise, false.</param>
        /// <param name="timeout">Timeout in millisecond.</param>
        /// <param name="frustumOnTop">True for frustum on top (for Gemini 1). Otherwise, false.</param>
        public void DetectCoarseHeightParameters(bool continuousMotion, int timeout, bool frustumOnTop = false)
        {
            Trace.WriteLine("Detecting height parameters...");

            // This step has no continuous-duration fallback, so only a positive timeout is
            // accepted.
            if (timeout <= 0)
            {
                throw new ArgumentOutOfRangeException("timeout");
            }

            if (mSubject == null)
            {
                throw new AutoConfigurationToolNoSubjectException();
            }

            // Coarse height detection is done for the DS1000 family only.
            if (mSensorFamily != SensorFamily.DS1000)
            {
                throw new AutoConfigurationToolInvalidSensorModelException();
            }

            if (!mEncoderParametersAvailable)
            {
                throw new AutoConfigurationToolEncoderParametersNotAvailableException();
            }

            if (mEncoderCount <= 0)
            {
                throw new ArgumentOutOfRangeException("EncoderCount");
            }

            if (mEncoderRate <= 0)
            {
                throw new ArgumentOutOfRangeException("EncoderRate");
            }

            Trace.WriteLine("\tcontinuousMotion " + continuousMotion.ToString() + ", timeout " + timeout + ", encoderCount " + mEncoderCount + ", encoderRate " + mEncoderRate + ", positiveAcquireDirection " + mPositiveAcquireDirection.ToString());

            // Each sensor scans at the default exposure with no height limits and no guard band,
            // so the whole working range shows up.
            for (int i = 0; i < mSubject.Count; i++)
            {
                AcqFifoHandler.SetTimeoutParameters(mSubject[i], mSensorList, timeout);
                AcqFifoHandler.SetExposureParameter(mSubject[i], GetDefaultExposure(mSensor, mSetupExposureScalar));
                AcqFifoHandler.SetHeightParameters(mSubject[i], mSensorList, double.MinValue, double.MaxValue, 0, mMeasuringField);
                mDetectionSensitivity = GetDefaultDetectionSensitivity(mSensor);
                // Gemini cameras use Loose laser detection here; every other camera uses Normal.
                AcqFifoHandler.SetLaserParameters(mSubject[i], mSensorList, CogAcqLaserModeConstants.Strobed, mSubject[i].OwnedProfileCameraParams.CameraFamily == CogProfileCameraFamilyConstants.Gemini ? CogProfileCameraLaserDetectionModeConstants.Loose : CogProfileCameraLaserDetectionModeConstants.Normal, mDetectionSensitivity);
                double xScale = SensorHandler.CalculateXScaleFromFrustum(mSensor, 60);
                AcqFifoHandler.SetXScale(mSubject[i], mSensorList, xScale);
                if (isEncoderless)
                {
                    // Distance per cycle is not passed in this scan, so its y scale follows the
                    // encoder settings alone.
                    AcqFifoHandler.SetLineScanParameters(mSubject[i], mSensorList, CogMotionInputConstants.Camera3D, mSingleChannelEncoder, mPositiveAcquireDirection, mEncoderCount, mEncoderRate, mEncoderRateTolerance, false, 0, false, 0);
                }
                else
                {
                    AcqFifoHandler.SetLineScanParameters(mSubject[i], mSensorList, CogMotionInputConstants.Encoder1, mSingleChannelEncoder, mPositiveAcquireDirection, mEncoderCount, mEncoderRate, mEncoderRateTolerance, false, 0, false, 0);
                }
                AcqFifoHandler.SetROIParameters(mSubject[i], mSensorList, mEncoderCount, mEncoderCountTolerance, false, 0, isEncoderless);
                AcqFifoHandler.SetRangeImageParameters(mSubject[i], mSensorList);
            }

            // The FIFOs are validated with the new settings before scanning.
            AcqFifoHandler.Check(mSubject, mSensorList, true);

            bool moveMotionController = !continuousMotion && mMotionController != null && mMotionController.IsPluginLoaded;
            // The motion controller moves only for non-continuous motion with a loaded plugin;
            // otherwise the scan relies on external motion.
            List<ICogImage> acqImages = AcqFifoHandler.AcquireScan(mSubject, mSensorList, AcquisitionType.Range, moveMotionController, mMotionController, true);
            
            if (acqImages == null || acqImages.Count != mSubject.Count)
            {
                throw new AutoConfigurationToolAcquisitionException();
            }

            for (int i = 0; i < mSubject.Count; i++)
            {
                ImageHandler.GetImageZHeight((CogImage16Range)acqImages[i], out double minHeight, out double maxHeight);

                // The coarse range spans the lowest and highest heights seen in each range image.
                double topHeight = maxHeight;
                double botHeight = minHeight;

                // With the frustum on top, the bottom is one frustum height below the top; a top
                // of 250 and a frustum height of 40 give a bottom of 210.
                if (frustumOnTop)
                {
                    botHeight = topHeight - mFrustumDescriptors.Last().zFrustumHeight;
                }

                Trace.WriteLine("\tsensor " + i + ": min " + minHeight + ", max " + maxHeight + " -> bot " + botHeight + ", top " + topHeight);

                mCoarseBotHeight[i] = botHeight;
                mCoarseTopHeight[i] = topHeight;
            }

            // The flag is set directly, so the zone checks of the CoarseHeightAvailable setter do
            // not run.
            mCoarseHeightAvailable = true;
        }

        /// <summary>
        /// Detects acquisition parameters corresponding to frustum plane and the height threshold.
        /// </summary>
        /// <param name="useSpecificSensors">True to restrict acquisitions to specific sensors. Otherwise, false.</param>
        /// <param name="sensorIndices">Sensor indices to be acquired. Any empty list implicitly lead to a full auto configuration</param>
        /// <param name="continuousMotion">True for continuous motion. Otherwise, false.</param>
        /// <param name="timeout">Timeout in millisecond.</param>
        /// <param name="multithreaded">True for multi threaded computation. Otherwise, false.</param>
        /// <param name="numThreads">Number of threads</param>
        public void DetectAcquisitionParameters(bool useSpecificSensors, List<int> sensorIndices, bool continuousMotion, int timeout, bool multithreaded, int numThreads)
        {
            Trace.WriteLine("Detecting acquisition parameters...");

            if (mSubject == null)
            {
                throw new AutoConfigurationToolNoSubjectException();
            }

            if (useSpecificSensors)
            {
                if (sensorIndices == null)
                {
                    throw new ArgumentNullException("sensorIndices");
                }

                if (sensorIndices.Count == 0)
                {
                    throw new ArgumentException("sensorIndices");
                }

                // Duplicate indices are refused, because each sensor may be scanned only once per
                // call.
                if ((from n in sensorIndices group n by n into c where c.Count() > 1 select c).Any())
                {
                    throw new ArgumentException("sensorIndices");
                }

                Trace.Write("\t sensors ");

                for (int subobj = 0; subobj < sensorIndices.Count; subobj++)
                {
                    if (subobj > 0)
                    {
                        Trace.Write(", ");
                    }

                    if (sensorIndices[subobj] < 0 || sensorIndices[subobj] >= mSubject.Count)
                    {
                        throw new ArgumentOutOfRangeException("sensorIndices[" + subobj + "]");
                    }

                    Trace.Write(subobj);
                }

                Trace.WriteLine("");
            }

            if (multithreaded && numThreads <= 0)
            {
                throw new ArgumentOutOfRangeException("numThreads");
            }

            Trace.WriteLine("\tcontinuousMotion " + continuousMotion.ToString() + ", timeout " + timeout + ", multithreaded " + multithreaded.ToString() + ", numThreads " + numThreads);

            if (!mEncoderParametersAvailable)
            {
                throw new AutoConfigurationToolEncoderParametersNotAvailableException();
            }

            if (mEncoderCount <= 0)
            {
                throw new ArgumentOutOfRangeException("EncoderCount");
            }

            if (mEncoderRate <= 0)
            {
                throw new ArgumentOutOfRangeException("EncoderRate");
            }

            // This only checks consistency; when distance per cycle is not available yet, it is
            // derived from the scans below.
            if (mDistancePerCycleAvailable && mDistancePerCycle <= 0)
            {
                throw new ArgumentOutOfRangeException("DistancePerCycle");
            }

            if (mSensorFamily != SensorFamily.DS900 && mSensorFamily != SensorFamily.DS1000)
            {
                throw new AutoConfigurationToolInvalidSensorModelException();
            }

            #region sensor selection

            List<int> targetSensorIndices = new List<int>();
            List<ICogAcqFifo> targetSubjects = new List<ICogAcqFifo>();

            // The chosen FIFOs keep the order of mSubject; targetSensorIndices maps each position
            // back to its index in the per-subject lists.
            for (int i = 0; i < mSubject.Count; i++)
            {
                if (!useSpecificSensors || sensorIndices.Contains(i))
                {
                    targetSubjects.Add(mSubject[i]);
                    targetSensorIndices.Add(i);
                }
            }

            #endregion

            #region prepare subjects

            for (int i = 0; i < targetSubjects.Count; i++)
            {
                AcqFifoHandler.SetTimeoutParameters(targetSubjects[i], mSensorList, timeout);
                AcqFifoHandler.SetExposureParameter(targetSubjects[i], GetDefaultExposure(mSensor, mSetupExposureScalar));
                // Coarse heights, when present, narrow the search; otherwise the height limits are
                // unbounded.
                double minHeight = mCoarseHeightAvailable ? mCoarseBotHeight[targetSensorIndices[i]] : double.MinValue;
                double maxHeight = mCoarseHeightAvailable ? mCoarseTopHeight[targetSensorIndices[i]] : double.MaxValue;
                AcqFifoHandler.SetHeightParameters(targetSubjects[i], mSensorList, minHeight, maxHeight, mFrustumDescriptors.Last().zFrustumHeight / 2, mMeasuringField);
                mDetectionSensitivity = GetDefaultDetectionSensitivity(mSensor);
                AcqFifoHandler.SetLaserParameters(targetSubjects[i], mSensorList, CogAcqLaserModeConstants.Strobed, CogProfileCameraLaserDetectionModeConstants.Normal, mDetectionSensitivity);
                double xScale = SensorHandler.CalculateXScaleFromFrustum(mSensor, 60);
                AcqFifoHandler.SetXScale(targetSubjects[i], mSensorList, xScale);
                if (isEncoderless)
                {
                    // Encoderless DS900 sensors use the inverse camera strobe as motion input,
                    // encoderless DS1000 sensors use Camera3D, and encoder setups use Encoder1.
                    if (mSensorFamily == SensorFamily.DS900)
                    {
                        AcqFifoHandler.SetLineScanParameters(targetSubjects[i], mSensorList, CogMotionInputConstants.InverseCameraStrobe, mSingleChannelEncoder, mPositiveAcquireDirection, mEncoderCount, mEncoderRate, mEncoderRateTolerance, mDistancePerCycleAvailable, mDistancePerCycle, mDistancePerCycleAvailable, xScale);
                    }
                    else
                    {
                        AcqFifoHandler.SetLineScanParameters(targetSubjects[i], mSensorList, CogMotionInputConstants.Camera3D, mSingleChannelEncoder, mPositiveAcquireDirection, mEncoderCount, mEncoderRate, mEncoderRateTolerance, mDistancePerCycleAvailable, mDistancePerCycle, mDistancePerCycleAvailable, xScale);
                    }
                }
                else
                {
                    AcqFifoHandler.SetLineScanParameters(targetSubjects[i], mSensorList, CogMotionInputConstants.Encoder1, mSingleChannelEncoder, mPositiveAcquireDirection, mEncoderCount, mEncoderRate, mEncoderRateTolerance, mDistancePerCycleAvailable, mDistancePerCycle, mDistancePerCycleAvailable, xScale);
                }
                AcqFifoHandler.SetROIParameters(targetSubjects[i], mSensorList, mEncoderCount, mEncoderCountTolerance, false, 0, isEncoderless);
                AcqFifoHandler.SetRangeImageParameters(targetSubjects[i], mSensorList);
            }

            AcqFifoHandler.Check(targetSubjects, mSensorList, true);

            #endregion

            #region acquire and process ranges

            bool moveMotionController = !continuousMotion && mMotionController != null && mMotionController.IsPluginLoaded;
            List<ICogImage> acqImages = AcqFifoHandler.AcquireScan(targetSubjects, mSensorList, AcquisitionType.RangeWithGrey, moveMotionController, mMotionController, true);

            if (acqImages == null || acqImages.Count != targetSubjects.Count)
            {
                throw new AutoConfigurationToolAcquisitionException();
            }

            // Item1 holds the range images and Item2 the matching grey images, in acquisition
            // order.
            var rangeGreyScan = ImageHandler.SplitRangeWithGreyScan(acqImages);

            // A factor of 1 means no y-scale correction; it stays 1 for images where no frustum
            // size fits.
            List<double> yScaleErrors = new List<double>();

            for (int i = 0; i < acqImages.Count; i++)
            {
                yScaleErrors.Add(1);
            }

            // Without a known distance per cycle, the y scale of each image is checked against the
            // known frustum sizes.
            if (!mDistancePerCycleAvailable)
            {
                ParallelOptions options = new ParallelOptions();
                options.MaxDegreeOfParallelism = multithreaded ? numThreads : 1;

                Parallel.For(0, rangeGreyScan.Item1.Count,
                    options,
                    j =>
                    {
                        // Descriptors are tried in order, and the first one whose size matches
                        // sets the correction. The image is rescaled in place so that feature
                        // detection sees true geometry.
                        for (int i = 0; i < mFrustumDescriptors.Count; i++)
                        {
                            if (ImageHandler.DetectYScaleError(rangeGreyScan.Item1[j], mFrustumDescriptors[i].topSideLength, mFrustumDescriptors[i].zFrustumHeight, out double yScaleError))
                            {
                                ImageHandler.ChangeYScale(rangeGreyScan.Item1[j], yScaleError);

                                yScaleErrors[j] = yScaleError;

                                break;
                            }
                        }
                    });
            }
 
            List<List<int>> subobjectIds = new List<List<int>>();
            List<List<List<List<double>>>> phys3DFeatures = new List<List<List<List<double>>>>();
            List<List<List<List<double>>>> phys2DFeatures = new List<List<List<List<double>>>>();
            List<List<List<double>>> convexHulls2D = new List<List<List<double>>>();
            List<List<bool>> frustumHandedness = new List<List<bool>>();

            // Results come back with one entry per image, in the order of the images.
            ImageHandler.DetectFeatures(rangeGreyScan.Item1, rangeGreyScan.Item2, mFrustumDescriptors, multithreaded, numThreads, subobjectIds, phys3DFeatures, phys2DFeatures, convexHulls2D, frustumHandedness);

            int numResolveds = 0;
            double totalYScaleError = 0;

            Trace.WriteLine("\tresolved [" + string.Join<bool>(",", mResolved) + "]");

            for (int i = 0; i < acqImages.Count; i++)
            {
                mRangeScan[targetSensorIndices[i]] = rangeGreyScan.Item1[i];
                mGreyScan[targetSensorIndices[i]] = rangeGreyScan.Item2[i];

                mSubobjectIds[targetSensorIndices[i]] = subobjectIds[i];
                mPhys3DFeatures[targetSensorIndices[i]] = phys3DFeatures[i];
                // Sensors that do not resolve keep their earlier heights and exposure but are
                // marked unresolved again.
                mResolved[targetSensorIndices[i]] = false;

                if (subobjectIds[i].Count != 0)
                {
                    // Resolved
                    numResolveds++;

                    mResolved[targetSensorIndices[i]] = true;
                    // Handedness is taken from the first subobject found.
                    mRightHanded[targetSensorIndices[i]] = frustumHandedness[i][0];

                    double minZ = double.MinValue;
                    double maxZ = double.MaxValue;

                    // The top height is the highest z among points 0 to 3 of all subobjects, and
                    // the bottom height is the lowest z among points 4 to 7, so one range covers
                    // every frustum.
                    for (int j = 0; j < subobjectIds[i].Count; j++)
                    {
                        for (int k = 0; k < 4; k++)
                        {
                            if (phys3DFeatures[i][j][k][2] > minZ)
                            {
                                minZ = phys3DFeatures[i][j][k][2];
                            }
                        }

                        for (int k = 4; k < 8; k++)
                        {
                            if (phys3DFeatures[i][j][k][2] < maxZ)
                            {
                                maxZ = phys3DFeatures[i][j][k][2];
                            }
                        }
                    }

                    mTopHeight[targetSensorIndices[i]] = minZ;
                    mBotHeight[targetSensorIndices[i]] = maxZ;
 
                    Trace.WriteLine("\tacqFifo[" + targetSensorIndices[i] + "]: topZ " + minZ + ", botZ " + maxZ);

                    // Only resolved sensors add to the y-scale average; unresolved ones are left
                    // out of both the sum and the count.
                    if (!mDistancePerCycleAvailable)
                    {
                        totalYScaleError += yScaleErrors[i];
                    }

                    // Grey levels are measured on the grey image taken at the setup exposure.
                    mGreyValues[targetSensorIndices[i]] = CalculateGreyValues(rangeGreyScan.Item2[i], phys3DFeatures[i], mTargetExposurePlaneCoverage);
                    // The darkest subobject sets the exposure, with the FIFO's current exposure as
                    // the reference.
                    mExposure[targetSensorIndices[i]] = CalculateExposure(mGreyValues[targetSensorIndices[i]].Min(), mSensor, targetSubjects[i].OwnedExposureParams.Exposure);
                }
            }

            Trace.WriteLine("\tresolved [" + string.Join<bool>(",", mResolved) + "]");

            // When no sensor resolved, distance per cycle stays unavailable and a later call tries
            // again.
            if (!mDistancePerCycleAvailable && numResolveds > 0)
            {
                // Update derived distance per cycle w/ computed y scale error
                mDistancePerCycleAvailable = true;

                // The distance per cycle the encoder was set to is divided by the average stretch;
                // 0.02 with an average error of 1.05 gives about 0.01905.
                double averageYScaleError = totalYScaleError / numResolveds;
                double encoderDistancePerCycle = mSensorFamily == SensorFamily.DS900 ?
                    Convert.ToDouble(AcqFifoHandler.GetCustomPropertyValue(targetSubjects.First(), "DistancePerCycle")) : targetSubjects.First().OwnedLineScanParams.DistancePerCycle;

                mDistancePerCycle = encoderDistancePerCycle / averageYScaleError;

                Trace.WriteLine("\tyScaleRatio " + averageYScaleError + ", distancePerCycle " + encoderDistancePerCycle + " -> " + mDistancePerCycle);
            }

            #endregion
        }

        /// <summary>
        /// Detects calibration grey parameters used to determine calculated exposure, sensor sensitivity and subobject grey values.
        /// </summary>
        /// <param name="continuousMotion">True for continuous motion. Otherwise, false.</param>
        /// <param name="timeout">Timeout in millisecond.</param>
        /// <param name="multithreaded">True for multi threaded computation. Otherwise, false.</param>
        /// <param name="numThreads">Number of threads</param>
        public bool DetectSensitivityAndGreyParameters(bool continuousMotion, int timeout, bool multithreaded, int numThreads)
        {
            Trace.WriteLine("Detecting sensitivity and grey parameters...");

            if (mSubject == null)
            {
                throw new AutoConfigurationToolNoSubjectException();
            }

            if (multithreaded && numThreads <= 0)
            {
                throw new ArgumentOutOfRangeException("numThreads");
            }

            Trace.WriteLine("\tcontinuousMotion " + continuousMotion.ToString() + ", timeout " + timeout + ", multithreaded " + multithreaded.ToString() + ", numThreads " + numThreads);

            if (!mEncoderParametersAvailable)
            {
                throw new AutoConfigurationToolEncoderParametersNotAvailableException();
            }

            if (mEncoderCount <= 0)
            {
                throw new ArgumentOutOfRangeException("EncoderCount");
            }

            if (mEncoderRate <= 0)
            {
                throw new ArgumentOutOfRangeException("EncoderRate");
            }

            if (!mDistancePerCycleAvailable)
            {
                throw new AutoConfigurationToolDistancePerCycleNotAvailableException();
            }

            if (mDistancePerCycle <= 0)
            {
                throw new ArgumentOutOfRangeException("DistancePerCycle");
            }

            // Every sensor must already have heights and grey values from
            // DetectAcquisitionParameters.
            if (mResolved.Contains(false))
            {
                throw new AutoConfigurationToolNotReevmeVioception();
            }

            double defaultExposure = GetDefaultExposure(mSensor, mSetupExposureScalar);

            for (int i = 0; i < mSubject.Count; i++)
            {
                AcqFifoHandler.SetTimeoutParameters(mSubject[i], mSensorList, timeout);
                AcqFifoHandler.SetExposureParameter(mSubject[i], defaultExposure);
                // This scan uses the measured heights with the scaled guard band, so only the
                // frustum region is imaged.
                AcqFifoHandler.SetHeightParameters(mSubject[i], mSensorList, mBotHeight[i], mTopHeight[i], mFrustumDescriptors.Last().zFrustumHeight / 2 * mGuardHeightScalar, mMeasuringField);
                mDetectionSensitivity = GetDefaultDetectionSensitivity(mSensor);
                AcqFifoHandler.SetLaserParameters(mSubject[i], mSensorList, CogAcqLaserModeConstants.Strobed, CogProfileCameraLaserDetectionModeConstants.Normal, mDetectionSensitivity);
                double xScale = SensorHandler.CalculateXScaleFromFrustum(mSensor, 60);
                AcqFifoHandler.SetXScale(mSubject[i], mSensorList, xScale);
                if (isEncoderless)
                {
                    AcqFifoHandler.SetLineScanParameters(mSubject[i], mSensorList, CogMotionInputConstants.Camera3D,
                        mSingleChannelEncoder, mPositiveAcquireDirection, mEncoderCount, mEncoderRate,
                        mEncoderRateTolerance, true, mDistancePerCycle, true, xScale);
                }
                else
                {
                    AcqFifoHandler.SetLineScanParameters(mSubject[i], mSensorList, CogMotionInputConstants.Encoder1,
                        mSingleChannelEncoder, mPositiveAcquireDirection, mEncoderCount, mEncoderRate,
                        mEncoderRateTolerance, true, mDistancePerCycle, true, xScale);
                }
                AcqFifoHandler.SetROIParameters(mSubject[i], mSensorList, mEncoderCount, mEncoderCountTolerance, false, 0, isEncoderless);
                AcqFifoHandler.SetRangeImageParameters(mSubject[i], mSensorList);
            }

            AcqFifoHandler.Check(mSubject, mSensorList, true);

            bool moveMotionController = !continuousMotion && mMotionController != null && mMotionController.IsPluginLoaded;
            // A second range and grey scan of all sensors is taken; the best of these images acts
            // as the reference view.
            List<ICogImage> acqImages = AcqFifoHandler.AcquireScan(mSubject, mSensorList, AcquisitionType.RangeWithGrey, moveMotionController, mMotionController, true);

            if (acqImages == null || acqImages.Count != mSubject.Count)
            {
                throw new AutoConfigurationToolAcquisitionException();
            }

            Tuple<List<CogImage16Range>, List<CogImage16Grey>> rangeGreyScan = ImageHandler.SplitRangeWithGreyScan(acqImages);

            mVerticalRangeScan = rangeGreyScan.Item1;
            mVerticalGreyScan = rangeGreyScan.Item2;

            List<List<List<List<double>>>> verticalPhys2DFeatures = new List<List<List<List<double>>>>();
            List<List<List<double>>> verticalConvexHulls2D = new List<List<List<double>>>();
            List<List<bool>> verticalFrustumHandedness = new List<List<bool>>();

            // The vertical results go to the lists held by the fields, which DetectFeatures
            // empties first.
            ImageHandler.DetectFeatures(rangeGreyScan.Item1, rangeGreyScan.Item2, mFrustumDescriptors, multithreaded, numThreads, mVerticalSubobjectIds, mVerticalPhys3DFeatures, verticalPhys2DFeatures, verticalConvexHulls2D, verticalFrustumHandedness);

            // Select vertical sensor which has the most features
            int maxId = 0;

            // The sensor with the most subobjects becomes the reference; on a tie the lower index
            // wins.
            for (int i = 1; i < mVerticalSubobjectIds.Count; i++)
            {
                if (mVerticalSubobjectIds[maxId].Count < mVerticalSubobjectIds[i].Count)
                {
                    maxId = i;
                }
            }

            // Make sure each horizontal subobject list contains any common value with the vertical subobject list
            for (int i = 0; i < mSubobjectIds.Count; i++)
            {
                if (!mSubobjectIds[i].Intersect(mVerticalSubobjectIds[maxId]).Any())
                {
                    throw new AutoConfigurationToolUnresolvedSensorException(i.ToString());
                }
            }

            // Calc grey values of the vertical subobject list
            List<int> verticalGreys = CalculateGreyValues(rangeGreyScan.Item2[maxId], mVerticalPhys3DFeatures[maxId], mTargetExposurePlaneCoverage);

            // Calc sensitivity and grey values
            Tuple<List<double>, List<Tuple<int, double>>> result = CalculateSensitivityAndGrey(mSubobjectIds, mGreyValues, mVerticalSubobjectIds[maxId], verticalGreys);

            mSubjectSensitivity = result.Item1;
            mSubobjectNormalizedGreyValues = result.Item2;

            mWideExposure = new List<double>();

            for (int i = 0; i < mSubject.Count; i++)
            {
                // The default exposure is the reference here because the grey levels were measured
                // at it.
                double exposure = CalculateWideExposure(mSubjectSensitivity, mSubobjectNormalizedGreyValues, mSensor, defaultExposure, i);

                mWideExposure.Add(exposure);
            }

            Trace.WriteLine("\twideExposure " + string.Join<double>(",", mWideExposure));

            mSensitivityAndGreyAvailable = true;

            // The method either returns true or throws; it never returns false.
            return true;
        }

        /// <summary>
        /// Applies detected parameters.
        /// </summary>
        /// <param name="mode">AutoConfigurationMode</param>
        /// <param name="useWideExposure">True to apply wide exposure. Otherwise, false.</param>
        public void ApplyParameters(AutoConfigurationMode mode, bool useWideExposure)
        {
            Trace.WriteLine("Applying detected parameters w/ mode " + mode.ToString() + ", useWideExposure " + useWideExposure.ToString() + "...");

            if (mSubject == null)
            {
                throw new AutoConfigurationToolNoSubjectException();
            }

            if (!mEncoderParametersAvailable)
            {
                throw new AutoConfigurationToolEncoderParametersNotAvailableException();
            }

            if (mEncoderCount <= 0)
            {
                throw new ArgumentOutOfRangeException("EncoderCount");
            }

            if (mEncoderRate <= 0)
            {
                throw new ArgumentOutOfRangeException("EncoderRate");
            }

            if (!mDistancePerCycleAvailable)
            {
                throw new AutoConfigurationToolDistancePerCycleNotAvailableException();
            }

            if (mDistancePerCycle <= 0)
            {
                throw new ArgumentOutOfRangeException("DistancePerCycle");
            }

            // Every sensor must have heights, handedness and exposure.
            if (mResolved.Contains(false))
            {
                throw new AutoConfigurationToolNotReevmeVioception();
            }

            if (useWideExposure && !mSensitivityAndGreyAvailable)
            {
                throw new AutoConfigurationToolSensitivityAndGreyNotAvailableException();
            }

            for (int i = 0; i < mSubject.Count; i++)
            {
                // Wide exposure gets the calculated scalar and the measured exposure gets the
                // setup scalar; for example 4.44 ms * 1.2 gives about 5.33 ms.
                double exposure = useWideExposure ? mWideExposure[i] : mExposure[i];
                exposure *= useWideExposure ? mCalculatedExposureScalar : mSetupExposureScalar;

                AcqFifoHandler.SetExposureParameter(mSubject[i], exposure);
                // The final height window is the measured frustum range widened by the scaled
                // guard band.
                AcqFifoHandler.SetHeightParameters(mSubject[i], mSensorList, mBotHeight[i], mTopHeight[i], mFrustumDescriptors.Last().zFrustumHeight / 2 * mGuardHeightScalar, mMeasuringField);
                mDetectionSensitivity = GetDefaultDetectionSensitivity(mSensor);
                AcqFifoHandler.SetLaserParameters(mSubject[i], mSensorList, CogAcqLaserModeConstants.Strobed, CogProfileCameraLaserDetectionModeConstants.Normal, mDetectionSensitivity);

                double xScale;
                double imageScale;
                double imageWidth;

                // DS1000 takes the field of view at the bottom height, while DS900 takes the
                // sensor's maximum field of view.
                if (mSensorFamily == SensorFamily.DS1000)
                {
                    imageWidth = SensorHandler.CalculateFoVFromDetectionHeight(mSensor, mBotHeight[i]);
                }
                else
                {
                    SensorHandler.GetFoV(mSensor, out double minFoV, out double maxFoV);

                    imageWidth = maxFoV;
                }

                switch (mode)
                {
                    // Accuracy fits mImageWidth pixels to the field of view at the bottom height;
                    // with 1000 pixels at 0.1 per pixel the image is 100 wide, and the line
                    // spacing equals the pixel size.
                    case AutoConfigurationMode.Accuracy:
                        // X scale is set based on target FoV
                        xScale = SensorHandler.CalculateXScaleFromDetectionHeight(mSensor, mBotHeight[i], mImageWidth);
                        imageWidth = mImageWidth * xScale;
                        imageScale = xScale;     // Image scale is set to the same value as x scale
                        break;
                    // Compatibility keeps that pixel size across, but uses the frustum-based scale
                    // along the motion.
                    case AutoConfigurationMode.Compatibility:
                        // X scale is set based on target FoV
                        xScale = SensorHandler.CalculateXScaleFromDetectionHeight(mSensor, mBotHeight[i], mImageWidth);
                        imageWidth = mImageWidth * xScale;
                        // Image scale is set to the same value as target offset distance
                        imageScale = SensorHandler.CalculateXScaleFromFrustum(mSensor, 60);
                        break;
                    // Speed uses the frustum-based scale in both directions and keeps the sensor's
                    // field of view as width, so no width is fitted.
                    case AutoConfigurationMode.Speed:
                        // X scale is set based on target offset distance
                        xScale = SensorHandler.CalculateXScaleFromFrustum(mSensor, 60);
                        // Image scale is set to the same value as x scale
                        imageScale = xScale;
                        break;
                    default:
                        throw new AutoConfigurationToolInvalidConfigurationModeException();
                }

                AcqFifoHandler.SetXScale(mSubject[i], mSensorList, xScale);

                if (isEncoderless)
                {
                    AcqFifoHandler.SetLineScanParameters(mSubject[i], mSensorList, CogMotionInputConstants.Camera3D,
                        mSingleChannelEncoder, mPositiveAcquireDirection, mEncoderCount, mEncoderRate,
                        mEncoderRateTolerance, true, mDistancePerCycle, true, imageScale);
                }
                else
                {
                    AcqFifoHandler.SetLineScanParameters(mSubject[i], mSensorList, CogMotionInputConstants.Encoder1,
                        mSingleChannelEncoder, mPositiveAcquireDirection, mEncoderCount, mEncoderRate,
                        mEncoderRateTolerance, true, mDistancePerCycle, true, imageScale);
                }

                // Left-handed frustums are corrected by switching the camera direction of that
                // FIFO.
                if (!mRightHanded[i])
                {
                    AcqFifoHandler.SwitchCameraDirection(mSubject[i], mSensorList);
                }

                // Unlike the detection steps, the ROI here is limited to the computed image width.
                AcqFifoHandler.SetROIParameters(mSubject[i], mSensorList, mEncoderCount, mEncoderCountTolerance, true, imageWidth, isEncoderless);
                AcqFifoHandler.SetRangeImageParameters(mSubject[i], mSensorList);

                Trace.WriteLine(AcqFifoHandler.ToString(mSubject[i], mSensorList));
            }
        }

        /// <summary>
        /// Simulates applied parameters.
        /// </summary>
        /// <param name="mode">AutoConfigurationMode</param>
        /// <param name="useWideExposure">True to apply wide exposure. Otherwise, false.</param>
        /// <param name="minPlaneCoverage">Minimum plane coverage</param>
        /// <param name="continuousMotion">True for continuous motion. Otherwise, false.</param>
        /// <param name="timeout">Timeout in millisecond.</param>
        /// <param name="multithreaded">True for multi threaded computation. Otherwise, false.</param>
        /// <param name="numThreads">Number of threads</param>
        public bool SimulateParameters(AutoConfigurationMode mode, bool useWideExposure, double minPlaneCoverage, bool continuousMotion, int timeout, bool multithreaded, int numThreads)
        {
            Trace.WriteLine("Simulating parameters...");

            if (mSubject == null)
            {
                throw new AutoConfigurationToolNoSubjectException();
            }

            // The FIFOs are checked before ApplyParameters changes them, so a bad subject fails
            // before anything is written.
            AcqFifoHandler.Check(mSubject, mSensorList, true);

            ApplyParameters(mode, useWideExposure);

            bool moveMotionController = !continuousMotion && mMotionController != null && mMotionController.IsPluginLoaded;
            List<ICogImage> acqImages = AcqFifoHandler.AcquireScan(mSubject, mSensorList, AcquisitionType.RangeWithGrey, moveMotionController, mMotionController, true);

            if (acqImages == null || acqImages.Count != mSubject.Count)
            {
                throw new AutoConfigurationToolAcquisitionException();
            }

            Tuple<List<CogImage16Range>, List<CogImage16Grey>> rangeGreyScan = ImageHandler.SplitRangeWithGreyScan(acqImages);

            mSimulationRangeScan = rangeGreyScan.Item1;
            mSimulationGreyScan = rangeGreyScan.Item2;

            List<List<int>> subobjectIds = new List<List<int>>();
            List<List<List<List<double>>>> phys3DFeatures = new List<List<List<List<double>>>>();
            List<List<List<List<double>>>> phys2DFeatures = new List<List<List<List<double>>>>();
            List<List<List<double>>> convexHulls2D = new List<List<List<double>>>();
            List<List<bool>> verticalFrustumHandedness = new List<List<bool>>();

            // A fresh descriptor list is read from the model for this detection instead of
            // mFrustumDescriptors.
            List<CogFieldCalibrateFrustumDescriptor> frustumDescriptors = SensorHandler.GetFrustumDescriptors(mSensor);

            ImageHandler.DetectFeatures(rangeGreyScan.Item1, rangeGreyScan.Item2, frustumDescriptors, multithreaded, numThreads, subobjectIds, phys3DFeatures, phys2DFeatures, convexHulls2D, verticalFrustumHandedness);

            List<bool> allFrustumsEnclosedInImages = new List<bool>();

            // The per-sensor placeholders from Reset are dropped and rebuilt with one entry per
            // scanned sensor.
            mSimulationSubobjectIds.Clear();
            mSimulationPhys3DFeatures.Clear();
            mSimulationSubobjectMinPlaneCoverage.Clear();
            mSimulationSubobjectIsValid.Clear();

            for (int i = 0; i < subobjectIds.Count; i++)
            {
                mSimulationSubobjectIds.Add(new List<int>());
                mSimulationPhys3DFeatures.Add(new List<List<List<double>>>());
                mSimulationSubobjectMinPlaneCoverage.Add(new List<double>());
                mSimulationSubobjectIsValid.Add(new List<bool>());

                for (int j = 0; j < subobjectIds[i].Count; j++)
                {
                    // Only frustums that lie wholly inside the grey image are kept, because
                    // cut-off ones cannot be judged.
                    if (ImageHandler.CalculateFrustumEnclosedInImage(mSimulationGreyScan[i], phys3DFeatures[i][j]))
                    {
                        mSimulationSubobjectIds[i].Add(subobjectIds[i][j]);
                        mSimulationPhys3DFeatures[i].Add(phys3DFeatures[i][j]);
                        // The coverage values of each plane give the weakest plane, and the
                        // frustum is valid only if every plane reaches minPlaneCoverage.
                        mSimulationSubobjectMinPlaneCoverage[i].Add(convexHulls2D[i][j].Min());
                        mSimulationSubobjectIsValid[i].Add(convexHulls2D[i][j].All(p => p >= minPlaneCoverage));
                    }
                }

                // A sensor passes when all its kept frustums are valid; a sensor with none kept
                // would pass this test but throws below.
                allFrustumsEnclosedInImages.Add(mSimulationSubobjectIsValid[i].All(v => v));
            }

            // The flag is set before the check below, so the simulation results can be read even
            // after that exception.
            mSimulationAvailable = true;

            for (int i = 0; i < subobjectIds.Count; i++)
            {
                if (mSimulationSubobjectIds[i].Count == 0)
                {
                    throw new AutoConfigurationToolNoEnclosedFrustumException(i.ToString());
                }
            }

            // True only when every kept frustum of every sensor meets the coverage; false leaves
            // the applied parameters in place.
            return allFrustumsEnclosedInImages.All(v => v);
        }

        /// <summary>
        /// Detects the sign of the potential existance of the crosstalk in the scan volume.
        /// </summary>
        /// <param name="sensorIndex">Index of a sigle sensor to be aware of</param>
        /// <param name="continuousMotion">True for continuous motion. Otherwise, false.</param>
        /// <returns>True if potential crosstalk is detected. Otherwise, false.</returns>
        public bool DetectCrosstalk(int sensorIndex, bool continuousMotion)
        {
            Trace.WriteLine("Detecting for crosstalk...");

            if (mSubject == null)
            {
                throw new AutoConfigurationToolNoSubjectException();
            }

            if (sensorIndex < 0 || sensorIndex >= mSubject.Count)
            {
                throw new IndexOutOfRangeException("sensorIndex");
            }

            AcqFifoHandler.Check(mSubject, mSensorList, false);

            Trace.WriteLine("\tsensor " + sensorIndex + ", continuousMotion" + continuousMotion.ToString());

            for (int i = 0; i < mSubject.Count; i++)
            {
                mDetectionSensitivity = GetDefaultDetectionSensitivity(mSensor);
                // The chosen sensor's laser is switched off while the others fire, On for Gemini
                // and Strobed otherwise, so any range it sees comes from other lasers.
                AcqFifoHandler.SetLaserParameters(mSubject[i], mSensorList, i == sensorIndex ? CogAcqLaserModeConstants.Off : (mSubject[i].OwnedProfileCameraParams.CameraFamily == CogProfileCameraFamilyConstants.Gemini ? CogAcqLaserModeConstants.On : CogAcqLaserModeConstants.Strobed), CogProfileCameraLaserDetectionModeConstants.Normal, mDetectionSensitivity);
            }

            bool moveMotionController = !continuousMotion && mMotionController != null && mMotionController.IsPluginLoaded;
            // Only the chosen sensor is scanned.
            List<ICogImage> acqImages = AcqFifoHandler.AcquireScan(new List<ICogAcqFifo>() { mSubject[sensorIndex] }, mSensorList, AcquisitionType.Range, moveMotionController, mMotionController, true);

            CogImage16Range acqImage = (CogImage16Range)acqImages.First();
            int numDetectedVisiblePixels = CogFieldCalibrateUtilities.ComputeVproRange16NumVisiblePixels(acqImage);
            // Even one visible pixel counts as crosstalk.
            bool crosstalk = numDetectedVisiblePixels > 0;

            Trace.WriteLine("\tcrosstalk " + crosstalk + " (" + numDetectedVisiblePixels / (acqImage.Height * acqImages[0].Width) + "% coverage)");

            // All lasers are set back to Strobed with Normal detection, including Gemini cameras
            // that were set to On; this only runs when the scan returned.
            foreach (ICogAcqFifo subject in mSubject)
            {
                AcqFifoHandler.SetLaserParameters(subject, mSensorList, CogAcqLaserModeConstants.Strobed, CogProfileCameraLaserDetectionModeConstants.Normal, mDetectionSensitivity);
            }

            return crosstalk;
        }

        /// <summary>
        /// Gets the string representation of this instance of the AutoConfigurationTool.
        /// </summary>
        public override string ToString()
        {
            string info = string.Empty;

            // The summary grows as the tool advances; without a subject it ends after the first
            // field.
            info += "Subject: " + (mSubject != null).ToString();

            if (mSubject == null)
            {
                return info;
            }

            info += ", # of Subjects: " + mSubject.Count;
            info += ", EncoderParametersAvailable: " + mEncoderParametersAvailable.ToString();

            if (mEncoderParametersAvailable)
            {
                info += ", EncoderCount: " + mEncoderCount;
                info += ", EncoderRate: " + mEncoderRate;
                info += ", PositiveAcquireDirection: " + mPositiveAcquireDirection.ToString();
            }

            info += ", EncoderParametersAvailable: " + mCoarseHeightAvailable.ToString();

            // Coarse heights appear only while they are available, as one [bottom,top] pair per
            // sensor.
            if (mCoarseHeightAvailable)
            {
                info += ", CoarseHeight: ";

                for (int i = 0; i < mSubject.Count; i++)
                {
                    if (i > 0)
                    {
                        info += ", ";
                    }

                    info += "[" + mCoarseBotHeight[i] + "," + mCoarseTopHeight[i] + "]";
                }
            }

            info += ", Resolved: ";

            for (int i = 0; i < mSubject.Count; i++)
            {
                if (i > 0)
                {
                    info += ",";
                }

                info += mResolved[i].ToString();
            }

            // Heights and distance per cycle are listed only once at least one sensor has
            // resolved.
            if (mResolved.Contains(true))
            {
                info += ", RightHanded/MinHeight/MaxHeight: ";

                for (int i = 0; i < mSubject.Count; i++)
                {
                    if (i > 0)
                    {
                        info += ",";
                    }

                    info += "[" + mRightHanded[i].ToString() + "," + mBotHeight[i] + "," + mTopHeight[i] + "]";
                }

                info += ", DistancePerCycleIsValid: " + mDistancePerCycleAvailable.ToString();

                if (mDistancePerCycleAvailable)
                {
                    info += ", DistancePerCycle: " + mDistancePerCycle;
                }
            }

            return info;
        }
        #endregion
    }

    /// <summary>
    /// Specifies patterns of auto configuration.
    /// </summary>
    public enum AutoConfigurationMode
    {
        /// <summary>
        /// X scale is set based on target FoV and image scale is set to the same value as frustum offset distance.
        /// </summary>
        Compatibility = 0,

        /// <summary>
        /// X scale is set based on target FoV and image scale is set to the same value.
        /// </summary>
        Accuracy,

        /// <summary>
        /// X scale and image scale are set to the same value based on frustum offset distance.
        /// </summary>
        Speed,
    };
}
