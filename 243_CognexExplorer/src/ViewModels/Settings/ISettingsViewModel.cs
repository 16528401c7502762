namespace Cognex.Explorer.ViewModels.Settings
{
    /// <summary>
    /// Explorer settings base interface
    /// </summary>
    public interface ISettingsViewModel
    {
        /// <summary>
        /// Gets the DisplayName (displayed in the left list).
        /// </summary>
        string DisplayName
        {
            get;
        }
        /// <summary>
        /// This method is used to save the settings given by the settings class and to restart the explorer.
        /// </summary>
        void Save();
        /// <summary>
        /// This method is used to cancel the settings and discard the user entries.
        /// </summary>
        void Cancel();
    }
}
