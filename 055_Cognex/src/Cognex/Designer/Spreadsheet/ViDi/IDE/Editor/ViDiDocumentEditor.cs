/*
 * Hosts the ViDi training editor as an IDE document for one spreadsheet cell's workspace
 * configuration. The constructor fills in the editor from that configuration: it builds the title,
 * parses the editor mode from the tool name, gets the fixture cell location from the fixture
 * service, and looks up the workspace by name. It then initializes the stream and binds two
 * fixture commands. When the database explorer view model is swapped, auto-fixture view models are
 * cleared before the swap and given the subject's details after it. Closing the editor and
 * changing the project are both refused while the current workspace is busy, and a successful
 * close first clears the current workspace.
 */
namespace Cognex.Designer.Spreadsheet.ViDi.IDE.Editor
{
    using System;
    using System.Configuration;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Input;
    using System.Xml;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.InSight.IDE;
    using Cognex.Designer.Spreadsheet.ViDi;
    using Cognex.Designer.Spreadsheet.ViDi.Editor;
    using Cognex.Designer.Spreadsheet.ViDi.Exports;
    using Cognex.Designer.Spreadsheet.ViDi.IDE.Properties;
    using Cognex.Designer.UI.Utils;
    using Cognex.Diagnostics.Logging;
    using Cognex.InSight.Services;
    using ViDi2.Training;
    using ViDi2.Training.Local;
    using ViDi2.Training.UI.ViewModels;

    // ReSharper disable once RedundantExtendsListEntry
    /// <summary>
    /// Interaction logic for ViDiDocumentEditor.xaml
    /// </summary>
    public partial class ViDiDocumentEditor
        : DocumentEditor, IProjectChangeAllowed
    {
        private readonly IProjectSource projectSource;

        private readonly IControl viDiControl;

        /// <summary>
        /// Assigned first in the static constructor, before the configuration check, so the warning
        /// in the catch block can be logged.
        /// </summary>
        private static readonly ILogger Logger;

        static ViDiDocumentEditor()
        {
            // Reading the user configuration may fail on a broken configuration file; the file is then
            // deleted so that later attempts do not fail again.
            Logger = LogManager.GetLogger<ViDiDocumentEditor>();

            try
            {
                // The opened configuration is discarded; the call only matters for whether it
                // throws.
                ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
            }
            catch (ConfigurationErrorsException ex)
            {
                Logger.Warn(nameof(ConfigurationManager) + @" screwed up again. Deleting " + ex.Filename);
                File.Delete(ex.Filename);
            }
        }
        
        /// <summary>
        /// Subject must be assigned before GetDisplayedFixtureCellLocation runs, because that
        /// method reads Subject as the configuration and returns an empty string otherwise; Editor
        /// is touched only after InitializeComponent.
        /// </summary>
        public ViDiDocumentEditor(
            IDevEnvModeProvider provider,
            IDevEnvViewManager viewManager,
            ViDiCellWorkspaceConfiguration configuration,
            IControl control,
            IProjectSource projectSource)
            : base(provider, viewManager)
        {
            this.projectSource = projectSource;

            this.viDiControl = control;

            this.InitializeComponent();

            this.Subject = configuration;
            ViDiWorkspaceDetails workspaceDetails = configuration.Details;

            // Falls back to the original location when the cell name is null or empty; for
            // example, a cell name "A1" with tool name "T" gives the title "A1/T".
            string cellName;
            if (!string.IsNullOrEmpty(workspaceDetails.CellName))
            {
                cellName = workspaceDetails.CellName;
            }
            else
            {
                cellName = workspaceDetails.OriginalLocation.ToString();
            }

            this.Title = (cellName + @"/") +
                         workspaceDetails.SpreadsheetToolName;

            // Before a new view model replaces the old one, an auto-fixture view model is given
            // empty details so it stops carrying this workspace's details.
            this.Editor.DatabaseExplorerViewModelChanging += c =>
                {
                    if (!(c is IAutoFixtureViewModel autoFix))
                    {
                        return;
                    }

                    autoFix.InjectWorkspaceDetails(ViDiWorkspaceDetails.Empty);
                };

            // After the swap, the incoming auto-fixture view model gets the current subject's
            // details; the direct cast throws if Subject is no longer a
            // ViDiCellWorkspaceConfiguration.
            this.Editor.DatabaseExplorerViewModelChanged += c =>
                {
                    if (!(c is IAutoFixtureViewModel autoFix))
                    {
                        return;
                    }

                    autoFix.InjectWorkspaceDetails(((ViDiCellWorkspaceConfiguration)this.Subject).Details);
                };

            EditorMode mode = ViDiEditor.ParseEditorModeFromSpreadsheetFunctionName(workspaceDetails.SpreadsheetToolName);

            this.Editor.Mode = mode;

            this.Editor.FixtureCellLocation = this.GetDisplayedFixtureCellLocation();

            this.Editor.WorkspaceBrowser.Control = control;

            string workspaceName = configuration.Details.WorkspaceName;
            // ReSharper disable once AssignNullToNotNullAttribute
            IWorkspace workspace = control.Workspaces.GetWorkspaceOrNull(workspaceName);
            this.Editor.WorkspaceBrowser.CurrentWorkspace = workspace;

            this.Editor.InitializeStream();

            this.AddCommand(InSightViDiCommands.FixtureAll, () => this.Fixture(string.Empty), () => true);

            this.AddCommand(InSightViDiCommands.FixtureMissing, () => this.Fixture(string.Empty), () => true);

            // Applies only to a local control: if no compute device reports the type "GPU", a
            // warning is logged and the control's diagnostics are copied into the log.
            if (this.viDiControl is ViDi2.Training.Local.Control)
            {
                if (!this.viDiControl.ComputeDevices.Any(c => c.Type.Equals(@"GPU")))
                {
                    Logger.Warn(Properties.Resources.NoGPU_Notification);

                    this.UpdateViDiDiagnostics();
                }
            }
        }

        private void UpdateViDiDiagnostics()
        {
            // The XPath selects every diagnostic element at any depth; a node without a severity
            // attribute throws on the attribute access, and severities other than warning, error
            // or info are skipped.
            foreach (XmlNode logMessage in this.viDiControl.LogMessages.SelectNodes(@"//diagnostic"))
            {
// ReSharper disable PossibleNullReferenceException
                string severity = logMessage.Attributes[@"severity"].Value;
                if (severity == @"warning")
                {
                    Logger.Warn(logMessage.InnerText);
                }
                else if (severity == @"error")
                {
                    Logger.Error(logMessage.InnerText);
                }
                else if (severity == @"info")
                {
                    Logger.Info(logMessage.InnerText);
                }

                // ReSharper restore PossibleNullReferenceException
            }
        }

        /// <summary>
        /// Returns an empty string when Subject is not a ViDiCellWorkspaceConfiguration; otherwise
        /// the fixture service maps the configuration's original location to the fixture cell
        /// location shown in the editor.
        /// </summary>
        private string GetDisplayedFixtureCellLocation()
        {
            string displayedFixtureCellLocation = string.Empty;

            ViDiCellWorkspaceConfiguration viDiCellWorkspaceConfiguration =
                this.Subject as ViDiCellWorkspaceConfiguration;

            if (viDiCellWorkspaceConfiguration == null)
            {
                return displayedFixtureCellLocation;
            }

            ViDiWorkspaceDetails workspaceDetails = viDiCellWorkspaceConfiguration.Details;

            IViDiFixtureService fixtureService = workspaceDetails.PropertySheetService;
            workspaceDetails = viDiCellWorkspaceConfiguration.Details;
            displayedFixtureCellLocation = fixtureService.GetFixtureCellLocation(workspaceDetails.OriginalLocation);

            return displayedFixtureCellLocation;
        }

        /// <summary>
        /// This is async void, so a failure after the await does not reach the try/catch in
        /// AddCommand's handler; a failing fixture service call is shown here the same way.
        /// </summary>
        public async void Fixture(string filter)
        {
            // Remains false when Subject is not a configuration or the service call throws, so the
            // editor's fixture display is only refreshed after a reported success.
            bool fixtured = false;

            ViDiCellWorkspaceConfiguration subject = this.Subject as ViDiCellWorkspaceConfiguration;

            if (subject != null)
            {
                ViDiWorkspaceDetails workspaceDetails = subject.Details;
                IViDiFixtureService fixtureService = workspaceDetails.PropertySheetService;

                workspaceDetails = subject.Details;
                try
                {
                    // The filter is passed unchanged to the service; a false result leaves the
                    // editor untouched, just like a failure.
                    fixtured = await fixtureService.Fixture(workspaceDetails.OriginalLocation, filter);
                }
                catch (Exception ex)
                {
                    MessageBoxHelper.ShowError(
                        Properties.Resources.AnExceptionOccurredWhilePerformingTheOperation + Environment.NewLine +
                        ex.Message,
                        Properties.Resources.ErrorOccurred);
                }
            }

            if (fixtured)
            {
                this.Editor.FixtureCellLocation = this.GetDisplayedFixtureCellLocation();

                // When the refreshed location is the literal "info", the stream pill shows the
                // external size fixture resource text instead of the raw location.
                this.Editor.ToolChainViewModel.StreamPillViewModel.ExternalFixtureReference =
                    this.Editor.FixtureCellLocation == @"info"
                        ? Properties.Resources.ExternalSizeFixtureReference
                        : this.Editor.FixtureCellLocation;

                // An empty property name tells listeners that all properties may have changed, so
                // every binding on the tool chain view model is re-read.
                this.Editor.ToolChainViewModel.RaisePropertyChanged(string.Empty);
            }
        }

        /// <summary>
        /// Binds a routed command on this element: exceptions thrown synchronously by execute are
        /// shown in an error box instead of escaping the handler, and canExecute is evaluated each
        /// time WPF queries the command's state.
        /// </summary>
        private void AddCommand(
            RoutedUICommand command,
            Action execute,
            Func<bool> canExecute)
        {
            ExecutedRoutedEventHandler executeHandler = (_1, _2) =>
                {
                    try
                    {
                        execute();
                    }
                    catch (Exception ex)
                    {
                        MessageBoxHelper.ShowError(
                            Properties.Resources.AnExceptionOccurredWhilePerformingTheOperation + Environment.NewLine +
                            ex.Message,
                            Properties.Resources.ErrorOccurred);
                    }
                };

            CanExecuteRoutedEventHandler canExecuteHandler = (_, e) => { e.CanExecute = canExecute(); };

            this.CommandBindings.Add(new CommandBinding(command, executeHandler, canExecuteHandler));
        }

        /// <summary>
        /// True when there is no current workspace, or when the current workspace is not busy.
        /// </summary>
        public bool IsProjectChangeAllowed
        {
            get
            {
                return this.Editor.WorkspaceBrowser.CurrentWorkspace == null ||
                       !this.Editor.WorkspaceBrowser.CurrentWorkspace.IsBusy;
            }
        }

        protected override void OnClose()
        {
            // closing the editor is not allowed while the current workspace is busy
            if (!this.IsProjectChangeAllowed)
            {
                MessageBoxHelper.ShowWarning(Properties.Resources.ViDiDocumentEditor_OnClose_Cannot_close_the_editor,
                    Properties.Resources.ViDiDocumentEditor_OnClose_Training_in_progress);
                return;
            }

            // we close the workspace when closing the editor
            this.Editor.WorkspaceBrowser.CurrentWorkspace = null;

            // The base close runs only after the workspace has been detached from the browser.
            base.OnClose();
        }
    }
}
