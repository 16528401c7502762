namespace Cognex.DisplacementSensorFieldCalibrator.Models
{
    using Cognex.DisplacementSensorFieldCalibrator.ViewModels;

    /// <summary>SimpleConveyorSetup stage motion distance units criteria for selection.</summary>
    public class StageMotionDistanceUnitsCriteria : ViewModelBase
    {
        /// <summary>Gets or sets the displayed text.</summary>
        public string Text { get; set; }

        /// <summary>Gets or sets the corresponding enum value.</summary>
        public eStageMotionDistanceUnits Value { get; set; }
    }
}
