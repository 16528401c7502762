namespace Cognex.InSight.Controls.UI
{
    /// <summary>
    /// The reason a close was requested.
    /// </summary>
    public enum RequestCloseReason
    {
        /// <summary>
        /// Where the close request came from.
        /// </summary>
        Disconnect,
        Cancel,
        Save,
        Windows,
    }
}
