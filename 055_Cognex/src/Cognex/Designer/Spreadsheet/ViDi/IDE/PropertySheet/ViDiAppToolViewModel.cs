/*
 * Abstract view model that prepares a tool's property sheets and its workspace. The constructor
 * builds a variable-argument property sheet from the configuration. InitializeAsync then
 * initializes the standard sheet, resolves the workspace name and takes one of three paths: deploy
 * an existing workspace, flag a runtime-only one, or set up a default one through the subclass
 * hook. Cancelling first deletes empty workspaces created here, then cancels the standard sheet
 * and the base.
 */
using Cognex.Common.Commands;
using Cognex.Designer.IDE;
using Cognex.Designer.Spreadsheet.ViDi.Editor.WpfControls.ViewModels;
using Cognex.Designer.Utils;
using Cognex.Designer.Utils.Operations;
using Cognex.InSight.Controls.ViewModels;
using Cognex.ServiceLocator;
using System;
using System.Threading.Tasks;
using VarArgPropertySheetViewModel = Cognex.InSight.Controls.ViewModels.VarArgPropertySheetViewModel;

namespace Cognex.Designer.Spreadsheet.ViDi.IDE.PropertySheet
{
    public abstract class ViDiAppToolViewModel : ViDiViewModelBase
    {
        public ViDiAppToolViewModel(ViDiPropertySheetConfiguration vidiConfiguration)
            : base(vidiConfiguration)
        {
            VarArgPropertySheetViewModel = new VarArgPropertySheetViewModel(vidiConfiguration.PropertySheetConfiguration);
        }

        public override async Task InitializeAsync()
        {
            // The progress operation wraps the whole initialization and is disposed in the finally
            // block, even when a step throws.
            ITopLevelProgressableOperation operation = OperationProgressManager.StartOperation(Localization.Resources.InitializeToolingViewModel);
            try
            {
                await StandardPropertySheetViewModel.InitializeAsync();
                await InitializeWorkspaceName();

                if (DoesWorkspaceExist(WorkspaceName))
                {
                    Log.Info(Localization.Resources.DeletingExistingWorkspace + WorkspaceName);
                    await Deploy();
                }
                else if (!WorkspaceManagementProvider.DoesTrainingWorkspaceExist(WorkspaceName)
                    && WorkspaceManagementProvider.GetRuntimeWorkspace(WorkspaceName).Exists)
                {
                    IsRuntimeOnlyWorkspace = true;
                }
                else
                {
                    // The name is resolved a second time here if the first attempt left it null or
                    // empty.
                    if (string.IsNullOrEmpty(WorkspaceName))
                    {
                        await InitializeWorkspaceName();
                    }
                    // The subclass's default setup runs only when InitializeEmptyWorkspace returns
                    // true.
                    if (InitializeEmptyWorkspace())
                    {
                        await InitializeDefaultWorkspace();
                    }
                }
                ((BaseRelayCommand)LaunchVidiEditorCommand).RaiseCanExecuteChanged();
                // The license warning runs only after the command's can-execute state has been
                // refreshed.
                await WarnUserIfNoTrainingLicense();
            }
            finally
            {
                operation?.Dispose();
            }
        }

        protected override async Task CancelChangesAsync()
        {
            DeleteEmptyCreatedWorkspaces();
            await StandardPropertySheetViewModel.Cancel.ExecuteAsync(null);
            await base.CancelChangesAsync();
        }


        protected abstract Task InitializeDefaultWorkspace();
    }
}
