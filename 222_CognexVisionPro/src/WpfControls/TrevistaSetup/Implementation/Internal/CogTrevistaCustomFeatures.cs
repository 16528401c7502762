/*
 * Exposes the Trevista camera's settings and its diagnostic dialog as typed, bindable properties
 * by reading and writing named string features through the frame grabber's imaging device access.
 * Most properties go straight to the device with no caching. Getters fetch the feature text and
 * parse it to an int, double, bool or enum. Setters format the value back to text, write it, and
 * then raise a property-changed notification. The private helpers at the bottom do the parsing and
 * wrap any device or parse failure in an exception whose localized message names the feature.
 * Dialog commands and image source detection run as device commands through the same access
 * object, which the constructor takes from the acquisition FIFO.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.WpfControls.Common.Implementation.Internal;

namespace Cognex.VisionPro.WpfControls.TrevistaSetup.Implementation.Internal
{
    internal class CogTrevistaCustomFeatures : NotificationObject, ICogTrevistaCustomFeatures
    {
        /* Imaging device access members */

        private readonly ICogImagingDeviceAccess mAccess = null;

        /* Device characteristics feature members */

        public const string DeviceScanTypeFeatureName = "DeviceScanType";
        public string DeviceScanTypeName => GetCustomFeature(DeviceScanTypeFeatureName);

        public const string DeviceImageSourceFeatureName = "DeviceImageSource";
        /// <summary>
        /// Used both as a feature-name constant and as the command name that
        /// DetectDeviceImageSource executes.
        /// </summary>
        public const string DeviceImageSourceDetectFeatureName = "DeviceImageSourceDetect";
        public string DeviceImageSourceName
        {
            get => GetCustomFeature(DeviceImageSourceFeatureName);
            set
            {
                // The device is written first; because SetCustomFeature throws on failure, the
                // notification is raised only after a successful write.
                SetCustomFeature(DeviceImageSourceFeatureName, value);
                RaisePropertyChanged(nameof(DeviceImageSourceName));
            }
        }
        /// <summary>
        /// Holds only what the last DetectDeviceImageSource call read back; it is null until then,
        /// which makes DeviceImageSourceOptions fall back to the device's full option list.
        /// </summary>
        public string DeviceImageSourceDetected { get; private set; }
        public List<string> DeviceImageSourceOptions
        {
            get
            {
                // A new list is built on every read, so a caller may change it without affecting
                // later reads, and each read may query the device.
                var deviceImageSourceOptions = new List<string>();
                // After detection finds a value such as "Other", the list is just ["None",
                // "Other"]; before detection it is the device's enum values, with "None" put first
                // if the device did not list it.
                if (!string.IsNullOrWhiteSpace(DeviceImageSourceDetected))
                {
                    deviceImageSourceOptions.Add(DeviceImageSourceDetected);
                }
                else
                {
                    deviceImageSourceOptions = GetCustomFeatureEnumOptions(DeviceImageSourceFeatureName);
                }
                // Contains is case-sensitive, so a device entry "none" would not stop a second
                // "None" entry from being inserted at index 0.
                if (!deviceImageSourceOptions.Contains(DeviceImageSourceNone))
                {
                    deviceImageSourceOptions.Insert(0, DeviceImageSourceNone);
                }
                return deviceImageSourceOptions;
            }
        }

        public const string ExposureTimeFeatureName = "ExposureTime";
        public double ExposureTimeMsec
        {
            // The device value is divided by 1000; a reading of 1234.5678 becomes 1.2345678 and
            // rounds to 1.235. The setter multiplies back, so 0.5 is written as 500.
            get => Math.Round(GetCustomDoubleFeature(ExposureTimeFeatureName) / UsecPerMsec, 3);
            set
            {
                SetCustomDoubleFeature(ExposureTimeFeatureName, value * UsecPerMsec);
                RaisePropertyChanged(nameof(ExposureTimeMsec));
            }
        }

        /// <summary>
        /// Presented as Contrast but backed by the device's Gain feature, passed through unchanged
        /// with no scaling.
        /// </summary>
        public const string ContrastFeatureName = "Gain";

        public double Contrast
        {
            get => GetCustomDoubleFeature(ContrastFeatureName);
            set
            {
                SetCustomDoubleFeature(ContrastFeatureName, value);
                RaisePropertyChanged(nameof(Contrast));
            }
        }

        public const string OffsetXFeatureName = "OffsetX";
        public int OffsetX
        {
            get => GetCustomIntFeature(OffsetXFeatureName);
            set
            {
                SetCustomIntFeature(OffsetXFeatureName, value);
                // Passes the feature-name constant as the property name; this works only while the
                // constant's text, "OffsetX", equals the property name. The same holds for the
                // other setters that pass a constant.
                RaisePropertyChanged(OffsetXFeatureName);
            }
        }

        public const string OffsetYFeatureName = "OffsetY";
        public int OffsetY
        {
            get => GetCustomIntFeature(OffsetYFeatureName);
            set
            {
                SetCustomIntFeature(OffsetYFeatureName, value);
                RaisePropertyChanged(OffsetYFeatureName);
            }
        }

        public const string HeightFeatureName = "Height";
        public int Height
        {
            get => GetCustomIntFeature(HeightFeatureName);
            set
            {
                SetCustomIntFeature(HeightFeatureName, value);
                RaisePropertyChanged(HeightFeatureName);
            }
        }

        public const string WidthFeatureName = "Width";
        public int Width
        {
            get => GetCustomIntFeature(WidthFeatureName);
            set
            {
                SetCustomIntFeature(WidthFeatureName, value);
                RaisePropertyChanged(WidthFeatureName);
            }
        }

        public const string InSetupModeFeatureName = "SetupMode";
        public const string SetupModeOnValue = "On";
        public const string SetupModeOffValue = "Off";
        public bool InSetupMode
        {
            // Compares with "On" exactly and case-sensitively; "Off", "on" or any other text reads
            // as false.
            get => GetCustomFeature(InSetupModeFeatureName) == SetupModeOnValue;
            set
            {
                SetCustomFeature(InSetupModeFeatureName, value ? SetupModeOnValue : SetupModeOffValue);
                RaisePropertyChanged(nameof(InSetupMode));
            }
        }

        public const string AcquisitionLineRateFeatureName = "AcquisitionLineRate";
        public const string AcquisitionLineRateMaximumFeatureName = "AcquisitionLineRateMaximum";
        public const string AcquisitionLineRateCurrentMaximumFeatureName = "AcquisitionLineRateCurrentMaximum";
        public const string AcquisitionLineRateEnableFeatureName = "AcquisitionLineRateEnable";
        /// <summary>
        /// Backed by the AcquisitionLineRateEnable feature rather than a feature of its own name;
        /// the values are written as "True" or "False".
        /// </summary>
        public bool UseSimulatedEncoder
        {
            get => GetCustomBoolFeature(AcquisitionLineRateEnableFeatureName);
            set
            {
                SetCustomBoolFeature(AcquisitionLineRateEnableFeatureName, value);
                RaisePropertyChanged(nameof(UseSimulatedEncoder));
            }
        }

        public double AcquisitionLineRate
        {
            get => GetCustomDoubleFeature(AcquisitionLineRateFeatureName);
            set
            {
                SetCustomDoubleFeature(AcquisitionLineRateFeatureName, value);
                RaisePropertyChanged(AcquisitionLineRateFeatureName);
            }
        }
        /// <summary>
        /// Both limits are read-only and are re-read from the device on each access, so any change
        /// the device makes shows on the next read.
        /// </summary>
        public double AcquisitionLineRateMaximum => GetCustomDoubleFeature(AcquisitionLineRateMaximumFeatureName);
        public double AcquisitionLineRateCurrentMaximum => GetCustomDoubleFeature(AcquisitionLineRateCurrentMaximumFeatureName);

        public const string EncoderResolutionFeatureName = "EncoderResolution";
        public int EncoderResolution
        {
            get => GetCustomIntFeature(EncoderResolutionFeatureName);
            set
            {
                SetCustomIntFeature(EncoderResolutionFeatureName, value);
                RaisePropertyChanged(EncoderResolutionFeatureName);
            }
        }

        public const string ReverseXYFeatureName = "ReverseXY";
        public bool ReverseXY
        {
            get => GetCustomBoolFeature(ReverseXYFeatureName);
            set
            {
                SetCustomBoolFeature(ReverseXYFeatureName, value);
                RaisePropertyChanged(ReverseXYFeatureName);
            }
        }

        public const string LightingSequenceTypeFeatureName = "LightingSequenceType";
        public string LightingSequenceType
        {
            get => GetCustomFeature(LightingSequenceTypeFeatureName);
            set
            {
                SetCustomFeature(LightingSequenceTypeFeatureName, value);
                RaisePropertyChanged(LightingSequenceTypeFeatureName);
            }
        }
        public List<string> LightingSequenceTypeOptions => GetCustomFeatureEnumOptions(LightingSequenceTypeFeatureName);

        public const string LightingOrientationFeatureName = "LightingOrientation";
        public string LightingOrientation
        {
            get => GetCustomFeature(LightingOrientationFeatureName);
            set
            {
                SetCustomFeature(LightingOrientationFeatureName, value);
                RaisePropertyChanged(LightingOrientationFeatureName);
            }
        }
        public List<string> LightingOrientationOptions => GetCustomFeatureEnumOptions(LightingOrientationFeatureName);

        public const string LatencyLevelFeatureName = "GevLatencyLevel";
        public int LatencyLevel
        {
            get => GetCustomIntFeature(LatencyLevelFeatureName);
            set
            {
                SetCustomIntFeature(LatencyLevelFeatureName, value);
                RaisePropertyChanged(nameof(LatencyLevel));
            }
        }

        public const string InterpacketDelayFeatureName = "GevSCPD";
        public int InterpacketDelay
        {
            get => GetCustomIntFeature(InterpacketDelayFeatureName);
            set
            {
                SetCustomIntFeature(InterpacketDelayFeatureName, value);
                RaisePropertyChanged(nameof(InterpacketDelay));
            }
        }

        public const string RequestTimeoutFeatureName = "GevRequestTimeout";
        public int RequestTimeout
        {
            get => GetCustomIntFeature(RequestTimeoutFeatureName);
            set
            {
                SetCustomIntFeature(RequestTimeoutFeatureName, value);
                RaisePropertyChanged(nameof(RequestTimeout));
            }
        }

        public const string DialogSelectorFeatureName = "DialogSelector";
        public string DialogSelector
        {
            get => GetCustomFeature(DialogSelectorFeatureName);
            set
            {
                SetCustomFeature(DialogSelectorFeatureName, value);
                RaisePropertyChanged(DialogSelectorFeatureName);
            }
        }
        public List<string> DialogSelectorOptions => GetCustomFeatureEnumOptions(DialogSelectorFeatureName);

        public const string DialogStatusFeatureName = "DialogStatus";
        /// <summary>
        /// Parsed with bool.TryParse, so device text other than true or false (in any case) makes
        /// GetCustomBoolFeature throw.
        /// </summary>
        public bool DialogStatus => GetCustomBoolFeature(DialogStatusFeatureName);

        public const string DialogInstructionFeatureName = "DialogInstruction";
        public string DialogInstruction => GetCustomFeature(DialogInstructionFeatureName);

        public const string DialogResultFeatureName = "DialogResult";
        public DiagnosticResult DialogResult
        {
            get
            {
                string name = GetCustomFeature(DialogResultFeatureName);
                // Parses case-insensitively, so "success" gives Success, and text matching no name
                // gives Undefined instead of throwing. Enum.TryParse also accepts numeric text,
                // which yields that number cast to the enum even if no member has that value.
                return Enum.TryParse(name, true, out DiagnosticResult result) ? result : DiagnosticResult.Undefined;
            }
        }

        public const string DialogResultMessageFeatureName = "DialogResultMessage";
        public string DialogResultMessage => GetCustomFeature(DialogResultMessageFeatureName);

        public const string DialogResultMessageArgumentsFeatureName = "DialogResultMessageArguments";
        /// <summary>
        /// Splits on both ';' and ',' and drops empty pieces, so "3;,5" gives ["3", "5"]. Pieces
        /// keep surrounding spaces, so "a, b" gives ["a", " b"].
        /// </summary>
        public List<string> DialogResultMessageArguments => GetCustomFeature(DialogResultMessageArgumentsFeatureName).Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        /// <summary>
        /// A null or blank message returns an empty string without formatting. Otherwise
        /// string.Format throws FormatException if the message has a placeholder index at or above
        /// the number of arguments.
        /// </summary>
        public string FullDialogResultMessage => string.IsNullOrWhiteSpace(DialogResultMessage) ? string.Empty : string.Format(DialogResultMessage, DialogResultMessageArguments.ToArray());

        public const string DialogAcquisitionRequestFeatureName = "DialogAcquisitionRequest";
        public bool DialogAcquisitionRequest
        {
            get => GetCustomBoolFeature(DialogAcquisitionRequestFeatureName);
            set
            {
                SetCustomBoolFeature(DialogAcquisitionRequestFeatureName, value);
                RaisePropertyChanged(DialogAcquisitionRequestFeatureName);
            }
        }

        public const string DialogStartCommandName = "DialogStart";
        /// <summary>
        /// The three dialog methods only send commands; none reads back state or raises
        /// notifications, so bound dialog values update only when they are read again.
        /// </summary>
        public void DialogStart()
        {
            ExecuteCommand(DialogStartCommandName);
        }

        public const string DialogNextCommandName = "DialogNext";
        public void DialogNext()
        {
            ExecuteCommand(DialogNextCommandName);
        }

        public const string DialogStopCommandName = "DialogStop";
        public void DialogStop()
        {
            ExecuteCommand(DialogStopCommandName);
        }

        public void DetectDeviceImageSource()
        {
            // DeviceImageSourceDetected is read back from the DeviceImageSource feature, so it
            // reflects detection only because the command runs first.
            ExecuteCommand(DeviceImageSourceDetectFeatureName);
            DeviceImageSourceDetected = DeviceImageSourceName;
            RaisePropertyChanged("DeviceImageSourceName");
            RaisePropertyChanged("DeviceImageSourceDetected");
        }

        /// <summary>
        /// Always present in DeviceImageSourceOptions: at index 0 when inserted, or wherever the
        /// device lists it otherwise.
        /// </summary>
        public const string DeviceImageSourceNone = "None";

        /* Constructor */

        public CogTrevistaCustomFeatures(ICogAcqFifo acqFifo)
        {
            // A null acqFifo, FrameGrabber or OwnedImagingDeviceAccess throws
            // ArgumentNullException naming acqFifo, so a constructed instance always holds an
            // access object.
            mAccess = acqFifo?.FrameGrabber?.OwnedImagingDeviceAccess ?? throw new ArgumentNullException(nameof(acqFifo));
        }

        /* Private helpers to convert strings to numeric values */

        private int GetCustomIntFeature(string name)
        {
            var valueString = GetCustomFeature(name);
            // int.TryParse uses the current culture and integer style, so "12.0" or "1,000" fails
            // and the method throws with the feature name and the raw text.
            if (int.TryParse(valueString, out var value))
            {
                return value;
            }
            throw new Exception(string.Format(CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkTrevistaSetCustomFeatureParseErrorMessageFormat_2"), name, valueString));
        }

        private void SetCustomIntFeature(string name, int value)
        {
            SetCustomFeature(name, value.ToString());
        }

        private double GetCustomDoubleFeature(string name)
        {
            string valueString = GetCustomFeature(name);
            // The invariant culture with these styles accepts "1,000.5" as 1000.5 and "1e-3" as
            // 0.001 regardless of regional settings; hex digits and currency symbols are rejected.
            if (double.TryParse(valueString,
                NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite |
                NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowExponent,
                CultureInfo.InvariantCulture,
                out double value))
            {
                return value;
            }
            throw new Exception(string.Format(CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkTrevistaSetCustomFeatureParseErrorMessageFormat_2"), name, valueString));
        }

        private void SetCustomDoubleFeature(string name, double value)
        {
            // Writes with the invariant culture so the decimal separator is always '.', matching
            // the parse above; 0.5 is written as "0.5" even on a system that uses a decimal comma.
            SetCustomFeature(name, value.ToString(CultureInfo.InvariantCulture));
        }

        private void SetCustomBoolFeature(string name, bool value)
        {
            // bool.ToString writes "True" or "False", which bool.TryParse accepts in any case and
            // with surrounding whitespace, so values round-trip.
            SetCustomFeature(name, value.ToString());
        }

        const double UsecPerMsec = 1000.0;

        /* Private helpers to get and set string custom features */

        private bool GetCustomBoolFeature(string name)
        {
            var valueString = GetCustomFeature(name);
            if (bool.TryParse(valueString, out var value))
            {
                return value;
            }
            throw new Exception(string.Format(CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkTrevistaSetCustomFeatureParseErrorMessageFormat_2"), name, valueString));
        }

        private string GetCustomFeature(string name)
        {
            // Each access helper checks mAccess first, so a missing access object gives an
            // InvalidOperationException with a localized message instead of a
            // NullReferenceException.
            if (mAccess == null)
            {
                throw new InvalidOperationException(CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkTrevistaCannotAccessFeaturesMessage"));
            }
            try
            {
                return mAccess.GetFeature(name);
            }
            catch (Exception ex)
            {
                // Any device failure is rethrown as a plain Exception whose localized message
                // includes the feature name and the original message, with the original kept as
                // InnerException.
                throw new Exception(string.Format(CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkTrevistaGetCustomFeatureErrorMessageFormat_2"), name, ex.Message), ex);
            }
        }

        private void SetCustomFeature(string name, string value)
        {
            if (mAccess == null)
            {
                throw new InvalidOperationException(CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkTrevistaCannotAccessFeaturesMessage"));
            }
            try
            {
                mAccess.SetFeature(name, value);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkTrevistaSetCustomFeatureErrorMessageFormat_2"), name, ex.Message), ex);
            }
        }

        private List<string> GetCustomFeatureEnumOptions(string name)
        {
            if (mAccess == null)
            {
                throw new InvalidOperationException(CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkTrevistaCannotAccessFeaturesMessage"));
            }
            try
            {
                // Cast<string> runs inside the try, so an InvalidCastException from a non-string
                // entry is wrapped like a device error; ToList builds a new list for the caller.
                return mAccess.GetValidEnumValues(name).Cast<string>().ToList();
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkTrevistaGetCustomFeatureErrorEnumValuesMessageFormat_2"), name, ex.Message), ex);
            }
        }

        private void ExecuteCommand(string name)
        {
            if (mAccess == null)
            {
                throw new InvalidOperationException(CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkTrevistaCannotAccessFeaturesMessage"));
            }
            try
            {
                mAccess.ExecuteCommand(name);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkTrevistaExecuteCommandErrorMessageFormat_2"), name, ex.Message), ex);
            }
        }
    }
}
