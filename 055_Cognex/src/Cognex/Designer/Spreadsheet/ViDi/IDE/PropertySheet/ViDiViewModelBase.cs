/*
 * Connects a spreadsheet tool's property sheet to a deep-learning workspace: it settles the
 * workspace name, creates and cleans up workspaces, deploys them and opens the editor. The
 * constructor takes its services from the configuration. InitializeWorkspaceName either takes the
 * tool's name or generates one. InitializeEmptyWorkspace creates the workspace and records it in
 * _createdWorkspaces, so DeleteEmptyCreatedWorkspaces can remove it later unless the editor was
 * opened on it. Accepting resets tool parameters, accepts the variable arguments, runs the base
 * accept, then launches the editor if that was requested before the sheet completed. The license
 * and runtime-only flags together decide CanOpenViDiEditor and the launch command's availability.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using Cognex.Common.Commands;
using Cognex.Diagnostics.Logging;
using Cognex.Foundations.Mvvm.Common;
using Cognex.InSight.Controls.ViewModels;
using Cognex.InSight.Controls.ViewModels.Common;
using Cognex.Designer.Spreadsheet.ViDi.IDE.Properties;
using Cognex.Designer.Spreadsheet.ViDi.PropertySheet;
using Cognex.InSight;
using Cognex.InSight.Services;
using Cognex.InSight.Undo;
using ViDi2;
using ViDi2.Training.UI;
using ViDi2.Training;
using Cognex.Designer.Spreadsheet.ViDi.Exports;
using ViDi2.UI;
using Cognex.InSight.Remoting.Serialization;

namespace Cognex.Designer.Spreadsheet.ViDi.IDE.PropertySheet
{
	public abstract class ViDiViewModelBase : PropertySheetViewModel
	{
		/// <summary>
		/// Stream name added to a newly created workspace when it has no streams.
		/// </summary>
		public const string DefaultStreamName = "default";
		protected static readonly ILogger Log = Cognex.Diagnostics.Logging.LogManager.GetLogger<ViDiViewModelBase>();

        /// <summary>
        /// Same object as VarArgPropertySheetViewModel exposed under its base type;
        /// TransferAndRefreshWorkspace calls RefreshResults through it.
        /// </summary>
        public StandardPropertySheetViewModel StandardPropertySheetViewModel => VarArgPropertySheetViewModel;

        public VarArgPropertySheetViewModel VarArgPropertySheetViewModel { get; protected set; }

        protected readonly PropertySheetConfiguration _configuration;
		protected readonly IViDiToolApi _vidiService;
		/// <summary>
		/// Names of workspaces this instance created. DeleteEmptyCreatedWorkspaces removes them,
		/// and LaunchEditorInBackground drops the current name so a workspace opened in the editor
		/// is kept.
		/// </summary>
		protected readonly List<string> _createdWorkspaces = new List<string>();

		private readonly IViDiWorkspaceSynchronizer _workspaceSynchronizer;

        /// <summary>
        /// Captured once for the configured location; GetEditorWorkspaceName saves state from this
        /// node after the sheet has completed and from the tool service's node before then.
        /// </summary>
        private readonly ResourceNode _ipSpreadsheetResourceNode;

        protected ViDiViewModelBase(ViDiPropertySheetConfiguration vidiConfiguration)
		{
			_configuration = vidiConfiguration.PropertySheetConfiguration;
			_vidiService = vidiConfiguration.ViDiService;
			_workspaceSynchronizer = vidiConfiguration.WorkspaceSynchronizer;
			WorkspaceManagementProvider = vidiConfiguration.WorkspaceManagementProvider;
            // The command stays enabled only while CanOpenViDiEditor is true; both flag setters
            // re-raise CanExecuteChanged.
            LaunchVidiEditorCommand = CommandHelper.CreateAsyncCommand(DoLaunchVidiEditor, () => CanOpenViDiEditor);
            // The setter calls LaunchVidiEditorCommand.RaiseCanExecuteChanged, so the command must
            // already exist when this line runs.
            IsLicensedForTraining = WorkspaceManagementProvider.HasLicense(LicenseType.Training);
            _ipSpreadsheetResourceNode = _configuration.PropertySheetService.GetSpreadsheetResourceNode(_configuration.Location);
        }

		protected IViDiWorkspaceManagementProvider WorkspaceManagementProvider { get; }

		private string _workspaceName;
		public string WorkspaceName
		{
			get => _workspaceName;
			protected set
			{
				// Messages is re-notified only when the name actually changes.
				if (SetField(ref _workspaceName, value, nameof(WorkspaceName)))
					FirePropertyChangedExplicit(nameof(Messages));
			}
		}

		/// <summary>
		/// Returns false instead of throwing when the provider or its workspace collection is null.
		/// </summary>
		protected bool DoesWorkspaceExist(string name)
		{
			// ReSharper disable once ConstantNullCoalescingCondition
			return WorkspaceManagementProvider?.Workspaces?.Names.Contains(name) ?? false;
		}

		/// <summary>
		/// Returns true only when the tool had no name (null, empty or whitespace) and a fresh one
		/// was generated and written back.
		/// </summary>
		protected async Task<bool> InitializeWorkspaceName()
		{
            var isNewWorkspaceName = false;
            var toolResult = await _vidiService.GetToolInfo();

			//inherit the name for the workspace from the ViDiTool
            var workspaceName = toolResult.WorkspaceName;

			//only generate a new name if tool has no workspace to connect to
			if (string.IsNullOrWhiteSpace(workspaceName))
			{
				workspaceName = WorkspaceManagementProvider.GenerateNewUniqueWorkspaceName();
				// The generated name is stored on the tool so the tool and this sheet refer to the
				// same workspace.
				await _vidiService.SetWorkspaceName(workspaceName);
				isNewWorkspaceName = true;
			}

			WorkspaceName = workspaceName;
			return isNewWorkspaceName;
		}

        protected bool InitializeEmptyWorkspace()
        {
            // Without control of the workspaces none can be created; this returns false without
            // logging.
            if (!WorkspaceManagementProvider.HasViDiControl)
                return false;

            try
            {
                // The creation runs under a wait indicator; an exception that reaches this method
                // is logged and reported as false.
                _configuration.ShowWaitIndicator(() =>
                {
                    var deploymentTarget = DeploymentTarget.FullSized;
                    var workspace = WorkspaceManagementProvider.Workspaces.Add(WorkspaceName);
                    // The workspace is made compatible with FullSized before its deployment target
                    // parameter is set to that value.
                    workspace.MakeTargetCompatible(deploymentTarget);
                    workspace.Parameters.DeploymentTarget = deploymentTarget;
                    if (workspace.Streams.Count == 0)
                        workspace.Streams.Add(DefaultStreamName);
                    // Recorded so that DeleteEmptyCreatedWorkspaces can remove it if the editor is
                    // never opened.
                    _createdWorkspaces.Add(WorkspaceName);
                    Log.Info("Created new default workspace: " + WorkspaceName);
                }, Resources.InitializingEmptyViDiWorkspace);
                return true;
            }
            catch (Exception ex)
            {
                Log.Error("Could not create default workspace! Error: " + ex.Message);
                return false;
            }
        }

        protected async Task WarnUserIfNoTrainingLicense()
        {
            // No warning is shown when a training license exists or when a runtime workspace with
            // this name already exists.
            if (WorkspaceManagementProvider.HasLicense(LicenseType.Training))
                return;

            if (WorkspaceManagementProvider.GetRuntimeWorkspace(WorkspaceName).Exists)
                return;

            var viewModelBroadcaster = Broadcaster;
            var informationViewModel = new InformationalViewModel { Heading = Resources.ViDiLicenseWarniningHeading, Message = Resources.ViDiTrainingLicenseNotFoundOnCellCreationWarningMessage };
            // wait for viewmodel to mark is as complete
            await viewModelBroadcaster.BroadcastAndWaitForCompletion(informationViewModel);
            // Changes are discarded only after the user has dismissed the message, because the
            // broadcast above waits for completion.
            await CancelChangesAsync();
        }

        protected async Task ReloadWorkspace()
        {
            try
            {
                // Failures are logged as warnings and not rethrown, so TransferAndRefreshWorkspace
                // still refreshes results afterwards.
                await _vidiService.ReloadWorkspace();
            }
            catch (Exception ex)
            {
                // The warning text depends on whether workspace control is available.
                if (WorkspaceManagementProvider.HasViDiControl)
                    Log.WarnException(Resources.WorkspaceCouldNotBeReloaded, ex);
                else
                    Log.WarnException(Resources.NoViDiTrainingLicense_NoWorkspaceCreatedForThisCell, ex);
            }
        }

        protected void DeleteEmptyCreatedWorkspaces()
        {
            _configuration.ShowWaitIndicator(() =>
            {
                // Names no longer in the collection are skipped. The list itself is not cleared.
                foreach (var workspaceName in _createdWorkspaces)
                {
                    var workspace = WorkspaceManagementProvider.Workspaces?[workspaceName];
                    if (workspace == null)
                        continue;
                    WorkspaceManagementProvider.Workspaces.Remove(workspaceName);
                }
            }, Resources.DeletingEmptyViDiWorkspaces);
        }

        protected virtual async Task Deploy()
        {
            var workspaceNeedsTransferring = await _workspaceSynchronizer.DoesWorkspaceNeedTransferring(WorkspaceName);
            // Skipping here also avoids showing the wait indicator when nothing needs
            // transferring.
            if (!workspaceNeedsTransferring)
                return;

            // TransferAndRefreshWorkspace starts running here, and the wait indicator stays up
            // while it runs.
            await _configuration.ShowWaitIndicatorAsync(TransferAndRefreshWorkspace(), Resources.DeployingViDiWorkspace);
        }

        private async Task TransferAndRefreshWorkspace()
        {
            // Order matters: the workspace is transferred, reloaded, then results and variable
            // arguments are refreshed from it.
            await _workspaceSynchronizer.TransferWorkspace(WorkspaceName);
            await ReloadWorkspace();
            await StandardPropertySheetViewModel.RefreshResults();
            await VarArgPropertySheetViewModel.RefreshVariableArguments();
        }

        protected virtual async Task ApplyChangesAsync()
        {
            // Steps run in sequence: tool parameters are reset, variable arguments accepted, then
            // the base accept runs.
            await _vidiService.ResetToolParameters();
            // ReSharper disable once PossibleNullReferenceException
            await VarArgPropertySheetViewModel.Accept.ExecuteAsync(null);
            await base.AcceptChangesAsync();

            // Set by DoLaunchVidiEditor when launch was requested before completion. It is cleared
            // only after a launch that did not throw.
            if (LaunchEditorOnAccept)
            {
                await ShowWaitLaunchEditorInBackground();
                LaunchEditorOnAccept = false;
            }
        }

        private bool _isLicensedForTraining;
        public bool IsLicensedForTraining
        {
            get => _isLicensedForTraining;
            set
            {
                // SetField's result is ignored, so notifications and CanExecuteChanged fire even
                // when the value is unchanged.
                SetField(ref _isLicensedForTraining, value, nameof(IsLicensedForTraining));
                FirePropertyChangedExplicit(nameof(Messages));
                FirePropertyChangedExplicit(nameof(CanOpenViDiEditor));
                LaunchVidiEditorCommand.RaiseCanExecuteChanged();
            }
        }

        private bool _isRuntimeOnlyWorkspace;
        public bool IsRuntimeOnlyWorkspace
        {
            get => _isRuntimeOnlyWorkspace;
            set
            {
                SetField(ref _isRuntimeOnlyWorkspace, value, nameof(IsRuntimeOnlyWorkspace));
                FirePropertyChangedExplicit(nameof(Messages));
                FirePropertyChangedExplicit(nameof(CanOpenViDiEditor));
                LaunchVidiEditorCommand.RaiseCanExecuteChanged();
            }
        }

        protected override async Task AcceptChangesAsync()
        {
            // Runs the whole apply sequence under a single wait indicator.
            await _configuration.ShowWaitIndicatorAsync(ApplyChangesAsync(), Resources.AcceptingChanges);
        }

        public AsyncRelayCommand LaunchVidiEditorCommand { get; }

        /// <summary>
        /// The runtime-only reason is checked first. An empty string means the editor may be
        /// launched.
        /// </summary>
        private string GetLaunchViDiEditorTooltip()
        {
            if (IsRuntimeOnlyWorkspace)
                return Resources.RuntimeOnlyCell + Environment.NewLine + Resources.CannotLaunchViDiEditor;

            if (!IsLicensedForTraining)
                return Resources.NoViDiTrainingLicenseFound + Environment.NewLine + Resources.CannotLaunchViDiEditor;

            return string.Empty;
        }

        /// <summary>
        /// Null exactly when CanOpenViDiEditor is true, because the tooltip is empty only when
        /// licensed and not runtime-only.
        /// </summary>
        public ViewModelErrorState LaunchViDiEditorErrorState
        {
            get
            {
                string tooltip = GetLaunchViDiEditorTooltip();
                if (string.IsNullOrEmpty(tooltip))
                    return null;

                return new ViewModelErrorState(tooltip, ErrorStateStatusLevel.Error);
            }
        }

        protected bool LaunchEditorOnAccept { get; set; }

        public bool CanOpenViDiEditor
        {
            get
            {
                if (!IsLicensedForTraining)
                    return false;

                return !IsRuntimeOnlyWorkspace;
            }
        }

        #region Methods

        protected async Task DoLaunchVidiEditor()
        {
            // Checked separately from IsLicensedForTraining, which can be stale because it is set
            // at construction.
            if (!WorkspaceManagementProvider.HasViDiControl)
            {
                Log.Error(Resources.NoTrainingLicenseFound_CannotLaunchViDiEditor);
                return;
            }

            // Before completion the launch is deferred to ApplyChangesAsync through
            // LaunchEditorOnAccept.
            if (HasCompleted)
                await ShowWaitLaunchEditorInBackground();
            else
                LaunchEditorOnAccept = true;
        }

        protected virtual async Task ShowWaitLaunchEditorInBackground()
        {
            await _configuration.ShowWaitIndicatorAsync(LaunchEditorInBackground(),
                Resources.LaunchingTheViDiEditor);
        }

        protected virtual async Task LaunchEditorInBackground()
        {
            // May differ from WorkspaceName when a training workspace already exists in the
            // recipe.
            var workspaceName = GetEditorWorkspaceName();

            ViDiWorkspaceDetails workspaceDetails = default(ViDiWorkspaceDetails);
            workspaceDetails.WorkspaceName = workspaceName;
            workspaceDetails.OriginalLocation = _configuration.Location;
            workspaceDetails.SpreadsheetToolName = _configuration.Function.Name;
            // The cast throws InvalidCastException if the property sheet service does not
            // implement IViDiFixtureService.
            workspaceDetails.PropertySheetService = (IViDiFixtureService)_configuration.PropertySheetService;
            workspaceDetails.CellName = null;
            var viewModel = new ViDiEditorViewModel(workspaceDetails);

            await viewModel.InitializeAsync();
            // Removes WorkspaceName, not the editor's name, so cleanup no longer deletes the
            // workspace this sheet created.
            _createdWorkspaces.Remove(WorkspaceName);
            Broadcaster.Broadcast(viewModel);
        }

        /// <summary>
        /// When the recipe already holds a training workspace of this name, saves the cell's
        /// external state and uses the string from CopyPaste as the editor's workspace. It falls
        /// back to WorkspaceName when no handler or no state is returned.
        /// </summary>
        private string GetEditorWorkspaceName()
        {
            string workspaceName = this.WorkspaceName;
            if (this.WorkspaceManagementProvider.DoesTrainingWorkspaceExistInRecipe(workspaceName))
            {
                IExternalCellData externalCellData = UndoHandler.GetExternalCellDataHandler(this._configuration.Function.Name)?.SaveState(this.HasCompleted ? this._ipSpreadsheetResourceNode : this._vidiService.ResourceNode);
                if (externalCellData == null)
                    return workspaceName;
                workspaceName = (string)externalCellData.CopyPaste();
            }
            return workspaceName;
        }

        /// <summary>
        /// The base does nothing; derived classes can override it.
        /// </summary>
        public virtual Task SwitchToCustomWorkspaceIfRequired()
        {
            return Task.CompletedTask;
        }

        #endregion Methods
    }
}
