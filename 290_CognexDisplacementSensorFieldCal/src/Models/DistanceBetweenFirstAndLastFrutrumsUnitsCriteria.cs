namespace Cognex.DisplacementSensorFieldCalibrator.Models
{
    using Cognex.DisplacementSensorFieldCalibrator.ViewModels;

    /// <summary>SimpleConveyorSetup distance between first and last frutrums units criteria for selection.</summary>
    public class DistanceBetweenFirstAndLastFrutrumsUnitsCriteria : ViewModelBase
    {
        /// <summary>Gets or sets the displayed text.</summary>
        public string Text { get; set; }

        /// <summary>Gets or sets the corresponding enum value.</summary>
        public eDistanceBetweenFirstAndLastFrutrumsUnits Value { get; set; }
    }
}
