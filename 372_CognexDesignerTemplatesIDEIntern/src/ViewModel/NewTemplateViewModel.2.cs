/*
 * Drives a dialog that saves a new template into a folder chosen in a template browser tree. Three
 * relay commands, each created on first use, wrap the new-folder, cancel and apply actions. Apply
 * and new-folder are enabled only when the browser's selected node passes checks. Apply copies the
 * temporary rename text into Name, refreshes the folder paths from the selection, and raises
 * RequestClose with true; cancel raises it with false. Two property-changed handlers keep the
 * folder paths, the placeholder and the apply command in step with selection and name changes.
 */
using System;
using Cognex.Designer.Core.ObjectModel;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Templates.IDE.Properties;
using Cognex.Designer.UI.Utils;
using System.Windows.Input;
using Cognex.Designer.IDE.Explorer.Nodes;

namespace Cognex.Designer.Templates.IDE.Internal.ViewModel
{
    internal class NewTemplateViewModel : TemplateViewModel, IApplyCancelCommands, IRequestClose
    {
        private RelayCommand _newFolder;
        private RelayCommand _cancel;
        private RelayCommand _apply;

        public TemplateBrowserViewModel BrowserViewModel { get; set; }

        #region IRequestClose Members

        public event RequestCloseEventHandler RequestClose;

        protected virtual void OnRequestClose(bool? result)
        {
            // The delegate is copied to a local before the null check, so a handler removed
            // between the check and the call cannot cause a null invocation. A result of true
            // means applied and false means cancelled.
            RequestCloseEventHandler handler = RequestClose;
            if (handler != null)
                handler(this, new RequestCloseEventArgs(result));
        }

        #endregion

        #region Commands

        /// <summary>
        /// Gets Command to create new folder.
        /// </summary>
        public RelayCommand NewFolderCommand
        {
            // The command is built on first access and then cached, so every binding gets the same
            // instance.
            get { return _newFolder ?? (_newFolder = new RelayCommand(ExecuteNewFolderCommand, CanExecuteNewFolderCommand)); }
        }

        private void ExecuteNewFolderCommand(object param)
        {
            OperationNewFolder();
        }

        private Boolean CanExecuteNewFolderCommand(object param)
        {
            return CanCreateFolderSelected();
        }

        /// <summary>
        /// Gets Command to cancel whatever is in progress.
        /// </summary>
        public ICommand CancelCommand
        {
            get { return _cancel ?? (_cancel = new RelayCommand(ExecuteCancelCommand)); }
        }

        private void ExecuteCancelCommand(object param)
        {
            Cancel();
        }

        public ICommand ApplyCommand
        {
            get { return _apply ?? (_apply = new RelayCommand(ExecuteApplyCommand, CanExecuteApplyCommand)); }
        }

        private void ExecuteApplyCommand(object param)
        {
            Apply();
        }

        private bool CanExecuteApplyCommand(object param)
        {
            string msg;
            // Only the boolean is used here and the message is discarded. CanApply reads
            // BrowserViewModel, so that property must be set before the UI queries this command.
            return CanApply(out msg);
        }

        #endregion

        #region Apply

        private void Apply()
        {
            // Update STATE

            Name = RenameTempText;

            // Name is assigned first, so UpdateFolder and the UpdateModel call inside it run with
            // the applied name.
            UpdateFolder();

            // Fire RequestClose

            OnRequestClose(true);
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Searches the node tree depth first and returns true as soon as a node at any depth is in
        /// rename mode. An empty tree gives false.
        /// </summary>
        private bool IsRenaming(IEnumerable<IBaseNode> children)
        {
            foreach (var child in children)
            {
                // Found it!

                if (child.IsRenaming)
                    return true;

                if (IsRenaming(child.Children))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The checks run in order, and the first failure sets msg and returns false. They cover no
        /// selection, a selection that is not a template folder, a disabled folder, an invalid Name
        /// and a rename in progress. For example, selecting a non-folder node still yields
        /// PleaseSelectAFolder.
        /// </summary>
        private bool CanApply(out string msg)
        {
            // Validate the folder

            if (BrowserViewModel.RootNode.SelectedItem == null)
            {
                msg = Resources.PleaseSelectAFolder;
                return false;
            }

            var folder = BrowserViewModel.RootNode.SelectedItem as TemplateFolderViewModel;
            if (folder == null)
            {
                msg = Resources.PleaseSelectAFolder;
                return false;
            }

            if (!folder.IsEnabled)
            {
                msg = Resources.FolderNoLongerExists;
                return false;
            }

            // Then validate the template

            if (!ValidateProperty("Name", out msg))
            {
                return false;
            }

            if (IsRenaming(BrowserViewModel.RootNode.Children))
            {
                msg = Resources.CannotExportWhilePerformingARename;
                return false;
            }

            // msg is null only when applying is allowed.
            msg = null;
            return true;
        }

        private void Cancel()
        {
            OnRequestClose(false);
        }


        /// <summary>
        /// detect if selected folder exists and allows creating a folder
        /// </summary>
        /// <returns></returns>
        private bool CanCreateFolderSelected()
        {
            var selectedItem = BrowserViewModel.RootNode.SelectedItem as ExplorerBaseNode;
            // The as cast gives null for nodes that are not ExplorerBaseNode, which disables the
            // command.
            return selectedItem != null && selectedItem.CanCreateFolder();
        }

        private void OperationNewFolder()
        {
            var selectedItem = BrowserViewModel.RootNode.SelectedItem as ExplorerBaseNode;

            // The condition is checked again because Execute can be invoked without a prior
            // CanExecute call.
            if (selectedItem != null && selectedItem.CanCreateFolder())
                selectedItem.CreateNewFolder();
        }

        #endregion

        #region What Happens...

        private void BrowserViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Watch for Selection Changes

            if (e.PropertyName == "SelectedItem")
            {
                UpdateFolder();
                OnPropertyChanged("PropertyNamePlaceholder");
            }
        }

        private void NewTemplateViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Name")
            {
                // Raises a change for ApplyCommand each time Name changes, so bound views re-read
                // the command and its enabled state.
                OnPropertyChanged(() => ApplyCommand);
            }
        }

        private void UpdateFolder()
        {
            TemplateFolderViewModel folderViewModel = BrowserViewModel.RootNode.SelectedItem as TemplateFolderViewModel;

            if (folderViewModel == null)
            {
                // Otherwise just grab the first one we can find.

                folderViewModel = BrowserViewModel.RootNode.Children.OfType<TemplateFolderViewModel>().First();
            }

            // The folder's location is stored in two parts: LibraryPath holds the library's full
            // folder path and FolderPath the path relative to it.
            LibraryPath = folderViewModel.Model.LibraryFolder.FullFolderPath;
            FolderPath = folderViewModel.Model.RelativePath;
            UpdateModel();
            // A rename of the folder can change IsRenameValid and RenameTempText, so both are
            // re-announced after the paths change.
            OnPropertyChanged(() => IsRenameValid); //property can have different value if folder is renamed
            OnPropertyChanged(() => RenameTempText);
        }

        #endregion
    }
}
