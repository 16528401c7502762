/*
 * Extension methods on IWorkspace that reject a null workspace and then forward to the
 * ViDiWorkspaceContextService taken from ServiceLocator.Instance, which holds each workspace's
 * editor context; every call looks the service up again instead of caching it.
 */
using System;
using ViDi2.Common.Utilities;
using ViDi2.Training;

namespace Cognex.Designer.Spreadsheet.ViDi.Editor.Extensions
{
    internal static class WorkspaceContextExtensions
    {
        public static EditorMode? GetEditorMode(this IWorkspace workspace)
        {
            if(workspace == null)
            {
                throw new ArgumentNullException(nameof(workspace));
            }
            // Null when no context has been set for this workspace; the view-model factories then
            // keep their base, unrestricted behaviour.
            return ViDi2.Common.Utilities.ServiceLocator.Instance.GetExistingInstance<ViDiWorkspaceContextService>().GetEditorMode(workspace);
        }

        public static void StartRefixture(this IWorkspace workspace)
        {
            if(workspace == null)
            {
                throw new ArgumentNullException(nameof(workspace));
            }
            // Does nothing when the workspace has no context.
            ViDi2.Common.Utilities.ServiceLocator.Instance.GetExistingInstance<ViDiWorkspaceContextService>().StartRefixture(workspace);
        }

        public static string GetRefixtureCellLocationSpan(this IWorkspace workspace)
        {
            if(workspace == null)
            {
                throw new ArgumentNullException(nameof(workspace));
            }
            // Returns the context's FixtureCellLocation, or null when the workspace has no
            // context.
            return ViDi2.Common.Utilities.ServiceLocator.Instance.GetExistingInstance<ViDiWorkspaceContextService>().GetFixtureCellLocation(workspace);
        }
    }
}
