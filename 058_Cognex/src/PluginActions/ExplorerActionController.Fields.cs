namespace PluginActions
{
    /// <summary>
    /// The static fields that ExplorerActionController's static constructor fills (the piece of the class that declared
    /// them is not in the sources): the paths of the four tools, then the actions made for them and the start action.
    /// </summary>
    internal partial class ExplorerActionController
    {
        private static readonly string toolPath;
        private static readonly string shellToolPath;
        private static readonly string gigEConfigPath;
        private static readonly string configuratorPath;

        internal static readonly Cognex.Explorer.Common.Actions.ExecutableTargetAction ToolAction;
        internal static readonly Cognex.Explorer.Common.Actions.ExecutableTargetAction ShellAction;
        internal static readonly Cognex.Explorer.Common.Actions.ExecutableTargetAction GigEConfigAction;
        internal static readonly Cognex.Explorer.Common.Actions.XProcDocumentAction StartAction;
        internal static readonly Cognex.Explorer.Common.Actions.ExecutableTargetAction ConfiguratorAction;
    }
}
