namespace Cognex.Designer.VisionPro.IDE.Internal
{
    /// <summary>
    /// Names of the two startup options (IStartupInfo keys, compared without case) with either of
    /// which the IDE host starts on the default layout with the project's main page and first task
    /// open (see <see cref="IdeHostApplicationBase"/>). The values are chosen plainly: no source
    /// gives them.
    /// </summary>
    internal static class Images
    {
        public const string ToolEditSequenceExploreSimulateAll = "ToolEditSequenceExploreSimulateAll";

        public const string GroupEditIoAuthor = "GroupEditIoAuthor";
    }
}
