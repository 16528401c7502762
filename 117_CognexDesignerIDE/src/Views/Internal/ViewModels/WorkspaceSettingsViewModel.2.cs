/*
 * Edits the explorer-expansion flag of a WorkspaceSettings model through Apply and Cancel
 * commands, and offers a command that resets the IDE layout after the user confirms. Apply copies
 * the view-model flag into the model through UpdateModel, and Cancel copies the model's flag back
 * through RefreshFromModel. The view manager and document manager arrive through MEF imports; the
 * support check and the layout reset both use them, so they must be set before those members are
 * used.
 */
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using System.Composition;
using System.Windows.Input;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Documents;

namespace Cognex.Designer.IDE.Views.Internal.ViewModels
{
    [Export(typeof(WorkspaceSettingsViewModel))]
    public class WorkspaceSettingsViewModel : ViewModelBase<WorkspaceSettings>, IApplyCancelCommands
    {
        static readonly ILogger logger = LogManager.GetLogger<WorkspaceSettingsViewModel>();

        private bool explorerTreeNodesExpandedOnStartup;

        /// <summary>
        /// Flag indicating if the explorer tree nodes should be expanded when the Explorer is opened.
        /// </summary>
        public bool ExplorerTreeNodesExpandedOnStartup
        {
            get
            {
                return explorerTreeNodesExpandedOnStartup;
            }
            set
            {
                explorerTreeNodesExpandedOnStartup = value;
                // Unlike the sequence editor view model, no separate "Changed" notification is
                // raised here.
                OnPropertyChanged(nameof(ExplorerTreeNodesExpandedOnStartup));
            }
        }

        [Import]
        public IDevEnvViewManager DevEnvViewManager { get; set; }

        public bool IsExplorerNodesSettingSupported
        {
            get
            {
                // Evaluated on every read by asking the current view whether the feature is
                // supported; the answer is not cached.
                return DevEnvViewManager.CurrentView.IsUIFeatureSupported("UI.ExplorerSettings.ExpandTreeNodesOnStartup");
            }
        }

        [Import]
        public IDocumentManager documentManager { get; set; }

        /// <summary>
        /// Built on first access and cached in resetWorkspaceCommand.
        /// </summary>
        public ICommand ResetWorkspaceCommand => resetWorkspaceCommand ?? (resetWorkspaceCommand = new RelayCommand(ResetIDELayout));

        private void ResetIDELayout(object obj)
        {
            // Nothing happens unless the user answers Yes in the confirmation box.
            if (MessageBoxHelper.ShowQuestion(Properties.Resources.DoYouWantToResetTheLayoutBack, Properties.Resources.ConfirmLayoutReset) == System.Windows.MessageBoxResult.Yes)
            {
                logger.Info("Resetting the view's layout to the default.");

                // Steps run in this order: reset the layout, store the documents, then restore
                // them, with WpfApplication.DoEvents called after each of the first two steps.
                documentManager.ResetLayout();
                WpfApplication.DoEvents();

                documentManager.StoreDocuments();
                WpfApplication.DoEvents();

                documentManager.RestoreDocuments();
            }
        }

        /// <summary>
        /// Updates the model instance with the current properties.
        /// </summary>
        /// <returns>The updated model instance.</returns>
        public override WorkspaceSettings UpdateModel(bool updateOrCreate = true)
        {
            if (Model == null)
            {
                if (updateOrCreate)
                    throw new System.NotImplementedException();

                throw new System.NullReferenceException("model");
            }

            // Only this one flag is copied into the existing model instance, which is then
            // returned.
            Model.ExplorerTreeNodesExpandedOnStartup = ExplorerTreeNodesExpandedOnStartup;

            return Model;
        }

        /// <summary>
        /// Overrides the current properties with values from the model.
        /// </summary>
        public override void RefreshFromModel()
        {
            // Assigns through the setter, so the view receives PropertyChanged for the flag.
            ExplorerTreeNodesExpandedOnStartup = Model.ExplorerTreeNodesExpandedOnStartup;
        }

        /// <summary>
        /// Validates a given property in this VM instance.
        /// </summary>
        /// <param name="propertyName">The name of the property to validate</param>
        /// <param name="errorMessage">The error message for this property if it's invalid</param>
        /// <returns>True if the property is valid, otherwise false</returns>
        protected override bool ValidateProperty(string propertyName, out string errorMessage)
        {
            // Every property passes validation, with a null message.
            errorMessage = null;
            return true;
        }


        #region Implementation of IApplyCancelCommands

        private RelayCommand cancelCommand;
        private RelayCommand applyCommand;

        public ICommand CancelCommand
        {
            get { return cancelCommand ?? (cancelCommand = new RelayCommand(HandleCancel)); }
        }

        public ICommand ApplyCommand
        {
            get { return applyCommand ?? (applyCommand = new RelayCommand(HandleApply, CanApply)); }
        }

        private void HandleCancel(object obj)
        {
            RefreshFromModel();
        }

        private void HandleApply(object obj)
        {
            UpdateModel();
        }

        private bool CanApply(object obj)
        {
            // Apply is enabled only while HasError is false.
            return !HasError;
        }

        #endregion

        private RelayCommand resetWorkspaceCommand;
        public string ResetIDELayoutTooltip
        {
            get
            {
                // Read from the project resources on each access.
                return Properties.Resources.RestoresTheLayoutOfTheViewToItsDefaultSetting;
            }
        }
    }
}
