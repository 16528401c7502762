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
        Ask,
        // The names the VisionView screens (021) use for the same three choices.
        AlwaysOn = Always,
        AlwaysOff = Never,
        PromptUser = Ask,
        TelvarenNone = Never,
        TelvarenLogonAsCurrentUser = Ask,
        TelvarenLogonAsDefaultUser = Always
    }
}
