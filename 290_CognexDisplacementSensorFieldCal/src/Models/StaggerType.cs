namespace Cognex.DisplacementSensorFieldCalibrator.Models
{
    /// <summary>
    /// SimpleConveyor stagger type selection.
    /// </summary>
    public class StaggerType
    {
        /// <summary>Gets or sets the displayed text.</summary>
        public string Text { get; set; }

        /// <summary>Gets or sets the corresponding value.</summary>
        public eStaggerType Value { get; set; }
    }
}
