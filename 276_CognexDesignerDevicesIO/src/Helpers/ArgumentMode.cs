namespace Cognex.Designer.Devices.IO.Helpers
{
    /// <summary>
    /// Constants of possible argument modes
    /// </summary>
    public enum ArgumentMode
    {
        /// <summary>
        /// All mode
        /// </summary>
        All,    // 0

        /// <summary>
        /// Pin mode
        /// The resulting value will have both options of Pins and Parameters.
        /// The list of pins depends on the configured events and is changed after every
        /// event edit.
        /// </summary>
        Pin,    // 1

        /// <summary>
        /// Parameter mode
        /// The resulting value will have both options of Pins and Parameters. In this mode the value's
        /// pins won't change after an event edit.
        /// </summary>
        Parameter,  // 2
    }
}
