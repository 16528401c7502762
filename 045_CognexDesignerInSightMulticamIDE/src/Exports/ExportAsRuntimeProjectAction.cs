/*
 * Adds a Project menu entry that exports the current project as a runtime project. Execution runs
 * only in DevEnv mode. It first applies unsaved changes, then asks for a save location and stops
 * if either step declines. The export runs inside a one-step progress operation while the shared
 * directory enumerator factory's IsRuntimeOnlyProject flag is true. Any exception is shown in an
 * error list dialog instead of propagating, and the flag is reset afterwards in every case.
 */
using System;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.InSight.Multicam.IDE.Properties;
using Cognex.Designer.Remote.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils.Operations;
using Cognex.Designer.Remote.Editor.Projects;
using System.Composition;
using System.Windows;

namespace Cognex.Designer.InSight.Multicam.IDE.Exports
{
    using Resources = Cognex.Designer.InSight.Multicam.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    /// <summary>
    /// Without [Shared], the composition container creates a new instance for each import.
    /// </summary>
    [Export(typeof(IMenuAction))]
    internal class ExportAsRuntimeProjectAction : MenuActionBase
    {
        private readonly IDevEnvModeProvider _modeProvider;
        private readonly IDocumentManager _documentManager;
        private readonly IExportableProjectSource _projectSource;
        private readonly IOperationProgressManager _progressManager;
        private readonly IProjectDialogService _dialogService;
        private readonly IWindowManager _windowManager;
        private readonly SoftwareControllerProjectDirectoryEnumeratorFactory _projectDirectoryEnumeratorFactory;

        [ImportingConstructor]
        public ExportAsRuntimeProjectAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager,
            IExportableProjectSource projectSource, IOperationProgressManager progressManager, IProjectDialogService dialogService, 
            IWindowManager windowManager, SoftwareControllerProjectDirectoryEnumeratorFactory projectDirectoryEnumeratorFactory)
        {
            _modeProvider = modeProvider;
            _documentManager = documentManager;
            _projectSource = projectSource;
            _progressManager = progressManager;
            _dialogService = dialogService;
            _windowManager = windowManager;
            _projectDirectoryEnumeratorFactory = projectDirectoryEnumeratorFactory;

            // The same caption serves as display name and tooltip, and it also becomes the title
            // of the save dialog through DisplayName.
            DisplayName = Resources.ExportRuntimeJobCaption;
            ActionType = ActionType.IdeOnly;
            Position = 1.3;
            Path = "Project";
            ToolTip = Resources.ExportRuntimeJobCaption;
        }

        protected override void OnExecute(object obj)
        {
            // Repeats the mode check so that a direct call outside DevEnv mode does nothing.
            if (!CanExecute(obj))
            {
                return;
            }
            if (_documentManager.ApplyUnsavedChanges() == false)
            {
                return;
            }
            // this will return null if cancel
            Uri saveLocation = (Uri)_dialogService.SaveAs(DisplayName);
            if (saveLocation == null)
            {
                return;
            }
            // this can take quite some time so show a progress control during that operation
            try
            {
                // The single step is registered with the operation and then entered, so the
                // exporting caption shows for the whole export.
                var exportStep = new StepDescriptor(Resources.ExportingCaption, (OperationTime)100L);
                using (ITopLevelProgressableOperation progress = _progressManager.StartOperation(Resources.ExportingJob, 
                    new[] { exportStep }))
                {
                    progress.TransitionToStep(exportStep);
                    // The flag is set inside the try block so the finally clause clears it even
                    // when the export throws. Until then, any code reading the factory sees a
                    // runtime-only project.
                    _projectDirectoryEnumeratorFactory.IsRuntimeOnlyProject = true;
                    _projectSource.Export(saveLocation);
                }
            }
            catch (Exception e)
            {
                // Exceptions from starting the operation, entering the step or exporting all end
                // up here. They appear as one error item with the exception message in a modal
                // dialog that has only a Close button, and they are not rethrown.
                var errorList = new ErrorListWindow { Title = Resources.ExportError };
                errorList.ErrorMessage =
                    string.Format(Resources.OneOrMoreErrorsOccuredWhileExportingPleaseReview);
                errorList.Collection = new[]{new ErrorItem(e.Message, e, Resources.ExportError)};
                errorList.ButtonsToUse = ErrorDialogButtons.Close;
                _windowManager.ShowCenteredDialog(errorList);
            }
            finally
            {
                // Runs on success, on a caught error and on the early exit before the catch, so
                // the factory is left non-runtime-only.
                _projectDirectoryEnumeratorFactory.IsRuntimeOnlyProject = false;
            }
        }

        protected override bool CanExecute(object obj)
        {
            // Enables the action only while the environment mode is DevEnv.
            return _modeProvider.Mode == DevEnvMode.DevEnv;
        }
    }
}
