using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.InSight.IDE.Properties;
using Cognex.Designer.Sequences.Internal;
using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using System;
using System.Annotations;
using System.Composition;

namespace Cognex.Designer.InSight.IDE.Actions.ResultsQueueConfiguration
{
    using Resources = Cognex.Designer.InSight.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    /// <summary>
    /// Menu action that show up the Results queue setting dialog box with the selected cell details.
    /// </summary>
    [UsedImplicitly, Export(typeof(IMenuAction))]
    internal class ShowResultsQueueSettings : MenuActionBase
    {
        /// <summary>
        /// Creates new instance of ShowResultsQueueSettings.
        /// </summary>
        [ImportingConstructor]
        public ShowResultsQueueSettings(IRegister register, IDisplayActionManager actionManager, ISystemInformation systemInformation, IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
        {
            _register = register;
            ActionType = ActionType.MenuItem; // ActionType.Menu in the first commit: the menu item is MenuItem here
            DisplayName = Resources.Results_Queue_Settings;
            Path = Strings.Edit;
            Position = 0.1;
            _systemInformation = systemInformation;
            _devEnvModeProvider = modeProvider;
            _documentManager = documentManager;
            // Visibility is recomputed whenever the active document changes, so the menu entry
            // follows the current document without polling.
            _documentManager.CurrentDocumentChanged += UpdateVisible;
        }


        /// <summary>
        /// Gets a value indicating whether Menu is visible.
        /// </summary>
        public override bool IsVisible
        {
            // The item is shown only for a spreadsheet document on a system that supports editing
            // results-queue properties; both conditions must hold.
            get { return _documentManager.CurrentDocument is ISpreadsheetEditorContainer && _systemInformation.IsFeatureSupported(Strings.EditResultsQueueProperties); }
        }

        /// <summary>
        /// Updates the visibility of the menu when the current document changes.
        /// </summary>
        private void UpdateVisible(object sender, EventArgs e) { IsVisible = _documentManager.CurrentDocument is ISpreadsheetEditorContainer; }

        /// <summary>
        /// Opens the Results Queue Settings Dialog box
        /// Executed on click event on the menu.
        /// </summary>
        /// <remarks>It is a setting where we can see the queue information of the selected cell</remarks>
        protected override void OnExecute(object obj)
        {
            // The current document can change between enabling and clicking, so anything other
            // than a spreadsheet container is ignored.
            var spreadsheetEditor = _documentManager.CurrentDocument as ISpreadsheetEditorContainer;
            if (spreadsheetEditor == null)
            {
                return;
            }

            // Settings belong to the task that owns the spreadsheet, so the walk goes up from the
            // spreadsheet container to that task.
            var spreadTask = GetContainingTask(spreadsheetEditor.SpreadsheetContainer);
            // With no enclosing task there is nothing to configure, and no dialog opens.
            if (spreadTask == null)
            {
                return;
            }

            // An empty default cell range is passed, so the dialog starts with no preselected
            // cells.
            var vm = new ResultsQueueSettingsViewModel(_register, spreadTask, spreadsheetEditor.SpreadsheetEditor, default(SolmetorCellRange));
            spreadsheetEditor.Display.OpenDialog(new ResultsQueueSettingsDialog(vm), true, true);
        }

        /// <summary>
        /// Checks if this Page menu action can be executed
        /// </summary>
        protected override bool CanExecute(object obj)
        {
            // Enabled only in edit mode, which keeps queue settings from being changed in other
            // modes.
            return _documentManager.CurrentDocument is ISpreadsheetEditorContainer && _devEnvModeProvider.Mode == DevEnvMode.Edit;
        }

        /// <summary>
        /// Walks up the parent chain until a Task is found; returns null when the chain ends
        /// without one or when the start is null.
        /// </summary>
        private Task GetContainingTask(IProjectComponent comp)
        {
            while (true)
            {
                if (comp is Task)
                {
                    return (Task)comp;
                }

                // The null-conditional check stops the loop on a null component as well as at the
                // root, so it always ends for a finite, acyclic parent chain.
                if (comp?.Parent == null)
                {
                    return comp as Task;
                }

                comp = comp.Parent;
            }
        }

        private readonly ISystemInformation _systemInformation;

        private readonly IDevEnvModeProvider _devEnvModeProvider;

        private readonly IDocumentManager _documentManager;

        private IRegister _register;
    }
}
