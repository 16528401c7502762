namespace Cognex.DisplacementSensorFieldCalibrator.Models
{
    using Cognex.DisplacementSensorFieldCalibrator.ViewModels;

    /// <summary>SimpleConveyorSetup calibration accuracy level criteria for selection.</summary>
    public class CalibrationAccuracyLevelCriteria : ViewModelBase
    {
        /// <summary>Gets or sets the displayed text.</summary>
        public string Text { get; set; }

        /// <summary>Gets or sets the corresponding enum value.</summary>
        public eCalibrationAccuracyLevel Value { get; set; }
    }
}
