namespace Cognex.DisplacementSensorFieldCalibrator.Models
{
    using Cognex.DisplacementSensorFieldCalibrator.ViewModels;

    /// <summary>SimpleConveyorSetup line speed units criteria for selection.</summary>
    public class LineSpeedUnitsCriteria : ViewModelBase
    {
        /// <summary>Gets or sets the displayed text.</summary>
        public string Text { get; set; }

        /// <summary>Gets or sets the corresponding enum value.</summary>
        public eLineSpeedUnits Value { get; set; }
    }
}
