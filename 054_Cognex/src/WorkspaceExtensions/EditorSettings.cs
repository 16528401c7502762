using System;
using Cognex.Designer.Spreadsheet.ViDi.Editor;

namespace WorkspaceExtensions
{
    /// <summary>
    /// The editor settings of a workspace, as the shared ViDiWorkspaceContextService holds them for the editor that has
    /// the workspace open (the service must be registered with the runtime's service locator).
    /// </summary>
    internal static class EditorSettings
    {
        /// <summary>The editor mode of the workspace, or null if no editor has registered it.</summary>
        public static EditorMode? GetEditorMode(ViDi2.IWorkspace workspace)
        {
            if (workspace == null) { throw new ArgumentNullException(nameof(workspace)); }

            return ViDi2.Common.Utilities.ServiceLocator.Instance.GetExistingInstance<ViDiWorkspaceContextService>().GetEditorMode(workspace);
        }

        /// <summary>The cell that gives the workspace its fixture (its location), or null if no editor has registered it.</summary>
        public static string GetFixtureReference(ViDi2.IWorkspace workspace)
        {
            if (workspace == null) { throw new ArgumentNullException(nameof(workspace)); }

            return ViDi2.Common.Utilities.ServiceLocator.Instance.GetExistingInstance<ViDiWorkspaceContextService>().GetFixtureCellLocation(workspace);
        }
    }
}
