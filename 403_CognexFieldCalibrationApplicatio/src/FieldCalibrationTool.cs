/*
 * Serves as one front object for a field-calibration workflow, owning an auto-configuration tool,
 * a calibration tool, an image-generation tool, a validation tool, a configuration-compatibility
 * record and handlers for a motion-controller plugin and a communication card, and forwarding most
 * properties and calls to them. Setup detection fills the auto-configuration results, and acquired
 * or added scans feed the calibration tool. The calibration tool's Subject is handed to image
 * generation and validation as their Operator, so rendering and validation work from the current
 * calibration. The compatibility record is defined by whichever acquisition, compatibility file or
 * loaded calibration info first finds it undefined, and later ones are checked against it. A
 * temporary trace log is opened at construction and removed by shutDn, and SaveDiagnostics bundles
 * that log with scans and settings into a zip archive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Diagnostics;
using Ionic.Zip;
using Cognex.VisionPro;
using Cognex.VisionPro.ImageFile;
using Cognex.FieldCalibration.Core;

namespace Cognex.FieldCalibrationApplication.Core
{
    public class FieldCalibrationTool
    {
        /// <summary>
        /// Open write stream of the per-instance trace log in the temp folder; its Name is used by
        /// SaveTrace to reopen the file for reading and by shutDn to delete it.
        /// </summary>
        private FileStream mTraceLog;

        /// <summary>
        /// Listener that writes global Trace output into mTraceLog; it is kept so shutDn can remove
        /// exactly this listener from the process-wide Trace.Listeners collection.
        /// </summary>
        private TextWriterTraceListener mTraceListener;

        /// <summary>
        /// Shared with the auto-configuration tool in the constructor and read by SaveConfiguration
        /// and SaveDiagnostics, so all of them see the same plugin state.
        /// </summary>
        private MotionControllerPluginHandler mMotionController = new MotionControllerPluginHandler();
        private VisionControllerCommCardHandler mVisionControllerCommCard = new VisionControllerCommCardHandler();

        private AutoConfigurationTool mAutoConfigurationTool = new AutoConfigurationTool();

        /// <summary>
        /// Holds the sensor and encoder description that scans and calibration results must agree
        /// with; it starts undefined, is set by the first UpdateCalibrationCompatibility or
        /// LoadCalibrationInfo call, and later calls check against it.
        /// </summary>
        private ConfigurationCompatibilityHandler mConfigurationCompatibility = new ConfigurationCompatibilityHandler();

        private CalibrationTool mCalibrationTool = new CalibrationTool();

        private ImageGenerationTool mImageGenerationTool = new ImageGenerationTool();

        private ValidationTool mValidationTool = new ValidationTool();

        public FieldCalibrationTool()
        {
            // A random file name under the temp path gives each instance its own log, so two
            // instances in one process do not write to the same file.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

            // FileShare.ReadWrite is what lets SaveTrace open a second, read-only stream on this
            // file while this stream is still open for writing.
            mTraceLog = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);

            mTraceListener = new TextWriterTraceListener(mTraceLog);
            // Trace.Listeners is process-wide, so from here on every Trace.WriteLine in the
            // process, not just this class's, also lands in the log file.
            Trace.Listeners.Add(mTraceListener);
            // With AutoFlush on, each trace line reaches the file at once, so a copy taken by
            // SaveTrace holds everything written so far rather than only what a buffer happened to
            // flush.
            Trace.AutoFlush = true;
            Trace.WriteLine("Adding trace listener to " + mTraceLog.Name);

            // The auto-configuration tool drives motion through the same handler exposed by the
            // MotionController property, so a plugin loaded through that property is the one used
            // during detection.
            mAutoConfigurationTool.MotionController = mMotionController;

            // Image generation and validation both get the calibration tool's Subject as their
            // Operator, which ties rendering and validation to the calibration held by the
            // calibration tool.
            mImageGenerationTool.Operator = mCalibrationTool.Subject;
            mValidationTool.Operator = mCalibrationTool.Subject;
        }

        /// <summary>
        /// The instance is not usable for tracing after this; the listener is removed before it is
        /// closed so no Trace call in the process writes to a closed stream, and the file is
        /// deleted only after Close has released it.
        /// </summary>
        public void shutDn()
        {
            mAutoConfigurationTool.shutDn();
            Trace.Listeners.Remove(mTraceListener);
            mTraceListener.Close();
            File.Delete(mTraceLog.Name);
        }

        public MotionControllerPluginHandler MotionController
        {
            get
            {
                return mMotionController;
            }
        }

        public bool IsEncoderless
        {
            get
            {
               return mAutoConfigurationTool.IsEncoderless;
            }
            set
            {
               mAutoConfigurationTool.IsEncoderless = value;
            }
        }

        public VisionControllerCommCardHandler VisionControllerCommCard
        {
            get
            {
                return mVisionControllerCommCard;
            }
        }

        /// <summary>
        /// Access the pointer to the single SensorList object.
        /// </summary>
        public SensorList SetupSensorList
        {
            get
            {
                return mAutoConfigurationTool.SensorList;
            }
            set
            {
                mAutoConfigurationTool.SensorList = value;
            }
        }

        /// <summary>
        /// The Setup properties from here through SetupScanLength forward to inputs and settings of
        /// the auto-configuration tool; setting them changes what the next Detect or Simulate call
        /// uses.
        /// </summary>
        public List<ICogAcqFifo> SetupSubjects
        {
            get
            {
                return mAutoConfigurationTool.Subject;
            }
            set
            {
                mAutoConfigurationTool.Subject = value;
            }
        }

        public double SetupExpectedDistancePerLine
        {
            get
            {
                return mAutoConfigurationTool.ExpectedDistancePerLine;
            }
            set
            {
                mAutoConfigurationTool.ExpectedDistancePerLine = value;
            }
        }

        public double SetupDetectionSensitivity
        {
            get
            {
                return mAutoConfigurationTool.DetectionSensitivity;
            }
            set
            {
                mAutoConfigurationTool.DetectionSensitivity = value;
            }
        }

        public double SetupEncoderRateMotionThreshold
        {
            get
            {
                return mAutoConfigurationTool.EncoderRateMotionThreshold;
            }
            set
            {
                mAutoConfigurationTool.EncoderRateMotionThreshold = value;
            }
        }

        public double SetupEncoderCountTolerance
        {
            get
            {
                return mAutoConfigurationTool.EncoderCountTolerance;
            }
            set
            {
                mAutoConfigurationTool.EncoderCountTolerance = value;
            }
        }

        public double SetupEncoderRateTolerance
        {
            get
            {
                return mAutoConfigurationTool.EncoderRateTolerance;
            }
            set
            {
                mAutoConfigurationTool.EncoderRateTolerance = value;
            }
        }

        /// <summary>
        /// Unlike its neighbours, the backing member keeps the Setup prefix, while
        /// SetupGuardHeightScalar below maps to GuardHeightScalar without it.
        /// </summary>
        public double SetupExposureScalar
        {
            get
            {
                return mAutoConfigurationTool.SetupExposureScalar;
            }
            set
            {
                mAutoConfigurationTool.SetupExposureScalar = value;
            }
        }

        public double CalculatedExposureScalar {
          get
          {
            return mAutoConfigurationTool.CalculatedExposureScalar;
          }
          set
          {
            mAutoConfigurationTool.CalculatedExposureScalar = value;
          }
        }
    
        public double SetupGuardHeightScalar
        {
          get
          {
            return mAutoConfigurationTool.GuardHeightScalar;
          }
          set
          {
            mAutoConfigurationTool.GuardHeightScalar = value;
          }
        }

        public int SetupMeasuringField
        {
            get
            {
                return mAutoConfigurationTool.MeasuringField;
            }
            set
            {
                mAutoConfigurationTool.MeasuringField = value;
            }
        }

        public bool SetupSingleChannelEncoder
        {
            get
            {
                return mAutoConfigurationTool.SingleChannelEncoder;
            }
            set
            {
                mAutoConfigurationTool.SingleChannelEncoder = value;
            }
        }

        public bool SetupEncoderParametersAvailable
        {
            get
            {
                return mAutoConfigurationTool.EncoderParametersAvailable;
            }
            set
            {
                mAutoConfigurationTool.EncoderParametersAvailable = value;
            }
        }

        public bool SetupDistancePerCycleAvailable
        {
            get
            {
                return mAutoConfigurationTool.DistancePerCycleAvailable;
            }
            set
            {
                mAutoConfigurationTool.DistancePerCycleAvailable = value;
            }
        }

        public double SetupDistancePerCycle
        {
            get
            {
                return mAutoConfigurationTool.DistancePerCycle;
            }
            set
            {
                mAutoConfigurationTool.DistancePerCycle = value;
            }
        }

        public int SetupEncoderCount
        {
            get
            {
                return mAutoConfigurationTool.EncoderCount;
            }
            set
            {
                mAutoConfigurationTool.EncoderCount = value;
            }
        }

        public double SetupEncoderRate
        {
            get
            {
                return mAutoConfigurationTool.EncoderRate;
            }
            set
            {
                mAutoConfigurationTool.EncoderRate = value;
            }
        }

        public bool SetupPostiveAcquireDirection
        {
            get
            {
                return mAutoConfigurationTool.PositiveAcquireDirection;
            }
            set
            {
                mAutoConfigurationTool.PositiveAcquireDirection = value;
            }
        }

        public double SetupMotionSpeed
        {
            get
            {
                return mAutoConfigurationTool.MotionSpeed;
            }
            set
            {
                mAutoConfigurationTool.MotionSpeed = value;
            }
        }

        /// <summary>
        /// Read-only; the maximum speed is held by the auto-configuration tool and cannot be set
        /// from here.
        /// </summary>
        public double SetupMotionSpeedMax
        {
            get
            {
                return mAutoConfigurationTool.MotionSpeedMax;
            }
        }

        public double SetupScanLength
        {
            get
            {
                return mAutoConfigurationTool.ScanLength;
            }
            set
            {
                mAutoConfigurationTool.ScanLength = value;
            }
        }

        public bool SetupCoarseHeightAvailable
        {
            get
            {
                return mAutoConfigurationTool.CoarseHeightAvailable;
            }
            set
            {
                mAutoConfigurationTool.CoarseHeightAvailable = value;
            }
        }

        public List<double> SetupCoarseBotHeight
        {
            get
            {
                return mAutoConfigurationTool.CoarseBotHeight;
            }
            set
            {
                mAutoConfigurationTool.CoarseBotHeight = value;
            }
        }

        public List<double> SetupCoarseTopHeight
        {
            get
            {
                return mAutoConfigurationTool.CoarseTopHeight;
            }
            set
            {
                mAutoConfigurationTool.CoarseTopHeight = value;
            }
        }

        /// <summary>
        /// The read-only Setup properties from here down expose results of the auto-configuration
        /// tool's detection and simulation runs; they return its own lists, so changing an element
        /// through them changes the tool's data.
        /// </summary>
        public List<CogImage16Range> SetupRangeScan
        {
            get
            {
                return mAutoConfigurationTool.RangeScan;
            }
        }

        public List<CogImage16Grey> SetupGreyScan
        {
            get
            {
                return mAutoConfigurationTool.GreyScan;
            }
        }

        public List<List<int>> SetupSubobjectIds
        {
            get
            {
                return mAutoConfigurationTool.SubobjectIds;
            }
        }

        public List<List<List<List<double>>>> SetupPhys3DFeatures
        {
            get
            {
                return mAutoConfigurationTool.Phys3DFeatures;
            }
        }

        public List<bool> SetupResolved
        {
            get
            {
                return mAutoConfigurationTool.Resolved;
            }
        }

        public List<double> SetupBotHeight
        {
            get
            {
                return mAutoConfigurationTool.BotHeight;
            }
        }

        public List<double> SetupTopHeight
        {
            get
            {
                return mAutoConfigurationTool.TopHeight;
            }
        }

        public List<double> SetupExposure
        {
            get
            {
                return mAutoConfigurationTool.Exposure;
            }
        }

        public bool SetupSensitivityAndGreyAvailable
        {
            get
            {
                return mAutoConfigurationTool.SensitivityAndGreyAvailable;
            }
        }

        public List<CogImage16Range> SetupVerticalRangeScan
        {
            get
            {
                return mAutoConfigurationTool.VerticalRangeScan;
            }
        }

        public List<CogImage16Grey> SetupVerticalGreyScan
        {
            get
            {
                return mAutoConfigurationTool.VerticalGreyScan;
            }
        }

        public List<List<int>> SetupVerticalSubobjectIds
        {
            get
            {
                return mAutoConfigurationTool.VerticalSubobjectIds;
            }
        }

        public List<List<List<List<double>>>> SetupVerticalPhys3DFeatures
        {
            get
            {
                return mAutoConfigurationTool.VerticalPhys3DFeatures;
            }
        }

        public List<double> SetupSubjectSensitivity
        {
            get
            {
                return mAutoConfigurationTool.SubjectSensitivity;
            }
        }

        public List<Tuple<int, double>> SetupSubobjectNormalizedGreyValues
        {
            get
            {
                return mAutoConfigurationTool.SubobjectNormalizedGreyValues;
            }
        }

        public List<double> SetupWideExposure
        {
            get
            {
                return mAutoConfigurationTool.WideExposure;
            }
        }

        public bool SetupSimulationAvailable
        {
            get
            {
                return mAutoConfigurationTool.SimulationAvailable;
            }
        }

        public List<CogImage16Range> SetupSimulationRangeScan
        {
            get
            {
                return mAutoConfigurationTool.SimulationRangeScan;
            }
        }

        public List<CogImage16Grey> SetupSimulationGreyScan
        {
            get
            {
                return mAutoConfigurationTool.SimulationGreyScan;
            }
        }

        public List<List<int>> SetupSimulationSubobjectIds
        {
            get
            {
                return mAutoConfigurationTool.SimulationSubobjectIds;
            }
        }

        public List<List<List<List<double>>>> SetupSimulationPhys3DFeatures
        {
            get
            {
                return mAutoConfigurationTool.SimulationPhys3DFeatures;
            }
        }

        public List<List<double>> SetupSimulationSubobjectMinPlaneCoverage
        {
            get
            {
                return mAutoConfigurationTool.SimulationSubobjectMinPlaneCoverage;
            }
        }

        public List<List<bool>> SetupSimulationSubobjectIsValid
        {
            get
            {
                return mAutoConfigurationTool.SimulationSubobjectIsValid;
            }
        }

        /// <summary>
        /// Properties from here to CalibrationCMM forward to the calibration tool's scan store,
        /// detection results and settings; the scan lists are indexed first by scan and then by
        /// image within that scan.
        /// </summary>
        public double CalibrationPlaneCoverageThreshold
        {
            get
            {
                return mCalibrationTool.PlaneCoverageThreshold;
            }
            set
            {
                mCalibrationTool.PlaneCoverageThreshold = value;
            }
        }

        public List<List<CogImage16Range>> CalibrationRangeScans
        {
            get
            {
                return mCalibrationTool.RangeScans;
            }
        }

        public List<List<CogImage16Grey>> CalibrationGreyScans
        {
            get
            {
                return mCalibrationTool.GreyScans;
            }
        }

        public List<List<bool>> CalibrationFeatureDetected
        {
            get
            {
                return mCalibrationTool.FeatureDetected;
            }
        }

        public List<List<List<int>>> CalibrationSubobjectIds
        {
            get
            {
                return mCalibrationTool.SubobjectIds;
            }
        }

        public List<List<List<List<List<double>>>>> CalibrationPhys3DFeatures
        {
            get
            {
                return mCalibrationTool.Phys3DFeatures;
            }
        }

        public List<List<List<List<List<double>>>>> CalibrationModel3DFeatures
        {
            get
            {
                return mCalibrationTool.Model3DFeatures;
            }
        }

        public List<List<List<bool>>> CalibrationSubobjectIsValid
        {
            get
            {
                return mCalibrationTool.SubobjectIsValid;
            }
        }

        public List<List<List<int>>> CalibrationValidSubobjectIds
        {
            get
            {
                return mCalibrationTool.ValidSubobjectIds;
            }
        }

        public CMMHandler CalibrationCMM
        {
            get
            {
                return mCalibrationTool.CMM;
            }
        }

        /// <summary>
        /// The properties from here to CalibrationTimeUTC read the shared Subject, so after
        /// LoadCalibrationInfo they report the loaded result rather than one computed in this
        /// session.
        /// </summary>
        public bool IsCalibrated
        {
            get
            {
                return mCalibrationTool.Subject.IsCalibrated;
            }
        }

        public CogFieldCalibrateResiduals CalibrationResidualsPhys3D
        {
            get
            {
                return mCalibrationTool.Subject.Result.ResidualsPhys3D;
            }
        }

        public CogFieldCalibrateResidualsPELVILIA CalibrationResidualsSensor3D0
        {
            get
            {
                return mCalibrationTool.Subject.Result.ResidualsSensor3D0;
            }
        }

        public Guid CalibrationGUID
        {
            get
            {
                return mCalibrationTool.Subject.Result.GUID;
            }
        }

        public DateTime CalibrationTimeUTC
        {
            get
            {
                return mCalibrationTool.Subject.Result.TimeUTC;
            }
        }

        public List<ICogImage> ImageGenerationInputDepthScan
        {
            get
            {
                return mImageGenerationTool.InputDepthScan;
            }
        }

        public List<CogImage16Grey> ImageGenerationInputGreyScan
        {
            get
            {
                return mImageGenerationTool.InputGreyScan;
            }
        }

        public bool IsRendered
        {
            get
            {
                return mImageGenerationTool.Rendered;
            }
        }

        public List<CogImage16Range> ImageGenerationRenderedRangeScan
        {
            get
            {
                return mImageGenerationTool.RenderedRangeScan;
            }
        }

        public List<CogImage16Grey> ImageGenerationRenderedGreyScan
        {
            get
            {
                return mImageGenerationTool.RenderedGreyScan;
            }
        }

        public bool IsMelded
        {
            get
            {
                return mImageGenerationTool.Melded;
            }
        }

        /// <summary>
        /// When melding has not run but rendering produced exactly one range image, that image is
        /// returned as the melded image, since a single image needs no merge; for example one
        /// sensor gives RenderedRangeScan.Count == 1 and its image is returned, while two rendered
        /// images and no meld fall through to MeldedRangeImage.
        /// </summary>
        public CogImage16Range ImageGenerationMeldedRangeImage
        {
            get
            {
                if (!mImageGenerationTool.Melded &&
                    mImageGenerationTool.Rendered &&
                    mImageGenerationTool.RenderedRangeScan.Count == 1)
                {
                    return mImageGenerationTool.RenderedRangeScan.First();
                }
                else
                {
                    return mImageGenerationTool.MeldedRangeImage;
                }
            }
        }

        /// <summary>
        /// Same fallback as the range image: a single rendered grey image stands in for the melded
        /// one when Melded is false.
        /// </summary>
        public CogImage16Grey ImageGenerationMeldedGreyImage
        {
            get
            {
                if (!mImageGenerationTool.Melded &&
                    mImageGenerationTool.Rendered &&
                    mImageGenerationTool.RenderedGreyScan.Count == 1)
                {
                    return mImageGenerationTool.RenderedGreyScan.First();
                }
                else
                {
                    return mImageGenerationTool.MeldedGreyImage;
                }
            }
        }

        /// <summary>
        /// The validation properties forward to the validation tool, whose results exist only after
        /// ValidateGeneratedImage has run it; IsValidationRan tells whether it has.
        /// </summary>
        public CMMHandler ValidationCMM
        {
            get
            {
                return mValidationTool.CMM;
            }
        }

        public bool IsValidationRan
        {
            get
            {
                return mValidationTool.Ran;
            }
        }

        public double ValidationPlaneCoverageThreshold
        {
            get
            {
                return mValidationTool.PlaneCoverageThreshold;
            }
            set
            {
                mValidationTool.PlaneCoverageThreshold = value;
            }
        }

        public List<List<int>> ValidationSubobjectIds
        {
            get
            {
                return mValidationTool.SubobjectIds;
            }
        }

        public List<List<List<List<double>>>> ValidationPhys3DFeatures
        {
            get
            {
                return mValidationTool.Phys3DFeatures;
            }
        }

        public bool IsValidationResidualsValid
        {
            get
            {
                return mValidationTool.ResidualsValid;
            }
        }

        public CogFieldCalibrateResidualsPELVILIA ValidationResiduals
        {
            get
            {
                return mValidationTool.Residuals;
            }
        }

        /// <summary>
        /// Adds the listener to the process-wide Trace collection, so it receives the same lines as
        /// the temp log; shutDn removes only the class's own listener, not this one.
        /// </summary>
        public void AddTraceListener(TraceListener listener)
        {
            Trace.Listeners.Add(listener);
        }

        /// <summary>
        /// Clears compatibility, calibration, image-generation and validation state in one step but
        /// leaves the auto-configuration results alone; ResetAutoSetup clears those separately.
        /// </summary>
        public void ResetCalibration()
        {
            Trace.WriteLine("Resetting calibration");

            mConfigurationCompatibility.Reset();
            mCalibrationTool.Reset();
            mImageGenerationTool.Reset();
            mValidationTool.Reset();
        }

        /// <summary>
        /// scanLength defaults to 0 when the caller gives none; the value is passed through
        /// unchanged to the auto-configuration tool.
        /// </summary>
        public void DetectEncoderParameters(bool continuousMotion, double scanDuration, int timeout, double scanLength = 0)
        {
            mAutoConfigurationTool.DetectEncoderParameters(continuousMotion, scanDuration, timeout, scanLength);
        }

        public void DetectCoarseHeightParameters(bool continuousMotion, int timeout)
        {
            // The third argument is always false from this entry point, so callers cannot set it.
            mAutoConfigurationTool.DetectCoarseHeightParameters(continuousMotion, timeout, false);
        }

        public void DetectAcquisitionParameters(bool useSpecificSensors, List<int> sensorIndices, bool continuousMotion, int timeout, bool multithreaded, int numThreads)
        {
            mAutoConfigurationTool.DetectAcquisitionParameters(useSpecificSensors, sensorIndices, continuousMotion, timeout, multithreaded, numThreads);
        }
        public void DetectSensitivityAndGreyParameters(bool continuousMotion, int timeout, bool multithreaded, int numThreads)
        {
            mAutoConfigurationTool.DetectSensitivityAndGreyParameters(continuousMotion, timeout, multithreaded, numThreads);
        }

        public bool SimulateParameters(AutoConfigurationMode mode, bool useWideExposure, double minPlaneCoverage, bool continuousMotion, int timeout, bool multithreaded, int numThreads)
        {
            return mAutoConfigurationTool.SimulateParameters(mode, useWideExposure, minPlaneCoverage, continuousMotion, timeout, multithreaded, numThreads);
        }

        public void ResetAutoSetup()
        {
            mAutoConfigurationTool.Reset();
        }

        public void ApplyAcquisitionParameters(AutoConfigurationMode mode, bool useWideExposure)
        {
            mAutoConfigurationTool.ApplyParameters(mode, useWideExposure);
        }

        /// <summary>
        /// The range list is cast to ICogImage because CDBHandler.SaveScan takes a depth list of
        /// that interface type; grey images are passed as stored.
        /// </summary>
        public void SaveSetupScan(String filename)
        {
            CDBHandler.SaveScan(filename, mAutoConfigurationTool.RangeScan.Cast<ICogImage>().ToList(), mAutoConfigurationTool.GreyScan);
        }

        public bool DetectCrosstalk(int sensorIndex, bool continuousMotion)
        {
            return mAutoConfigurationTool.DetectCrosstalk(sensorIndex, continuousMotion);
        }

        public void SaveConfiguration(String filename, List<ICogAcqFifo> acqFifos, String motionControlSystem, bool deployment = false, String calibrationFilename = "")
        {
            // An empty string marks that no plugin is loaded, and -1 that no trigger line is set,
            // so the saved file always receives a value for both fields.
            string mcPluginFilename = mMotionController.IsPluginLoaded ? mMotionController.PluginFilename : string.Empty;
            int inputBankLineNumber = mVisionControllerCommCard.IsTriggerLineSet ? mVisionControllerCommCard.TriggerLineInputBankLineNumber : -1;

            ConfigurationFileHandler.Save(filename, acqFifos, motionControlSystem, mcPluginFilename, mVisionControllerCommCard.IsTriggerLineSet, inputBankLineNumber, deployment, calibrationFilename);
        }

        /// <summary>
        /// Loads the configuration.
        /// </summary>
        /// <param name="filename">Name of config file.</param>
        /// <param name="loadBadFramegrabber">'Load Bad Frame Grabber' checkbox.</param>
        /// <param name="acqFifos">Container of AcqFifos.</param>
        /// <param name="modelNames">Model Names of Camera.</param>
        /// <param name="serialNumbers">Serial Numbers of Camera.</param>
        public void LoadConfiguration(String filename, bool loadBadFramegrabber, List<ICogAcqFifo> acqFifos, List<String> modelNames, List<String> serialNumbers, out String motionControlSystem, out String motionControllerPluginFilename, out bool useDS1000OutputBankTriggerLine, out int inputBankLineNumber)
        {
            // The null check comes before Clear, so a null list is reported as an argument error
            // instead of failing inside Clear.
            if (acqFifos == null)
            {
                throw new ArgumentNullException("acqFifos");
            }

            // Clearing first means the loaded entries replace any earlier ones, and index j in
            // acqFifos lines up with index j in modelNames and serialNumbers filled by the same
            // Load call.
            acqFifos.Clear();
            ConfigurationFileHandler.Load(filename, acqFifos, modelNames, serialNumbers, out motionControlSystem, out motionControllerPluginFilename, out useDS1000OutputBankTriggerLine, out inputBankLineNumber);

            for (int j = 0; j < acqFifos.Count; j++)
            {
                // Correct for older DS1xxx API behavior
                if ((acqFifos[j].FrameGrabber != null) && (SensorHandler.GetSensorFamilyFromString(mAutoConfigurationTool.SensorList, AcqFifoHandler.GetAcqFifoName(acqFifos[j])) == SensorFamily.DS1000))
                {
                    // For DS1000-family sensors the trigger signal is set to 0 while triggering is
                    // turned off, then the trigger's original enabled state is restored; a FIFO
                    // that had triggering on ends with it on again, one that had it off stays off.
                    bool triggerEnabled = acqFifos[j].OwnedTriggerParams.TriggerEnabled;
                    acqFifos[j].OwnedTriggerParams.TriggerEnabled = false;
                    acqFifos[j].OwnedProfileCameraParams.TriggerSignal = 0;
                    acqFifos[j].OwnedTriggerParams.TriggerEnabled = triggerEnabled;
                }

                // Correct for incorrect frame grabber
                if (!loadBadFramegrabber)
                {
                    // Unless bad frame grabbers are allowed, an entry whose frame grabber is
                    // missing or whose model name or serial number differs from the value recorded
                    // at the same index is replaced by null rather than removed, so the list keeps
                    // its length and positions.
                    if ((acqFifos[j].FrameGrabber == null) || (FrameGrabberHandler.GetModelName(acqFifos[j].FrameGrabber) != modelNames[j]) || (FrameGrabberHandler.GetSerialNumber(acqFifos[j].FrameGrabber) != serialNumbers[j]))
                    {
                        acqFifos[j] = null;
                    }
                }
            }
        }

        public List<ICogImage> AcquireScan(List<ICogAcqFifo> acqFifos, AcquisitionType acquisitionType, bool useMotionController)
        {
            // The FIFOs are checked against the sensor list before anything else, and the
            // compatibility record is updated without override, so the first acquisition defines
            // the record and later acquisitions are checked against it before a scan is taken.
            AcqFifoHandler.Check(acqFifos, mAutoConfigurationTool.SensorList, true);

            UpdateCalibrationCompatibility(acqFifos, false);

            // The final false is fixed here; the motion controller is passed whether or not
            // useMotionController is set.
            return AcqFifoHandler.AcquireScan(acqFifos, mAutoConfigurationTool.SensorList, acquisitionType, useMotionController, mMotionController, false);
        }

        public void AddCalibrationScan(List<CogImage16Range> rangeScan, List<CogImage16Grey> greyScan, bool appendScan, int scanIndex, bool detectFeatures,
            List<CogFieldCalibrateFrustumDescriptor> frustumDescriptors, bool multithreaded, int numThreads)
        {
            // With appendScan the images join the scan at scanIndex; without it the code treats
            // the last entry of RangeScans as the scan just added and moves scanIndex there.
            mCalibrationTool.AddScan(rangeScan, greyScan, appendScan, scanIndex);

            if (!appendScan)
            {
                scanIndex = (mCalibrationTool.RangeScans.Count - 1);
            }

            // The new images sit at the end of the scan, so their first index is the scan's count
            // less the number added; a scan of 3 images with 2 appended gives 5 - 2 = 3, and a
            // fresh 4-image scan gives 4 - 4 = 0.
            int imageIndex = (mCalibrationTool.RangeScans[scanIndex].Count - rangeScan.Count);

            if (detectFeatures)
            {
                // Feature detection covers only the images just added, from imageIndex for
                // rangeScan.Count images, not the whole scan.
                mCalibrationTool.FeatureDetectScan(scanIndex, true, imageIndex, rangeScan.Count, frustumDescriptors, multithreaded, numThreads);
            }
        }

        /// <summary>
        /// Detects features for one image, since the count passed is always 1; with singleImage
        /// false the calibration tool decides how imageIndex and that count apply.
        /// </summary>
        public void FeatureDetectCalibrationScan(int scanIndex, bool singleImage, int imageIndex, List<CogFieldCalibrateFrustumDescriptor> frustumDescriptors, bool multithreaded, int numThreads)
        {
            mCalibrationTool.FeatureDetectScan(scanIndex, singleImage, imageIndex, 1, frustumDescriptors, multithreaded, numThreads);
        }
        public void FeatureDetectCalibrationScans(List<CogFieldCalibrateFrustumDescriptor> frustumDescriptors, bool multithreaded, int numThreads)
        {
            mCalibrationTool.FeatureDetectAll(frustumDescriptors, true, multithreaded, numThreads);
        }

        /// <summary>
        /// A single image is saved as a range of length 1 from imageIndex; the whole scan is
        /// requested with index 0 and count 0, and imageIndex is then ignored.
        /// </summary>
        public void SaveCalibrationScan(String filename, int scanIndex, bool singleImage, int imageIndex)
        {
            if (singleImage)
            {
                mCalibrationTool.SaveScan(filename, scanIndex, true, imageIndex, 1);
            }
            else
            {
                mCalibrationTool.SaveScan(filename, scanIndex, false, 0, 0);
            }
        }

        public void DiscardCalibrationScan(int scanIndex, bool singleImage, int imageIndex)
        {
            mCalibrationTool.DiscardScan(scanIndex, singleImage, imageIndex);
        }

        public void Calibrate(List<CogFieldCalibrateFrustumDescriptor> frustumDescriptors, bool multithreaded, int numThreads, bool bIs925_950)
        {
            mCalibrationTool.Run(frustumDescriptors, true, multithreaded, numThreads, bIs925_950);
        }

        public void SaveCalibrationResult(String filename)
        {
            mCalibrationTool.SaveResult(filename);
        }

        public void LoadCalibrationResult(String filename)
        {
            mCalibrationTool.LoadResult(filename);
        }

        public void SaveCalibrationResultMAT(String filename, String version)
        {
            mCalibrationTool.SaveResultMAT(filename, version);
        }

        public void SaveCalibrationResultCMM(String filename, String version)
        {
            mCalibrationTool.SaveCMM(filename, version);
        }

        public void UpdateCalibrationCompatibility(List<ICogAcqFifo> acqFifos, bool overrideExisting)
        {
            // Both overloads follow the same rule: overrideExisting clears the record so the new
            // data defines it, otherwise an undefined record is set and a defined one is checked.
            AcqFifoHandler.Check(acqFifos, mAutoConfigurationTool.SensorList, true);

            if (overrideExisting)
            {
                mConfigurationCompatibility.Reset();
            }

            if (!mConfigurationCompatibility.IsDefined)
            {
                mConfigurationCompatibility.SetAcqFifos(acqFifos, mAutoConfigurationTool.SensorList);
            }
            else
            {
                mConfigurationCompatibility.CheckAcqFifos(acqFifos, mAutoConfigurationTool.SensorList);
            }
        }

        /// <summary>
        /// Same set-or-check rule as the FIFO overload, but the sensor and encoder description is
        /// read from a compatibility file written by SaveCalibrationCompatibility.
        /// </summary>
        public void UpdateCalibrationCompatibility(String filename, bool overrideExisting)
        {
            if (overrideExisting)
            {
                mConfigurationCompatibility.Reset();
            }

            List<CogFieldCalibrateSensorParams> sensorParams = new List<CogFieldCalibrateSensorParams>();
            CogFieldCalibrateEncoderType encoderType;
            bool singleChannel;
            double distancePerCycle;
            double motionSpeed;
            ConfigurationCompatibilityHandler.Load(filename, sensorParams, out encoderType, out singleChannel, out distancePerCycle, out motionSpeed);
            if (!mConfigurationCompatibility.IsDefined)
            {
                mConfigurationCompatibility.Set(sensorParams, encoderType, singleChannel, distancePerCycle, motionSpeed);
            }
            else
            {
                mConfigurationCompatibility.Check(sensorParams, encoderType, singleChannel, distancePerCycle, motionSpeed);
            }
        }

        /// <summary>
        /// Writes the record's current fields as they stand, including when it has never been
        /// defined.
        /// </summary>
        public void SaveCalibrationCompatibility(String filename)
        {
            ConfigurationCompatibilityHandler.Save(filename, mConfigurationCompatibility.SensorParams, mConfigurationCompatibility.EncoderType,
                mConfigurationCompatibility.SingleChannel, mConfigurationCompatibility.DistancePerCycle, mConfigurationCompatibility.MotionSpeed);
        }

        /// <summary>
        /// Stores the Subject's current calibration result together with sensor and encoder
        /// parameters; which parameter set is written depends on useDummyCompatibilityParam.
        /// </summary>
        public void SaveCalibrationInfo(String filename, String spaceName, String comment, CogFieldCalibrateAccuracyMode accuracyMode, bool useDummyCompatibilityParam = false)
        {
            if (useDummyCompatibilityParam) // For Vision Builder demo
            {
                // This branch writes a fixed one-sensor parameter set with a single-channel
                // encoder instead of the compatibility record, so it works when no FIFOs have
                // defined that record; SaveDiagnostics uses it when it has no FIFOs.
                CogFieldCalibrateSensorParams sensorParams = new CogFieldCalibrateSensorParams();
                sensorParams.model = "DS1101R";
                sensorParams.serialNumber = "1A1512XN003079";
                sensorParams.macAddress = "34-17-EB-D4-E9-88";
                sensorParams.firmwareVersion = "2.1.3";
                sensorParams.encoderDirection = CogFieldCalibrateCameraDirection.TowardHeadEnd;
                sensorParams.acquireDirectionStartToStop = CogFieldCalibrateCameraDirection.TowardHeadEnd;
                sensorParams.isValidStrobeOffset = false;
                sensorParams.strobeOffset = 0;

                CogFieldCalibrateInfo.Store(
                    new List<CogFieldCalibrateSensorParams>() { sensorParams },
                    CogFieldCalibrateEncoderType.SingleChannel,
                    false,
                    0.002,
                    0.0,
                    spaceName,
                    "1.0",
                    0.0,
                    false,
                    comment,
                    accuracyMode,
                    mCalibrationTool.Subject.Result,
                    filename);
            }
            else
            {
                // The normal path writes the sensor and encoder data held by the compatibility
                // record, so the record should be defined before this is called.
                CogFieldCalibrateInfo.Store(
                    mConfigurationCompatibility.SensorParams,
                    mConfigurationCompatibility.EncoderType,
                    mConfigurationCompatibility.SingleChannel,
                    mConfigurationCompatibility.DistancePerCycle,
                    mConfigurationCompatibility.MotionSpeed,
                    spaceName,
                    "1.0",
                    0.0,
                    false,
                    comment,
                    accuracyMode,
                    mCalibrationTool.Subject.Result,
                    filename);
            }
        }

        public void LoadCalibrationInfo(String filename, bool loadCompatibility, out String spaceName, out String version, out String comment, out CogFieldCalibrateAccuracyMode accuracyMode)
        {
            List<CogFieldCalibrateSensorParams> sensorParams = new List<CogFieldCalibrateSensorParams>();
            CogFieldCalibrateEncoderType encoderType;
            bool singleChannel;
            double distancePerCycle;
            double motionSpeed;
            double motionSpeedMax;
            bool motionSpeedMaxValid;
            // The result is loaded into a fresh object and assigned to the Subject only at the
            // end, after the optional compatibility set-or-check.
            CogFieldCalibrateResult result = new CogFieldCalibrateResult();
            CogFieldCalibrateInfo.Load(sensorParams, out encoderType, out singleChannel, out distancePerCycle, out motionSpeed, out spaceName, out version, out motionSpeedMax, out motionSpeedMaxValid, out comment, out accuracyMode, result, filename);
            // With loadCompatibility false, the file's sensor and encoder data are read but not
            // used, and only the calibration result is taken over.
            if (loadCompatibility)
            {
                if (!mConfigurationCompatibility.IsDefined)
                {
                    mConfigurationCompatibility.Set(sensorParams, encoderType, singleChannel, distancePerCycle, motionSpeed);
                }
                else
                {
                    mConfigurationCompatibility.Check(sensorParams, encoderType, singleChannel, distancePerCycle, motionSpeed);
                }
            }
            // Replacing the Subject's result changes what IsCalibrated, the residual properties,
            // SaveCalibrationInfo and the image-generation and validation tools sharing this
            // Subject work from.
            mCalibrationTool.Subject.Result = result;
        }

        public void GetCalibrationResultFrustumParams(out int numFrustums, out double topSideLength, out double zFrustumHeight)
        {
            mCalibrationTool.Subject.Result.GetFrustumParams(out numFrustums, out topSideLength, out zFrustumHeight);
        }

        /// <summary>
        /// Fills the three lists supplied by the caller from the current calibration result.
        /// </summary>
        public void GetCalibrationResultSubobjectFeatures(List<int> subobjectIds, List<List<List<double>>> phys3DFeatures, List<List<List<double>>> model3DFeatures)
        {
            mCalibrationTool.Subject.Result.GetSubobjectFeatures(subobjectIds, phys3DFeatures, model3DFeatures);
        }

        public void AddImageGenerationInputScan(List<ICogImage> depthScan, List<CogImage16Grey> greyScan, bool append)
        {
            // Appends only when a depth list already exists and append is set; otherwise the given
            // list becomes the input, so appending to an empty tool simply starts a new input.
            if ((mImageGenerationTool.InputDepthScan != null) && append)
            {
                mImageGenerationTool.InputDepthScan.AddRange(depthScan);
            }
            else
            {
                mImageGenerationTool.InputDepthScan = depthScan;
            }

            // Grey images are appended under the same conditions, and additionally only when
            // greyScan itself is not null.
            if ((greyScan != null) && (mImageGenerationTool.InputGreyScan != null) && append)
            {
                mImageGenerationTool.InputGreyScan.AddRange(greyScan);
            }
            else
            {
                mImageGenerationTool.InputGreyScan = greyScan;
            }
        }

        public void DiscardImageGenerationInputImage(int imageIndex)
        {
            // Missing input is reported as NullReferenceException and a bad index as
            // IndexOutOfRangeException before anything is removed from the depth list.
            if (mImageGenerationTool.InputDepthScan == null)
            {
                throw new NullReferenceException();
            }
            else if ((imageIndex < 0) || (imageIndex >= mImageGenerationTool.InputDepthScan.Count))
            {
                throw new IndexOutOfRangeException("imageIndex");
            }

            // The same index is removed from the grey list as well, keeping each depth image
            // paired with its grey image; with 3 images, discarding index 1 leaves the former
            // index 2 at index 1 in both lists.
            mImageGenerationTool.InputDepthScan.RemoveAt(imageIndex);

            if (mImageGenerationTool.InputGreyScan != null)
            {
                if (imageIndex >= mImageGenerationTool.InputGreyScan.Count)
                {
                    throw new IndexOutOfRangeException("imageIndex");
                }

                mImageGenerationTool.InputGreyScan.RemoveAt(imageIndex);
            }
        }

        /// <summary>
        /// A single image is saved as one-element lists holding the depth image and, when grey
        /// input exists, its paired grey image; otherwise both whole input lists are saved as they
        /// are.
        /// </summary>
        public void SaveImageGenerationInputScan(String filename, bool singleImage, int imageIndex)
        {
            if (singleImage)
            {
                if (mImageGenerationTool.InputDepthScan == null)
                {
                    throw new NullReferenceException();
                }
                else if ((imageIndex < 0) || (imageIndex >= mImageGenerationTool.InputDepthScan.Count))
                {
                    throw new IndexOutOfRangeException("imageIndex");
                }

                List<ICogImage> depthScan = new List<ICogImage>() { mImageGenerationTool.InputDepthScan[imageIndex] };
                // The grey list stays null when there is no grey input, so a depth-only file is
                // saved.
                List<CogImage16Grey> greyScan = null;
                if (mImageGenerationTool.InputGreyScan != null)
                {
                    if (imageIndex >= mImageGenerationTool.InputGreyScan.Count)
                    {
                        throw new IndexOutOfRangeException("imageIndex");
                    }

                    greyScan = new List<CogImage16Grey>() { mImageGenerationTool.InputGreyScan[imageIndex] };
                }

                CDBHandler.SaveScan(filename, depthScan, greyScan);
            }
            else
            {
                CDBHandler.SaveScan(filename, mImageGenerationTool.InputDepthScan, mImageGenerationTool.InputGreyScan);
            }
        }

        /// <summary>
        /// The rendered range list is cast to ICogImage to match the depth list type
        /// CDBHandler.SaveScan takes.
        /// </summary>
        public void SaveImageGenerationRenderedScan(String filename)
        {
            CDBHandler.SaveScan(filename, mImageGenerationTool.RenderedRangeScan.Cast<ICogImage>().ToList(), mImageGenerationTool.RenderedGreyScan);
        }

        public void RenderImages(double xScale, double yScale, double zScale, CogFieldCalibrateClient3DType client3DType, int client3DSensorId, bool multithreaded, int numThreads)
        {
            mImageGenerationTool.Render(xScale, yScale, zScale, client3DType, client3DSensorId, multithreaded, numThreads);
        }

        public void MeldImages(ImageMeldMode imageMeldMode, List<int> priorityIndices)
        {
            mImageGenerationTool.Meld(imageMeldMode, priorityIndices);
        }

        public void SaveImageGenerationMeldedImage(String filename)
        {
            List<ICogImage> depthScan = new List<ICogImage>() { mImageGenerationTool.MeldedRangeImage };
            // A missing melded grey image yields a null grey list, so only the range image is
            // written.
            List<CogImage16Grey> greyScan = (mImageGenerationTool.MeldedGreyImage == null) ? null : new List<CogImage16Grey>() { mImageGenerationTool.MeldedGreyImage };

            CDBHandler.SaveScan(filename, depthScan, greyScan);
        }

        public void ValidateGeneratedImage(bool multithreaded, int numThreads)
        {
            // Validation runs on the rendered scans, not on the melded image, so RenderImages must
            // have run first; the rendered lists are handed to the validation tool as they are.
            mValidationTool.RangeScan = mImageGenerationTool.RenderedRangeScan;
            mValidationTool.GreyScan = mImageGenerationTool.RenderedGreyScan;
            mValidationTool.Run(multithreaded, numThreads);
        }

        public void SaveValidationReportXML(String filename, bool useScore = false, CogFieldCalibrateAccuracyMode accuracyMode = CogFieldCalibrateAccuracyMode.PELVILIA_mode)
        {
            List<CogFieldCalibrateSensorParams> sensorParams = null;
            // Sensor parameters go into the report only when the compatibility record is defined;
            // otherwise null is passed.
            if (mConfigurationCompatibility.IsDefined)
            {
                sensorParams = mConfigurationCompatibility.SensorParams;
            }

            mValidationTool.SaveReportXML(filename, sensorParams, useScore, accuracyMode, "");
        }

        public void SaveValidationReportCSV(String filename, bool append, bool useScore = false, CogFieldCalibrateAccuracyMode accuracyMode = CogFieldCalibrateAccuracyMode.PELVILIA_mode)
        {
            List<CogFieldCalibrateSensorParams> sensorParams = null;
            if (mConfigurationCompatibility.IsDefined)
            {
                sensorParams = mConfigurationCompatibility.SensorParams;
            }

            mValidationTool.SaveReportCSV(filename, append, sensorParams, useScore, accuracyMode);
        }

        public void SaveTrace(String filename)
        {
            // The log is reopened read-only with FileShare.ReadWrite because the trace listener
            // still holds it open for writing; the copy holds what has been written up to this
            // point.
            using (FileStream source = new FileStream(mTraceLog.Name, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (FileStream destination = new FileStream(filename, FileMode.Create))
            {
                source.CopyTo(destination);
            }
        }

        public void SaveDiagnostics(String filename, List<ICogAcqFifo> acqFifos, CogFieldCalibrateAccuracyMode accuracyMode)
        {
            // The start of the export is traced before the trace log is copied, so this line
            // appears in the archived log.
            Trace.WriteLine("Saving diagnostics to " + filename);

            // All temporary files go into a fresh random directory under the temp path, so names
            // such as Trace.log cannot collide with other files.
            string tempDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(tempDirectory);

            string tempFilename;
            List<string> filesToDelete = new List<string>();
            // Files added with an empty directory path end up at the root of the archive; the
            // temporary files have to stay on disk until zipFile.Save reads them, so deletion
            // waits for the finally block.
            ZipFile zipFile = new ZipFile();
            try
            {

            tempFilename = Path.Combine(tempDirectory, "Trace.log");
            SaveTrace(tempFilename);
            zipFile.AddFile(tempFilename, string.Empty);
            filesToDelete.Add(tempFilename);

            if (acqFifos != null)
            {
                for (int i = 0; i < acqFifos.Count; i++)
                {
                    // Each FIFO produces a .vpp file and a text summary named from its index,
                    // model and serial number, for example 0_<model>_<serial>.vpp for the first;
                    // the index keeps names distinct when two FIFOs report the same model and
                    // serial.
                    string modelName = FrameGrabberHandler.GetModelName(acqFifos[i].FrameGrabber);
                    string serialNumber = FrameGrabberHandler.GetSerialNumber(acqFifos[i].FrameGrabber);

                    tempFilename = i + "_" + modelName + "_" + serialNumber + ".vpp";
                    tempFilename = Path.Combine(tempDirectory, tempFilename);
                    AcqFifoHandler.Save(acqFifos[i], tempFilename);
                    zipFile.AddFile(tempFilename, string.Empty);
                    filesToDelete.Add(tempFilename);

                    tempFilename = i + "_" + modelName + "_" + serialNumber + ".txt";
                    tempFilename = Path.Combine(tempDirectory, tempFilename);
                    File.WriteAllText(tempFilename, AcqFifoHandler.ToString(acqFifos[i], mAutoConfigurationTool.SensorList));
                    zipFile.AddFile(tempFilename, string.Empty);
                    filesToDelete.Add(tempFilename);
                }
            }

            // Records whether a motion-controller plugin is loaded and, when it is, its file name.
            tempFilename = Path.Combine(tempDirectory, "MotionControllerPlugin.txt");
            TextWriter textWriter = new StreamWriter(tempFilename, false);
            textWriter.WriteLine("Loaded: " + mMotionController.IsPluginLoaded.ToString());
            if (mMotionController.IsPluginLoaded)
            {
              textWriter.WriteLine("Loaded: " + mMotionController.PluginFilename);                
            }
            textWriter.Flush();
            textWriter.Close();
            zipFile.AddFile(tempFilename, string.Empty);
            filesToDelete.Add(tempFilename);

            tempFilename = "AutoConfigurationTool.txt";
            tempFilename = Path.Combine(tempDirectory, tempFilename);
            File.WriteAllText(tempFilename, mAutoConfigurationTool.ToString());
            zipFile.AddFile(tempFilename, string.Empty);
            filesToDelete.Add(tempFilename);

            // Each auto-configuration scan (the horizontal, vertical and simulation sets) is saved
            // only when its range list exists and holds no null image.
            if ((mAutoConfigurationTool.RangeScan != null) && !mAutoConfigurationTool.RangeScan.Contains(null))
            {
                tempFilename = Path.Combine(tempDirectory, "AutoConfiguration_H.cdb");
                CDBHandler.SaveScan(tempFilename, mAutoConfigurationTool.RangeScan.Cast<ICogImage>().ToList(), mAutoConfigurationTool.GreyScan);
                zipFile.AddFile(tempFilename, string.Empty);
                filesToDelete.Add(tempFilename);
            }
            if ((mAutoConfigurationTool.VerticalRangeScan != null) && !mAutoConfigurationTool.VerticalRangeScan.Contains(null))
            {
                tempFilename = Path.Combine(tempDirectory, "AutoConfiguration_V.cdb");
                CDBHandler.SaveScan(tempFilename, mAutoConfigurationTool.VerticalRangeScan.Cast<ICogImage>().ToList(), mAutoConfigurationTool.VerticalGreyScan);
                zipFile.AddFile(tempFilename, string.Empty);
                filesToDelete.Add(tempFilename);
            }
            if ((mAutoConfigurationTool.SimulationRangeScan != null) && !mAutoConfigurationTool.SimulationRangeScan.Contains(null))
            {
                tempFilename = Path.Combine(tempDirectory, "AutoConfiguration_S.cdb");
                CDBHandler.SaveScan(tempFilename, mAutoConfigurationTool.SimulationRangeScan.Cast<ICogImage>().ToList(), mAutoConfigurationTool.SimulationGreyScan);
                zipFile.AddFile(tempFilename, string.Empty);
                filesToDelete.Add(tempFilename);
            }

            // One file per calibration scan, numbered with three digits so they sort in order;
            // scan 7 becomes Calibration_007.cdb.
            for (int i = 0; i < mCalibrationTool.RangeScans.Count; i++)
            {
                tempFilename = Path.Combine(tempDirectory, "Calibration_" + i.ToString("D3") + ".cdb");
                CDBHandler.SaveScan(tempFilename, mCalibrationTool.RangeScans[i].Cast<ICogImage>().ToList(), mCalibrationTool.GreyScans[i]);
                zipFile.AddFile(tempFilename, string.Empty);
                filesToDelete.Add(tempFilename);
            }

            // Calibration info is written only when a calibration has been computed; with no FIFOs
            // (null or empty list) the fixed parameter set is used instead of the compatibility
            // record.
            if (mCalibrationTool.IsComputed)
            {
                tempFilename = Path.Combine(tempDirectory, "Calibration_Info.car");
                SaveCalibrationInfo(tempFilename, "Phys3D", string.Empty, accuracyMode, (acqFifos == null) || (acqFifos.Count == 0));
                zipFile.AddFile(tempFilename, string.Empty);
                filesToDelete.Add(tempFilename);
            }

            if (mImageGenerationTool.InputDepthScan != null)
            {
                tempFilename = Path.Combine(tempDirectory, "Validation_Input.cdb");
                CDBHandler.SaveScan(tempFilename, mImageGenerationTool.InputDepthScan, mImageGenerationTool.InputGreyScan);
                zipFile.AddFile(tempFilename, string.Empty);
                filesToDelete.Add(tempFilename);
            }

            // Saving the archive is the last step of the try block, so a failure in any earlier
            // step leaves no archive file, while the finally block still cleans up.
            zipFile.Save(filename);
            }
            finally
            {
            // The zip object is disposed before the temp files are deleted, then each listed file
            // is deleted before the directory itself is removed.
            zipFile.Dispose();

            foreach (string file in filesToDelete)
            {
                File.Delete(file);
            }

            // The folder is removed with its contents, including any file left by a failed step.
            if (Directory.Exists(tempDirectory))
            {
                Directory.Delete(tempDirectory, true);
            }
            }
        }
    }
}
