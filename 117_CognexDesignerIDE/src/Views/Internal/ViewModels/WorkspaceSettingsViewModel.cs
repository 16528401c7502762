/*
 * View model for the workspace settings page, exported for composition and built with the document
 * and view managers. It keeps an editable copy of one setting, whether explorer tree nodes start
 * expanded: RefreshFromModel loads it from the model, Apply writes it back through UpdateModel,
 * and Cancel discards edits by reloading from the model. A separate command, after the user
 * confirms, stores open documents, resets the layout and restores them.
 */
using System;
using System.Composition;
using System.Windows;
using System.Windows.Input;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.IDE.Views.Internal.ViewModels
{
    [Export(typeof(WorkspaceSettingsViewModel))]
    public class WorkspaceSettingsViewModel : ViewModelBase<WorkspaceSettings>, IApplyCancelCommands
    {
        private static readonly ILogger Log = LogManager.GetLogger<WorkspaceSettingsViewModel>();

        private RelayCommand _cancelCommand;
        private RelayCommand _applyCommand;
        private RelayCommand _resetIdeLayoutCommand;
        private readonly IDocumentManager _documentManager;
        private readonly IDevEnvViewManager _viewManager;
        private bool _explorerTreeNodesExpandedOnStartup;

        [ImportingConstructor]
        public WorkspaceSettingsViewModel(IDocumentManager documentManager, IDevEnvViewManager viewManager)
        {
            _documentManager = documentManager;
            _viewManager = viewManager;
        }

        #region Public properties

        public bool ExplorerTreeNodesExpandedOnStartup
        {
            get => _explorerTreeNodesExpandedOnStartup;
            set
            {
                _explorerTreeNodesExpandedOnStartup = value;
                OnPropertyChanged(nameof(ExplorerTreeNodesExpandedOnStartup));
            }
        }

        /// <summary>
        /// Indicates whether the ExplorerTreeNodesExpandedOnStartup
        /// setting control should be enabled or not.
        /// </summary>
        public bool IsExplorerNodesSettingSupported
        {
            get
            {
                // The current view is queried on every read, so the result follows whichever view
                // is active at that moment.
                return _viewManager.CurrentView.IsUIFeatureSupported(UIFeature
                    .ExplorerTreeNodesExpandedOnStartup);
            }
        }

        #endregion

        #region Commands

        public ICommand CancelCommand
        {
            // Cancel reloads the value from the model, so it needs Model to be set.
            get { return _cancelCommand ?? (_cancelCommand = new RelayCommand(x => RefreshFromModel())); }
        }

        public ICommand ApplyCommand
        {
            get 
            { 
                // Apply is enabled only while HasError is false.
                return _applyCommand ?? (_applyCommand = new RelayCommand(x => UpdateModel(), 
                    x => !HasError)); 
            }
        }

        public ICommand ResetWorkspaceCommand
        {
            get { return _resetIdeLayoutCommand ?? (_resetIdeLayoutCommand = new RelayCommand(x => ResetDockSiteLayout())); }
        }

        private void ResetDockSiteLayout()
        {
            // Nothing changes unless the user answers Yes to the confirmation question.
            if (MessageBoxHelper.ShowQuestion(Resources.DoYouWantToResetTheIDELayoutBackToItsDefaultSetting,
                Resources.ConfirmIDELayoutReset) == MessageBoxResult.Yes)
            {
                Log.Info(Resources.DoYouWantToResetTheIDELayoutBackToItsDefaultSetting);

                // Documents are stored before the layout reset and restored after it, so the
                // documents open beforehand come back once the layout is back at its default.
                _documentManager.StoreDocuments();

                _documentManager.ResetLayout();

                _documentManager.RestoreDocuments();

                WpfApplication.DoEvents();
            }
        }
        
        #endregion

        #region Protected Overrides
        public string ResetIDELayoutTooltip => Resources.RestoresTheLayoutOfTheIDEToItsDefaultSetting;

        public override WorkspaceSettings UpdateModel(bool updateOrCreate = true)
        {
            if (Model == null)
            {
                // Without a model both branches throw, NotSupportedException when updateOrCreate
                // is true and NullReferenceException otherwise; no model is ever created here.
                if (updateOrCreate)
                    throw new NotSupportedException();
                else
                    throw new NullReferenceException("Workspace setting is not initialized.");
            }

            // Only this one setting is copied, and the same Model instance is returned.
            Model.ExplorerTreeNodesExpandedOnStartup = ExplorerTreeNodesExpandedOnStartup;

            return Model;
        }

        public override void RefreshFromModel()
        {
            ExplorerTreeNodesExpandedOnStartup = Model.ExplorerTreeNodesExpandedOnStartup;
        }

        /// <summary>
        /// Every property passes validation with no message.
        /// </summary>
        protected override bool ValidateProperty(string propertyName, out string errorMessage)
        {
            errorMessage = null;

            return true;
        }

        #endregion
    }
}
