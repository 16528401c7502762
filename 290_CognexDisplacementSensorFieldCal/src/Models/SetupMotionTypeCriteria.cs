namespace Cognex.DisplacementSensorFieldCalibrator.Models
{
    using Cognex.DisplacementSensorFieldCalibrator.ViewModels;

    /// <summary>SimpleConveyorSetup motion type criteria for selection.</summary>
    public class SetupMotionTypeCriteria : ViewModelBase
    {
        /// <summary>Gets or sets the displayed text.</summary>
        public string Text { get; set; }

        /// <summary>Gets or sets the corresponding enum value.</summary>
        public eMotionType Value { get; set; }
    }
}
