namespace Cognex.DisplacementSensorFieldCalibrator.Models
{
    using Cognex.DisplacementSensorFieldCalibrator.ViewModels;

    /// <summary>SimpleConveyorSetup stagger type criteria for selection.</summary>
    public class SetupStaggerTypeCriteria : ViewModelBase
    {
        /// <summary>Gets or sets the displayed text.</summary>
        public string Text { get; set; }

        /// <summary>Gets or sets the corresponding enum value.</summary>
        public eStaggerType Value { get; set; }
    }
}
