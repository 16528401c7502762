namespace Cognex.DisplacementSensorFieldCalibrator.Models
{
    /// <summary>
    /// SimpleConveyor motion type selection.
    /// </summary>
    public class MotionType
    {
        /// <summary>Gets or sets the displayed text.</summary>
        public string Text { get; set; }

        /// <summary>Gets or sets the corresponding value.</summary>
        public eMotionType Value { get; set; }
    }
}
