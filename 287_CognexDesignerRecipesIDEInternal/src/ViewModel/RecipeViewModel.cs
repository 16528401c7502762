/*
 * Backs the dialog for creating or editing a file-based recipe: the view binds to RecipeName and
 * StorageFolder, and Apply or Cancel ends the dialog through the RequestClose event. Whether a
 * FileRecipe model is attached decides the mode, so the title, whether the name can be edited and
 * the work done on Apply all depend on Model being null. On Apply, a new recipe gets its folder
 * prepared (old .xml files cleared or the folder created) before UpdateModel builds the model and
 * adds it to Parent. An existing recipe instead has its files moved when the folder changed.
 * Validation runs the name and folder checks together for every property.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils.IO;
using NLog;

namespace Cognex.Designer.Recipes.IDE.Internal.ViewModel
{
    public class RecipeViewModel : ViewModelBase<FileRecipe>, IApplyCancelCommands, IRequestClose
    {
        /// <summary>
        /// Initializes the shared class logger once; it is used only when moving recipe files
        /// fails.
        /// </summary>
        static RecipeViewModel()
        {
            logger = LogManager.GetCurrentClassLogger();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RecipeViewModel()
        {
            // The name must be set before the folder: with StorageFolder still null the name
            // setter skips its folder rewrite, and GetDefaultStorageFolder then reads "Untitled"
            // to build the default path.
            RecipeName = "Untitled";
            StorageFolder = GetDefaultStorageFolder();
        }

        public ICommand BrowseForFolderCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.browseForFolderCommand ?? (this.browseForFolderCommand = new RelayCommand(BrowseForFolderExecute)); }
        }

        public object CanEditName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Model == null; }
        }

        /// <summary>
        /// Gets a string displayed in a Dialog window which is shown with this view model.
        /// </summary>
        public string DynamicTitle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Model != null ? "Edit Recipe..." : "New Recipe..."; }
        }

        public string RecipeName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_recipeName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Skipping equal values avoids a redundant change notification and a needless
                // folder rewrite.
                if (string.Equals(this.m_recipeName, value))
                    return;

                if (StorageFolder != null && value != null)
                {
                    DirectoryInfo storageParentDirInfo = new DirectoryInfo(StorageFolder);
                    // Keeps the folder following the name while the folder's last segment still
                    // equals the old name, compared case-insensitively. Example: with folder
                    // C:\Proj\Recipes\Untitled and name Untitled, setting the name to Mix changes
                    // the folder to C:\Proj\Recipes\Mix, while a folder whose last segment differs
                    // is left alone.
                    if (string.Equals(storageParentDirInfo.Name, this.m_recipeName, StringComparison.OrdinalIgnoreCase) && storageParentDirInfo.Parent != null)
                        StorageFolder = Path.Combine(storageParentDirInfo.Parent.FullName, value);
                }

                // The field is updated after the folder check because that check compares against
                // the previous name.
                this.m_recipeName = value;
                OnPropertyChanged(nameof(RecipeName));
            }
        }

        /// <summary>
        /// Plain property without change notification; it must be set before UpdateModel creates a
        /// new recipe, because the new model is added to it.
        /// </summary>
        public IProjectComponentContainer Parent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_parent; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_parent = value; }
        }

        public string StorageFolder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_storageFolder; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Raises the change notification on every assignment, even when the value is the
                // same.
                this.m_storageFolder = value;
                OnPropertyChanged(nameof(StorageFolder));
            }
        }

        public ICommand ApplyCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.applyCommand ?? (this.applyCommand = new RelayCommand(ApplyExecute, ApplyCanExecute)); }
        }

        public ICommand CancelCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.cancelCommand ?? (this.cancelCommand = new RelayCommand(x => CancelExecute())); }
        }

        /// <summary>
        /// Creates a new FileRecipe model from the data of the RecipeViewModel object and adds it to the parent.
        /// An existing model is returned unchanged.
        /// </summary>
        /// <param name="updateOrCreate">must be true when a new model is to be created</param>
        /// <returns>model instance of type FileRecipe</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override FileRecipe UpdateModel(bool updateOrCreate = true)
        {
            if (Model != null)
                return Model;

            if (!updateOrCreate)
                throw new NullReferenceException("Model is not set.");

            // Only the name is copied into the new model; the storage folder is not assigned here.
            FileRecipe recipe = new FileRecipe();
            recipe.Name = RecipeName;
            // Parent must not be null here; the child is added before SetModel, so Model becomes
            // non-null only after the recipe is in the parent.
            this.Parent.AddChild(recipe);
            SetModel(recipe);
            return Model;
        }

        /// <summary>
        /// RecipeViewModel object is kept in sync with FileRecipe model object.
        /// RefreshFromModel() method is supposed to apply changes from the model to the ViewModel view.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void RefreshFromModel()
        {
            // Without a model the dialog resets to the same defaults the constructor uses.
            if (Model == null)
            {
                RecipeName = "Untitled";
                StorageFolder = GetDefaultStorageFolder();
            }
            else
            {
                // The name is assigned before the folder so that the model's path overwrites any
                // folder the name setter derived.
                RecipeName = Model.Name;
                StorageFolder = Model.AbsoluteFilePath;
                // The cast requires the model's parent to implement IProjectComponentContainer,
                // otherwise it throws InvalidCastException.
                this.Parent = (IProjectComponentContainer)Model.Parent;
            }

            // These two properties depend only on Model and have no setters, so their change is
            // announced here.
            OnPropertyChanged(nameof(DynamicTitle));
            OnPropertyChanged(nameof(CanEditName));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool ValidateProperty(string propertyName, out string errorMessage)
        {
            // Every property check runs the full validation, so the message returned is the same
            // whichever property is asked about.
            return ValidateAll(out errorMessage);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool ValidateAll(out string errorMessage)
        {
            // The name is checked first and the first failure wins, so a folder error is reported
            // only once the name is valid.
            errorMessage = ValidateRecipeName(RecipeName);
            if (errorMessage != null)
            {
                return false;
            }

            errorMessage = ValidateStorageFolder(StorageFolder);
            if (errorMessage != null)
            {
                return false;
            }

            return true;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyExecute(object o)
        {
            if (Model == null)
            {
                // For a new recipe the target folder is either reused or created before the model
                // exists.
                if (Directory.Exists(StorageFolder))
                {
                    // An existing recipe.xml means the folder already holds a recipe, so the user
                    // must confirm before its files are removed.
                    string recipeFile = Path.Combine(StorageFolder, "recipe.xml");
                    if (File.Exists(recipeFile))
                    {
                        var res = MessageBoxHelper.ShowQuestion(
                            Properties.Resources.RECIPE_QUESTION_MOVE,
                            Properties.Resources.RECIPE_QUESTION_MOVE_TITLE);

                        // Cancel apply command
                        if (res != MessageBoxResult.Yes)
                            return;

                        // delete all files in folder but not folder itself -> don't delete other files, e.g. version control
                        string[] files = Directory.GetFiles(StorageFolder, "*.xml");
                        // Only .xml files directly in the folder are deleted; the first file that
                        // cannot be deleted stops Apply, and files deleted before it stay deleted.
                        foreach (var file in files)
                        {
                            string error;
                            if (!FileHelper.TryForceDelete(file, out error, 1))
                            {
                                MessageBoxHelper.ShowError(error, Properties.Resources.ERROR_DELETE_FILES);
                                return;
                            }
                        }
                    }
                }
                else
                {
                    string error;
                    // The creation result is judged by the error text only: any non-empty message
                    // aborts Apply and keeps the dialog open.
                    FileHelper.SafeCreateFolder(StorageFolder, out error);
                    if (!string.IsNullOrEmpty(error))
                    {
                        MessageBoxHelper.ShowError(error, Properties.Resources.ERROR_CREATE_FOLDER);
                        return;
                    }
                }
            }
            // Test if recipe is moving to different folder
            else if (StorageFolder != Model.StoragePath && Directory.Exists(Model.StoragePath))
            {
                // A failed move returns without updating the model or closing, so the dialog stays
                // open.
                if (!MoveDirectory(Model.StoragePath, StorageFolder))
                    return;
            }

            // Reached in both modes; for an existing model this returns it unchanged, and for a
            // new one it creates the model and adds it to Parent.
            UpdateModel(true);
            // Closing with true reports a confirmed Apply to the dialog host.
            OnRequestClose(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BrowseForFolderExecute(object o)
        {
            string selectedPath = null;

            // The current folder is passed as the starting point and ValidateStorageFolder as the
            // check for the chosen path; the property changes only when the dialog ends with OK.
            MessageBoxResult lastResult = OpenSaveDialogHelper.ChooseDirectory(ref selectedPath, StorageFolder, ValidateStorageFolder);

            if (lastResult == MessageBoxResult.OK)
                StorageFolder = selectedPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetDefaultRecipeName()
        {
            if (Parent == null)
                return "Untitled";

            // Tries Untitled, then Untitled1, Untitled2 and so on until no child of Parent has
            // that name, ignoring case; with children Untitled and untitled1 the result is
            // Untitled2.
            int i = 1;
            var name = "Untitled";

            while (Parent.ChildComponents.Any(pc => pc.Name.Equals(name, StringComparison.OrdinalIgnoreCase)))
            {
                name = "Untitled" + i;
                ++i;
            }

            return name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetDefaultStorageFolder()
        {
            // Inside a project the default is a per-recipe folder under the project's recipe
            // storage folder, named after the current recipe name.
            if (!string.IsNullOrEmpty(HostEnvironment.ProjectPath))
                return Path.Combine(HostEnvironment.ProjectPath, FileRecipeDomainStore.DefaultStorageFolder, RecipeName);
            // Without a project path the fallback is a shared Cognex\Recipes folder under the
            // user's documents folder, not named after the recipe.
            string DefaultSaveFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            return Path.Combine(DefaultSaveFolder, "Cognex", "Recipes");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool MoveDirectory(string source, string target)
        {
            // Any exception during the move is logged and turned into a false result without a
            // message box; files already moved stay in the target.
            try
            {
                var sourceInfo = new DirectoryInfo(source);
                if (!sourceInfo.Exists)
                {
                    MessageBoxHelper.ShowError("The folder does not exist: " + sourceInfo.FullName, "Move Recipe");
                    return false;
                }

                var targetInfo = new DirectoryInfo(target);
                // A missing target is created before anything is moved; if creation reports an
                // error, nothing is moved.
                if (!targetInfo.Exists)
                {
                    string error;
                    targetInfo = FileHelper.SafeCreateFolder(target, out error);
                    if (!string.IsNullOrEmpty(error))
                    {
                        MessageBoxHelper.ShowError("Failed to create folder " + targetInfo.FullName, Properties.Resources.ERROR_CREATE_FOLDER);
                        return false;
                    }
                }

                // Avoid operation that would move folder to itself
                if (string.Equals(sourceInfo.FullName.TrimEnd(Path.DirectorySeparatorChar), targetInfo.FullName.TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase))
                    return true;

                // Move each file into the new directory.
                foreach (FileInfo fi in sourceInfo.GetFiles())
                {
                    // Files are moved one by one from the top level of the source; subfolders are
                    // not moved.
                    string destinationPath = Path.Combine(targetInfo.FullName, fi.Name);
                    if (File.Exists(destinationPath))
                    {
                        var res = MessageBoxHelper.ShowQuestion(
                            string.Format(CultureInfo.CurrentCulture,
                            Properties.Resources.RECIPE_OVERWRITE_QUESTION,
                            fi.Name),
                            Properties.Resources.RECIPE_OVERWRITE_QUESTION_TITLE);
                        // Declining an overwrite leaves that file in the source folder and
                        // continues with the next one.
                        if (res != MessageBoxResult.Yes)
                            continue;

                        // The existing target file is deleted first because FileInfo.MoveTo does
                        // not overwrite.
                        File.Delete(destinationPath);
                    }
                    fi.MoveTo(destinationPath);
                }

                // Refresh directory and delete it when nothing is left in it
                sourceInfo.Refresh();

                // After the refresh, the source folder is removed only when completely empty, so
                // any declined file or leftover subfolder keeps it.
                if (sourceInfo.GetFileSystemInfos().Length == 0)
                    sourceInfo.Delete();
            }
            catch (Exception ex)
            {
                // The warning names both paths; the caller sees only false.
                logger.WarnException("Failed to move recipe from old location location " +
                    source + " to new location " + target, ex);
                return false;
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ValidateStorageFolder(string path)
        {
            string errorMessage = null;

            // Only empty or whitespace paths are rejected; the path is not checked for existence
            // or valid characters.
            if (string.IsNullOrWhiteSpace(path))
                errorMessage = Properties.Resources.RECIPE_ERROR_EMPTY_FOLDER;

            return errorMessage;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ValidateRecipeName(string recipeName)
        {
            string errorMessage = null;
            // An unchanged name of an existing recipe, compared case-sensitively, is accepted at
            // once so the recipe is not tested against itself below.
            if (Model != null && recipeName.Equals(Model.Name))
            {
                return null;
            }

            if (string.IsNullOrEmpty(recipeName))
            {
                errorMessage = string.Format(Properties.Resources.RECIPE_COMPONENT_NAME_EMPTY);
            }
            else if (!ObjectRegister.IsShortNameValid(recipeName, ref errorMessage))
            {
                // The register's own message is returned when the short name is invalid.
                return errorMessage;
            }
            // Validate name is not a duplicate in the recipe parent file
            else if (Parent != null && Parent.ChildComponents.Any(pc => String.Equals(pc.Name, recipeName, System.StringComparison.OrdinalIgnoreCase)))
            {
                // A name already used by any child of Parent, ignoring case, is a duplicate; for
                // example Mix clashes with an existing mix.
                errorMessage = string.Format(CultureInfo.CurrentCulture,
                    Properties.Resources.RECIPE_COMPONENT_NAME_DUPLICATE, recipeName);
            }
            // Validate name is unique to all resources
            else if (Model != null && !Cognex.ServiceLocator.Locator.Current.GetInstance<IRegister>().IsRenameValid(((ApplicationComponent)Model).Handle, recipeName, ref errorMessage))
            {
                // Only an existing model is checked against all registered resources, and the
                // register's message is replaced by the resource text naming the recipe.
                errorMessage = string.Format(Properties.Resources.RECIPE_COMPONENT_NAME_ALREADY_EXISTS, recipeName);
            }

            return errorMessage;
        }


        /// <summary>
        /// Called when is the new result of the dialog calculated. Returns true if user confirmed (Apply).
        /// </summary>
        public event RequestCloseEventHandler RequestClose;

        /// <summary>
        /// Invoke RequestClose event with parameter result.
        /// </summary>
        /// <param name="result">result of the ApplyCommand - true if Apply is confirmed.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnRequestClose(bool? result)
        {
            // Copying the event to a local first means a handler that unsubscribes on another
            // thread cannot make the delegate null between the check and the call.
            RequestCloseEventHandler rc = RequestClose;
            if (rc != null)
            {
                rc(this, new RequestCloseEventArgs(result));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ApplyCanExecute(object o)
        {
            // Apply stays enabled only while the base reports no validation error.
            return !HasError;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CancelExecute()
        {
            // Reloading from the model discards unsaved edits before closing, or resets a new
            // recipe's fields to their defaults.
            RefreshFromModel();

            // Passing false tells the host the dialog was cancelled.
            OnRequestClose(false);
        }

        #region Fields

        private string m_recipeName;
        private string m_storageFolder;
        private IProjectComponentContainer m_parent;

        private RelayCommand browseForFolderCommand;
        /// <summary>
        /// Static, so one logger is shared by all instances; it is set in the static constructor.
        /// </summary>
        private static readonly Logger logger;
        private ICommand applyCommand;
        private ICommand cancelCommand;
        #endregion
    }
}
