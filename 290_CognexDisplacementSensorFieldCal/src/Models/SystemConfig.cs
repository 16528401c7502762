/*
 * Holds the calibrator application's process-wide state in one lazily created SystemConfig object:
 * loaded-file flags and names, motion, scan and encoder settings, validation results, directory
 * paths and acquisition objects. Callers reach it through Instance, which builds the object under
 * a lock, runs the startup steps on it once, and returns that same object from then on. Most
 * members are plain auto-properties. A few setters derive other values: an enum choice becomes a
 * scan duration or an accuracy mode, a motion type becomes the encoderless and continuous-motion
 * flags, and a number plus its unit becomes millimetres. Each derived value is recomputed on every
 * set, so whichever related setter runs last decides it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Documents;


using Cognex.FieldCalibrationApplication.Core;

using Cognex.FieldCalibration.Core;
using Cognex.VisionPro;
using System.Windows.Controls;
using Cognex.DisplacementSensorFieldCalibrator.Views;
using Cognex.VisionPro.Display;
using Cognex.DisplacementSensorFieldCalibrator.ViewModels;
using Cognex.DisplacementSensorFieldCalibrator.Models.FileNameStrings;
using Cognex.DisplacementSensorFieldCalibrator.Utilities;
using Cognex.FieldCalibration;


namespace Cognex.DisplacementSensorFieldCalibrator.Models
{
    /// <summary>
    /// A sealed singleton. The constructor has no access modifier and so is private, which means
    /// Instance is the only way to obtain the object.
    /// </summary>
    public sealed class SystemConfig
    {
        #region newer

        /// <summary>
        /// The constructor assigns a new DynamicSensor, so this starts non-null, but the public
        /// setter lets any caller replace it.
        /// </summary>
        public DynamicSensor CognexSensor { get; set; }

        #endregion

        /// <summary>
        /// Information visible to user, that is stored inside diagnostic archive,
        /// or the seusp file, or the plugin ---- NOT the field cal file!!!!!!!!!!!
        /// </summary>
        public Dictionary<string, ICogAcqFifo> Table_FrameGrabberSerialNumber_ICogAcqFifo;

        /// <summary>
        /// Volatile so that a thread reading it outside the lock sees either null or the assigned
        /// reference. It is assigned before the startup steps run, so it can be non-null while
        /// initialized is still false.
        /// </summary>
        private static volatile SystemConfig instance;
        /// <summary>
        /// The lock object for the one-time creation in Instance; it is never replaced.
        /// </summary>
        private static object syncRoot = new Object();
        /// <summary>
        /// Set once the startup tasks in Instance have finished.
        /// </summary>
        private static volatile bool initialized;

        //Flags ///////////////////////////////////////////////////////////////////////
        public int ValidVerticalScanIndex { get; set; }
        public int ValidVerticalImageIndex { get; set; }
        /// <summary>
        /// LastException and LastErrorMessage are set to null by the constructor;
        /// LastErrorExMessage is not assigned there and so also starts null.
        /// </summary>
        public Exception LastException { get; set; }
        public String LastErrorMessage { get; set; }
        public String LastErrorExMessage { get; set; }
        public String FirstScreenControlContent { get; set; }
        public CogDisplay CogDisplayValidate { get; set; }
        /// <summary>
        /// The constructor never creates List_ICogFrameGrabbers or List_ICogFrameGrabbersToDispose,
        /// so they stay null until some caller assigns a list. List_ICogAcqFifos, by contrast,
        /// starts as an empty list.
        /// </summary>
        public List<ICogFrameGrabber> List_ICogFrameGrabbers { get; set; }
        public List<ICogFrameGrabber> List_ICogFrameGrabbersToDispose { get; set; }
        public List<ICogAcqFifo> List_ICogAcqFifos { get; set; }
        public eEnableMenuButton EnableMenuButton { get; set; }
        public eDetermineGeometryMethod CalibrationDetermineGeometryMethod { get; set; }
        public eDetermineGeometryMethod ValidationDetermineGeometryMethod { get; set; }
        /// <summary>
        /// None of the DistanceCalTarget values are set in the constructor, so all of them start at
        /// 0.0.
        /// </summary>
        public double DistanceCalTarget_DefaultParam_Z_mm { get; set; }
        public double DistanceCalTarget_DefaultParam_H_mm { get; set; }
        public double DistanceCalTarget_Clearance_Z_mm { get; set; }
        public double DistanceCalTarget_Param_Z_mm { get; set; }
        public double DistanceCalTarget_Param_H_mm { get; set; }
        public double DistanceCalTarget_Max_Z_mm { get; set; }
        public double DistanceCalTarget_Min_Z_mm { get; set; }
        public double DistanceCalTarget_Max_H_mm { get; set; }
        public double DistanceCalTarget_Min_H_mm { get; set; }
        public double DistanceCalTarget_MeasurementRange_Z_mm { get; set; }
        /// <summary>
        /// The four scan-completed flags start false and are only plain flags; nothing in this
        /// class sets them to true.
        /// </summary>
        public bool EncoderScanCompletedSuccessfully { get; set; }
        public bool HorizontalScanCompletedSuccessfully { get; set; }
        public bool VerticalScanCompletedSuccessfully { get; set; }
        public bool SimulationScanCompletedSuccessfully { get; set; }

        


        //Scan settings
        private int _invalidScanIndex = -1;
        /// <summary>
        /// Backed by _invalidScanIndex, which starts at -1, and the constructor sets -1 again.
        /// </summary>
        public int InvalidScanIndex
        {
            get { return _invalidScanIndex; }
            set { _invalidScanIndex = value; }
        }

        /// <summary>
        /// Both backing lists are public fields as well as being exposed through the properties
        /// below, so code using either the field or the property reaches the same list object until
        /// a setter replaces it.
        /// </summary>
        public List<int> _verticalFrustumIDs = new List<int>();
        public List<int> _horizontalFrustumIDs = new List<int>();
        public String SetupVerticalScanFrustumIndices { get; set; }

        /// <summary>
        /// The setter replaces the list reference instead of copying it, so a caller that kept the
        /// old list no longer sees later changes.
        /// </summary>
        public List<int> VerticalFrustmIDs
        {
            get { return _verticalFrustumIDs; }
            set { _verticalFrustumIDs = value; }
        }
        public List<int> HorizontalFrustmIDs
        {
            get { return _horizontalFrustumIDs; }
            set { _horizontalFrustumIDs = value; }
        }
        eMotionControlSystemType _motionControlSystemType;
        /// <summary>
        /// Setting this also writes FieldCalibrationApi.Instance.IsEncoderless and
        /// ContinuousMotion, so even the constructor's Unknown assignment touches the
        /// FieldCalibrationApi singleton.
        /// </summary>
        public eMotionControlSystemType MotionControlSystemType
        {
            get
            {
                return _motionControlSystemType;
            }
            set
            {
                _motionControlSystemType = value;


                // Only MultiAxisRobot marks the run as encoderless. Every other value, including
                // Unknown, clears the flag, so switching away from a robot always restores encoder
                // use.
                if (value == eMotionControlSystemType.MultiAxisRobot)
                {
                    FieldCalibrationApi.Instance.IsEncoderless = true;
                }
                else
                {
                    FieldCalibrationApi.Instance.IsEncoderless = false;
                }


                // Only ConveyorBelt selects continuous motion. For example, setting
                // LinearStage-type motion or Unknown leaves ContinuousMotion false.
                if (_motionControlSystemType == eMotionControlSystemType.ConveyorBelt)
                    ContinuousMotion = true;
                else
                    ContinuousMotion = false;
            }
        }
        /// <summary>
        /// This has its own public setter, so a direct assignment holds only until
        /// MotionControlSystemType is set again.
        /// </summary>
        public bool ContinuousMotion { get; set; }
        public eLinearStageType LinearStageType { get; set; }
        public eConveryorBeltType ConveyorBeltType { get; set; }
        eTimeForObjectAsWideAsSensorArrayToPassUnderSensor _timeForObjectAsWideAsSensorArrayToPassUnderSensor;
        /// <summary>
        /// Setting this choice overwrites ScanDurationInSeconds; a later direct write to
        /// ScanDurationInSeconds overrides it in turn.
        /// </summary>
        public eTimeForObjectAsWideAsSensorArrayToPassUnderSensor TimeForObjectAsWideAsSensorArrayToPassUnderSensor
        {
            get
            {
                return _timeForObjectAsWideAsSensorArrayToPassUnderSensor;
            }
            set
            {
                _timeForObjectAsWideAsSensorArrayToPassUnderSensor = value;

                // Maps each listed choice to its number of seconds. For example, Seconds_10 sets
                // ScanDurationInSeconds to 10.
                switch (_timeForObjectAsWideAsSensorArrayToPassUnderSensor)
                {
                    // Unknown gives -1, the same result as any value not listed here (see the
                    // default branch).
                    case eTimeForObjectAsWideAsSensorArrayToPassUnderSensor.Unknown:
                        ScanDurationInSeconds = -1;
                        break;
                    case eTimeForObjectAsWideAsSensorArrayToPassUnderSensor.Seconds_1:
                        ScanDurationInSeconds = 1;
                        break;
                    case eTimeForObjectAsWideAsSensorArrayToPassUnderSensor.Seconds_5:
                        ScanDurationInSeconds = 5;
                        break;
                    case eTimeForObjectAsWideAsSensorArrayToPassUnderSensor.Seconds_10:
                        ScanDurationInSeconds = 10;
                        break;
                    case eTimeForObjectAsWideAsSensorArrayToPassUnderSensor.Seconds_20:
                        ScanDurationInSeconds = 20;
                        break;
                    case eTimeForObjectAsWideAsSensorArrayToPassUnderSensor.Seconds_30:
                        ScanDurationInSeconds = 30;
                        break;
                    // Any enum value without its own case ends here, so adding a new duration
                    // member requires a new case, or it will read as -1.
                    default:
                        ScanDurationInSeconds = -1;
                        break;
                }
            }
        }
        /// <summary>
        /// It starts at 0.0, not -1, because the constructor assigns 0.0 after setting the duration
        /// choice to Unknown.
        /// </summary>
        public double ScanDurationInSeconds { get; set; }
        public bool SensorsConnectedToHardwareTrigger { get; set; }
        public bool SelectionMadeFor_SensorsConnectedToHardwareTrigger { get; set; }


        /////////////////////////////////////////////////////////////////////////////////////
        // Some of these flags a consumed by the LeMans code and its need to be
        // converted to native flags.  But for the sake of states machine driving 
        // the FieldCal GUI, they remain the same here.
        /////////////////////////////////////////////////////////////////////////////////////

        public bool PluginLoaded { get; set; }
        public String PluginFilename { get; set; }
        public bool SetupFileLoaded { get; set; }
        public String SetupFilename { get; set; }
        public bool CalibrationCmmLoaded { get; set; }
        public String CalibrationCmmFilename { get; set; }
        public bool ValidationCmmLoaded { get; set; }
        public String ValidationCmmFilename { get; set; }
        /// <summary>
        /// FieldCalibrationFilepath is not touched by the constructor. FieldCalibrationFileLoaded
        /// and FieldCalibrationFilename start false and null.
        /// </summary>
        public bool FieldCalibrationFileLoaded { get; set; }
        public String FieldCalibrationFilepath { get; set; }
        public String FieldCalibrationFilename { get; set; }
        public bool EncoderPositiveDirection { get; set; }
        public int EncoderCount { get; set; }
        public double EncoderRate { get; set; }
        public int DetectParametersTimeout { get; set; }
        public double SetupDetectionSensitivity { get; set; }
        public double SetupEncoderRateMotionThreshold { get; set; }
        public double SetupEncoderCountTolerance { get; set; }
        public double SetupEncoderRateTolerance { get; set; }
        public double SetupExposureScalar { get; set; }
        public double CalculatedExposureScalar { get; set; }
        public double SetupGuardHeightScalar { get; set; }

        /// <summary>
        /// Exists in 1.0 however deprecated.  FC core still uses it, but explicitly 
        /// sets it and never uses it, so there's no configuration UI here.  However,
        /// I have to hold a state field, and move on.
        /// </summary>
        public int SetupMeasuringField { get; set; }

        public double CalibrationPlaneCoverageThreshold { get; set; }
        public bool EnableParallelProcessing { get; set; }
        public double DistancePerCycle { get; set; }
        public double X_Scale { get; set; }
        public double Y_Scale { get; set; }
        public double Z_Scale { get; set; }
        public double CalibrationResidualRMS { get; set; }
        public int NumberHorizontalScans { get; set; }
        public int NumberVerticalScans { get; set; }
        public DateTime LastCalibrationDateTime { get; set; }
        public double ValidationResidual_Overall_RMS { get; set; }
        public double ValidationResidual_X_RMS { get; set; }
        public double ValidationResidual_Y_RMS { get; set; }
        public double ValidationResidual_Z_RMS { get; set; }
        public double ValidationScore_Double { get; set; }
        public String ValidationScore_DisplayString { get; set; }
        public double ValidationResidualMax { get; set; }
        public String LoadPluginErrorMessage { get; set; }
        public bool ShowSetupImages { get; set; }
        public String ExceptionCompleteString { get; set; }
        public String ExceptionMessageString { get; set; }
        MainViewControlViewModel _MainViewControlViewModel;
        /// <summary>
        /// The view model is created on the first read and the same object is returned after that.
        /// There is no setter, so it cannot be swapped or cleared.
        /// </summary>
        public MainViewControlViewModel MainViewControlViewModel
        {
            get
            {
                // The null test is what makes the creation lazy; remove it and every read would
                // build a new view model.
                if (_MainViewControlViewModel == null)
                {
                    _MainViewControlViewModel = new MainViewControlViewModel();
                }
                return _MainViewControlViewModel;
            }
        }
        public bool UseEnteredDistanceCalibrationValues { get; set; }
        public bool SelectionMadeFor_UseEnteredDistanceCalibrationValues { get; set; }
        /// <summary>
        /// Defines the number of horizontal scans required to pass DetermineGeometry
        /// from the point-of-view of the field cal core code.
        /// </summary> 
        public int RequiredNumberHorizontalScans { get; set; }
        public int RequiredNumberVerticalScans { get; set; }
        string _currentSensorModel;
        public string CurrentSensorModel
        {
            get { return _currentSensorModel; }
            set
            {
                _currentSensorModel = value;
            }
        }
        public bool TriggerWillStartImageAcquisition { get; set; }
        public bool ImageAcquisitionWillStartWithFirstEncoderTick { get; set; }
        public bool IsDS900Sensor { get; set; }
        public bool VisionControlCommCardFound { get; set; }
        eCalibrationAccuracyLevel _calibrationAccuracyLevel;
        /// <summary>
        /// This level and CurrentCogFieldCalibrateAccuracyMode are two views of one setting, and
        /// each setter updates the other's backing field.
        /// </summary>
        public eCalibrationAccuracyLevel CalibrationAccuracyLevel
        {
            get { return _calibrationAccuracyLevel; }
            set
            {
                _calibrationAccuracyLevel = value;
                // The other property's backing field is written directly instead of through its
                // property. Going through the property would call back into this setter and
                // recurse without end.
                switch (_calibrationAccuracyLevel)
                {
                    case eCalibrationAccuracyLevel.Minimum:
                        _currentCogFieldCalibrateAccuracyMode = CogFieldCalibrateAccuracyMode.Fast;
                        break;
                    case eCalibrationAccuracyLevel.Maximum:
                        _currentCogFieldCalibrateAccuracyMode = CogFieldCalibrateAccuracyMode.Thorough;
                        break;
                    // Any level other than Minimum or Maximum, including Typical, maps to
                    // Balanced.
                    default:
                        _currentCogFieldCalibrateAccuracyMode = CogFieldCalibrateAccuracyMode.Balanced;
                        break;
                }
            }
        }
        CogFieldCalibrateAccuracyMode _currentCogFieldCalibrateAccuracyMode;
        /// <summary>
        /// This is the reverse of the level mapping. Fast maps to Minimum and Thorough to Maximum,
        /// and anything else maps to Typical. A level that is neither Minimum, Maximum nor Typical
        /// therefore becomes Balanced, and mapping Balanced back gives Typical rather than the
        /// level first set.
        /// </summary>
        public CogFieldCalibrateAccuracyMode CurrentCogFieldCalibrateAccuracyMode
        {
            get { return _currentCogFieldCalibrateAccuracyMode; }
            set
            {
                _currentCogFieldCalibrateAccuracyMode = value;
                // The backing field is written directly here too, for the same reason as in the
                // level setter.
                if (_currentCogFieldCalibrateAccuracyMode == CogFieldCalibrateAccuracyMode.Fast)
                {
                    _calibrationAccuracyLevel = eCalibrationAccuracyLevel.Minimum;
                }
                else if (_currentCogFieldCalibrateAccuracyMode == CogFieldCalibrateAccuracyMode.Thorough)
                {
                    _calibrationAccuracyLevel = eCalibrationAccuracyLevel.Maximum;
                }
                else
                {
                    _calibrationAccuracyLevel = eCalibrationAccuracyLevel.Typical;
                }
            }
        }

        public bool CogAcqTimeoutExceptionOccurred { get; set; }
        public bool NetworkContainsDifferentSensorNumbers { get; set; }
        String _fieldCalComment = "";
        /// <summary>
        /// Starts as an empty string, whereas the file-name properties start null, so code reading
        /// the comment does not need a null check unless a caller stores null.
        /// </summary>
        public String FieldCalComment
        {
            get { return _fieldCalComment; }
            set { 
                _fieldCalComment = value;
            }
        }

        int _lineSpeedValue;
        /// <summary>
        /// An int, so fractional line speeds cannot be entered. Each set recomputes
        /// LineSpeed_mm_per_sec from this value and the current LineSpeedUnits.
        /// </summary>
        public int LineSpeedValue
        {
            get { return _lineSpeedValue; }
            set
            {
                _lineSpeedValue = value;

                // For example, a value of 100 with MilimetersPerSecond gives LineSpeed_mm_per_sec
                // = 100.0.
                if (LineSpeedUnits == eLineSpeedUnits.MilimetersPerSecond)
                {
                    LineSpeed_mm_per_sec = Convert.ToDouble(_lineSpeedValue);
                }
                else
                {
                    // Every unit other than MilimetersPerSecond is treated as feet per minute, and
                    // that includes the enum's default or any unknown member.
                    LineSpeed_mm_per_sec = _lineSpeedValue * NumericConstants.FT_PER_MIN__TO__MM_PER_SECOND_MULTIPLIER;
                }
            }
        }
        /// <summary>
        /// Derived from LineSpeedValue and LineSpeedUnits, yet it still has a public setter. A
        /// direct write holds only until either of those two is set again.
        /// </summary>
        public double LineSpeed_mm_per_sec { get; set; }
        eLineSpeedUnits _lineSpeedUnits;
        /// <summary>
        /// Recomputes the speed with the same rule as LineSpeedValue, so value and units may be set
        /// in either order and the last set leaves the same result.
        /// </summary>
        public eLineSpeedUnits LineSpeedUnits
        {
            get { return _lineSpeedUnits; }
            set
            {
                _lineSpeedUnits = value;
                if (_lineSpeedUnits == eLineSpeedUnits.MilimetersPerSecond)
                {
                    LineSpeed_mm_per_sec = Convert.ToDouble(_lineSpeedValue);
                }
                else
                {
                    LineSpeed_mm_per_sec = _lineSpeedValue * NumericConstants.FT_PER_MIN__TO__MM_PER_SECOND_MULTIPLIER;
                }
            }
        }
        int _distanceBetweenFirstAndLastFrutrumsValue;
        /// <summary>
        /// Each set recomputes DistanceBetweenFirstAndLastFrutrums_mm from this int and the current
        /// units.
        /// </summary>
        public int DistanceBetweenFirstAndLastFrutrumsValue
        {
            get { return _distanceBetweenFirstAndLastFrutrumsValue; }
            set
            {
                _distanceBetweenFirstAndLastFrutrumsValue = value;

                // For example, 250 with Millimeters gives 250.0 mm. Any other unit is treated as
                // inches and multiplied by NumericConstants.INCH__TO__MM_MULTIPLIER.
                if (DistanceBetweenFirstAndLastFrutrumsUnits == eDistanceBetweenFirstAndLastFrutrumsUnits.Millimeters)
                {
                    DistanceBetweenFirstAndLastFrutrums_mm = Convert.ToDouble(_distanceBetweenFirstAndLastFrutrumsValue);
                }
                else
                {
                    DistanceBetweenFirstAndLastFrutrums_mm = _distanceBetweenFirstAndLastFrutrumsValue * NumericConstants.INCH__TO__MM_MULTIPLIER;
                }
            }
        }
        /// <summary>
        /// A derived value with a public setter; setting the value or the units overwrites any
        /// direct write.
        /// </summary>
        public double DistanceBetweenFirstAndLastFrutrums_mm { get; set; }
        eDistanceBetweenFirstAndLastFrutrumsUnits _distanceBetweenFirstAndLastFrutrumsUnits;
        /// <summary>
        /// The conversion repeats the one in DistanceBetweenFirstAndLastFrutrumsValue, so the final
        /// millimetre value does not depend on which of the pair was set last.
        /// </summary>
        public eDistanceBetweenFirstAndLastFrutrumsUnits DistanceBetweenFirstAndLastFrutrumsUnits
        {
            get { return _distanceBetweenFirstAndLastFrutrumsUnits; }
            set
            {
                _distanceBetweenFirstAndLastFrutrumsUnits = value;

                // This tests the property rather than the field it just assigned. Both hold the
                // same value at this point.
                if (DistanceBetweenFirstAndLastFrutrumsUnits == eDistanceBetweenFirstAndLastFrutrumsUnits.Millimeters)
                {
                    DistanceBetweenFirstAndLastFrutrums_mm = Convert.ToDouble(_distanceBetweenFirstAndLastFrutrumsValue);
                }
                else
                {
                    DistanceBetweenFirstAndLastFrutrums_mm = _distanceBetweenFirstAndLastFrutrumsValue * NumericConstants.INCH__TO__MM_MULTIPLIER;
                }
            }
        }
        double _stageMotionDistanceValue;
        public double StageMotionDistanceValue
        {
            get { return _stageMotionDistanceValue; }
            set
            {
                _stageMotionDistanceValue = value;
                // Millimeters passes the value through. Every other unit is converted as inches.
                if (StageMotionDistanceUnits == eStageMotionDistanceUnits.Millimeters)
                {
                    StageMotionDistance_mm = Convert.ToDouble(_stageMotionDistanceValue);
                }
                else
                {
                    StageMotionDistance_mm = _stageMotionDistanceValue * NumericConstants.INCH__TO__MM_MULTIPLIER;
                }
            }
        }
        /// <summary>
        /// Derived from StageMotionDistanceValue and StageMotionDistanceUnits, and overwritten
        /// whenever either is set.
        /// </summary>
        public double StageMotionDistance_mm { get; set; }
        eStageMotionDistanceUnits _stageMotionDistanceUnits;
        /// <summary>
        /// Setting the units recomputes StageMotionDistance_mm from the stored value, so units and
        /// value may be set in either order.
        /// </summary>
        public eStageMotionDistanceUnits StageMotionDistanceUnits
        {
            get { return _stageMotionDistanceUnits; }
            set
            {
                _stageMotionDistanceUnits = value;
                if (StageMotionDistanceUnits == eStageMotionDistanceUnits.Millimeters)
                {
                    StageMotionDistance_mm = Convert.ToDouble(_stageMotionDistanceValue);
                }
                else
                {
                    StageMotionDistance_mm = _stageMotionDistanceValue * NumericConstants.INCH__TO__MM_MULTIPLIER;
                }
            }
        }

        public int EnelbeVexrunCount { get; set; }
        public bool ValidationToolNoSubobjectExceptionCaught { get; set; }
        public bool ValidationErrorOccurred { get; set; }
        public bool ShowEmptyValidationResults { get; set; }
        public PersistedApplicationPreferences Persisted_Application_Preferences { get; set; }
        public String LocalApplicationData_Directory { get; set; }
        public String CommonApplicationData_Directory { get; set; }
        public String CommonApplicationData_Cognex_Directory { get; set; }
        public String CommonApplicationData_Cognex_FieldCalibrator_Directory { get; set; }
        public String ApplicationPreferences_Cognex_Directory { get; set; }
        public String ApplicationPreferences_Cognex_FieldCalibrator_Directory { get; set; }
        public String VisionPro_Directory { get; set; }
        /// <summary>
        /// The constructor does not set this, so it is null until a startup step or some caller
        /// assigns it. Instance passes it to ApplicationPreferences right after the directory step.
        /// </summary>
        public String ApplicationPreferencesFile_FilePath { get; set; }
        public String ApplicationSensorsFile_FilePath { get; set; }
        public String ApplicationPropertiesFile_FilePath { get; set; }
        public String SetupFile_FilePath { get; set; }
        public String CalibrationFile_FilePath { get; set; }
        public String DiagnosticArchiveFile_FilePath { get; set; }
        /// <summary>
        /// Both preference-file flags start false; nothing in this class sets them.
        /// </summary>
        public bool ApplicationPreferencesFile_Found_On_Initial_Startup { get; set; }
        public bool ApplicationPreferencesFile_Found { get; set; }
        public bool SetupFile_Found { get; set; }
        public String LastSavedSetupFile_Directory { get; set; }
        public String LastSavedCalibrationFile_Directory { get; set; }


        /*/////////////////System state that should be persisted against SINGLE executions//////////////////*/
        //"Instance" "Properties" - Not variables backing properties
        public static SystemConfig Instance
        {
            // Double-checked: while instance is null or initialized is false, callers take the
            // lock, and once both are settled, reads return without locking.
            get
            {
                // Double-checked locking: the unlocked test avoids taking the lock once the
                // instance exists and its startup tasks have finished.
                if (instance == null || !initialized)
                {
                    // A thread that arrives while another is running the startup steps waits here.
                    // Once inside, it finds instance set, skips creation, and returns the
                    // now-initialized object.
                    lock (syncRoot)
                    {
                        // This first condition might be satisfied while
                        // another thread is executing the block, hence 
                        // the check again.
                        if (instance == null)
                        {
                            // Assigned before the startup steps run. Because a C# lock is
                            // reentrant, a call to Instance from inside those steps on the same
                            // thread returns this partly set-up object instead of constructing a
                            // second one.
                            instance = new SystemConfig();

                            // Run startup tasks.
                            Utility.GetSystemDirectoriesAndFilepaths();
                            // If any startup step throws, initialized stays false while instance
                            // stays set. Later calls then keep taking the lock, but they never
                            // rerun these steps, because the inner test only checks instance.
                            Utility.Set_VC5_Status();
                            // Reads instance.ApplicationPreferencesFile_FilePath, which the
                            // constructor leaves unset, so this must run after the directory and
                            // file-path step. If nothing has assigned the path by then, null is
                            // passed.
                            ApplicationPreferences.Instance.DummyCallToInstantiate(instance.ApplicationPreferencesFile_FilePath);
                            ApplicationSensorList.Instance.LoadApplicationSensors();
                            // Assigned after the other startup steps, so this value replaces
                            // anything those steps may have stored there.
                            instance.FirstScreenControlContent = "FirstScreenSingleScreenControlViewModel";
                            // Set last, so the lock-free fast path opens only after every step
                            // above has returned normally.
                            initialized = true;
                        }
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Here's where you put all the default hardcoded stuff.
        /// How could you need a default constructor?
        /// 1. For deserialization.
        /// 2. For WPF Bindings.
        /// </summary>
        SystemConfig()
        {
            // Setters with side effects run here in the order written, so later lines override
            // values that earlier setters derived.
            CogDisplayValidate = null;
            List_ICogAcqFifos = new List<ICogAcqFifo>();
            EnableMenuButton = eEnableMenuButton.All;
            // Through the MotionControlSystemType setter, this sets
            // FieldCalibrationApi.Instance.IsEncoderless to false and ContinuousMotion to false.
            MotionControlSystemType = eMotionControlSystemType.Unknown;
            LinearStageType = eLinearStageType.Unknown;
            ConveyorBeltType = eConveryorBeltType.Unknown;
            TimeForObjectAsWideAsSensorArrayToPassUnderSensor = eTimeForObjectAsWideAsSensorArrayToPassUnderSensor.Unknown;
            SensorsConnectedToHardwareTrigger = false;
            SelectionMadeFor_SensorsConnectedToHardwareTrigger = false;
            CalibrationDetermineGeometryMethod = eDetermineGeometryMethod.Unknown;
            ValidationDetermineGeometryMethod = eDetermineGeometryMethod.Unknown;
            TriggerWillStartImageAcquisition = false;
            PluginLoaded = false;
            PluginFilename = null;
            SetupFileLoaded = false;
            SetupFilename = null;
            FieldCalibrationFileLoaded = false;
            FieldCalibrationFilename = null;
            CalibrationCmmLoaded = false;
            CalibrationCmmFilename = null;
            ValidationCmmLoaded = false;
            ValidationCmmFilename = null;
            EncoderPositiveDirection = true;
            EncoderCount = 0;
            EncoderRate = 0.0;
            // Starts as the string "Unknown" rather than null.
            CurrentSensorModel = "Unknown";
            CognexSensor = new DynamicSensor();
            DetectParametersTimeout = 70;
            SetupDetectionSensitivity = 0.6;
            SetupEncoderRateMotionThreshold = 10.0;
            SetupEncoderCountTolerance = 0.05;
            SetupEncoderRateTolerance = 0.2;
            SetupExposureScalar = 1.0;
            CalculatedExposureScalar = 1.0;
            SetupGuardHeightScalar = 1.0;
            SetupMeasuringField = 5;
            CalibrationPlaneCoverageThreshold = 0.7;
            EnableParallelProcessing = true;
            // Typical goes through the default branch, so CurrentCogFieldCalibrateAccuracyMode
            // starts as Balanced.
            CalibrationAccuracyLevel = eCalibrationAccuracyLevel.Typical;
            ApplicationPreferencesFile_Found_On_Initial_Startup = false;
            ApplicationPreferencesFile_Found = false;
            SetupFile_Found = false;
            VisionControlCommCardFound = false;
            UseEnteredDistanceCalibrationValues = false;
            SelectionMadeFor_UseEnteredDistanceCalibrationValues = false;
            // Overrides the -1 produced by the Unknown duration choice above.
            ScanDurationInSeconds = 0.0;
            LineSpeedValue = 0;
            DistanceBetweenFirstAndLastFrutrumsValue = 0;
            LineSpeed_mm_per_sec = 0.0;
            StageMotionDistanceValue = 0.0;
            EnelbeVexrunCount = 0;
            EnelbeVexrunCount = 0;
            ShowSetupImages = false;
            CogAcqTimeoutExceptionOccurred = false;
            NetworkContainsDifferentSensorNumbers = false;
            ShowEmptyValidationResults = false;
            // Repeats the -1 already given by the backing field's initializer.
            InvalidScanIndex = -1;
            LastErrorMessage = null;
            LastException = null;
            EncoderScanCompletedSuccessfully = false;
            HorizontalScanCompletedSuccessfully = false;
            VerticalScanCompletedSuccessfully = false;
            SimulationScanCompletedSuccessfully = false;
            SetupVerticalScanFrustumIndices = null;
            IsDS900Sensor = false;
    }
    }
}
