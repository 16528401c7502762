/*
 * Backs the dialog that edits one recipe group: it holds the group's name, start-up mode and
 * save-by-reference flag, plus a list of configuration view models that starts with a blank
 * placeholder entry. The constructor takes a RecipeGroup and fills everything through
 * UpdateAvailableConfigurations, which reruns whenever the model reports a Name change. Apply
 * writes the edited values back to the model and raises RequestClose with true, while Cancel
 * reloads them from the model and raises it with false. Copy, Edit, Load and Remove act on one
 * list entry each and report failures through the dialog service.
 */
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Recipes.IDE.Internal.Utils;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.Remote;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Cognex.Designer.Recipes.IDE.Internal.ViewModel
{
    public sealed class RecipeGroupViewModel : ValidatableObject, IApplyCancelCommands, IRequestClose
    {
        string _name;
        RecipeStartUpMode _startUpMode;
        private readonly IDialogService mDialogService;
        private readonly INavigationService mNavigationService;
        private readonly IDeploymentService mDeploymentService;
        RelayCommand _applyCommand;
        RelayCommand _cancelCommand;
        RelayCommand<RecipeConfigurationViewModel> _copyCommand;
        RelayCommand<RecipeConfigurationViewModel> _editCommand;
        RelayCommand<RecipeConfigurationViewModel> _loadCommand;
        RelayCommand<RecipeConfigurationViewModel> _removeCommand;
        /// <summary>
        /// Shared by all instances; every catch block in this class logs through it before showing
        /// or returning an error.
        /// </summary>
        static readonly ILogger mLogger = LogManager.GetLogger(typeof(RecipeGroupViewModel));
        bool _saveByReference;
        public event RequestCloseEventHandler RequestClose;

        /// <summary>
        /// Outside design mode this overload always throws, because the main constructor rejects a
        /// null recipeGroup once the design-mode branch has been skipped.
        /// </summary>
        public RecipeGroupViewModel() : this(null, null, null, null, null)
        {
        }

        public RecipeGroupViewModel(RecipeGroup recipeGroup, INavigationService navigationService,
            IDialogService dialogService, IDeploymentService deploymentService, ISystemInformation systemInformation)
        {
            // Fields are assigned before the design-mode branch so that design-time sample data
            // can use AvailableRecipes; the model handler is attached only when a group was given.
            mRecipeGroup = recipeGroup;
            if (recipeGroup != null)
                WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler(Model,
                    nameof(INotifyPropertyChanged.PropertyChanged), MRecipeGroup_PropertyChanged);

            mNavigationService = navigationService;
            mDialogService = dialogService;
            mDeploymentService = deploymentService;
            mAvailableRecipes = new RecipeCollection(this);
            // A null systemInformation counts as the feature being unsupported, so the option is
            // collapsed.
            SaveByReferenceVisibility = systemInformation != null &&
                                    systemInformation.IsFeatureSupported("LargeObjectsByReference")
                                        ? Visibility.Visible
                                        : Visibility.Collapsed;

            // Design mode fills sample values and returns early, so the null checks below and the
            // model-driven load never run in the designer.
            if (WpfApplication.IsInDesignMode())
            {
                Name = "Design Time Name";
                StartUpMode = RecipeStartUpMode.RunTimeConfigDefinedInAppOrPLC;
                AvailableRecipes.Add(new RecipeConfigurationViewModel { Name = null });
                AvailableRecipes.Add(new RecipeConfigurationViewModel { Name = "Design Time Name 1" });
                AvailableRecipes.Add(new RecipeConfigurationViewModel { Name = "Design Time Name 2" });
                AvailableRecipes.Add(new RecipeConfigurationViewModel { Name = "Design Time Name 3" });
                return;
            }

            // Only these three services are checked; deploymentService and systemInformation may
            // be null.
            if (recipeGroup == null)
                throw new ArgumentNullException(nameof(recipeGroup));

            if (navigationService == null)
                throw new ArgumentNullException(nameof(navigationService));

            if (dialogService == null)
                throw new ArgumentNullException(nameof(dialogService));

            UpdateAvailableConfigurations();
        }

        public RecipeCollection AvailableRecipes { get { return mAvailableRecipes; } }
        private readonly RecipeCollection mAvailableRecipes;

        public RecipeGroup Model { get { return mRecipeGroup; } }
        private readonly RecipeGroup mRecipeGroup;

        /// <summary>
        /// Two checks apply to the name: uniqueness among groups, through the owning model, and the
        /// group's own naming rules.
        /// </summary>
        [CustomValidation(typeof(RecipeGroupViewModel), "CheckForDuplicateRecipeGroupName")]
        [CustomValidation(typeof(RecipeGroupViewModel), "ValidateGroupName")]
        public string Name
        {
            get { return _name; }
            // ApplyCommand is listed as a dependent property, since its CanApply result depends on
            // HasErrors and so on the name's validity.
            set  { Set(() => Name, ref _name, value, dependentProperties: () => ApplyCommand); }
        }

        public RecipeStartUpMode StartUpMode
        {
            get { return _startUpMode; }
            set { Set(() => StartUpMode, ref _startUpMode, value, dependentProperties: () => ApplyCommand); }
        }
        public bool SaveByReference
        {
            get { return _saveByReference; }
            set { Set(() => SaveByReference, ref _saveByReference, value, dependentProperties: () => ApplyCommand); }
        }

        public System.Windows.Visibility SaveByReferenceVisibility { get; }

        public ICommand ApplyCommand
        {
            // Created on first read and cached, so bindings always get the same command instance;
            // the other command properties follow the same pattern.
            get { return _applyCommand ?? (_applyCommand = new RelayCommand(Apply, CanApply)); }
        }

        public ICommand CancelCommand
        {
            get { return _cancelCommand ?? (_cancelCommand = new RelayCommand(Cancel)); }
        }

        public RelayCommand<RecipeConfigurationViewModel> CopyCommand
        {
            get
            {
                // The item is the configuration entry passed as the command parameter; a null
                // parameter disables the command, and the same holds for Edit, Load and Remove.
                return _copyCommand ??
                       (_copyCommand = new RelayCommand<RecipeConfigurationViewModel>(Copy,
                           x => x != null));
            }
        }

        public RelayCommand<RecipeConfigurationViewModel> EditCommand
        {
            get
            {
                return _editCommand ??
                       (_editCommand = new RelayCommand<RecipeConfigurationViewModel>(Edit,
                           x => x != null));
            }
        }

        public RelayCommand<RecipeConfigurationViewModel> LoadCommand
        {
            get
            {
                return _loadCommand ??
                       (_loadCommand = new RelayCommand<RecipeConfigurationViewModel>(Load,
                           x => x != null));
            }
        }

        public RelayCommand<RecipeConfigurationViewModel> RemoveCommand
        {
            get
            {
                return _removeCommand ??
                       (_removeCommand = new RelayCommand<RecipeConfigurationViewModel>(Remove,
                           x => x != null));
            }
        }

        public bool PropagateValueModels(params RecipeValueModel[] valueModels)
        {
            // Forwards the value models to the group and passes back its success result unchanged.
            return Model.SubmitChanges(valueModels);
        }

        public static ValidationResult ValidateGroupName(string value, ValidationContext context)
        {
            return RecipeGroup.ValidateGroupName(value);
        }

        public static ValidationResult CheckForDuplicateRecipeGroupName(string value, ValidationContext context)
        {
            // A null context is a caller error and throws; a context whose object isn't this view
            // model yields a validation failure instead.
            if (context == null)
                throw new ArgumentNullException("context");

            var recipeGroupViewModel = context.ObjectInstance as RecipeGroupViewModel;

            if (recipeGroupViewModel == null)
                return new ValidationResult(Properties.Resources.UnableToValidate);

            return RecipeGroup.CheckForDuplicateRecipeGroupName(value, recipeGroupViewModel.Model);
        }

        private void Apply(object o)
        {
            // The parameter decides how errors are reported: if a CommandResult is passed, the
            // outcome is set on it; otherwise a failure opens an error dialog.
            var commandResult = o as CommandResult;

            try
            {
                // A rename is only requested when the name actually differs (ordinal comparison),
                // so an unchanged name never triggers RenameRecipeGroup.
                if (!string.Equals(Name, Model.Name))
                {
                    Model.RenameRecipeGroup(Name);
                }
                Model.StartUpMode = StartUpMode;
                Model.ShouldSaveUsingLargeObjectByReference = SaveByReference;
                // IsDirty is cleared only after all three values reach the model; if any step
                // throws, execution jumps to the catch and the view model stays dirty.
                IsDirty = false;
                RaiseRequestCloseEvent(true);
                CommandResult.TrySet(commandResult, true);
            }
            catch (Exception ex)
            {
                mLogger.ErrorException("Error while submitting changes to model", ex);
                var message = Properties.Resources.ErrorWhileRenamingTheRecipe;

                if (commandResult == null)
                {
                    mDialogService.ShowError(Properties.Resources.ErrorRenamingRecipe, message + ": " + ex.Message);
                    return;
                }

                CommandResult.TrySet(commandResult, false, message + ": " + ex.Message);
            }
        }

        private void Cancel(object o)
        {
            Cancel();
        }

        private RecipeConfigurationViewModel CreateNewRecipeViewModel()
        {
            // An entry with both Name and Description null is the placeholder; reusing an existing
            // one keeps the same instance across rebuilds.
            var newRecipe = AvailableRecipes.FirstOrDefault(r => r.Name == null && r.Description == null);

            if (newRecipe != null)
                return newRecipe;

            newRecipe = new RecipeConfigurationViewModel(mNavigationService, mDialogService, mDeploymentService);
            newRecipe.Name = null;
            newRecipe.Description = null;

            return newRecipe;
        }

        private RecipeConfigurationViewModel Create(RecipeConfigurationModel model)
        {
            // Entries are matched by name so a rebuild reuses the existing view model for each
            // configuration and only swaps in the new model through SetModel.
            var configurationViewModel = AvailableRecipes.FirstOrDefault(r => r.Name == model.Name);

            if (configurationViewModel == null)
                configurationViewModel = new RecipeConfigurationViewModel(mNavigationService,
                    mDialogService, mDeploymentService);

            configurationViewModel.SetModel(model);

            return configurationViewModel;
        }

        private void UpdateAvailableConfigurations()
        {
            // Calls from another thread are marshalled synchronously onto the UI dispatcher; with
            // no current WPF Application the update runs on the calling thread.
            if (Application.Current != null && !Application.Current.Dispatcher.CheckAccess())
            {
                Application.Current.Dispatcher.Invoke(UpdateAvailableConfigurations);
                return;
            }

            // Group fields are refreshed from the model before the list is rebuilt.
            UpdateRecipeGroupViewModel();

            // The new list is built before AvailableRecipes is cleared because Create and
            // CreateNewRecipeViewModel search the old entries for instances to reuse.
            var cloneCollection = new List<RecipeConfigurationViewModel>();
            var newRecipe = CreateNewRecipeViewModel();

            foreach (RecipeConfigurationModel recipeConfigurationModel in Model.ConfigurationCollection)
            {
                var recipeConfigurationViewModel = Create(recipeConfigurationModel);
                cloneCollection.Add(recipeConfigurationViewModel);
            }

            AvailableRecipes.Clear();
            // The placeholder always goes first, followed by one entry per model configuration in
            // the model's order; for a group with two configurations the list holds three entries.
            AvailableRecipes.Add(newRecipe);
            EnumerableHelpers.AddRange(AvailableRecipes, cloneCollection);

            // The property setters in UpdateRecipeGroupViewModel have just run, so IsDirty is
            // reset afterwards and the values loaded from the model count as unmodified.
            IsDirty = false;
        }

        private RecipeConfigurationViewModel CreateConfigurationModel(string configurationName)
        {
            // The configuration is registered with the group first, then its view model is
            // appended after the existing entries rather than placed at the front.
            var configurationModel = new RecipeConfigurationModel(Model, configurationName);
            Model.AddRecipe(configurationModel);

            var recipeConfigurationViewModel = new RecipeConfigurationViewModel(mNavigationService, mDialogService, mDeploymentService);
            recipeConfigurationViewModel.SetModel(configurationModel);
            AvailableRecipes.Add(recipeConfigurationViewModel);

            return recipeConfigurationViewModel;
        }

        private void MRecipeGroup_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The handler is detached while it runs, so a Name change raised by the model during
            // the rebuild can't re-enter it; it is attached again afterwards.
            WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.RemoveHandler(Model,
                nameof(INotifyPropertyChanged.PropertyChanged), MRecipeGroup_PropertyChanged);

            if (e.PropertyName == "Name")
                UpdateAvailableConfigurations();

            WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler(Model,
                nameof(INotifyPropertyChanged.PropertyChanged), MRecipeGroup_PropertyChanged);
        }

        private void UpdateRecipeGroupViewModel()
        {
            Name = Model.Name;
            StartUpMode = Model.StartUpMode;
            SaveByReference = Model.ShouldSaveUsingLargeObjectByReference;
        }

        /// <summary>
        /// Only validation errors block Apply; an unchanged group can still be applied.
        /// </summary>
        bool CanApply(object o)
        {
            return !HasErrors;
        }

        private void Copy(RecipeConfigurationViewModel item)
        {
            try
            {
                // Existing names, including the placeholder's null name, are passed so the
                // generated name differs from every name in the list.
                var name = ObjectRegister.GenerateUniqueName(item.Name,
                    AvailableRecipes.Select(recipeConfig => recipeConfig.Name).ToList());

                var validationResult = RecipeConfigurationViewModel.ValidateConfigurationName(name, null);
                if (validationResult != ValidationResult.Success)
                {
                    // A failed name check is turned into an exception so it reaches the same catch
                    // block and error dialog as a failure during duplication.
                    throw new Exception(validationResult.ErrorMessage);
                }

                mDialogService.ShowWaitingDialog(Properties.Resources.CopyingConfiguration,
                    () =>
                    {
                        // Duplication and adding the new entry run inside the waiting dialog; the
                        // copy is appended at the end of the list.
                        var copiedModel = (RecipeConfigurationModel)Model.DuplicateConfiguration(item.Model, name);
                        var newConfigurationViewModel = new RecipeConfigurationViewModel(mNavigationService,
                            mDialogService, mDeploymentService);
                        newConfigurationViewModel.SetModel(copiedModel);
                        AvailableRecipes.Add(newConfigurationViewModel);
                    });
            }
            catch (Exception ex)
            {
                mLogger.ErrorException(nameof(Copy), ex);
                mDialogService.ShowError(
                    Properties.Resources.Error,
                    Properties.Resources.FailedToCopyConfiguration + ex.Message
                );
            }
        }

        private void Edit(RecipeConfigurationViewModel item)
        {
            try
            {
                // A null name marks the placeholder: the user is asked for a name, a new
                // configuration is created, and editing continues on that new entry while the
                // placeholder stays in the list.
                if (item.Name == null)
                {
                    string newConfigurationName = string.Empty;

                    // The entered text comes back through the ref argument; the validator returns
                    // an error message or null, so input can only be confirmed once the name
                    // passes both checks.
                    var result = mDialogService.ShowSimpleInput(
                        Properties.Resources.NewConfigurationName,
                        Properties.Resources.PleaseEnterANameForTheNewConfiguration,
                        ref newConfigurationName,
                        ValidateConfigurationName
                    );

                    // A null or false dialog result means the user cancelled, and nothing is
                    // created.
                    if (!result.HasValue)
                        return;

                    if (!result.Value)
                    {
                        return;
                    }

                    item = CreateConfigurationModel(newConfigurationName);
                }

                // BeginEdit runs under the waiting dialog before navigation, so the editor view is
                // shown only after the configuration has been prepared.
                mDialogService.ShowWaitingDialog(Properties.Resources.LoadingRecipeConfiguration,
                    item.BeginEdit);

                mNavigationService.CurrentViewModel = item;
            }
            catch (Exception e)
            {
                mLogger.ErrorException(nameof(Edit), e);
                mDialogService.ShowError(
                    Properties.Resources.Error,
                    Properties.Resources.FailedToEditConfiguration + e.Message
                    );
            }
        }

        private void Load(RecipeConfigurationViewModel item)
        {
            try
            {
                // The group loads the configuration by name; the list itself is not changed.
                Model.Load(item.Name);
            }
            catch (Exception ex)
            {
                mLogger.ErrorException(nameof(Load), ex);
                mDialogService.ShowError(
                    Properties.Resources.Error,
                    Properties.Resources.FailedToLoadConfiguration + ex.Message
                    );
            }
        }

        private void Remove(RecipeConfigurationViewModel item)
        {
            try
            {
                // Declining the confirmation returns without touching the model or the list.
                if (!mDialogService.ShowQuestion(Properties.Resources.ConfirmRemoval,
                    string.Format(Properties.Resources.AreYouSureYouWishToRemove, item.Name)))
                    return;

                // The model is changed before the entry leaves the list. If Model.Remove throws,
                // the entry stays in the list.
                Model.Remove(item.Name);
                AvailableRecipes.Remove(item);
            }
            catch (Exception ex)
            {
                mLogger.ErrorException(nameof(Remove), ex);
                mDialogService.ShowError(Properties.Resources.Error,
                    Properties.Resources.FailedToRemoveConfiguration + ex.Message);
            }
        }

        private void Cancel()
        {
            // Cancel only reverts the group's name, start-up mode and flag from the model;
            // configuration changes already made through Copy, Edit or Remove stay in place.
            UpdateRecipeGroupViewModel();
            RaiseRequestCloseEvent(false);
        }

        private void RaiseRequestCloseEvent(bool? answer = null)
        {
            // With no subscribers nothing happens; answer is true after a successful Apply and
            // false on Cancel.
            RequestClose?.Invoke(this, new RequestCloseEventArgs(answer));
        }

        private string ValidateConfigurationName(string value)
        {
            // Naming rules are checked first, so a malformed name reports that error before any
            // duplicate check runs.
            var validatorResult = RecipeGroup.ValidateConfigurationName(value);

            if(validatorResult != ValidationResult.Success)
                return validatorResult.ErrorMessage;

            // The duplicate check receives a model built only for this comparison; it is never
            // passed to AddRecipe, so the group is not changed here.
            validatorResult = RecipeGroup.CheckForDuplicateConfigurationName(value,
                new RecipeConfigurationModel(Model, value));

            if (validatorResult != ValidationResult.Success)
                return validatorResult.ErrorMessage;

            // Null tells the input dialog that the name is acceptable.
            return null;
        }
    }
}
