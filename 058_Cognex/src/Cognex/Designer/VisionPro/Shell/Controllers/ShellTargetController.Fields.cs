namespace Cognex.Designer.VisionPro.Shell.Controllers
{
    /// <summary>
    /// The static fields that ShellTargetController's static constructor fills (the piece of the class that declared
    /// them is not in the sources): the paths of the four tools, then the actions made for them and the start action.
    /// </summary>
    internal partial class ShellTargetController
    {
        private static readonly string toolPath;
        private static readonly string configurationToolPath;
        private static readonly string gigEConfigPath;
        private static readonly string pluginConfiguratorPath;

        internal static readonly Cognex.Explorer.Common.Actions.ExecutableTargetAction ToolAction;
        internal static readonly Cognex.Explorer.Common.Actions.ExecutableTargetAction ConfigurationAction;
        internal static readonly Cognex.Explorer.Common.Actions.ExecutableTargetAction GigEConfigAction;
        internal static readonly Cognex.Explorer.Common.Actions.XProcDocumentAction StartAction;
        internal static readonly Cognex.Explorer.Common.Actions.ExecutableTargetAction PluginConfiguratorAction;
    }
}
