using System;
using Cognex.Designer.Spreadsheet.ViDi.Editor;
using ViDi2.Training.UI;

namespace WorkspaceExtensions
{
    /// <summary>
    /// Extension methods that hand each call to the shared ViDiWorkspaceContextService, so they
    /// work only once that service is registered with the service locator.
    /// </summary>
    internal static class WorkspaceExtensions2
    {
        /// <summary>Gets the editor mode.</summary>
        /// <param name="workspace">The workspace.</param>
        /// <returns>The associated editor mode or <b>null</b> if the workspace is unknown.</returns>
        /// <exception cref="System.ArgumentNullException"></exception>
        public static EditorMode? GetEditorMode2(this ViDi2.Training.IWorkspace workspace)
        {
            // The argument is checked before the service is looked up, so a null workspace always
            // gives ArgumentNullException and never a service lookup.
            if (workspace == null) { throw new System.ArgumentNullException(nameof(workspace)); }

            // GetExistingInstance takes the already registered service and does not create one, so
            // every workspace call goes through one shared context.
            return ViDi2.Common.Utilities.ServiceLocator.Instance.GetExistingInstance<ViDiWorkspaceContextService>().GetEditorMode(workspace);
        }

        /// <summary>Switches the workspace into Refixturing mode.</summary>
        /// <param name="workspace">The workspace.</param>
        /// <exception cref="System.ArgumentNullException"></exception>
        public static void StartWorkspaceRefixture(this ViDi2.Training.IWorkspace workspace)
        {
            if (workspace == null) { throw new System.ArgumentNullException(nameof(workspace)); }

            ViDi2.Common.Utilities.ServiceLocator.Instance.GetExistingInstance<ViDiWorkspaceContextService>().StartRefixture(workspace);
        }

        /// <summary>Get name and directory of currently open workspace.</summary>
        /// <param name="workspace">The workspace.</param>
        /// <returns>String that contains of 'E:\...\nameWorkspace.vrws' or 'nameWorkspace.vrws' if it is not saved.</returns>
        /// <exception cref="System.ArgumentNullException"></exception>
        public static String GetFixtureLocation(this ViDi2.Training.IWorkspace workspace)
        {
            if (workspace == null) { throw new System.ArgumentNullException(nameof(workspace)); }

            // The service result is cast to String, so any other non-null type would throw
            // InvalidCastException here.
            return (String)ViDi2.Common.Utilities.ServiceLocator.Instance.GetExistingInstance<ViDiWorkspaceContextService>().GetFixtureCellLocation(workspace);
        }
    }
}
