namespace Cognex.Launcher.Controls.ViewModels
{
    /// <summary>
    /// Access Levels
    /// </summary>
    public enum AccessLevels
    {
        /// <summary>
        /// Full Access
        /// </summary>
        Full = 0,
        /// <summary>
        /// Protected
        /// </summary>
        Protected,
        /// <summary>
        /// Locked
        /// </summary>
        Locked
    }
}
