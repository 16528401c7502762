/*
 * Extension helpers that set up the ViDi training UI services and work with workspaces and tools.
 * InitializeViDi initializes the dispatcher helper and the suite service locator, turns expert
 * mode on, and then replaces several service-locator registrations with restricted factories and
 * view models. The other helpers refresh and search workspace lists, apply default settings to
 * tools, and wrap a workspace in a disposable scope that closes it on dispose unless it was
 * already open.
 */
using Cognex.Diagnostics.Logging;
using ExpertMode;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Linq;
using ToolParameters;
using ViDi2;
using ViDi2.Common.Utilities;
using ViDi2.Training;
using ViDi2.Training.Local;
using ViDi2.Training.UI;
using ViDi2.Training.UI.ViewModels;
using ViDi2.UI;
using IBlueTool = ViDi2.Training.IBlueTool;
using IManualRegionOfInterest = ViDi2.Training.IManualRegionOfInterest;
using ITool = ViDi2.Training.ITool;
using IWorkspace = ViDi2.Training.IWorkspace;

namespace Cognex.Designer.Spreadsheet.ViDi.Editor
{
    using ServiceLocator = ViDi2.Common.Utilities.ServiceLocator; // the namespace Cognex.ServiceLocator would hide it
    public static partial class ViDiExtensions
    {
        private static readonly ILogger Log = LogManager.GetLogger<Cognex.Designer.Spreadsheet.ViDi.IDE.Editor.ViDiEditor>();
        private static readonly string DefaultFeatureFilter = "Foreground";

        public static void InitializeViDi()
        {
            DispatcherHelper.Initialize();
            ViDiSuiteServiceLocator.Initialize();

            ExpertModeStateService.ExpertModeState expertModeState = default;
            // Expert mode is set to true before the state is registered with the service.
            expertModeState.SetExpertMode(true);
            ExpertModeStateService.RegisterService(expertModeState);

            ServiceLocator instance = ServiceLocator.Instance;

            // All registrations of this factory type are removed first, so the Read and Blue
            // factories below, keyed by their ToolType names, become the only ones.
            instance.Unregister<IToolModelsViewModelFactory>();
            instance.Register<IToolModelsViewModelFactory>(() => new RestrictedLayoutBlueReadToolViewModelFactory(), ToolType.Read.ToString());
            instance.Register<IToolModelsViewModelFactory>(() => new RestrictedLayoutBlueToolViewModelFactory(), ToolType.Blue.ToString());
            instance.Register(() => new ViDiWorkspaceContextService());

            Register<IToolPillViewModelFactory>(() => new ConditionallyDisallowAddOrRemoveFactory());
            Register<IStreamPillViewModelFactory>(() => new ConditionallyDisallowAddOrRemoveFactory());
            Register<INewToolSelectViewModelFactory>(() => new RestrictedNewToolSelectViewModelFactory());
            Register<IToolParametersViewModelFactory>(() => new ToolParametersFactory());
            Register<IViewerViewModelFactory>(() => new RestrictedViewerViewModelFactory());
            // The tool chain view model is registered with stream editing turned off.
            Register<IToolChainViewModel>(() => new ToolChainViewModel { IsStreamEditable = false });

            // Unregistering before registering makes each call replace any earlier registration of
            // T instead of adding another one; the captured locator instance is reused.
            void Register<T>(Func<T> factory) where T : class
            {
                instance.Unregister<T>();
                instance.Register<T>(factory);
            }
        }

        public static void ForceWorkspaceListRefresh(this Control control)
        {
            // A null control is ignored, and nothing is logged.
            if (control == null)
                return;

            control.Workspaces.Refresh();
            // The log line lists the workspace names after the refresh, joined with commas.
            Log.Info("Wokspace count = " + string.Join(", ", control.Workspaces.Names));
        }

        public static IWorkspace GetWorkspaceOrNull(this IWorkspaceList list, string name)
        {
            // The match is an exact, case-sensitive comparison on DisplayName. When several
            // workspaces share a name, the first one wins, and null is returned when none match.
            return list.FirstOrDefault(w => w.DisplayName == name);
        }

        public static void InitializeToInSightViDiDefaults(this ITool tool)
        {
            // Only top-level tools (no parent) with a manual region of interest get Connect mode;
            // other tools keep their region settings.
            if (tool.Parent == null && tool.RegionOfInterest is IManualRegionOfInterest roi)
            {
                roi.Mode = ManualRegionOfInterestMode.Connect;
            }

            // Blue tools also get the "Foreground" feature filter, whether or not they have a
            // parent.
            if (tool is IBlueTool blueTool)
            {
                blueTool.Parameters.FeatureFilter = DefaultFeatureFilter;
            }
        }

        public static IDisposable OpenIfNeeded(this IWorkspace workspace, bool unlockWhenClosing = false)
        {
            // A new scope is created on every call, and disposing that scope is what may close the
            // workspace.
            return new WorkspaceScope(workspace, unlockWhenClosing);
        }

        private partial class WorkspaceScope : IDisposable
        {
            private readonly IWorkspace mWorkspace;
            private readonly bool mUnlockWhenClosing;
            private readonly bool mWasAlreadyOpen;

            public void Dispose()
            {
                // A workspace that was open before the scope was created is left open, and its
                // lock state is not changed.
                if (mWasAlreadyOpen)
                    return;

                // Unlocking happens before closing, and only when requested and the workspace is
                // actually locked.
                if (mUnlockWhenClosing && mWorkspace.IsLocked)
                    mWorkspace.Unlock();

                mWorkspace.Close(true, false);
            }
        }
    }
}
