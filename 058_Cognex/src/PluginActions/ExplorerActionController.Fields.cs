namespace PluginActions
{
    /// <summary>
    /// The static fields that ExplorerActionController's static constructor fills (the piece of the class that declared
    /// them is not in the sources): the paths of the four tools, then the actions made for them and the start action.
    /// </summary>
    internal partial class ExplorerActionController
    {
        private static readonly string wjJ7DbVaa;
        private static readonly string M9oP2xTwe;
        private static readonly string jkj4gOA9T;
        private static readonly string jUmiFJeP0;

        internal static readonly Cognex.Explorer.Common.Actions.ExecutableTargetAction m7WbLYkyo;
        internal static readonly Cognex.Explorer.Common.Actions.ExecutableTargetAction wTmlQRMwP;
        internal static readonly Cognex.Explorer.Common.Actions.ExecutableTargetAction OpbMbJXxG;
        internal static readonly Cognex.Explorer.Common.Actions.XProcDocumentAction CifFcBwyJ;
        internal static readonly Cognex.Explorer.Common.Actions.ExecutableTargetAction OL99OksAl;
    }
}
