namespace Cognex.Designer.Core
{
    /// <summary>
    /// Ids of the models that a remote connection serves.
    /// </summary>
    public static class Interfaces
    {
        /// <summary>
        /// The id of the project's general settings model (the key the settings are stored under).
        /// </summary>
        public const string GeneralSettingsModelId = "GeneralSettings";
    }
}
