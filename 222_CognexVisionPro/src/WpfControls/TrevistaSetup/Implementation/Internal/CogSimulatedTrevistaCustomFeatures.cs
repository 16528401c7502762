/*
 * Supplies fixed, in-memory values for each member of ICogTrevistaCustomFeatures, so the setup UI
 * can be shown and exercised without a camera. Writable settings are held in private fields and
 * stored through SetBackingField from NotificationObject, which raises change notifications for
 * bindings. Read-only settings return values fixed at construction. Each option list is created
 * once per instance and returned directly, so every caller gets the same list object. The
 * diagnostic dialog values have no setters and nothing in the class assigns them, and the result
 * message is built from a template and a semicolon-separated argument string.
 */
using System.Collections.Generic;
using Cognex.VisionPro.WpfControls.Common.Implementation.Internal;
using System.Linq;

namespace Cognex.VisionPro.WpfControls.TrevistaSetup.Implementation.Internal
{
    internal class CogSimulatedTrevistaCustomFeatures : NotificationObject, ICogTrevistaCustomFeatures
    {
        /// <summary>
        /// Read-only constant; it raises no notifications because nothing can change it.
        /// </summary>
        private readonly string _deviceScanTypeName = "Line Scan";
        public string DeviceScanTypeName => _deviceScanTypeName;

        /// <summary>
        /// Backs DeviceImageSourceOptions; "None" is the first entry and also the default name,
        /// matching the real class, which also keeps "None" in its list.
        /// </summary>
        private readonly List<string> _deviceImageSourceOptions = new List<string>() { "None", "Basler", "Other" };
        private string _deviceImageSourceName = "None";
        public string DeviceImageSourceName
        {
            get => _deviceImageSourceName;
            set => SetBackingField(ref _deviceImageSourceName, value);
        }
        private string _deviceImageSourceDetect = "None";
        public string DeviceImageSourceDetected
        {
            get => _deviceImageSourceDetect;
            set => SetBackingField(ref _deviceImageSourceDetect, value);
        }
        public List<string> DeviceImageSourceOptions => _deviceImageSourceOptions;

        /// <summary>
        /// Held in milliseconds, as the UI sees it; the real class divides the device value by
        /// 1000, so 0.5 here corresponds to a device value of 500.
        /// </summary>
        private double _exposureTimeMsec = 0.5;
        public double ExposureTimeMsec
        {
            get => _exposureTimeMsec;
            set => SetBackingField(ref _exposureTimeMsec, value);
        }

        private double _contrast = 0;
        public double Contrast
        {
            get => _contrast;
            set => SetBackingField(ref _contrast, value);
        }
        private int _offsetX = 0;
        public int OffsetX
        {
            get => _offsetX;
            set => SetBackingField(ref _offsetX, value);
        }

        private int _offsetY = 0;
        public int OffsetY
        {
            get => _offsetY;
            set => SetBackingField(ref _offsetY, value);
        }

        /// <summary>
        /// The default image is 3840 wide by 4096 high, and both offsets start at 0.
        /// </summary>
        private int _height = 4096;
        public int Height
        {
            get => _height;
            set => SetBackingField(ref _height, value);
        }

        private int _width = 3840;
        public int Width
        {
            get => _width;
            set => SetBackingField(ref _width, value);
        }

        /// <summary>
        /// Starts in setup mode; the real class stores this flag on the device as the text "On" or
        /// "Off".
        /// </summary>
        private bool _inSetupMode = true;
        public bool InSetupMode
        {
            get => _inSetupMode;
            set => SetBackingField(ref _inSetupMode, value);
        }

        private double _acquisitionLineRate = 10000;
        public double AcquisitionLineRate
        {
            get => _acquisitionLineRate;
            set => SetBackingField(ref _acquisitionLineRate, value);
        }
        /// <summary>
        /// The current maximum (700000) is below the absolute maximum (800000), and the initial
        /// rate of 10000 is under both, so a range check against either bound accepts the default.
        /// </summary>
        private readonly double _acquisitionLineRateMaximum = 800000;
        public double AcquisitionLineRateMaximum => _acquisitionLineRateMaximum;
        private readonly double _acquisitionLineRateCurrentMaximum = 700000;
        public double AcquisitionLineRateCurrentMaximum => _acquisitionLineRateCurrentMaximum;

        /// <summary>
        /// Off by default; in the real class this flag is backed by the AcquisitionLineRateEnable
        /// feature.
        /// </summary>
        private bool _useSimulatedEncoder = false;
        public bool UseSimulatedEncoder
        {
            get => _useSimulatedEncoder;
            set => SetBackingField(ref _useSimulatedEncoder, value);
        }

        private int _encoderResolution = 10000;
        public int EncoderResolution
        {
            get => _encoderResolution;
            set => SetBackingField(ref _encoderResolution, value);
        }

        private bool _reverseXY = false;
        public bool ReverseXY
        {
            get => _reverseXY;
            set => SetBackingField(ref _reverseXY, value);
        }

        private string _lightingSequenceType = "Diagonal";
        public string LightingSequenceType
        {
            get => _lightingSequenceType;
            set => SetBackingField(ref _lightingSequenceType, value);
        }

        private readonly List<string> _lightingSequenceTypeOptions = new List<string>() { "Diagonal", "Axial" };
        public List<string> LightingSequenceTypeOptions => _lightingSequenceTypeOptions;

        private string _lightingOrientation = "0 deg";
        public string LightingOrientation
        {
            get => _lightingOrientation;
            set => SetBackingField(ref _lightingOrientation, value);
        }

        private readonly List<string> _lightingOrientationOptions = new List<string>() { "0 deg", "90 deg", "180 deg", "270 deg" };
        public List<string> LightingOrientationOptions => _lightingOrientationOptions;

        private int _latencyLevel = 3;
        public int LatencyLevel
        {
            get => _latencyLevel;
            set => SetBackingField(ref _latencyLevel, value);
        }

        private int _interpacketDelay = 3;
        public int InterpacketDelay
        {
            get => _interpacketDelay;
            set => SetBackingField(ref _interpacketDelay, value);
        }

        private int _requestTimeout = 3;
        public int RequestTimeout
        {
            get => _requestTimeout;
            set => SetBackingField(ref _requestTimeout, value);
        }

        /// <summary>
        /// The selected entry matches the first option exactly, so a case-sensitive match
        /// against the list succeeds.
        /// </summary>
        private string _dialogSelector = "Brightness detection";
        public string DialogSelector
        {
            get => _dialogSelector;
            set => SetBackingField(ref _dialogSelector, value);
        }
        private List<string> _dialogSelectorOptions = new List<string>() { "Brightness detection", "Focus detection", "Orientation detection", "Frame trigger input detection", "Encoder movement detection" };
        public List<string> DialogSelectorOptions => _dialogSelectorOptions;

        /// <summary>
        /// These dialog state fields have no setters and nothing assigns them, so DialogStatus
        /// stays false and DialogResult stays Success for the life of the object.
        /// </summary>
        private bool _dialogStatus = false;
        public bool DialogStatus => _dialogStatus;

        private string _dialogInstruction = "Useful instructions";
        public string DialogInstruction => _dialogInstruction;

        private DiagnosticResult _dialogResult = DiagnosticResult.Success;
        public DiagnosticResult DialogResult => _dialogResult;

        /// <summary>
        /// Composite format template with two placeholders, filled from
        /// DialogResultMessageArguments.
        /// </summary>
        private string _dialogResultMessage = "Result Message 1: {0}, 2 {1}.";
        public string DialogResultMessage => _dialogResultMessage;

        private string _dialogResultMessageArguments = "foo;bar";
        /// <summary>
        /// Splits on ';' only and drops empty pieces, building a new list on each read; "foo;bar"
        /// yields ["foo", "bar"], and "foo;;bar" would yield the same.
        /// </summary>
        public List<string> DialogResultMessageArguments => _dialogResultMessageArguments.Split(new[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries).ToList();
        /// <summary>
        /// Formats the template with the split arguments, so "Result Message 1: {0}, 2 {1}." with
        /// foo and bar becomes "Result Message 1: foo, 2 bar.".
        /// </summary>
        public string FullDialogResultMessage => string.Format(DialogResultMessage, DialogResultMessageArguments.ToArray());

        /// <summary>
        /// The only writable dialog value; setting it raises a change notification and does nothing
        /// else here.
        /// </summary>
        private bool _dialogAcquisitionRequest = false;
        public bool DialogAcquisitionRequest
        {
            get => _dialogAcquisitionRequest;
            set => SetBackingField(ref _dialogAcquisitionRequest, value);
        }

        public void DialogStart()
        {
        }

        public void DialogNext()
        {
        }

        public void DialogStop()
        {
        }

        public void DetectDeviceImageSource()
        {
        }
    }
}
