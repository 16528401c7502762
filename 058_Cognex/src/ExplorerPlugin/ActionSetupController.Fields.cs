namespace ExplorerPlugin
{
    /// <summary>
    /// The static fields that ActionSetupController's static constructor fills (the piece of the class that declared
    /// them is not in the sources): the paths of the four tools, then the actions made for them and the start action.
    /// </summary>
    internal partial class ActionSetupController
    {
        private static readonly string OYCoSSXff;
        private static readonly string EWJPxmNgK;
        private static readonly string KX92WJhBY;
        private static readonly string q5clX5Sw2;

        internal static readonly Cognex.Explorer.Common.Actions.ExecutableTargetAction OIKjRHuJM;
        internal static readonly Cognex.Explorer.Common.Actions.ExecutableTargetAction oVphaZhuL;
        internal static readonly Cognex.Explorer.Common.Actions.ExecutableTargetAction KDlc9ll7y;
        internal static readonly Cognex.Explorer.Common.Actions.XProcDocumentAction QstiJ5iaQ;
        internal static readonly Cognex.Explorer.Common.Actions.ExecutableTargetAction yIaDbt0Vy;
    }
}
