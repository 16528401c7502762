using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.Templates.IDE.Properties;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Templates.IDE.Internal.ViewModel
{
    /// <summary>
    /// View model for the new template view, allowing creation of a template from an existing solution
    /// </summary>
    internal class NewTemplateViewModel : TemplateViewModel, IApplyCancelCommands, IRequestClose
    {
        private RelayCommand _newFolderCommand;

        private ICommand _cancelCommand;

        private ICommand _okCommand;

        /// <summary>
        /// The template browser
        /// </summary>
        public TemplateBrowserViewModel BrowserViewModel { get; set; }

        /// <summary>
        /// Command to create a new folder for templates
        /// </summary>
        public RelayCommand NewFolderCommand
        {
            get
            {
                // The command is created once on first access and reused afterwards.
                return _newFolderCommand ?? (_newFolderCommand = new RelayCommand(new Action<object>(p => PerformCreateNewFolder()),
                             new Predicate<object>(p => CanPerformCreateNewFolder())));
            }
        }

        /// <summary>
        /// The cancel dialog command
        /// </summary>
        public ICommand CancelCommand
        {
            get { return _cancelCommand ?? (_cancelCommand = new RelayCommand(new Action<object>(p => Cancel()))); }
        }

        /// <summary>
        /// The apply dialog command
        /// </summary>
        public ICommand ApplyCommand
        {
            get { return _okCommand ?? (_okCommand = new RelayCommand(new Action<object>(p => ApplyChanges()), new Predicate<object>(CanExecuteOk))); }
        }

        /// <summary>
        /// Applies the changes.
        /// </summary>
        private void ApplyChanges()
        {
            // The typed name is committed to Name before the path is computed and the dialog
            // closes, so the caller reads the final name, library path and folder path together.
            Name = RenameTempText;
            // Recomputed here so the paths match the folder selected at the moment of applying,
            // not an earlier selection.
            ComputeDefaultPath();
            OnRequestClose(true);
        }

        /// <summary>
        /// Check if there are any nodes which are currently being renamed.
        /// </summary>
        /// <param name="children">
        /// The nodes to check, including their children.
        /// </param>
        /// <returns>
        /// True if there are any nodes currently renaming, false otherwise.
        /// </returns>
        private bool CurrentlyRenaming(System.Collections.Generic.IEnumerable<IBaseNode> children)
        {
            foreach (var node in children)
            {
                if (node.IsRenaming)
                {
                    return true;
                }

                // Descends into every subtree, so a rename in progress at any depth blocks
                // applying.
                if (CurrentlyRenaming(node.Children))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Check whether the apply dialog command can be executed.
        /// </summary>
        /// <param name="errorMessage">
        /// The error message shown if the apply command can't be executed.
        /// </param>
        /// <returns>
        /// True if the dialog can be applied, false otherwise.
        /// </returns>
        private bool ApplyCommandValid(out string errorMessage)
        {
            // Selected folder can't be null
            var folder = BrowserViewModel.RootNode.SelectedItem as TemplateFolderViewModel;
            // Covers both no selection and a selected node that is not a template folder.
            if (folder == null)
            {
                errorMessage = Resources.PleaseSelectAFolder;
                return false;
            }

            // Selected folder must be enabled
            if (!folder.IsEnabled)
            {
                errorMessage = Resources.FolderNoLongerExists;
                return false;
            }

            // Name of template must be valid
            if (!ValidateProperty("Name", out errorMessage))
            {
                return false;
            }
            
            // Can't export while renaming
            if (CurrentlyRenaming(BrowserViewModel.RootNode.Children))
            {
                errorMessage = Resources.CannotExportWhilePerformingARename;
                return false;
            }

            // Cleared on success because an out parameter must be assigned on every path.
            errorMessage = null;
            return true;
        }

        /// <summary>
        /// Closes the dialog with result false
        /// </summary>
        private void Cancel()
        {
            // A false result lets the caller tell cancel apart from apply, which passes true.
            OnRequestClose(false);
        }
        
        /// <summary>
        /// Check whether a folder can be created.
        /// </summary>
        /// <returns>
        /// True if a new folder can be created, false otherwise..
        /// </returns>
        private bool CanPerformCreateNewFolder()
        {
            // The command stays disabled unless the selected node is an ExplorerBaseNode that
            // allows folder creation.
            var selectedItem = BrowserViewModel.RootNode.SelectedItem as ExplorerBaseNode;
            return selectedItem != null && selectedItem.CanCreateFolder();
        }
        
        /// <summary>
        /// Create a new folder.
        /// </summary>
        private void PerformCreateNewFolder()
        {
            var selectedNode = BrowserViewModel.RootNode.SelectedItem as ExplorerBaseNode;

            // Create a new folder within the selected node if possible
            if (selectedNode != null && selectedNode.CanCreateFolder())
            {
                selectedNode.CreateNewFolder();
            }
        }

        /// <summary>
        /// Called when a property has changed. 
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The event args.
        /// </param>
        private void ModelPropertyHasChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only update if name has changed
            if (e.PropertyName == "Name")
            {
                // Raising a change for ApplyCommand makes bindings query the command again after
                // the name changes.
                OnPropertyChanged(() => ApplyCommand);
            }
        }

        /// <summary>
        /// Called when a property has changed in the root node. 
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The event args.
        /// </param>
        private void TemplateBrowserRootNodeHasChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedItem")
            {
                // Changing the selection immediately moves the target paths to the newly selected
                // folder.
                ComputeDefaultPath();
                OnPropertyChanged("New template");
            }
        }

        /// <summary>
        /// Compute the library and folder path of the model from the selected folder.
        /// </summary>
        private void ComputeDefaultPath()
        {
            var folder = BrowserViewModel.RootNode.SelectedItem as TemplateFolderViewModel;
            if (folder == null)
            {
                // With no folder selected, the first root folder is used; First throws if the root
                // holds no TemplateFolderViewModel.
                folder = BrowserViewModel.RootNode.Children.OfType<TemplateFolderViewModel>().First();
            }

            var currentModel = folder.Model;
            LibraryPath = currentModel.LibraryFolder.FullFolderPath;
            FolderPath = currentModel.RelativePath;

            // Runs after both paths are set, so the model is updated with a matching library and
            // folder pair.
            UpdateModel();

            // Raised after the model update so bindings read the values computed from the new
            // folder.
            this.OnPropertyChanged(() => IsRenameValid);
            this.OnPropertyChanged(() => RenameTempText);
        }

        /// <summary>
        /// The request close event
        /// </summary>
        public event RequestCloseEventHandler RequestClose;

        /// <summary>
        /// Called when close is requested.
        /// </summary>
        /// <param name="result">
        /// The result of the dialog box.
        /// </param>
        protected virtual void OnRequestClose(bool? result)
        {
            // The handler is copied to a local so a subscriber removed between the null check and
            // the call cannot cause a null reference.
            var handler = RequestClose;
            if (handler != null)
            {
                handler(this, new RequestCloseEventArgs(result));
            }
        }

        /// <summary>
        /// Checks whether the apply dialog command can be executed.
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns>
        /// True if the dialog can be applied otherwise false.
        /// </returns>
        private bool CanExecuteOk(object parameter)
        {
            string erroMessage;
            // The error message is discarded here; only the validity result decides whether the
            // command can run.
            return ApplyCommandValid(out erroMessage);
        }
    }
}
