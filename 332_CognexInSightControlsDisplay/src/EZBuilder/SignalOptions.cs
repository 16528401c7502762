namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Defines which signals are offered.
    /// </summary>
    internal enum SignalOptions
    {
        /// <summary>
        /// Only boolean outputs
        /// </summary>
        BooleanOutputs,

        /// <summary>
        /// All signals
        /// </summary>
        All,
        CoreOutputOnly
    }
}
