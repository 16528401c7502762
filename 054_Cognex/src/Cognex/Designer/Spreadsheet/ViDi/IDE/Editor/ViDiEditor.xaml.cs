/*
 * Hosts the ViDi training panes (workspace browser, tool chain, tool parameters, viewer, database
 * explorer and overview, sample viewer) in one WPF control and keeps them in step. When a
 * workspace is chosen in the browser, the shared workspace context service and the tool chain's
 * workspace are updated. When a tool is chosen in the tool chain, new parameter, viewer, explorer
 * and overview view models are built from factories; a tool chosen in the sample viewer is first
 * looked up by name in the stream. Keyboard shortcuts look up their target command from the
 * current viewer view model each time they fire.
 */
using Cognex.Designer.Spreadsheet.ViDi.Editor;
using Cognex.Designer.Spreadsheet.ViDi.IDE.Editor;
using Cognex.Diagnostics.Logging;
using GalaSoft.MvvmLight;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using ViDi2.Common.Utilities;
using ViDi2.Training;
using ViDi2.Training.UI;
using ViDi2.Training.UI.ViewModels;
using ViDi2.UI;

namespace Cognex.Designer.Spreadsheet.ViDi.IDE.Editor
{
    using ServiceLocator = ViDi2.Common.Utilities.ServiceLocator; // the namespace Cognex.ServiceLocator would hide it
    /// <summary>
    ///     Interaction logic for ViDiEditor.xaml
    /// </summary>
    public partial class ViDiEditor : System.Windows.Controls.UserControl, IViDiWorkspaceContext
    {
        #region Dependency Properties

        /// <summary>
        /// Defaults to ViDi; InitializeStream stops before picking a tool when this is CrossCheck.
        /// </summary>
        public static readonly DependencyProperty ModeProperty =
            DependencyProperty.Register("Mode", typeof(EditorMode), typeof(ViDiEditor), new PropertyMetadata(EditorMode.ViDi));

        #endregion Dependency Properties

        /// <summary>
        /// A new array is built on every read, and CrossCheck is not among the listed modes.
        /// </summary>
        public static IEnumerable<EditorMode> AvailableViDiEditorConfigurations
            => new[]
            {
                EditorMode.ViDi,
                EditorMode.ViDiCheck,
                EditorMode.ViDiDetect,
                EditorMode.ViDiRead,
                EditorMode.ViDiClassify
            };

        private static readonly ILogger Logger = LogManager.GetLogger<ViDiEditor>();
        /// <summary>
        /// Only read and written through FixtureCellLocation; nothing else in this class uses it.
        /// </summary>
        private string _fixtureCellLocation;

        public delegate void DatabaseExplorerViewModelChangeHandler(IDatabaseExplorerViewModel viewModel);

        public IWorkspaceBrowser WorkspaceBrowser => workspaceBrowser;

        /// <summary>
        /// Forwards to the tool chain control's view model. The constructor subscribes ToolSelected
        /// on the view model that exists at that moment; a view model assigned here later is not
        /// subscribed by this class.
        /// </summary>
        public IToolChainViewModel ToolChainViewModel
        {
            get
            {
                return this.toolChain.ViewModel;
            }
            set
            {
                if (this.toolChain.ViewModel == value)
                {
                    return;
                }

                this.toolChain.ViewModel = value;

            }
        }

        #region ViDi Editor Mode

        /// <summary>
        /// Edit of functionality of this editor
        /// </summary>
        public EditorMode Mode
        {
            get { return (EditorMode)this.GetValue(ModeProperty); }
            set { this.SetValue(ModeProperty, value); }
        }
        #endregion

        #region StartRefixturing
        public string FixtureCellLocation { get => _fixtureCellLocation; set => _fixtureCellLocation = value; }

        public void StartRefixturing()
        {
            // Runs the routed command with this control as the target, so a binding on this
            // control or one of its ancestors handles it.
            InSightViDiCommands.FixtureAll.Execute(null, this);
        }
        #endregion

        public IToolParametersViewModel ToolParametersViewModel
        {
            get
            {
                return this.toolParameters.ViewModel;
            }
            set
            {
                // The setter does nothing when the parameters control is missing, but the getter
                // reads it without this check.
                if (this.toolParameters == null)
                {
                    return;
                }

                if (this.toolParameters.ViewModel == value)
                {
                    return;
                }

                this.toolParameters.ViewModel = value;
            }
        }

        public IViewerViewModel ViewerViewModel
        {
            get
            {
                return this.viewer.ViewModel;
            }
            set
            {
                if (this.viewer.ViewModel == value)
                {
                    return;
                }

                this.viewer.ViewModel = value;

            }
        }

        #region DatabaseExplorerViewModelChanging Event

        public event DatabaseExplorerViewModelChangeHandler DatabaseExplorerViewModelChanging;

        #endregion DatabaseExplorerViewModelChanging Event

        #region DatabaseExplorerViewModelChanged Event

        public event DatabaseExplorerViewModelChangeHandler DatabaseExplorerViewModelChanged;

        public IDatabaseExplorerViewModel DatabaseExplorerViewModel
        {
            get
            {
                return this.databaseExplorer.ViewModel;
            }
            set
            {
                // Handlers run only on a real change: Changing receives the outgoing view model
                // and Changed receives the new one. Each handler is copied to a local first, so
                // unsubscribing between the check and the call cannot null it.
                if (this.databaseExplorer.ViewModel != value)
                {
                    var changingHandler = DatabaseExplorerViewModelChanging;
                    changingHandler?.Invoke(this.databaseExplorer.ViewModel);
                    this.databaseExplorer.ViewModel = value;
                    var changedHandler = DatabaseExplorerViewModelChanged;
                    changedHandler?.Invoke(this.databaseExplorer.ViewModel);
                }
            }
        }

        #endregion DatabaseExplorerViewModelChanged Event

        public IDatabaseOverviewViewModel DatabaseOverviewViewModel
        {
            get
            {
                return this.databaseOverview.ViewModel;
            }
            set
            {
                if (this.databaseOverview.ViewModel != value)
                {
                    this.databaseOverview.ViewModel = value;
                }
            }

        }

        /// <summary>
        /// If the tool chain has no stream, the first stream of the current workspace is used.
        /// Outside CrossCheck mode the stream's first tool is then selected. Only the tool
        /// assignment is inside the try, so its failures are logged as warnings and swallowed,
        /// while a failure during the stream assignment propagates.
        /// </summary>
        public void InitializeStream()
        {
            if (this.ToolChainViewModel.Stream == null)
            {
                this.ToolChainViewModel.Stream = this.WorkspaceBrowser.CurrentWorkspace?.Streams.FirstOrDefault();
            }

            // In spreadsheet editor, we don't get here.
            if (this.Mode == EditorMode.CrossCheck)
            {
                return;
            }

            try
            {
                if (this.ToolChainViewModel != null)
                {
                    this.ToolChainViewModel.Tool = this.ToolChainViewModel?.Stream?.Tools?.FirstOrDefault();
                }
            }
            catch (Exception e)
            {
                Logger.WarnException("Failed to open stream.", e);
            }
        }

        /// <summary>
        /// Enum.TryParse is case-sensitive and also accepts numeric text. For example "ViDiRead"
        /// gives ViDiRead, while "Foo", or null, falls back to ViDi.
        /// </summary>
        public static EditorMode ParseEditorModeFromSpreadsheetFunctionName(string functionName)
        {
            if (Enum.TryParse(functionName, out EditorMode result))
            {
                return result;
            }

            return EditorMode.ViDi;
        }

        /// <summary>
        /// Init the editor
        /// </summary>
        public ViDiEditor()
        {
            // Must run first, because the named child controls used below are created by it.
            this.InitializeComponent();

            // ViDi 2 viewer overlays
            this.AddKeyBinding(Key.Right, ModifierKeys.Alt, () => (this.viewer?.ViewModel as ToolViewerViewModel)?.CycleThroughOverlays);
            // Uses the same cycling command as Alt+Right, with the parameter "Reverse" passed to
            // both CanExecute and Execute.
            this.AddKeyBinding(Key.Left, ModifierKeys.Alt, () => (this.viewer?.ViewModel as ToolViewerViewModel)?.CycleThroughOverlays, "Reverse");
            // Only a BlueToolViewerViewModel supplies this command; for any other viewer the
            // lookup is null and the key is disabled.
            this.AddKeyBinding(Key.Delete, ModifierKeys.None, () => (this.viewer?.ViewModel as BlueToolViewerViewModel)?.ViewOverlayViewModel?.DeleteSelectedFeatures);

            // ViDi tool chain copy and paste
            this.AddKeyBinding(Key.C, ModifierKeys.Control, () => (this.viewer?.ViewModel as BlueToolViewerViewModel)?.CopySelectionCommand);
            this.AddKeyBinding(Key.V, ModifierKeys.Control, () => (this.viewer?.ViewModel as BlueToolViewerViewModel)?.PasteSelectionCommand);

            this.WorkspaceBrowser.WorkspaceSelected += this.WorkspaceBrowser_WorkspaceSelected;
            this.toolChain.ViewModel.ToolSelected += this.ViewModel_ToolSelected;
            this.sampleViewer.ToolSelected += this.sampleViewer_ToolSelected;

            // The preview event tunnels before the command runs, so the ROI change in
            // CancelAnyTraining happens before a runtime is created or exported.
            this.AddHandler(CommandManager.PreviewExecutedEvent, new ExecutedRoutedEventHandler(this.ViDiEditor_PreviewExecutedEvent));

            // Copying the children's bindings lets their commands be found when they are raised
            // from anywhere inside this control, including commands raised by the key bindings.
            this.CommandBindings.AddRange(this.workspaceBrowser.CommandBindings);
            this.CommandBindings.AddRange(this.viewer.CommandBindings);
            this.CommandBindings.AddRange(this.databaseExplorer.CommandBindings);
            this.CommandBindings.AddRange(this.toolChain.CommandBindings);
        }

        /// <summary>
        /// The target command is resolved on every CanExecute and Execute call, so the binding
        /// follows whichever viewer view model is current. When the lookup returns null, CanExecute
        /// reports false and Execute does nothing.
        /// </summary>
        private void AddKeyBinding(Key key, ModifierKeys modifiers, Func<ICommand> getCommand, object parameter = null)
        {
            var keyBinding = new KeyBinding(
                new RelayCommand<object>(p =>
                {
                    var command = getCommand();
                    if (command == null)
                    {
                        return;
                    }
                    command.Execute(p);
                }, p =>
                {
                    var command = getCommand();
                    return command?.CanExecute(p) ?? false;
                }, true, null), key, modifiers);
            keyBinding.CommandParameter = parameter;
            this.InputBindings.Add(keyBinding);
        }

        private void ViDiEditor_PreviewExecutedEvent(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // Compares routed command instances. Handled is not set, so the command still runs
            // afterwards.
            if (e.Command == ViDi2.Training.UI.WorkspaceCommands.CreateRuntime ||
                e.Command == ViDi2.Training.UI.WorkspaceCommands.ExportRuntimeWorkspaceToService)
            {
                this.CancelAnyTraining();
            }
        }

        /// <summary>
        /// Cancels any training occuring in tools in the toolchain.
        /// </summary>
        private void CancelAnyTraining()
        {
            // Only the workspace's first stream is touched, and a missing workspace or stream
            // means nothing happens.
            var stream = this.WorkspaceBrowser.CurrentWorkspace?.Streams.FirstOrDefault();

            if (stream == null)
            {
                return;
            }

            // Tools whose region of interest is not an IManualRegionOfInterest are skipped.
            var rois = stream.Tools.Select(t => t.RegionOfInterest).OfType<IManualRegionOfInterest>();

            foreach (var roi in rois)
            {
                roi.Mode = ViDi2.ManualRegionOfInterestMode.Enabled;
            }
        }

        public void StopTraining()
        {
            // Walks every root pill and, through the overload, all of its descendants depth-first.
            foreach (var rootTool in this.ToolChainViewModel.ToolPillViewModels)
            {
                StopTraining(rootTool);
            }
        }

        private void StopTraining(IToolChainToolPillViewModel toolPillViewModel)
        {
            // Abort runs only when the pill allows it; children are visited either way.
            if (toolPillViewModel.AbortToolCommand.CanExecute(null))
            {
                toolPillViewModel.AbortToolCommand.Execute(null);
            }

            foreach (var childModel in toolPillViewModel.Children)
            {
                this.StopTraining(childModel);
            }
        }

        #region View Navigation

        /// <summary>
        /// Tries NextView and, only if that did not change the view, PreviousView. If either one
        /// moves the view, the original view is put back. For example, at view A, Next goes to B
        /// and the view is then reset to A.
        /// </summary>
        private void NavigateViews(ViDi2.Training.UI.ViewModels.IDatabaseExplorerViewModel viewModel)
        {
            ViDi2.Training.ViewKey initialView = viewModel.SelectedView;

            if (TryExecuteViewNavigationCommand(viewModel.NextView, viewModel) ||
                TryExecuteViewNavigationCommand(viewModel.PreviousView, viewModel))
            {
                viewModel.SelectedView = initialView;
            }
        }

        /// <summary>
        /// Returns true only when the command could run and the selected view differs afterwards. A
        /// command that runs but leaves the view unchanged counts as false.
        /// </summary>
        private static bool TryExecuteViewNavigationCommand(ICommand command, ViDi2.Training.UI.ViewModels.IDatabaseExplorerViewModel viewModel)
        {
            ViDi2.Training.ViewKey initialView = viewModel.SelectedView;

            if (!command.CanExecute(null))
            {
                return false;
            }

            command.Execute(null);

            return initialView != viewModel.SelectedView;
        }
        #endregion

        /// <summary>
        /// Detach and Reattach only clear or set the browser's current workspace.
        /// </summary>
        public void Detach()
        {
            this.WorkspaceBrowser.CurrentWorkspace = null;
        }

        public void Reattach(IWorkspace workspace)
        {
            this.WorkspaceBrowser.CurrentWorkspace = workspace;
        }

        private void sampleViewer_ToolSelected(ViDi2.ITool tool)
        {
            // Matches by name among all descendant tools and takes the first match. First throws
            // InvalidOperationException when no tool has that name.
            var actualTool = this.ToolChainViewModel.Stream.Tools.Descendants.First(t => t.Name == tool.Name);
            this.ToolChainViewModel.Tool = actualTool;
        }

        private void ViewModel_ToolSelected(ITool tool)
        {
            // The stream's database is used when there is no tool or the tool has no database, so
            // the panes still show data when nothing is selected.
            IDatabase database = tool?.Database;
            if (database == null)
            {
                var stream = toolChain.ViewModel.Stream;
                database = stream?.Database;
            }

            // A new factory is requested for each selection, and every pane gets a new view model.
            // The explicit RecentFiltersQueue cast passes null through but throws for any other
            // filter type.
            this.ToolParametersViewModel = ServiceLocator.Instance.GetNewInstance<IToolParametersViewModelFactory>().Create(tool);
            this.ViewerViewModel = ServiceLocator.Instance.GetNewInstance<IViewerViewModelFactory>().Create(database);
            this.DatabaseExplorerViewModel = ServiceLocator.Instance.GetNewInstance<IDatabaseExplorerViewModelFactory>().Create(database, (RecentFiltersQueue)tool?.RecentFilters);
            this.DatabaseOverviewViewModel = ServiceLocator.Instance.GetNewInstance<IDatabaseOverviewViewModelFactory>().Create(database);
            // When tool is null, the sample viewer keeps its previous tool name.
            if (tool != null)
            {
                this.sampleViewer.ToolName = tool.Name;
            }
        }


        private void WorkspaceBrowser_WorkspaceSelected(IWorkspace workspace)
        {
            // Must run before the assignment below, because it reads the tool chain's old
            // workspace so that context can be cleared.
            this.UpdateWorkspaceContext(this.ToolChainViewModel.Workspace, workspace);
            this.ToolChainViewModel.Workspace = workspace;
            this.sampleViewer.Sample = null;
        }

        private void UpdateWorkspaceContext(ViDi2.IWorkspace previousWorkspace, ViDi2.IWorkspace workspace)
        {
            // One shared existing service instance: the previous workspace's context is cleared
            // and the new workspace is linked to this editor. A null on either side skips that
            // step.
            var last = ServiceLocator.Instance.GetExistingInstance<Cognex.Designer.Spreadsheet.ViDi.Editor.ViDiWorkspaceContextService>();
            if (previousWorkspace != null)
            {
                last.ClearContext(previousWorkspace);
            }

            if (workspace != null)
            {
                last.SetContext(workspace, this);
            }
        }


    }


}
