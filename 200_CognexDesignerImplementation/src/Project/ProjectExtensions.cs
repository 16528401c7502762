namespace Cognex.Designer.Implementation.Project
{
    /// <summary>
    /// Names that a project's general settings hold. No part held this class; only the members its callers use
    /// (part 045's project file verifier).
    /// </summary>
    public static class ProjectExtensions
    {
        /// <summary>
        /// The layout mode of a project saved in the advanced view: the settings' LayoutMode is the layout ID of the
        /// view the project was saved in, and the advanced view's layout ID is "AdvancedLayout" (045's AdvancedUserView).
        /// </summary>
        public const string AdvancedViewMode = "AdvancedLayout";
    }
}
