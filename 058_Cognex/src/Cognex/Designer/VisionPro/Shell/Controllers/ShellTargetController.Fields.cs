namespace Cognex.Designer.VisionPro.Shell.Controllers
{
    /// <summary>
    /// The static fields that ShellTargetController's static constructor fills (the piece of the class that declared
    /// them is not in the sources): the paths of the four tools, then the actions made for them and the start action.
    /// </summary>
    internal partial class ShellTargetController
    {
        private static readonly string SUIPNuREI;
        private static readonly string kc92mnhak;
        private static readonly string gbW5FTTjJ;
        private static readonly string oWy1hWYOl;

        internal static readonly Cognex.Explorer.Common.Actions.ExecutableTargetAction mwJTkKjB1;
        internal static readonly Cognex.Explorer.Common.Actions.ExecutableTargetAction kUo71iDus;
        internal static readonly Cognex.Explorer.Common.Actions.ExecutableTargetAction zaEG6Kljl;
        internal static readonly Cognex.Explorer.Common.Actions.XProcDocumentAction fOAinyEpk;
        internal static readonly Cognex.Explorer.Common.Actions.ExecutableTargetAction DXUJ4XKKp;
    }
}
