/*
 * Keeps a bindable list of named recipe configurations for one file-backed recipe group and lets
 * the user add, rename, delete, save and load them through dialogs. The shared state is
 * recipeGroup, the cached ingredients array and the selected name. After each list change,
 * RefreshConfigurationNames rebuilds the sorted names and the selection is then reassigned. Adding
 * or saving snapshots each ingredient's current value into RecipeValue entries stored under a
 * configuration name. Loading closes the spreadsheet editors, applies the stored values, then runs
 * the owning sequence or standalone sheet on a background task so the device picks them up.
 */
using Cognex.Mvvm;
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.InSight;
using Cognex.Designer.InSight.IDE.Properties;
using Cognex.Designer.InSight.IDE.Views;
using Cognex.Designer.Recipes;
using Cognex.Designer.Recipes.IDE;
using Cognex.Designer.Recipes.IDE.Internal.Utils;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.Recipes.Internal.Data;
using Cognex.Designer.Remote;
using Cognex.Designer.Sequences.Internal;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.ViewModels;

using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.UI.Utils;
using Cognex.Extensions;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;

using RecipeResources = Cognex.Designer.Recipes.IDE.Properties.Resources;

#endregion

namespace Cognex.Designer.InSight.IDE.ViewModels
{
    using Resources = Cognex.Designer.InSight.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    /// <summary>
    /// Manage UI interaction for recipe service
    /// </summary>
    public class RecipeConfigurationManager : BasePropertyChanged
    {
        private static readonly ILogger Logger =
           LogManager.GetLogger(typeof(RecipeConfigurationManager));

        private readonly IDialogService dialogService;
        private readonly IRecipeService recipeService;
        private readonly IRemoteConnectionService remoteConnectionService;
        private readonly ITagManager tagManager;
        private readonly IComponentRunnerFactory componentRunnerFactory;
        private readonly Spreadsheet spreadsheet;
        private readonly IDevEnvModeProvider devEnvModeProvider;
        private readonly IDevEnvViewManager viewManager;

        /// <summary>
        /// The single file-backed recipe group this manager works on; it stays null until
        /// InitializeConfigurations finds one or ShowRecipeConfigurationEditor creates it, and
        /// several members check for null before touching it.
        /// </summary>
        private RecipeGroup recipeGroup;
        /// <summary>
        /// Ingredient list reused by every save; it stays null when the group has no ingredients,
        /// and AddConfiguration then builds it on the first add.
        /// </summary>
        private RecipeIngredient[] ingredients;
        private string selectedConfigurationName;
        /// <summary>
        /// Name shown as the currently active configuration; it is set after a save or a load, and
        /// OnDevEnvModeChanged refreshes it from the connected device.
        /// </summary>
        private string lastLoadedConfiguration;
        private string lastLoadedConfigurationTooltip;

        /// <summary>
        /// Rebuilt in place rather than replaced, so bindings to this same instance keep seeing the
        /// changes.
        /// </summary>
        private readonly ObservableCollection<string> recipeConfigurationNames =
            new ObservableCollection<string>();

        private readonly RelayCommand addConfigurationCommand;
        private readonly RelayCommand deleteConfigurationCommand;
        private readonly RelayCommand renameConfigurationCommand;
        private readonly RelayCommand saveConfigurationCommand;
        private readonly RelayCommand loadConfigurationCommand;
        private readonly SolmetorAction invokeRecipeConfigurationEditor;

        /// <summary>
        /// Names of the available configurations
        /// </summary>
        public ObservableCollection<string> RecipeConfigurationNames
        {
            get
            {
                return recipeConfigurationNames;
            }
        }

        /// <summary>
        /// Name of the currently selected configuration
        /// </summary>
        public string SelectedConfigurationName
        {
            get
            {
                return selectedConfigurationName;
            }

            set
            {
                SetField(ref selectedConfigurationName, value, nameof(SelectedConfigurationName));
            }
        }

        /// <summary>
        /// Startup mode setting for recipes for the current project
        /// </summary>
        public RecipeStartUpMode RecipeStartUpMode
        {
            get
            {
                if (recipeGroup == null)
                {
                    // With no recipe group yet, the enum's default value is reported instead of
                    // throwing.
                    return default(RecipeStartUpMode);
                }

                return recipeGroup.StartUpMode;
            }

            set
            {
                // Writes are dropped when there is no group, and change notification fires only
                // when the mode really changes.
                if (recipeGroup != null && recipeGroup.StartUpMode != value)
                {
                    recipeGroup.StartUpMode = value;
                    FirePropertyChanged(nameof(RecipeStartUpMode));
                }
            }
        }

        /// <summary>
        /// Name of the most recently loaded configuration
        /// </summary>
        public string LastLoadedConfiguration
        {
            get
            {
                return lastLoadedConfiguration;
            }

            set
            {
                SetField(ref lastLoadedConfiguration, value, nameof(LastLoadedConfiguration));
            }
        }

        /// <summary>
        /// Tooltip of the most recently loaded configuration
        /// </summary>
        public string LastLoadedConfigurationTooltip
        {
            get
            {
                return lastLoadedConfigurationTooltip;
            }

            set
            {
                SetField(ref lastLoadedConfigurationTooltip, value, nameof(LastLoadedConfigurationTooltip));
            }
        }

        /// <summary>
        /// Gets the command to add a new configuration
        /// </summary>
        public RelayCommand AddConfigurationCommand
        {
            get
            {
                return addConfigurationCommand;
            }
        }

        /// <summary>
        /// Gets the command to delete the current configuration
        /// </summary>
        public RelayCommand DeleteConfigurationCommand
        {
            get
            {
                return deleteConfigurationCommand;
            }
        }

        /// <summary>
        /// Gets the command to rename the current configuration
        /// </summary>
        public RelayCommand RenameConfigurationCommand
        {
            get
            {
                return renameConfigurationCommand;
            }
        }

        /// <summary>
        /// Gets the command to save the current configuration
        /// </summary>
        public RelayCommand SaveConfigurationCommand
        {
            get
            {
                return saveConfigurationCommand;
            }
        }

        /// <summary>
        /// Gets the command to load the current configuration
        /// </summary>
        public RelayCommand LoadConfigurationCommand
        {
            get
            {
                return loadConfigurationCommand;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the current view supports editing
        /// of recipe configurations
        /// </summary>
        public bool IsRecipeConfigurationsToolbarSupported
        {
            get
            {
                // Both conditions must hold: the current view must expose the toolbar feature and
                // the environment must be online. OnDevEnvModeChanged raises a change for this
                // property so bindings re-evaluate it.
                return
                    viewManager.CurrentView.IsUIFeatureSupported("RecipeConfigurationsToolbar") &&
                    devEnvModeProvider.Mode == DevEnvMode.Online;
            }
        }

        /// <summary>
        /// Gets the recipe configurations editor action
        /// </summary>
        [SolmetorToolTip(DefaultToolTipKey = "RecipeManager", TargetType = typeof(Resources))]
        [SolmetorIcon("pack://application:,,,/Cognex.Designer.Recipes.IDE;component/Images/RecipeService.png")]
        public SolmetorAction InvokeRecipeConfigurationEditor
        {
            get
            {
                return invokeRecipeConfigurationEditor;
            }
        }

        /// <summary>
        /// Updates the state of the command actions managed by the manager
        /// </summary>
        /// <param name="enable">Enable if true, disable if false</param>
        public void UpdateActions(bool enable)
        {
            SolmetorAction.SetEnabled(InvokeRecipeConfigurationEditor, enable);
        }

        /// <summary>
        /// Event handler for the change view mode event.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">Additional event args</param>
        private void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs e)
        {
            // The device name is read only when online and when a tag named "SystemState_Status"
            // exists among the tag manager's tags.
            if (devEnvModeProvider.Mode == DevEnvMode.Online &&
                this.tagManager.Tags.FirstOrDefault(ta => ta.Handle.Name == "SystemState_Status") != null)
            {
                try
                {
                    // The Name property is read through the default remote connection and the call
                    // blocks on Result. A null value falls back to the NoConfigurationLoaded
                    // resource text.
                    LastLoadedConfiguration =
                    remoteConnectionService.GetDefaultConnection().Get(
                        Core.ObjectModel.PropertyNames.Name)
                        .Result?.ToString()
                        ?? Resources.NoConfigurationLoaded;
                }
                catch (Exception ex)
                {
                    // On failure, the error is logged at debug level and LastLoadedConfiguration
                    // keeps its previous value.
                    Logger.DebugException(
                        "GetDefaultConnection Get name failed: ",
                        ex);
                }
            }

            // Raised on every mode change, whether or not the device read above ran, because the
            // toolbar support depends on the mode.
            FirePropertyChanged(nameof(IsRecipeConfigurationsToolbarSupported));
        }

        /// <summary>
        /// Updates the configuration lists and the selected configuration
        /// </summary>
        private void InitializeConfigurations()
        {
            FileRecipeGroup[] recipeGroups = recipeService.GetRecipeGroups<FileRecipeGroup>();

            // More than one file recipe group is treated as an error, while none leaves
            // recipeGroup null and the list empty.
            if (recipeGroups.Length > 1)
            {
                throw new Exception("Multiple recipe services found.");
            }

            if (recipeGroups.Length == 0)
            {
                return;
            }

            recipeGroup = recipeGroups[0];

            // A group without ingredients is kept, but ingredients stays null and no names are
            // loaded.
            if (recipeGroup.Ingredients.Length == 0)
            {
                return;
            }

            // Validate ingredient types
            if (!recipeGroup.Ingredients.Any(i => i.TypeId == SystemTypeResolver.TypeToName(typeof(SpreadsheetConfig))))
            {
                throw new Exception("No recipe group found.");
            }

            ingredients = recipeGroup.Ingredients;

            RefreshConfigurationNames();

            // Selects the alphabetically first name, or null when the group has no configurations.
            SelectedConfigurationName = RecipeConfigurationNames.FirstOrDefault();
        }

        /// <summary>
        /// Initializes the list of configurations
        /// </summary>
        private void RefreshConfigurationNames()
        {
            // Does nothing while there is no group. Otherwise it clears the names and re-adds them
            // sorted by name with the default string comparer, so callers reassign
            // SelectedConfigurationName afterwards because the old entries were removed.
            if (recipeGroup != null)
            {
                RecipeConfigurationNames.Clear();

                foreach (var configuration in recipeGroup.ConfigurationCollection.OrderBy(item => item.Name))
                {
                    RecipeConfigurationNames.Add(configuration.Name);
                }
            }
        }

        /// <summary>
        /// Updates the command manager
        /// </summary>
        private void UpdateCommands()
        {
            // Makes bound controls re-query can-execute after the list or selection changed; the
            // add command is not refreshed here.
            DeleteConfigurationCommand.RaiseCanExecuteChanged();
            RenameConfigurationCommand.RaiseCanExecuteChanged();
            SaveConfigurationCommand.RaiseCanExecuteChanged();
            LoadConfigurationCommand.RaiseCanExecuteChanged();
        }
        /// <summary>
        /// Adds a new configuration and saves the current ingredients list in it
        /// </summary>
        private void AddConfiguration()
        {
            // A cancelled dialog returns null and nothing is added. On success, the new
            // configuration has already been added to the group before its values are saved below.
            var configuration = RequestNewConfiguration();

            if (configuration == null)
            {
                return;
            }

            // Attempt to initialize the ingredients when the user saves their
            // first configuration
            if (ingredients == null || ingredients.Length == 0)
            {
                // The first add in a project builds the ingredient list from the spreadsheet and
                // its device tags, which also registers them with the group.
                ingredients = CreateIngredients();
            }

            var values = new List<RecipeValue>();

            foreach (var ingredient in ingredients)
            {
                // Each value snapshots the ingredient's current value together with its id,
                // address and type, so the configuration records the present settings.
                var value = new RecipeValue
                {
                    IngredientId = ingredient.Id,
                    Address = ingredient.Address,
                    TypeId = ingredient.TypeId,
                    Value = ingredient.CurrentValue
                };

                values.Add(value);
            }

            recipeGroup.SaveRecipeValues(configuration.Name, values.ToArray());

            // Update the configuration list
            RefreshConfigurationNames();

            // Selection moves to the new name after the refresh has rebuilt the list.
            SelectedConfigurationName = configuration.Name;

            UpdateCommands();
        }

        /// <summary>
        /// Deletes the selected configuration
        /// </summary>
        private void DeleteConfiguration()
        {
            // Nothing is removed unless the user confirms.
            if (dialogService.ShowQuestion(
                RecipeResources.ConfirmRemoval,
                string.Format(
                    RecipeResources.AreYouSureYouWishToRemove,
                    SelectedConfigurationName)) == false)
            {
                return;
            }

            recipeGroup.Remove(SelectedConfigurationName);

            // The neighbour index is taken before the refresh rebuilds the list. For example, with
            // names [A, B, C], deleting B gives 0 and selects A. Deleting A gives -1, and the
            // selection then falls back to the first remaining name.
            var newIndex = RecipeConfigurationNames.IndexOf(SelectedConfigurationName) - 1;

            RefreshConfigurationNames();

            SelectedConfigurationName = RecipeConfigurationNames.IsValidIndex(newIndex) ?
                RecipeConfigurationNames[newIndex] : RecipeConfigurationNames.FirstOrDefault();

            UpdateCommands();
        }

        /// <summary>
        /// Renames the selected configuration
        /// </summary>
        private void RenameConfiguration()
        {
            var newName = SelectedConfigurationName;

            // newName starts as the current name and the dialog edits it through the ref
            // parameter; the rename validator accepts the unchanged name.
            var status = dialogService.ShowSimpleInput(
                RecipeResources.NewConfigurationName,
                RecipeResources.PleaseEnterANewNameForTheConfiguration,
                ref newName,
                ValidateRenamedConfigurationName);

            // Cancelling (a false or null result) or keeping the same name leaves the group
            // untouched.
            if (!status.GetValueOrDefault() || SelectedConfigurationName == newName)
            {
                return;
            }

            var selectedConfig = recipeGroup.ConfigurationCollection.First(c => c.Name == SelectedConfigurationName);

            // Only the name changes; the existing description is passed back unchanged.
            recipeGroup.UpdateRecipe(selectedConfig, newName, selectedConfig.Description);

            RefreshConfigurationNames();

            SelectedConfigurationName = newName;
        }

        /// <summary>
        /// Saves the selected configuration to the project's files
        /// </summary>
        private void SaveConfiguration()
        {
            var values = new List<RecipeValue>();

            // Overwrites the selected configuration with the ingredients' current values. This
            // needs ingredients to be set already, either by InitializeConfigurations or by a
            // prior add.
            foreach (var ingredient in ingredients)
            {
                var value = new RecipeValue
                {
                    IngredientId = ingredient.Id,
                    Address = ingredient.Address,
                    TypeId = ingredient.TypeId,
                    Value = ingredient.CurrentValue
                };

                values.Add(value);
            }

            recipeGroup.SaveRecipeValues(SelectedConfigurationName, values.ToArray());

            // After a save, the device values match the saved configuration, so it is shown as the
            // active one.
            LastLoadedConfiguration = SelectedConfigurationName;
        }

        /// <summary>
        /// Load the selected configuration from the project files
        /// <list type="number">
        /// <item>Close the editors of the spreadsheet</item>
        /// <item>Load the selected configuration from the recipe group</item>
        /// <item>Run the owning sequence or standalone sheet to apply the configuration</item>
        /// </list>
        /// </summary>
        private void LoadConfiguration()
        {
            if (!dialogService.ShowQuestion(
                Resources.ConfirmRecipeConfigLoadTitle,
                string.Format(Resources.ConfirmRecipeConfigLoadDialogText, SelectedConfigurationName)))
            {
                return;
            }

            // Editors are closed before the stored values are applied to the spreadsheet.
            spreadsheet.CloseEditorsBeforeRecipeLoad();

            recipeGroup.Load(SelectedConfigurationName);

            LastLoadedConfiguration = SelectedConfigurationName;

            LastLoadedConfigurationTooltip = string.Format(Resources.LoadedFromConfigurationTooltip, SelectedConfigurationName);

            // The spreadsheet's grandparent is checked first; when it is a sequence, only the
            // sequence runs and the standalone-sheet branch is skipped.
            var sequence = ((IProjectComponent)spreadsheet.Parent).Parent as Sequences.Internal.Sequence;

            if (sequence != null)
            {
                var runner = componentRunnerFactory.CreateComponentRunner(sequence);

                if (runner != null)
                {
                    // The runner executes on a background task, so this method returns before the
                    // run finishes. The continuation disposes the runner however the task ends.
                    TaskManager.StartNew(() => { runner.Run(); }, nameof(runner.Run))
                        .ContinueWith(t => ((IDisposable)runner).Dispose());
                }

                return;
            }

            // When neither a sequence nor a standalone sheet owns the spreadsheet, the values are
            // loaded but nothing is run.
            var standaloneSheet = spreadsheet.Parent as StandaloneSheet;

            if (standaloneSheet != null)
            {
                var runner = componentRunnerFactory.CreateComponentRunner(standaloneSheet);

                if (runner != null)
                {
                    TaskManager.StartNew(() => { runner.Run(); }, nameof(runner.Run))
                        .ContinueWith(t => ((IDisposable)runner).Dispose());
                }
            }
        }

        /// <summary>
        /// Determines whether it can load configuration.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if it can load; otherwise, <c>false</c>.
        /// </returns>
        private bool CanLoadConfiguration()
        {
            // Loading is allowed whenever any name is selected.
            return SelectedConfigurationName != null;
        }

        /// <summary>
        /// Invokes the recipe configuration editor.
        /// </summary>
        private void ShowRecipeConfigurationEditor()
        {
            // Opening the editor creates the file recipe group on demand, so the dialog always has
            // a group to work with.
            if (recipeGroup == null)
            {
                recipeGroup = recipeService.CreateRecipeGroup<FileRecipeGroup>("cCodeRecipes");
            }

            RefreshConfigurationNames();

            SelectedConfigurationName = RecipeConfigurationNames.FirstOrDefault();

            // The dialog is given this manager and shown centred. The names and selection are
            // refreshed just before it opens.
            WindowManager.ShowCenteredDialog(new RecipeConfigurationEditorDialog(this));
        }

        /// <summary>
        /// Request for a new configuration to be added to the collection
        /// </summary>
        private RecipeConfigurationModel RequestNewConfiguration()
        {
            // Proposes "Configuration", or the first free numbered variant, as the dialog's
            // starting text.
            var name = GetUniqueConfigurationName("Configuration");

            var status = dialogService.ShowSimpleInput(
                RecipeResources.NewConfigurationName,
                RecipeResources.PleaseEnterANameForTheNewConfiguration,
                ref name,
                ValidateNewConfigurationName);

            // A null dialog result counts as cancel, just like false.
            if (status.GetValueOrDefault() == false)
            {
                return null;
            }

            var newRecipeConfiguration = new RecipeConfigurationModel(this.recipeGroup, name);

            // The configuration is registered with the group here, before any values are saved for
            // it.
            this.recipeGroup.AddRecipe(newRecipeConfiguration);

            return newRecipeConfiguration;
        }

        private string GetUniqueConfigurationName(string name)
        {
            // The base name is returned as is if it is free. Otherwise suffixes from 2 upward are
            // tried. For example, when "Configuration" and "Configuration (2)" exist, the result
            // is "Configuration (3)".
            if (this.ValidateNewConfigurationName(name) == null)
            {
                return name;
            }

            for (int i = 2; i < int.MaxValue; i++)
            {
                var newName = string.Format("{0} ({1})", name, i);

                if (this.ValidateNewConfigurationName(newName) == null)
                {
                    return newName;
                }
            }

            // Null is returned only when every suffix up to int.MaxValue - 1 is already taken.
            return null;
        }

        /// <summary>
        /// Callback used by the dialog box requiting verification of the new name
        /// </summary>
        /// <param name="text">The string to be validated.</param>
        /// <returns>The error message, or null if the name is valid.</returns>
        private string ValidateNewConfigurationName(string text)
        {
            // ValidationResult.Success is null in DataAnnotations, so these comparisons are null
            // checks. The format is checked first, then duplicates against the group.
            var validationResult = RecipeGroup.ValidateConfigurationName(text);

            if (validationResult != ValidationResult.Success)
            {
                return validationResult.ErrorMessage;
            }

            // A temporary model carrying the candidate name is used for the duplicate check; it is
            // not added to the group.
            validationResult = RecipeGroup.CheckForDuplicateConfigurationName(text,
                new RecipeConfigurationModel(this.recipeGroup, text));

            if (validationResult == ValidationResult.Success)
            {
                return null;
            }

            return validationResult.ErrorMessage;
        }

        /// <summary>
        /// Callback used by the dialog box when renaming; the unchanged name is accepted
        /// </summary>
        /// <param name="text">The string to be validated.</param>
        /// <returns>The error message, or null if the name is valid.</returns>
        private string ValidateRenamedConfigurationName(string text)
        {
            // Without this, the unchanged name would be reported as a duplicate of itself.
            if (text == SelectedConfigurationName)
            {
                return null;
            }

            return ValidateNewConfigurationName(text);
        }

        /// <summary>
        /// Creates the ingredient list from the spreadsheet and the writable tags of its device
        /// </summary>
        private RecipeIngredient[] CreateIngredients()
        {
            var ingredients = new List<RecipeIngredient>();

            // The first ingredient represents the spreadsheet configuration itself, addressed by
            // the name of the spreadsheet's parent handle.
            RecipeIngredient recipeIngredient = new RecipeIngredient
            {
                Address = spreadsheet.Parent?.Handle.Name,
                TypeId = SystemTypeResolver.TypeToName(typeof(SpreadsheetConfig))
            };

            // Registers the ingredient with the recipe group and appends it to the local list in
            // one step.
            thisAddIngredient(recipeIngredient, ingredients);

            if (spreadsheet == null)
            {
                return ingredients.ToArray();
            }

            var defaultDeviceHandle = spreadsheet.GetDevice().Handle;

            // Takes the writable tags that have the spreadsheet's device among their handle
            // ancestors, minus the listed short names.
            IEnumerable<ITag> parameters = Host.Tags.Tags
                                                .Where(t => t.Handle.GetAncestors().Contains(defaultDeviceHandle))
                                                .Where(t => !t.IsReadOnly)
                                                .Where(t => !t.Handle.ShortName.Equals("SystemState_Status"))
                                                .Where(t => !t.Handle.ShortName.Equals("Intensity_Bins"))
                                                .Where(t => !t.Handle.ShortName.Equals("ExcludedParameter3"))
                                                .Where(t => !t.Handle.ShortName.Equals("ExcludedParameter4"))
                                                .Where(t => !t.Handle.ShortName.Equals("ExcludedParameter5"));

            foreach (var tag in parameters.ToArray())
            {
                RecipeIngredient tagIngredient = new RecipeIngredient();

                tagIngredient.Address = tag.Handle.Name;
                // The type id is the tag data type's full name, while the spreadsheet ingredient
                // uses the resolver's name for SpreadsheetConfig.
                tagIngredient.TypeId = tag.DataType.FullName;

                // Every tag ingredient is added to the group as well as to the returned array, so
                // both hold the same entries.
                recipeGroup.AddIngredient(tagIngredient);

                ingredients.Add(tagIngredient);
            }

            return ingredients.ToArray();
        }

        private void thisAddIngredient(RecipeIngredient ingredient, List<RecipeIngredient> ingredients)
        {
            // The group and the caller's list must stay in step, so every ingredient goes into
            // both.
            recipeGroup.AddIngredient(ingredient);

            ingredients.Add(ingredient);
        }
    }
}
