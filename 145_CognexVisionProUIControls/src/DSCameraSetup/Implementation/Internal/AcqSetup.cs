/*
 * Holds a flat set of acquisition settings as auto-properties, storing any value as given,
 * including zero, negative values or a null file path. A change event is declared, but the
 * property setters raise nothing themselves. Notifications go out only when OnPropertyChanged is
 * called, either from a derived class or from code inside this type.
 */
using Vision = MivaNix;
namespace Cognex.VisionProUI.Controls.DSCameraSetup.Implementation.Internal
{
    public class AcqSetup
    {
        public int BinarizationThreshold { get; set; }
        public bool BridgeDetectionZones { get; set; }
        public double Contrast { get; set; }
        public double DetectionSensitivity { get; set; }
        public double DistancePerCycle { get; set; }
        public bool EnableGraphics { get; set; }
        public bool EnableXScale { get; set; }
        public bool EnableZOffset { get; set; }
        public bool EnableZScale { get; set; }
        public double ExpectedMotionSpeed { get; set; }
        public double ExpectedYScale { get; set; }
        public double ExposureTime { get; set; }
        public string FieldCalibrationFile { get; set; }
        public int FieldCalibrationSpace3DSensorIndex { get; set; }
        public double FieldCalibrationXScale { get; set; }
        public double FieldCalibrationYScale { get; set; }
        public double FieldCalibrationZScale { get; set; }
        public double FirstPixelLocation { get; set; }
        public bool GhostMode { get; set; }
        public bool HighDynamicRange { get; set; }
        public bool IgnoreTooFastEncoder { get; set; }
        public bool IsReadOnlyMode { get; set; }
        public bool LinkDetectionZones { get; set; }
        public int MinimumBinarizationLineWidth { get; set; }
        public int OriginX { get; set; }
        /// <summary>
        /// This is the only property typed from the aliased namespace, so this class depends on
        /// that namespace only through this enum.
        /// </summary>
        public Vision.Acquisition.ImagePixelFormatConstants OutputPixelFormat { get; set; }
        public int StartAcqOnEncoderCount { get; set; }
        public int StepsPerLine { get; set; }
        public bool UseDefaultScales { get; set; }
        public bool UseFieldCalibration { get; set; }
        public bool UseSingleChannel { get; set; }
        public int WidthX { get; set; }
        public double XScale { get; set; }
        public int YHeight { get; set; }
        public double ZContinuityThreshold { get; set; }
        public bool ZContinuityThresholdEnable { get; set; }
        public double ZDetectionBase { get; set; }
        public double ZDetectionBase2 { get; set; }
        public double ZDetectionHeight { get; set; }
        public double ZDetectionHeight2 { get; set; }
        public int ZDetectionSampling { get; set; }
        public int ZDetectionSampling2 { get; set; }
        public double ZOffset { get; set; }
        public bool Zone1Enabled { get; set; }
        public bool Zone2Enabled { get; set; }
        public double ZScale { get; set; }
        public bool AutoCorrectPixelRowOrder { get; set; }


        /// <summary>
        /// Subscribers receive this instance as the sender and the exact args passed to
        /// OnPropertyChanged.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// It is virtual and protected so derived classes can raise or intercept notifications.
        /// Callers supply the args, so the property name they carry is whatever the caller put in.
        /// </summary>
        protected virtual void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The null-conditional call does nothing when no handler is subscribed, instead of
            // throwing.
            this.PropertyChanged?.Invoke(this, e);
		}
    }
}
