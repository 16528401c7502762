namespace Cognex.Core.Utils
{
    /// <summary>
    /// Fixed names the designer editor uses for its files and folders.
    /// </summary>
    public static class ConstStrings
    {
        /// <summary>
        /// Folder, under the user's private data folder, that holds one JSON file per environment
        /// setting.
        /// </summary>
        public const string PluginSettingsFolderName = "PluginSettings";
    }
}
