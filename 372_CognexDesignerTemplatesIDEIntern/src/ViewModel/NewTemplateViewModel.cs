using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Templates.IDE.Properties;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Templates.IDE.Internal.ViewModel
{
    using Resources = Cognex.Designer.Templates.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// View model for saving a new template into a folder of the template library.
    /// </summary>
    internal class NewTemplateViewModel : TemplateViewModel, IApplyCancelCommands, IRequestClose
    {
        private RelayCommand _applyCommand;
        private RelayCommand _cancelCommand;
        private RelayCommand _newFolderCommand;

        /// <summary>
        /// Initializes a new instance of the <see cref="NewTemplateViewModel"/> class.
        /// </summary>
        /// <param name="model">The template to save.</param>
        /// <param name="modeProvider">Dev env mode provider</param>
        /// <param name="register">The register passed on to the template browser.</param>
        /// <param name="viewManager">To get the main active document.</param>
        public NewTemplateViewModel(Template model, IDevEnvModeProvider modeProvider, IRegister register, IDevEnvViewManager viewManager)
            : base(model, modeProvider, register, viewManager)
        {
            var browserViewModel = new TemplateBrowserViewModel(TemplateService.GetInstance(), modeProvider, register, viewManager);
            browserViewModel.ShowFoldersOnly = true;
            browserViewModel.HideDisabled = true;
            BrowserViewModel = browserViewModel;
            System.Windows.WeakEventManager<System.ComponentModel.INotifyPropertyChanged, System.ComponentModel.PropertyChangedEventArgs>.AddHandler(BrowserViewModel.RootNode, nameof(System.ComponentModel.INotifyPropertyChanged.PropertyChanged), BrowserViewModel_RootNode_SelectedItemChanged);
            // Runs before any folder is selected, so it falls back to the first folder under the
            // root. At least one such folder must exist.
            UpdatePath();
            this.PropertyChanged += OnViewModelPropertyChanged;
            IsRenaming = true;
        }

        #region BrowserViewModel

        /// <summary>
        /// The BrowserViewModel containing the RootNode of the Explorer Browser
        /// </summary>
        public TemplateBrowserViewModel BrowserViewModel { get; set; }

        #endregion

        #region NewFolderCommand

        /// <summary>
        /// Creates a new folder in the selected folder.
        /// </summary>
        public RelayCommand NewFolderCommand
        {
            get
            {
                return _newFolderCommand ?? (_newFolderCommand = new RelayCommand((c) => ExecuteNewFolder(),
                    (c) => CanNewFolderExecute()));
            }
        }

        /// <inheritdoc />
        public ICommand CancelCommand
        {
            get
            {
                return _cancelCommand ?? (_cancelCommand = new RelayCommand((c) => ExecuteCancel()));
            }
        }

        /// <inheritdoc />
        public ICommand ApplyCommand
        {
            get
            {
                // The validation message is discarded here. Only the true or false result enables
                // or disables Apply.
                return _applyCommand ?? (_applyCommand = new RelayCommand((c) => ExecuteApply(), (c) => CanApply(out _)));
            }
        }

        #region Interface Implementations

        /// <inheritdoc />
        public event RequestCloseEventHandler RequestClose;

        #endregion Interface Implementations
        #region Helper methods

        /// <summary>
        /// Raises the <see cref="RequestClose"/> event with the given result.
        /// </summary>
        protected virtual void OnRequestClose(bool? result)
        {
            RequestClose?.Invoke(this, new RequestCloseEventArgs(result));
        }

        /// <summary>
        /// Confirms an overwrite if needed, sets the name, updates the path, then closes with a positive result.
        /// </summary>
        private void ExecuteApply()
        {
            // Declining the overwrite prompt returns without closing, so the dialog stays open and
            // Name is unchanged.
            if (IsOverwrite && !ShowOverwriteWarningDialog())
            {
                return;
            }

            // The edited text becomes Name before the path and model are refreshed. The dialog
            // closes with true only after both are done.
            Name = RenameTempText;
            UpdatePath();
            OnRequestClose(true);
        }

        /// <summary>
        /// Show a prompt to confirm whether or not the user wants to overwrite the latest version
        /// </summary>
        private bool ShowOverwriteWarningDialog()
        {
            MessageBoxResult result = MessageBox.Show(Properties.Resources.ATemplateWithThisNameAlreadyExists + $"\"{RenameTempText}\" " + Properties.Resources.AreYouSureYouWantToOverwrite,
                Properties.Resources.OverwriteExistingTemplate,
                MessageBoxButton.YesNo,
                MessageBoxImage.Exclamation);

            return (result == MessageBoxResult.Yes);
        }

        /// <summary>
        /// Check if there are any nodes in the tree that are being renamed.
        /// </summary>
        private bool HasChildrenBeingRenamed(IEnumerable<IBaseNode> children)
        {
            // Searches the whole tree depth first and stops at the first node being renamed. An
            // empty child list yields false.
            foreach (var child in children)
            {
                if (child.IsRenaming)
                {
                    return true;
                }

                if (HasChildrenBeingRenamed(child.Children))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Checks run in a fixed order and the first failure sets the error. No selection and a
        /// non-folder selection give the same message.
        /// </summary>
        private bool CanApply(out string error)
        {
            if (BrowserViewModel.RootNode.SelectedItem == null)
            {
                error = Resources.PleaseSelectAFolder;
                return false;
            }

            TemplateFolderViewModel folder = BrowserViewModel.RootNode.SelectedItem as TemplateFolderViewModel;
            if (folder == null)
            {
                error = Resources.PleaseSelectAFolder;
                return false;
            }

            // A disabled folder is reported as no longer existing.
            if (folder.IsEnabled == false)
            {
                error = Resources.FolderNoLongerExists;
                return false;
            }

            if (!ValidateProperty(nameof(Name), out error))
            {
                return false;
            }

            // A rename in progress anywhere in the browser tree blocks Apply, even when the name
            // itself is valid.
            if (HasChildrenBeingRenamed(BrowserViewModel.RootNode.Children))
            {
                error = Resources.CannotExportWhilePerformingARename;
                return false;
            }

            error = null;
            return true;
        }

        /// <summary>
        /// Close the window without updating the model.
        /// </summary>
        private void ExecuteCancel()
        {
            OnRequestClose(false);
        }

        /// <summary>
        /// Determines whether the new folder command can execute.
        /// </summary>
        /// <returns>True if the new folder command can execute, False if it can't</returns>
        private bool CanNewFolderExecute()
        {
            ExplorerBaseNode selectedFolder = BrowserViewModel.RootNode.SelectedItem as ExplorerBaseNode;
            return selectedFolder != null && selectedFolder.CanCreateFolder();
        }

        /// <summary>
        /// Create a new folder in the selected folder.
        /// </summary>
        private void ExecuteNewFolder()
        {
            // The checks from CanNewFolderExecute are repeated because Execute can run after the
            // selection changed since CanExecute was last queried.
            ExplorerBaseNode selectedFolder = BrowserViewModel.RootNode.SelectedItem as ExplorerBaseNode;
            if (selectedFolder != null && selectedFolder.CanCreateFolder())
            {
                selectedFolder.CreateNewFolder();
            }
        }

        /// <summary>
        /// Refreshes the apply command when the validated property changes.
        /// </summary>
        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Name))
            {
                // Re-announces ApplyCommand so bindings re-read it after the name changes, because
                // Apply depends on name validation.
                this.OnPropertyChanged(() => ApplyCommand);
            }
        }

        /// <summary>
        /// Updates the path when the selected folder of the browser changes.
        /// </summary>
        private void BrowserViewModel_RootNode_SelectedItemChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(BrowserViewModel.RootNode.SelectedItem))
            {
                UpdatePath();
                // Apply also depends on the selected folder, so it is re-announced here as well.
                OnPropertyChanged(nameof(ApplyCommand));
            }
        }

        /// <summary>
        /// Takes the library and folder path from the selected folder, or from the first folder if none is selected.
        /// </summary>
        private void UpdatePath()
        {
            TemplateFolderViewModel folder = BrowserViewModel.RootNode.SelectedItem as TemplateFolderViewModel;
            if (folder == null)
            {
                // First() throws InvalidOperationException when the root has no folder children.
                folder = BrowserViewModel.RootNode.Children.OfType<TemplateFolderViewModel>().First();
            }

            // LibraryPath is the library's full folder path. FolderPath is relative to that
            // library.
            LibraryPath = folder.Model.LibraryFolder.FullFolderPath;
            FolderPath = folder.Model.RelativePath;
            // UpdateModel runs only after both paths are set.
            UpdateModel();
            this.OnPropertyChanged(() => IsRenameValid);
            this.OnPropertyChanged(() => RenameTempText);
        }
        #endregion

        #endregion
    }
}
