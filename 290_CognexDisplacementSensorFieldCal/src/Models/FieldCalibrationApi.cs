using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml;
using Ionic.Zip;
using Cognex.VisionPro;
using Cognex.FieldCalibration.Core;
using Cognex.FieldCalibrationApplication.Core;

namespace Cognex.DisplacementSensorFieldCalibrator.Models
{
    /// <summary>
    /// The calibrator's one field calibration core: the set-up state the screens fill in (sensors, acquisition
    /// FIFOs, coarse heights, scan length, motion speed), the motion controller plug-in, the vision controller's
    /// trigger line, the calibration scans and the calibration and validation residuals. Feature detection,
    /// calibration and image melding are the field calibration engine's; where a call ends there the engine's
    /// stand-in answers (nothing calibrated).
    /// </summary>
    public sealed class FieldCalibrationApi
    {
        private static readonly FieldCalibrationApi instance = new FieldCalibrationApi();

        private readonly MotionControllerPluginHandler mMotionController = new MotionControllerPluginHandler();
        private readonly ConfigurationCompatibilityHandler mConfigurationCompatibility = new ConfigurationCompatibilityHandler();
        private readonly CommCard mVisionControllerCommCard = new CommCard();
        private readonly List<List<CogImage16Range>> mCalibrationRangeScans = new List<List<CogImage16Range>>();

        private FieldCalibrationApi()
        {
            SetupSubjects = new List<ICogAcqFifo>();
            SetupCoarseTopHeight = new List<double>();
            SetupCoarseBotHeight = new List<double>();
            CalibrationResidualsSensor3D0 = new CogFieldCalibrateResidualsPELVILIA();
            ValidationResiduals = new CogFieldCalibrateResidualsPELVILIA();
        }

        public static FieldCalibrationApi Instance
        {
            get { return instance; }
        }

        public MotionControllerPluginHandler MotionController
        {
            get { return mMotionController; }
        }

        public CommCard VisionControllerCommCard
        {
            get { return mVisionControllerCommCard; }
        }

        public bool IsEncoderless { get; set; }

        public SensorList SetupSensorList { get; set; }

        public List<ICogAcqFifo> SetupSubjects { get; set; }

        public List<double> SetupCoarseTopHeight { get; set; }

        public List<double> SetupCoarseBotHeight { get; set; }

        public bool SetupCoarseHeightAvailable { get; set; }

        public double SetupScanLength { get; set; }

        public double SetupMotionSpeed { get; set; }

        /// <summary>
        /// The distance per encoder cycle comes from the encoder detection of the engine's auto-configuration;
        /// it is available only once that detection has run.
        /// </summary>
        public bool SetupDistancePerCycleAvailable { get; private set; }

        public List<List<CogImage16Range>> CalibrationRangeScans
        {
            get { return mCalibrationRangeScans; }
        }

        public CogFieldCalibrateResidualsPELVILIA CalibrationResidualsSensor3D0 { get; private set; }

        public CogFieldCalibrateResidualsPELVILIA ValidationResiduals { get; private set; }

        public bool IsValidationResidualsValid { get; private set; }

        /// <summary>Removes one image of a calibration scan, or the whole scan; a scan left empty is removed.</summary>
        public void DiscardCalibrationScan(int scanIndex, bool singleImage, int imageIndex)
        {
            if (scanIndex < 0 || scanIndex >= mCalibrationRangeScans.Count)
                throw new IndexOutOfRangeException("index");
            if (singleImage)
            {
                if (imageIndex < 0 || imageIndex >= mCalibrationRangeScans[scanIndex].Count)
                    throw new IndexOutOfRangeException("imageIndex");
                mCalibrationRangeScans[scanIndex].RemoveAt(imageIndex);
                if (mCalibrationRangeScans[scanIndex].Count == 0)
                    mCalibrationRangeScans.RemoveAt(scanIndex);
            }
            else
            {
                mCalibrationRangeScans.RemoveAt(scanIndex);
            }
        }

        /// <summary>Computes the calibration from the scans' features: the engine's work.</summary>
        public void Calibrate(List<CogFieldCalibrateFrustumDescriptor> frustumDescriptors, bool multithreaded, int numThreads, bool bIs925_950)
        {
            Trace.WriteLine("Calibrating " + mCalibrationRangeScans.Count + " scans...");
            throw new CogFieldCalibrateEngineNotAvailableException("calibration");
        }

        /// <summary>
        /// The first call records the FIFOs' sensor parameters as the reference; later calls check against it.
        /// overrideExisting discards the reference first.
        /// </summary>
        public void UpdateCalibrationCompatibility(List<ICogAcqFifo> acqFifos, bool overrideExisting)
        {
            AcqFifoHandler.Check(acqFifos, SetupSensorList, true);
            if (overrideExisting)
            {
                mConfigurationCompatibility.Reset();
            }
            if (!mConfigurationCompatibility.IsDefined)
            {
                mConfigurationCompatibility.SetAcqFifos(acqFifos, SetupSensorList);
            }
            else
            {
                mConfigurationCompatibility.CheckAcqFifos(acqFifos, SetupSensorList);
            }
        }

        /// <summary>Reads a calibration archive: its result is the engine's serialized calibration.</summary>
        public void LoadCalibrationInfo(String filename, bool loadCompatibility, out String spaceName, out String version, out String comment, out CogFieldCalibrateAccuracyMode accuracyMode)
        {
            if (!File.Exists(filename))
            {
                throw new FileNotFoundException("Calibration file not found.", filename);
            }
            throw new CogFieldCalibrateEngineNotAvailableException("loading the calibration");
        }

        /// <summary>Writes a calibration archive: there is none until the engine has calibrated.</summary>
        public void SaveCalibrationInfo(String filename, String spaceName, String comment, CogFieldCalibrateAccuracyMode accuracyMode, bool deployment)
        {
            throw new CogFieldCalibrateEngineNotAvailableException("saving the calibration");
        }

        public void SaveConfiguration(String filename, List<ICogAcqFifo> acqFifos, String motionControlSystem, bool deployment = false, String calibrationFilename = "")
        {
            string mcPluginFilename = mMotionController.IsPluginLoaded ? mMotionController.PluginFilename : string.Empty;
            int inputBankLineNumber = mVisionControllerCommCard.IsTriggerLineSet ? mVisionControllerCommCard.TriggerLineInputBankLineNumber : -1;
            ConfigurationFileHandler.Save(filename, acqFifos, motionControlSystem, mcPluginFilename, mVisionControllerCommCard.IsTriggerLineSet, inputBankLineNumber, deployment, calibrationFilename);
        }

        /// <summary>The motion control system written is the one chosen in the set-up (continuous motion follows from it).</summary>
        public void SaveConfiguration(String filename, List<ICogAcqFifo> acqFifos, bool continuousMotion, bool deployment, String calibrationFilename)
        {
            SaveConfiguration(filename, acqFifos, SystemConfig.Instance.MotionControlSystemType.ToString(), deployment, calibrationFilename);
        }

        /// <summary>Writes the validation residuals (mm) and, if asked, the score for the accuracy mode.</summary>
        public void SaveValidationReportXML(String filename, bool useScore, CogFieldCalibrateAccuracyMode accuracyMode)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            using (XmlWriter writer = XmlWriter.Create(filename, settings))
            {
                writer.WriteStartElement("ValidationReport");
                writer.WriteElementString("Valid", IsValidationResidualsValid.ToString());
                WriteResidual(writer, "Overall", ValidationResiduals.overall);
                WriteResidual(writer, "X", ValidationResiduals.x);
                WriteResidual(writer, "Y", ValidationResiduals.y);
                WriteResidual(writer, "Z", ValidationResiduals.z);
                if (useScore)
                {
                    writer.WriteElementString("AccuracyMode", accuracyMode.ToString());
                    writer.WriteElementString("Score", SystemConfig.Instance.ValidationScore_Double.ToString(System.Globalization.CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
            }
        }

        private static void WriteResidual(XmlWriter writer, string name, CogFieldCalibrateResidualStatistics residual)
        {
            writer.WriteStartElement(name);
            writer.WriteElementString("RMS", residual.rms.ToString(System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteElementString("Max", residual.max.ToString(System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Zips, flat, each FIFO's settings (.vpp and text), the motion controller plug-in state and the accuracy mode.
        /// </summary>
        public void SaveDiagnostics(String filename, List<ICogAcqFifo> acqFifos, CogFieldCalibrateAccuracyMode accuracyMode)
        {
            Trace.WriteLine("Saving diagnostics to " + filename);
            string tempDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(tempDirectory);
            try
            {
                using (ZipFile zipFile = new ZipFile())
                {
                    string tempFilename;
                    if (acqFifos != null)
                    {
                        for (int i = 0; i < acqFifos.Count; i++)
                        {
                            string name = i + "_" + FrameGrabberHandler.GetModelName(acqFifos[i].FrameGrabber) + "_" + FrameGrabberHandler.GetSerialNumber(acqFifos[i].FrameGrabber);
                            tempFilename = Path.Combine(tempDirectory, name + ".vpp");
                            AcqFifoHandler.Save(acqFifos[i], tempFilename);
                            zipFile.AddFile(tempFilename, string.Empty);
                            tempFilename = Path.Combine(tempDirectory, name + ".txt");
                            File.WriteAllText(tempFilename, AcqFifoHandler.ToString(acqFifos[i], SetupSensorList));
                            zipFile.AddFile(tempFilename, string.Empty);
                        }
                    }
                    tempFilename = Path.Combine(tempDirectory, "MotionControllerPlugin.txt");
                    File.WriteAllText(tempFilename, "Loaded: " + mMotionController.IsPluginLoaded + Environment.NewLine
                        + (mMotionController.IsPluginLoaded ? "Loaded: " + mMotionController.PluginFilename + Environment.NewLine : string.Empty));
                    zipFile.AddFile(tempFilename, string.Empty);
                    tempFilename = Path.Combine(tempDirectory, "AccuracyMode.txt");
                    File.WriteAllText(tempFilename, accuracyMode.ToString());
                    zipFile.AddFile(tempFilename, string.Empty);
                    zipFile.Save(filename);
                }
            }
            finally
            {
                Directory.Delete(tempDirectory, true);
            }
        }

        /// <summary>
        /// The vision controller's communication card, whose input line triggers the sensors. The card's library is
        /// native and not present here, so no card is ever found and no trigger line is set.
        /// </summary>
        public class CommCard
        {
            public bool IsTriggerLineSet { get; private set; }

            public int TriggerLineInputBankLineNumber { get; private set; }

            /// <summary>Selects the first communication card found; false when there is none.</summary>
            public bool SelectCommCard()
            {
                return false;
            }

            public void SetTriggerLine(int inputBankLineNumber, List<ICogAcqFifo> acqFifos)
            {
                SetTriggerLine(inputBankLineNumber, acqFifos, FieldCalibrationApi.Instance.SetupSensorList);
            }

            /// <summary>Routes the input line to the sensors' trigger: needs a selected card.</summary>
            public void SetTriggerLine(int inputBankLineNumber, List<ICogAcqFifo> acqFifos, SensorList sensorList)
            {
                throw new InvalidOperationException("No vision controller communication card is selected.");
            }
        }
    }
}
