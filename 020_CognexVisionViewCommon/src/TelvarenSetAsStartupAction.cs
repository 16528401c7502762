namespace Cognex.VisionView.Common
{
    /// <summary>
    ///     Use to specify the behavior of the set as startup connection command
    /// </summary>
    public enum TelvarenSetAsStartupAction
    {
        /// <summary>
        ///     Always set the current sensor connection as startup connection
        /// </summary>
        Always,
        /// <summary>
        ///     Never set the current sensor connection as startup connection
        /// </summary>
        Never,
        /// <summary>
        ///     Ask the user if they want to set the current connection as startup connection
        /// </summary>
        Ask
    }
}
