namespace Cognex.Designer.IDE.Views.Internal.ViewModels
{
    /// <summary>
    /// The names of the settings view models' properties, as their change notifications and
    /// validation name them.
    /// </summary>
    internal static class ViewModelProperties
    {
        public const string GeneralSettings_ProjectName = "ProjectName";

        public const string GeneralSettings_ProjectPassword = "ProjectPassword";

        public const string GeneralSettings_VersionString = "VersionString";

        public const string Global_ErrorMessage = "ErrorMessage";
    }
}
