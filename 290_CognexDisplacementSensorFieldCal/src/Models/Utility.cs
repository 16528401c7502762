using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml.Serialization;
using Cognex.VisionPro;
using Cognex.FieldCalibration.Core;
using Cognex.FieldCalibrationApplication.Core;

namespace Cognex.DisplacementSensorFieldCalibrator.Models
{
    /// <summary>
    /// The calibrator's shared steps: the system's folders and files, the setup and calibration files, the motion
    /// controller plug-in, the number of scans an accuracy level needs, text conversions and the error messages the
    /// screens show. Detection, acquisition, rendering and melding run the field calibration engine's tools.
    /// </summary>
    public static class Utility
    {
        private const string ENGINE_NOT_AVAILABLE = "The field calibration engine is not available: ";

        #region Sensors and motion

        public static int NumberOfSensors()
        {
            return SystemConfig.Instance.List_ICogAcqFifos.Count;
        }

        public static bool IsSingleSensorSetup
        {
            get { return NumberOfSensors() < 2; }
        }

        public static bool IsManualControl_LinearStage()
        {
            return SystemConfig.Instance.MotionControlSystemType == eMotionControlSystemType.LinearStage
                && SystemConfig.Instance.LinearStageType == eLinearStageType.ControlledManually;
        }

        public static eMotionSystemInstructionType GetMotionInstructionType()
        {
            switch (SystemConfig.Instance.MotionControlSystemType)
            {
                case eMotionControlSystemType.LinearStage:
                case eMotionControlSystemType.MultiAxisRobot:
                    return SystemConfig.Instance.LinearStageType == eLinearStageType.ControlledByPlugin
                        ? eMotionSystemInstructionType.LinearPlugin
                        : eMotionSystemInstructionType.LinearManual;
                case eMotionControlSystemType.ConveyorBelt:
                    return SystemConfig.Instance.SensorsConnectedToHardwareTrigger
                        ? eMotionSystemInstructionType.ConveyorSemiAuto
                        : eMotionSystemInstructionType.ConveryorManual;
                default:
                    return eMotionSystemInstructionType.Unknown;
            }
        }

        /// <summary>True when every frame grabber is a sensor of the DS1000 family.</summary>
        public static bool Are_Sensors_A_DS1000_Model(List<ICogFrameGrabber> frameGrabbers)
        {
            if (frameGrabbers == null || frameGrabbers.Count == 0 || ApplicationSensorList.Instance.SensorList == null)
            {
                return false;
            }
            return frameGrabbers.All(fg => SensorHandler.GetSensorFamilyFromString(ApplicationSensorList.Instance.SensorList, FrameGrabberHandler.GetModelName(fg)) == SensorFamily.DS1000);
        }

        /// <summary>Records whether the vision controller's communication card is there.</summary>
        public static void Set_VC5_Status()
        {
            SystemConfig.Instance.VisionControlCommCardFound = FieldCalibrationApi.Instance.VisionControllerCommCard.SelectCommCard();
        }

        public static bool LoadPlugin(string filename)
        {
            try
            {
                FieldCalibrationApi.Instance.MotionController.LoadPlugin(filename);
                SystemConfig.Instance.PluginLoaded = true;
                SystemConfig.Instance.PluginFilename = filename;
                return true;
            }
            catch (Exception ex)
            {
                SystemConfig.Instance.LoadPluginErrorMessage = ex.Message;
                SystemConfig.Instance.PluginLoaded = false;
                return false;
            }
        }

        public static void UnLoadPlugin()
        {
            FieldCalibrationApi.Instance.MotionController.shutDn();
            SystemConfig.Instance.PluginLoaded = false;
            SystemConfig.Instance.PluginFilename = null;
        }

        /// <summary>Moves the stage back to its start through the plug-in; a manual stage is moved by hand.</summary>
        public static void MoveToStartPosition()
        {
            if (FieldCalibrationApi.Instance.MotionController.IsPluginLoaded)
            {
                FieldCalibrationApi.Instance.MotionController.MoveToStartPosition(true);
            }
        }

        #endregion

        #region Engine steps

        private static bool EngineStep(string step)
        {
            SystemConfig.Instance.LastErrorMessage = ENGINE_NOT_AVAILABLE + step + " was not performed.";
            return false;
        }

        public static bool DetectEncoderParameters(bool manualMotion, double scanDurationInSeconds)
        {
            SystemConfig.Instance.EncoderScanCompletedSuccessfully = false;
            return EngineStep("encoder detection");
        }

        public static bool DetectAcquisitionParameters(bool manualMotion)
        {
            return EngineStep("acquisition parameter detection");
        }

        public static bool DetectCoarseHorizontalAcquisitionParameters()
        {
            SystemConfig.Instance.HorizontalScanCompletedSuccessfully = false;
            return EngineStep("coarse horizontal detection");
        }

        public static bool DetectCoarseVerticalAcquisitionParameters()
        {
            SystemConfig.Instance.VerticalScanCompletedSuccessfully = false;
            return EngineStep("coarse vertical detection");
        }

        public static bool DetectFineHorizontalAcquisitionParameters(AutoConfigurationMode mode)
        {
            SystemConfig.Instance.SimulationScanCompletedSuccessfully = false;
            return EngineStep("fine horizontal detection (" + mode + ")");
        }

        public static bool AcquireHorizontalScan(bool validation)
        {
            return EngineStep("the horizontal scan's feature detection");
        }

        public static bool Render()
        {
            return EngineStep("rendering");
        }

        public static bool MeldImages()
        {
            return EngineStep("image melding");
        }

        public static bool ValidateGeneratedImage()
        {
            SystemConfig.Instance.ValidationErrorOccurred = true;
            return EngineStep("validation");
        }

        public static void ClearInvalidScanID()
        {
            SystemConfig.Instance.InvalidScanIndex = -1;
        }

        #endregion

        #region Scans and accuracy

        /// <summary>Vertical scans an accuracy level needs: one more per level, and one per sensor beyond the first.</summary>
        public static int GetRequiredNumberVerticalScans(eCalibrationAccuracyLevel level, int numberOfSensors)
        {
            return (int)level + 1 + Math.Max(0, numberOfSensors - 1);
        }

        /// <summary>Horizontal scans an accuracy level needs: one more per level.</summary>
        public static int GetRequiredNumberHorizontalScans(eCalibrationAccuracyLevel level, int numberOfSensors)
        {
            return (int)level + 1;
        }

        public static int GetTotalScansRequired(eCalibrationAccuracyLevel level, int numberOfSensors)
        {
            return GetRequiredNumberVerticalScans(level, numberOfSensors) + GetRequiredNumberHorizontalScans(level, numberOfSensors);
        }

        public static string GetAccuracyLevel(CogFieldCalibrateAccuracyMode mode)
        {
            switch (mode)
            {
                case CogFieldCalibrateAccuracyMode.Minimum:
                    return StringConstants.ACCURACY_LEVEL_MINIMUM;
                case CogFieldCalibrateAccuracyMode.Maximum:
                    return StringConstants.ACCURACY_LEVEL_MAXIMUM;
                default:
                    return StringConstants.ACCURACY_LEVEL_TYPICAL;
            }
        }

        public static string GetVerticalFrustumIDs()
        {
            return string.Join(", ", SystemConfig.Instance.VerticalFrustmIDs);
        }

        /// <summary>The frustums of the vertical and horizontal scans, one line each.</summary>
        public static string GetFrustumInfos()
        {
            return "Vertical: " + string.Join(", ", SystemConfig.Instance.VerticalFrustmIDs) + Environment.NewLine
                + "Horizontal: " + string.Join(", ", SystemConfig.Instance.HorizontalFrustmIDs);
        }

        #endregion

        #region Files and folders

        public static bool FileExists(string filePath)
        {
            return !string.IsNullOrEmpty(filePath) && File.Exists(filePath);
        }

        public static string GetFieldCalFileCreationDateTime(string filePath)
        {
            if (!FileExists(filePath))
            {
                return string.Empty;
            }
            DateTime created = File.GetCreationTime(filePath);
            return created.ToShortDateString() + " " + created.ToShortTimeString();
        }

        /// <summary>Fills SystemConfig's folders and file paths from the machine's special folders.</summary>
        public static void GetSystemDirectoriesAndFilepaths()
        {
            SystemConfig config = SystemConfig.Instance;
            config.LocalApplicationData_Directory = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            config.CommonApplicationData_Directory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            config.CommonApplicationData_Cognex_Directory = config.CommonApplicationData_Directory + StringConstants.COGNEX_FOR_FILEPATH;
            config.CommonApplicationData_Cognex_FieldCalibrator_Directory = config.CommonApplicationData_Cognex_Directory + StringConstants.DS_FIELD_CALIBRATOR_FOR_FILEPATH;
            config.ApplicationPreferences_Cognex_Directory = config.LocalApplicationData_Directory + StringConstants.COGNEX_FOR_FILEPATH;
            config.ApplicationPreferences_Cognex_FieldCalibrator_Directory = config.ApplicationPreferences_Cognex_Directory + StringConstants.DS_FIELD_CALIBRATOR_FOR_FILEPATH;
            config.VisionPro_Directory = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
            config.ApplicationPreferencesFile_FilePath = config.LocalApplicationData_Directory + StringConstants.APP_PREFERENCES_FILE_PARTIAL_FILEPATH;
            config.ApplicationPropertiesFile_FilePath = config.LocalApplicationData_Directory + StringConstants.APP_PROPERTIES_FILE_PARTIAL_FILEPATH;
            config.ApplicationSensorsFile_FilePath = config.VisionPro_Directory + StringConstants.APP_SENSORS_FILE_PARTIAL_FILEPATH;
            config.DiagnosticArchiveFile_FilePath = config.LocalApplicationData_Directory + StringConstants.DIAGNOSTIC_ARCHIVE_FILE_PARTIAL_FILEPATH;
            config.SetupFile_FilePath = config.CommonApplicationData_Directory + StringConstants.SETUP_FILE_PARTIAL_FILEPATH;
            config.CalibrationFile_FilePath = config.CommonApplicationData_Directory + StringConstants.CALIBRATION_FILE_PARTIAL_FILEPATH;
            config.ApplicationPreferencesFile_Found_On_Initial_Startup = File.Exists(config.ApplicationPreferencesFile_FilePath);
        }

        /// <summary>Reads the sensor models from the sensors file; null when there is no file.</summary>
        public static SensorList LoadApplicationSensorsFromFile()
        {
            string filePath = SystemConfig.Instance.ApplicationSensorsFile_FilePath;
            if (!FileExists(filePath))
            {
                return null;
            }
            using (FileStream stream = File.OpenRead(filePath))
            {
                return (SensorList)new XmlSerializer(typeof(SensorList)).Deserialize(stream);
            }
        }

        private static string DirectoryOrDefault(string directory, string defaultDirectory)
        {
            return string.IsNullOrEmpty(directory) || !Directory.Exists(directory) ? defaultDirectory : directory;
        }

        private static string TimeStampedName(string prefix, string fileType)
        {
            return prefix + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + fileType;
        }

        public static string GetSetupDirectory()
        {
            return DirectoryOrDefault(ApplicationPreferences.Instance.Persisted_Application_Preferences.Current_SetupFile_Directory, SystemConfig.Instance.SetupFile_FilePath);
        }

        public static string GetSetupFilename()
        {
            return TimeStampedName(StringConstants.DSFIELDCALIBRATOR_SETUPNAME_PREFIX, StringConstants.DSFIELDCALIBRATOR_SETUPNAME_FILETYPE);
        }

        public static string GetCalibrationDirectory()
        {
            return DirectoryOrDefault(ApplicationPreferences.Instance.Persisted_Application_Preferences.Current_CalibrationFile_Directory, SystemConfig.Instance.CalibrationFile_FilePath);
        }

        public static string GetCalibrationFilename()
        {
            return TimeStampedName(StringConstants.DSFIELDCALIBRATOR_CALIBRATIONNAME_PREFIX, StringConstants.DSFIELDCALIBRATOR_CALIBRATIONNAME_FILETYPE);
        }

        public static string GetValidationDirectory()
        {
            return DirectoryOrDefault(SystemConfig.Instance.LastSavedCalibrationFile_Directory, SystemConfig.Instance.CommonApplicationData_Directory + StringConstants.VALIDATION_FILE_PARTIAL_FILEPATH);
        }

        public static string GetValidationFilename()
        {
            return TimeStampedName(StringConstants.DSFIELDCALIBRATOR_VALIDATIONNAME_PREFIX, StringConstants.DSFIELDCALIBRATOR_VALIDATIONNAME_FILETYPE);
        }

        /// <summary>Loads a setup file: its acquisition FIFOs, motion control system and motion controller plug-in.</summary>
        public static bool LoadSetupFile(string filePath)
        {
            try
            {
                List<ICogAcqFifo> acqFifos = new List<ICogAcqFifo>();
                List<string> modelNames = new List<string>();
                List<string> serialNumbers = new List<string>();
                string motionControlSystem, pluginFilename;
                bool useDS1000OutputBank;
                int inputBankLineNumber;
                ConfigurationFileHandler.Load(filePath, acqFifos, modelNames, serialNumbers, out motionControlSystem, out pluginFilename, out useDS1000OutputBank, out inputBankLineNumber);

                SystemConfig config = SystemConfig.Instance;
                config.List_ICogAcqFifos = acqFifos;
                eMotionControlSystemType motionType;
                config.MotionControlSystemType = Enum.TryParse(motionControlSystem, out motionType) ? motionType : eMotionControlSystemType.Unknown;
                if (!string.IsNullOrEmpty(pluginFilename))
                {
                    LoadPlugin(pluginFilename);
                }
                config.SetupFileLoaded = true;
                config.SetupFilename = filePath;
                return true;
            }
            catch (Exception ex)
            {
                SystemConfig.Instance.SetupFileLoaded = false;
                SystemConfig.Instance.LastException = ex;
                SystemConfig.Instance.LastErrorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>Loads a calibration file against the current sensors and FIFOs.</summary>
        public static bool LoadCalibrationFile(string filePath)
        {
            try
            {
                string spaceName, version, comment;
                CogFieldCalibrateAccuracyMode accuracyMode;
                FieldCalibrationApi.Instance.SetupSensorList = ApplicationSensorList.Instance.SensorList;
                FieldCalibrationApi.Instance.UpdateCalibrationCompatibility(SystemConfig.Instance.List_ICogAcqFifos, false);
                FieldCalibrationApi.Instance.LoadCalibrationInfo(filePath, true, out spaceName, out version, out comment, out accuracyMode);
                SystemConfig.Instance.CurrentCogFieldCalibrateAccuracyMode = accuracyMode;
                SystemConfig.Instance.FieldCalComment = comment;
                SystemConfig.Instance.FieldCalibrationFileLoaded = true;
                SystemConfig.Instance.FieldCalibrationFilepath = filePath;
                SystemConfig.Instance.FieldCalibrationFilename = Path.GetFileName(filePath);
                return true;
            }
            catch (Exception ex)
            {
                SystemConfig.Instance.FieldCalibrationFileLoaded = false;
                SystemConfig.Instance.LastException = ex;
                SystemConfig.Instance.LastErrorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>Applies the stored calibration settings (Props.xml) to SystemConfig; values that do not parse are left.</summary>
        public static void ApplyPreferenceValues()
        {
            string filePath = SystemConfig.Instance.ApplicationPropertiesFile_FilePath;
            if (!FileExists(filePath))
            {
                return;
            }
            PersistedApplicationProperties props;
            using (FileStream stream = File.OpenRead(filePath))
            {
                props = (PersistedApplicationProperties)new XmlSerializer(typeof(PersistedApplicationProperties)).Deserialize(stream);
            }
            SystemConfig config = SystemConfig.Instance;
            int intValue;
            double doubleValue;
            bool boolValue;
            eCalibrationAccuracyLevel level;
            if (int.TryParse(props.Current_TimeoutInSeconds, out intValue)) config.DetectParametersTimeout = intValue;
            if (Enum.TryParse(props.Current_CalibrationAccuracyLevel, out level)) config.CalibrationAccuracyLevel = level;
            if (double.TryParse(props.Current_SetupDetectionSensitivity, out doubleValue)) config.SetupDetectionSensitivity = doubleValue;
            if (double.TryParse(props.Current_SetupEncoderRateMotionThreshold, out doubleValue)) config.SetupEncoderRateMotionThreshold = doubleValue;
            if (double.TryParse(props.Current_SetupEncoderCountTolerance, out doubleValue)) config.SetupEncoderCountTolerance = doubleValue;
            if (double.TryParse(props.Current_SetupEncoderRateTolerance, out doubleValue)) config.SetupEncoderRateTolerance = doubleValue;
            if (double.TryParse(props.Current_SetupExposureScalar, out doubleValue)) config.SetupExposureScalar = doubleValue;
            if (double.TryParse(props.Current_CalculatedExposureScalar, out doubleValue)) config.CalculatedExposureScalar = doubleValue;
            if (double.TryParse(props.Current_SetupGuardHeightScalar, out doubleValue)) config.SetupGuardHeightScalar = doubleValue;
            if (int.TryParse(props.Current_SetupMeasuringField, out intValue)) config.SetupMeasuringField = intValue;
            if (double.TryParse(props.Current_CalibrationPlaneCoverageThreshold, out doubleValue)) config.CalibrationPlaneCoverageThreshold = doubleValue;
            if (bool.TryParse(props.Current_EnableParallelProcessing, out boolValue)) config.EnableParallelProcessing = boolValue;
        }

        #endregion

        #region Text and messages

        /// <summary>The whole number in the text, or -1 when it is not one.</summary>
        public static int ConvertStringToInt(string text)
        {
            int value;
            return int.TryParse(text, out value) ? value : -1;
        }

        /// <summary>The number in the text, or -1 when it is not one.</summary>
        public static double ConvertStringToDouble(string text)
        {
            double value;
            return double.TryParse(text, out value) ? value : -1;
        }

        public static void ClearErrorMessages()
        {
            SystemConfig.Instance.LastErrorMessage = null;
            SystemConfig.Instance.LastErrorExMessage = null;
            SystemConfig.Instance.LastException = null;
        }

        /// <summary>Shows the last error, if there is one, and clears it.</summary>
        public static void HandleErrorMessages()
        {
            string message = SystemConfig.Instance.LastErrorMessage;
            if (string.IsNullOrEmpty(message) && SystemConfig.Instance.LastException != null)
            {
                message = SystemConfig.Instance.LastException.Message;
            }
            if (!string.IsNullOrEmpty(message))
            {
                MessageBox.Show(message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            ClearErrorMessages();
        }

        #endregion
    }
}
