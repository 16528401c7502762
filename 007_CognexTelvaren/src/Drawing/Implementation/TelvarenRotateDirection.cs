namespace Cognex.Telvaren.Drawing.Implementation
{
    /// <summary>
    /// The rounding precision (decimal places of the angle) that the rotate edit handle passes to
    /// ITelvarenRotatableGraphic.RotateBy.
    /// </summary>
    internal static class TelvarenRotateDirection
    {
        /// <summary>
        /// A mouse drag turns the graphic in whole degrees.
        /// </summary>
        public const int Clockwise = 0;

        /// <summary>
        /// A nudge keeps the angle on the 0.1 degree grid that the nudge itself rounds to.
        /// </summary>
        public const int NoRotate = 1;
    }
}
