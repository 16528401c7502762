namespace Cognex.Launcher.Controls.ViewModels
{
    /// <summary>
    /// The access level for a set of features.
    /// </summary>
    public enum AccessLevelsTypes
    {
        /// <summary>
        /// All features are available to be edited.
        /// </summary>
        Full,

        /// <summary>
        /// All features are available for viewing, but some features are read-only.
        /// </summary>
        Protected,

        /// <summary>
        /// Only some features are available for viewing, and some features are read-only.
        /// </summary>
        Locked
    }
}
