using Cognex.Designer.Utils.Project;

namespace Cognex.Designer.Plugin
{
    /// <summary>
    /// Startup-info key under which the plugin manager reads the project's password (see
    /// PluginManager.GetAndUpdatePluginSettings).
    /// </summary>
    internal static class PluginConstants
    {
        public const string SessionPasswordKey = "EncryptionKey";
    }

    /// <summary>
    /// Startup-info key of the chosen project file (the plugin manager reads the project's settings from it) and the
    /// open dialog's filter for project files.
    /// </summary>
    internal static class MessageConstants
    {
        public const string PluginFileKey = "ProjectLocation";

        public const string CdpFileDialogFilter = "Project files (*" + ProjectUtilities.ProjectExtension + ")|*" + ProjectUtilities.ProjectExtension;
    }
}
