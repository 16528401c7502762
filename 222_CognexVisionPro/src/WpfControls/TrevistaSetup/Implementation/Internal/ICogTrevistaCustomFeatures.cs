/*
 * Declares the result values of a diagnostic program and the internal contract through which setup
 * code reads and sets acquisition and diagnostic features. The interface inherits
 * INotifyPropertyChanged, so its get-only values, such as the line-rate maxima and the dialog
 * status and result, can be observed for changes. Several string properties are paired with a list
 * of options.
 */
using System.Collections.Generic;

namespace Cognex.VisionPro.WpfControls.TrevistaSetup.Implementation.Internal
{
    /// <summary>
    ///   Diagnostic program result values.
    /// </summary>
    public enum DiagnosticResult
    {
        /// <summary>
        /// Undefined is the first member and has the value zero, so a default DiagnosticResult is
        /// Undefined, which None also names.
        /// </summary>
        Undefined,
        Success,
        Error,
        Warning,
        /// <summary>
        /// No result (the name the diagnostic view model gives Undefined).
        /// </summary>
        None = Undefined
    }

    /// <summary>
    /// Get-only members here give no other sign of change than the inherited PropertyChanged event.
    /// </summary>
    internal interface ICogTrevistaCustomFeatures : System.ComponentModel.INotifyPropertyChanged
    {
        /******************************************************************************************
        * Features properties
        ******************************************************************************************/
        // Basic acquisition features
        string DeviceScanTypeName { get; }
        string DeviceImageSourceName { get; set; }
        string DeviceImageSourceDetected { get; }
        /// <summary>
        /// A plain List raises no change notification of its own, so a new set of options can be
        /// seen only through PropertyChanged on this property, not through its items.
        /// </summary>
        List<string> DeviceImageSourceOptions { get; }
        double ExposureTimeMsec { get; set; }
        double Contrast { get; set; }
        int OffsetX { get; set; }
        int OffsetY { get; set; }
        int Height { get; set; }
        int Width { get; set; }

        bool InSetupMode { get; set; }
        bool UseSimulatedEncoder { get; set; }
        double AcquisitionLineRate { get; set; }
        double AcquisitionLineRateMaximum { get; }
        double AcquisitionLineRateCurrentMaximum { get; }
        int EncoderResolution { get; set; }
        bool ReverseXY { get; set; }
        string LightingSequenceType { get; set; }
        List<string> LightingSequenceTypeOptions { get; }
        string LightingOrientation { get; set; }
        List<string> LightingOrientationOptions { get; }
        int LatencyLevel { get; set; }
        int InterpacketDelay { get; set; }
        int RequestTimeout { get; set; }

        /*******************************************************************************************
        * Diagnostics properties
        *******************************************************************************************/
        string DialogSelector { get; set; }
        List<string> DialogSelectorOptions { get; }
        bool DialogStatus { get; }
        string DialogInstruction { get; }
        /// <summary>
        /// None and Undefined compare equal, so a check against either one matches both.
        /// </summary>
        DiagnosticResult DialogResult { get; }
        string DialogResultMessage { get; }
        List<string> DialogResultMessageArguments { get; }
        string FullDialogResultMessage { get; }
        bool DialogAcquisitionRequest { get; set; }

        /*******************************************************************************************
        * Methods
        *******************************************************************************************/
        void DialogStart();
        void DialogNext();
        void DialogStop();
        void DetectDeviceImageSource();
    }
}
