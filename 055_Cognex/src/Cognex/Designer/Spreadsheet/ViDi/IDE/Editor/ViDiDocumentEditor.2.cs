namespace Cognex.Designer.Spreadsheet.ViDi.IDE.Editor
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Xml;
    using Cognex.Designer.Spreadsheet.ViDi.Exports;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.InSight.IDE;
    using Cognex.Designer.Spreadsheet.ViDi.Editor;
    using Cognex.Designer.UI.Utils;
    using Cognex.Diagnostics.Logging;
    using Cognex.InSight;
    using Cognex.InSight.Services;

    /// <summary>
    /// Editor to allow a user to train a model to be used at runtime to determine the fixtured location of the local fixture.
    /// </summary>
    public partial class ViDiDocumentEditor : DocumentEditor, IProjectChangeAllowed
    {
        private static readonly ILogger log = LogManager.GetLogger<ViDiDocumentEditor>();
    
        /// <summary>
        /// Opening the roaming and local user configuration here forces a broken config file to
        /// throw before logging is first used; the file named in the exception is deleted so the
        /// logging framework can recreate defaults.
        /// </summary>
        static ViDiDocumentEditor()
        {
            //// Note: When the LogManager fails to create a new LogHandler, the logging framework will attempt to 
            ////     create a config file to store defaults for logging.  However on some machines, this can fail
            ////     with a ConfigurationErrorsException with the message "Unrecognized initialization section 'userSettings'"
            ////     What appears to be happening here is there is a bad logging config file from an older version of 
            ////     SCIP sticking around on the machine.  Removing it and having the logging framework recreate a new
            ////     config works.

            try
            {
                System.Configuration.ConfigurationManager.OpenExeConfiguration(
                    System.Configuration.ConfigurationUserLevel.PerUserRoamingAndLocal);
            }
            catch (System.Configuration.ConfigurationErrorsException e)
            {
                log.Warn("Bad logging configuration file found, deleting and trying again.");
                // Only the single file reported by the exception is removed, and nothing is
                // retried here; a second bad file would surface on the next configuration read.
                System.IO.File.Delete(e.Filename);
            }
        }

        /// <summary>
        /// The device type is compared by exact, case-sensitive string match against "Gpu".
        /// </summary>
        private bool HasGpuComputeDevice()
        {
            return ((ViDi2.IControl)this.control).ComputeDevices.Any(c => c.Type.Equals("Gpu"));
        }

        /// <summary>
        /// Each ROW's "factory" attribute selects the log level; rows with any other factory value
        /// are dropped, and a ROW lacking the attribute throws.
        /// </summary>
        private void DisplayLogAlerts()
        {
            var ms = ((ViDi2.IControl)this.control).LogMessages.SelectNodes("//ROW");

            foreach (XmlNode row in ms)
            {
                string type = row.Attributes["factory"].Value;
                if (type == "infoview")
                {
                    log.Info(row.InnerText);
                }
                else if (type == "output")
                {
                    log.Warn(row.InnerText);
                }
                else if (type == "evaluation")
                {
                    log.Error(row.InnerText);
                }
            }
        }

        /// <summary>
        /// Called when the user requests to fixture the part using the ViDi identified fixture.
        /// </summary>
        /// <param name="filter">the filter</param>
        public async void Fixture(string filter)
        {
            try
            {
                string originalLocation = this.GetPropertySheetFixturedOriginalLocation();
                string externalSizeLocation = Cognex.Designer.Spreadsheet.ViDi.IDE.Properties.Resources.ExternalSizeFixtureReference;

                Editor.InitializeStream();

                // The filter is applied after the location is fetched, so a non-empty filter always
                // sees the raw result. An empty or null filter leaves the result unchanged.
                var locationResult = await Editor.GetFixtureLocationAsync(originalLocation);
                if (!string.IsNullOrEmpty(filter))
                {
                    locationResult = new Fixture(filter).Apply(locationResult);
                }

                // A null result, from the fetch or from the filter, leaves the current fixture cell
                // location untouched.
                if (locationResult != null)
                {
                    Editor.FixtureCellLocation = locationResult.FixtureLocation;
                }
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowError(Cognex.Designer.Spreadsheet.ViDi.IDE.Properties.Resources.AnExceptionOccurredWhilePerformingTheOperation + System.Environment.NewLine + ex.Message, Cognex.Designer.Spreadsheet.ViDi.IDE.Properties.Resources.ErrorOccurred);
            }
        }

        /// <summary>
        /// Gets a value indicating whether a caller should allow Program Manager to proceed with a proposed program
        /// change event, such as load, create duplicate, or create new program.
        /// </summary>
        public bool IsProjectChangeAllowed
        { 
            // With no workspace open nothing can be training, so a change is allowed; otherwise it
            // is allowed only while the workspace is not busy.
            get 
            {
                return (Editor.WorkspaceBrowser.CurrentWorkspace == null) || 
                       (!Editor.WorkspaceBrowser.CurrentWorkspace.IsBusy);
            }
        }

        /// <summary>
        /// Called when the document is about to be closed.
        /// </summary>
        protected override void OnClose()
        {
            // Returning before base.OnClose keeps the document open while training runs, and the
            // workspace stays attached.
            if (!IsProjectChangeAllowed)
            {
                MessageBoxHelper.ShowWarning(
                    Cognex.Designer.Spreadsheet.ViDi.IDE.Properties.Resources.ViDiDocumentEditor_OnClose_Cannot_close_the_editor,
                    Cognex.Designer.Spreadsheet.ViDi.IDE.Properties.Resources.ViDiDocumentEditor_OnClose_Training_in_progress);
                return;
            }

            // The workspace is detached before the base close so the editor no longer holds it
            // once the document goes away.
            this.Editor.WorkspaceBrowser.CurrentWorkspace = null;
            
            base.OnClose();
        }

        /// <summary>
        /// Binds a command along with an event to be fired when that command is executed.
        /// </summary>
        /// <param name="command">the command</param>
        /// <param name="handler">handler to be hooked up to the command</param>
        /// <param name="canExecuteHandler"> A function which determines if the command can be executed </param>
        private void AddCommandBinding(System.Windows.Input.RoutedUICommand command, Action handler, Func<bool> canExecuteHandler)
        {
            // Any exception thrown by the handler is caught and shown as an error box, so a
            // failing command never escapes into the WPF routed-event dispatch.
            var commandHandler = new System.Windows.Input.ExecutedRoutedEventHandler(
                (o, e) =>
                {
                    try
                    {
                        handler();
                    }
                    catch (Exception ex)
                    {
                        MessageBoxHelper.ShowError(Cognex.Designer.Spreadsheet.ViDi.IDE.Properties.Resources.AnExceptionOccurredWhilePerformingTheOperation + System.Environment.NewLine + ex.Message, Cognex.Designer.Spreadsheet.ViDi.IDE.Properties.Resources.ErrorOccurred);
                    }
                });

            this.CommandBindings.Add(new System.Windows.Input.CommandBinding(
                command,
                commandHandler,
                (sender, e) =>
                {
                    e.CanExecute = canExecuteHandler();
                }));
        }

        /// <summary>
        /// A workspace browser change resets auto-fixture view models to empty details, while a
        /// config change injects the subject's details. Other view model types are ignored.
        /// </summary>
        private void WorkspaceBrowserControlChanged(ViDi2.Training.UI.ViewModels.IDatabaseExplorerViewModel e)
        {
            var aclViewModel = e as IAutoFixtureViewModel;
            if (aclViewModel == null)
            {
                return;
            }

            aclViewModel.InjectWorkspaceDetails(ViDiWorkspaceDetails.Empty);
        }

        private void ConfigChanged(ViDi2.Training.UI.ViewModels.IDatabaseExplorerViewModel e)
        {
            var aclViewModel = e as IAutoFixtureViewModel;
            if (aclViewModel == null)
            {
                return;
            }

            aclViewModel.InjectWorkspaceDetails(((ViDiCellWorkspaceConfiguration)this.Subject).Details);
        }

        /// <summary>
        /// When the subject is not a ViDiCellWorkspaceConfiguration the result is an empty string,
        /// which is passed on unchanged as the original location.
        /// </summary>
        private string GetPropertySheetFixturedOriginalLocation()
        {
            string originalLocation;
            if (this.Subject is ViDiCellWorkspaceConfiguration viDiConfig)
            {
                var details = viDiConfig.Details;

                var fixtureService = details.PropertySheetService;

                details = ((ViDiCellWorkspaceConfiguration)this.Subject).Details;
                originalLocation = fixtureService.GetFixtureCellLocation(details.OriginalLocation);
            }
            else
            {
                originalLocation = string.Empty;
            }

            return originalLocation;
        }

        private void MvfChecked()
        {
            // An empty filter means the location is applied without a Fixture transform.
            this.Fixture(string.Empty);
        }

        private void OrzChecked()
        {
            // Passing a program name as the filter routes the location through a Fixture transform
            // before it is stored.
            this.Fixture(ProgramName.ViDiOrz);
        }
    }
}
