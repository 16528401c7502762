/*
 * Backs a WPF dialog that edits one recipe group: its name, its start-up mode and the list of its
 * configurations, each wrapped in a RecipeConfigurationViewModel. The constructor attaches a weak
 * handler to the group model and calls Refresh. Refresh copies the model's name and mode in, then
 * rebuilds AvailableRecipes on the UI thread with a nameless placeholder entry first. Name and
 * StartUpMode change only locally until the apply command writes them to the model; the cancel
 * command copies the model values back. The copy, edit, load and remove commands act on one chosen
 * entry, and each logs failures and shows them in an error dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Recipes.IDE.Internal.Utils;
using Cognex.Designer.Recipes.IDE.Properties;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.Remote;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Recipes.IDE.Internal.ViewModel
{
    using Resources = Cognex.Designer.Recipes.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    public sealed class RecipeGroupViewModel : ValidatableObject, IApplyCancelCommands, IRequestClose
    {
        #region Fields

        private string m_Name;
        private RecipeStartUpMode m_startUpMode;

        private readonly IDialogService m_DialogService;
        private readonly INavigationService m_NavigationService;
        private readonly IDeploymentService m_DeploymentService;

        private RelayCommand m_ApplyCommand;
        private RelayCommand m_CancelCommand;
        private RelayCommand<RecipeConfigurationViewModel> m_CopyCommand;
        private RelayCommand<RecipeConfigurationViewModel> m_EditCommand;
        private RelayCommand<RecipeConfigurationViewModel> m_LoadCommand;
        private RelayCommand<RecipeConfigurationViewModel> m_RemoveCommand;

        /// <summary>
        /// Gets the collection of configurations.
        /// </summary>
        private readonly RecipeCollection m_RecipeCollection;
        /// <summary>
        /// The group being edited, fixed at construction; it is null only on the design-mode path,
        /// where no model calls are made.
        /// </summary>
        private readonly RecipeGroup m_RecipeGroup;

        private static readonly ILogger Log = LogManager.GetLogger(typeof(RecipeGroupViewModel));

        /// <summary>
        /// The value of the <see cref="RequestClose"/> event.
        /// </summary>
        private RequestCloseEventHandler m_RequestClose;

        #endregion //Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RecipeGroupViewModel"/> class.
        /// </summary>
        public RecipeGroupViewModel()
            : this(null, null, null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RecipeGroupViewModel"/> class.
        /// </summary>        
        public RecipeGroupViewModel(RecipeGroup recipeGroup, INavigationService navigationService, IDialogService dialogService, IDeploymentService deploymentService)
        {
            // Must be assigned before the handler below is attached, because Model reads this
            // field.
            m_RecipeGroup = recipeGroup;

            // The handler is registered weakly, so the group model does not keep this view model
            // alive through its PropertyChanged event. It is attached before the design-mode
            // branch, so it is attached on every construction path that supplies a group.
            if (recipeGroup != null)
            {
                WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler(Model, "PropertyChanged", Model_PropertyChanged);
            }

            m_NavigationService = navigationService;
            m_DialogService = dialogService;
            m_DeploymentService = deploymentService;

            // Created before the design-mode branch, because that branch fills the collection with
            // mock entries.
            m_RecipeCollection = new RecipeCollection(this);

            // In design mode the view model gets mock data and returns early, so the null checks
            // and Refresh are skipped; the parameterless constructor is usable only there and
            // throws for a null recipeGroup otherwise.
            if (WpfApplication.IsInDesignMode())
            {
                Name = "ViewModel Mock Recipe Group";
                StartUpMode = RecipeStartUpMode.None;
                // The entry with a null Name is the placeholder that ExecuteEdit treats as a
                // request for a new configuration.
                AvailableRecipes.Add(new RecipeConfigurationViewModel { Name = null });
                AvailableRecipes.Add(new RecipeConfigurationViewModel { Name = "ViewModel Mock Recipe" });
                AvailableRecipes.Add(new RecipeConfigurationViewModel { Name = "ViewModel Mock Recipe" });
                AvailableRecipes.Add(new RecipeConfigurationViewModel { Name = "ViewModel Mock Recipe" });
                return;
            }

            if (recipeGroup == null)
            {
                throw new ArgumentNullException("recipeGroup");
            }
            if (navigationService == null)
            {
                throw new ArgumentNullException("navigationService");
            }
            if (dialogService == null)
            {
                throw new ArgumentNullException("dialogService");
            }

            // Fills Name, StartUpMode and AvailableRecipes from the model and clears IsDirty, so a
            // freshly built view model starts clean.
            Refresh();
        }

        /// <summary>
        /// Occurs when an observer is requesting that this object be closed.
        /// </summary>
        public event RequestCloseEventHandler RequestClose
        {
            // Handlers are combined into one multicast delegate, which OnRequestClose invokes.
            add { m_RequestClose = (RequestCloseEventHandler)Delegate.Combine(m_RequestClose, value); }
            remove { m_RequestClose = (RequestCloseEventHandler)Delegate.Remove(m_RequestClose, value); }
        }

        /// <summary>
        /// Gets the collection of available recipe configurations in the current viewmodel.
        /// </summary>
        public RecipeCollection AvailableRecipes
        {
            get { return m_RecipeCollection; }
        }

        /// <summary>
        /// Gets the recipe model.
        /// </summary>
        public RecipeGroup Model
        {
            get{ return m_RecipeGroup; }
        }

        #endregion //Constructors

        #region Properties

        /// <summary>
        /// Gets and sets the name of the recipe group.
        /// </summary>
        [CustomValidation(typeof(RecipeGroupViewModel), "CheckForDuplicateRecipeGroupName")]
        [CustomValidation(typeof(RecipeGroupViewModel), "ValidateGroupName")]
        public string Name
        {
            get{ return m_Name; }
            set{ Set(() => Name, ref m_Name, value, false, () => ApplyCommand); }
        }

        /// <summary>
        /// Gets and sets the start up mode of the recipe group.
        /// </summary>
        public RecipeStartUpMode StartUpMode
        {
            get{ return m_startUpMode; }
            set{ Set(() => StartUpMode, ref m_startUpMode, value, false, () => ApplyCommand); }
        }

        /// <summary>
        /// Gets the apply command.
        /// </summary>
        public ICommand ApplyCommand
        {
            get
            {
                // Created on first access and reused afterwards; it can execute only while the
                // object reports no validation errors.
                return m_ApplyCommand ?? (m_ApplyCommand = new RelayCommand(ExecuteApply, r => !HasErrors));
            }
        }

        /// <summary>
        /// Gets the cancel command.
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                // Cancel has no CanExecute predicate, so it is always enabled.
                return m_CancelCommand ?? (m_CancelCommand = new RelayCommand(ExecuteCancel));
            }
        }

        /// <summary>
        /// Gets the copy command.
        /// </summary>
        public RelayCommand<RecipeConfigurationViewModel> CopyCommand
        {
            get
            {
                // This command and the three below share one predicate: they cannot execute
                // without a configuration parameter, so their Execute methods never receive null.
                return m_CopyCommand ?? (m_CopyCommand = new RelayCommand<RecipeConfigurationViewModel>(ExecuteCopy, r => r != null));
            }
        }

        /// <summary>
        /// Gets the edit command.
        /// </summary>
        public RelayCommand<RecipeConfigurationViewModel> EditCommand
        {
            get
            {
                return m_EditCommand ?? (m_EditCommand = new RelayCommand<RecipeConfigurationViewModel>(ExecuteEdit, r => r != null));
            }
        }

        /// <summary>
        /// Gets the load command.
        /// </summary>
        public RelayCommand<RecipeConfigurationViewModel> LoadCommand
        {
            get
            {
                return m_LoadCommand ?? (m_LoadCommand = new RelayCommand<RecipeConfigurationViewModel>(ExecuteLoad, r => r != null));
            }
        }

        /// <summary>
        /// Gets the remove command.
        /// </summary>
        public RelayCommand<RecipeConfigurationViewModel> RemoveCommand
        {
            get
            {
                return m_RemoveCommand ?? (m_RemoveCommand = new RelayCommand<RecipeConfigurationViewModel>(ExecuteRemove, r => r != null));
            }
        }

        #endregion //Properties

        /// <summary>
        /// Propagates the value
        /// </summary>
        /// <param name="valueModels">The values.<see cref="RecipeValueModel"/></param>
        /// <returns>The result.</returns>
        public bool PropagateValueModels(RecipeValueModel[] valueModels)
        {
            // Hands the value models straight to the group and returns the group's result
            // unchanged.
            return m_RecipeGroup.SubmitChanges(valueModels);
        }

        #region Validation

        /// <summary>
        /// Validates a <see cref="RecipeGroup"/> name.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="context">Context for validation, including the object to validate.</param>
        /// <returns>Returns validation result. See <see cref="ValidationResult.Success"/>, otherwise result have error text.</returns>
        public static ValidationResult ValidateGroupName(string value, ValidationContext context)
        {
            // The context is not used; only the group's own name rules decide the result.
            return RecipeGroup.ValidateGroupName(value);
        }

        /// <summary>
        /// Validates a <see cref="RecipeGroup"/> name.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="context">Context for validation, including the object to validate.</param>
        /// <returns>Returns validation result. See <see cref="ValidationResult.Success"/>, otherwise result have error text.</returns>
        public static ValidationResult CheckForDuplicateRecipeGroupName(string value, ValidationContext context)
        {
            // ValidationContext is required here because the duplicate check needs the view model
            // that owns the name.
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            // If validation runs on any other object type, the check fails with an "unable to
            // validate" message rather than passing.
            var instance = context.ObjectInstance as RecipeGroupViewModel;
            return instance == null
                ? new ValidationResult(Resources.UnableToValidate)
                : RecipeGroup.CheckForDuplicateRecipeGroupName(value, instance.Model);
        }

        #endregion //Validation

        #region Execute Methods

        private void ExecuteApply(object o)
        {
            // When the command parameter is a CommandResult, the outcome is reported through it;
            // otherwise success is silent and failure opens an error dialog.
            var result = o as CommandResult;
            try
            {
                // String.Equals is ordinal and case-sensitive, so a change of letter case alone,
                // such as "Line1" to "line1", still renames the group.
                if (!String.Equals(Name, Model.Name))
                {
                    Model.RenameRecipeGroup(Name);
                }                

                Model.StartUpMode = StartUpMode;

                // The dirty flag is cleared before RequestClose fires, so whoever closes the
                // dialog already sees the view model as clean.
                IsDirty = false;
                OnRequestClose(true);
                CommandResult.TrySet(result, true, null);
            }
            catch (Exception ex)
            {
                Log.ErrorException("Error applying recipe group changes", ex);
                // The error text joins a fixed message and the exception message on two lines, and
                // it is used for both the dialog and the CommandResult.
                string error = Resources.ErrorWhileRenamingTheRecipe + Environment.NewLine + ex.Message;
                if (result == null)
                {
                    m_DialogService.ShowError(Resources.ErrorRenamingRecipe, error);
                }
                else
                {
                    CommandResult.TrySet(result, false, error);
                }
            }
        }

        private void ExecuteCancel(object o)
        {
            // Unlike apply, a failed cancel is only logged and shows no dialog.
            var result = o as CommandResult;
            bool succeeded = false;
            try
            {
                // Reverts the local edits by copying the model values back; these setters go
                // through the same Set calls as a user edit.
                Name = Model.Name;
                StartUpMode = Model.StartUpMode;
                OnRequestClose(false);
                // Set only after the close request returns without throwing, so a CommandResult
                // reports failure if any step above fails.
                succeeded = true;
            }
            catch (Exception ex)
            {
                Log.ErrorException("Error reseting values", ex);
            }

            if(result != null)
            {
                CommandResult.TrySet(result, succeeded, null);
            }
        }

        private void ExecuteCopy(RecipeConfigurationViewModel viewModel)
        {
            try
            {
                String currentConfigurationName = viewModel.Name;
                // The new name is made unique against every name in the list, including the
                // placeholder's null name.
                string newName = ObjectRegister.GenerateUniqueName(currentConfigurationName, AvailableRecipes.Select(r => r.Name).ToList(), false);

                ValidationResult result = RecipeConfigurationViewModel.ValidateConfigurationName(newName, null);
                if(result != ValidationResult.Success)
                {
                    // A generated name that fails the name rules is thrown here so the catch below
                    // logs it and shows it like any other copy failure.
                    throw new Exception(result.ErrorMessage);
                }
                // The duplicate model, its wrapper view model and its addition to the list all
                // happen inside the waiting dialog's work delegate.
                m_DialogService.ShowWaitingDialog(Resources.CopyingConfiguration,
                    () =>
                    {
                        RecipeConfigurationModel duplicateRecipeConfiguration = Model.DuplicateConfiguration(
                            viewModel.Model, newName);

                        var viewModel1 = new RecipeConfigurationViewModel(m_NavigationService, m_DialogService, m_DeploymentService);
                        viewModel1.SetModel(duplicateRecipeConfiguration);

                        // The copy is appended to the end of the list rather than placed next to
                        // its source.
                        AvailableRecipes.Add(viewModel1);
                    });
            }
            catch (Exception ex)
            {
                Log.ErrorException("Error copying recipe configuration viewmodel", ex);
                m_DialogService.ShowError(Resources.Error, Resources.FailedToCopyConfiguration + ex.Message);
            }
        }

        private void ExecuteEdit(RecipeConfigurationViewModel viewModel)
        {
            try
            {
                // A null name marks the placeholder entry, so editing it first asks for a name and
                // creates a new configuration.
                if (viewModel.Name == null)
                {
                    var newConfigurationName = "New_Configuration";
                    // Starts from the default "New_Configuration"; the validator returns null to
                    // accept the name or an error message to reject it.
                    var result = m_DialogService.ShowSimpleInput(Resources.NewConfigurationName,
                                                                      Resources.PleaseEnterANameForTheNewConfiguration,
                                                                      ref newConfigurationName,
                                                                      s =>
                                                                          {
                                                                              // The name's format is checked first, so the
                                                                              // duplicate check runs only on names that are
                                                                              // already well formed.
                                                                              ValidationResult validationResult =
                                                                                  RecipeGroup.ValidateConfigurationName(s);
                                                                              {
                                                                                  if (validationResult !=
                                                                                      ValidationResult.Success)
                                                                                  {
                                                                                      return validationResult.
                                                                                          ErrorMessage;
                                                                                  }
                                                                                  // A temporary configuration model built for the
                                                                                  // typed name is passed to the duplicate check; only
                                                                                  // viewModel is replaced below, which adds the real
                                                                                  // model to the group.
                                                                                  validationResult =
                                                                                      RecipeGroup.
                                                                                          CheckForDuplicateConfigurationName
                                                                                          (s, new RecipeConfigurationModel(Model, s));
                                                                                  if (
                                                                                      validationResult ==
                                                                                      ValidationResult.Success)
                                                                                  {
                                                                                      return null;
                                                                                  }
                                                                              }
                                                                              return validationResult.ErrorMessage;
                                                                          });
                    // The dialog result is compared to true, so both false and null count as a
                    // cancelled prompt and nothing is created.
                    if (result != true)
                    {
                        return;
                    }

                    // Adds the new configuration to the group model and to the list, and edits it
                    // in place of the placeholder.
                    viewModel = CreateNewRecipeConfigurationViewModel(newConfigurationName);
                }

                // BeginEdit runs inside a waiting dialog and must finish before navigation
                // switches the current view to the configuration.
                m_DialogService.ShowWaitingDialog(Resources.LoadingRecipeConfiguration, viewModel.BeginEdit);

                m_NavigationService.CurrentViewModel = viewModel;
            }
            catch (Exception ex)
            {
                Log.ErrorException("Error editing recipe configuration viewmodel", ex);
                m_DialogService.ShowError(Resources.Error, Resources.FailedToEditConfiguration + ex.Message);
            }
        }

        private void ExecuteLoad(RecipeConfigurationViewModel viewModel)
        {
            try
            {
                // Loading goes through the group by configuration name, so the entry's Name is the
                // only data passed to it.
                Model.Load(viewModel.Name);                            
            }
            catch (Exception ex)
            {
                Log.ErrorException("Error loading recipe configuration viewmodel", ex);
                m_DialogService.ShowError(Resources.Error, Resources.FailedToLoadConfiguration + ex.Message);
            }
        }

        private void ExecuteRemove(RecipeConfigurationViewModel viewModel)
        {
            try
            {
                // Nothing is changed unless the user confirms; the question names the
                // configuration in its text.
                if (m_DialogService.ShowQuestion(Resources.ConfirmRemoval,
                    String.Format(Resources.AreYouSureYouWishToRemove, viewModel.Name)))
                {
                    // The model removes the entry before it leaves the list. A model change to
                    // ConfigurationCollection raised by the removal rebuilds the list through Refresh.
                    Model.Remove(viewModel.Name);
                    // Also removes the entry directly, in case the model raises no
                    // ConfigurationCollection change during the removal.
                    AvailableRecipes.Remove(viewModel);
                }
            }
            catch (Exception ex)
            {
                Log.ErrorException("Error removing recipe configuration view model", ex);
                m_DialogService.ShowError(Resources.Error, Resources.FailedToRemoveConfiguration + ex.Message);
            }
        }

        #endregion //Execute Methods

        #region Support methods

        private void OnRequestClose(bool? dialogResult)
        {
            // The argument is true after apply and false after cancel; with no subscribers nothing
            // is raised.
            m_RequestClose?.Invoke(this, new RequestCloseEventArgs(dialogResult));
        }

        private RecipeConfigurationViewModel GetEmptyRecipeConfigurationViewModel()
        {
            // Reuses an existing placeholder (null name and null description) so the same instance
            // stays first in the list across refreshes.
            RecipeConfigurationViewModel viewModel = AvailableRecipes.FirstOrDefault(r => r.Name == null && r.Description == null);
            if (viewModel == null)
            {
                viewModel = new RecipeConfigurationViewModel(m_NavigationService, m_DialogService, m_DeploymentService);
                viewModel.Name = null;
                viewModel.Description = null;
            }
            return viewModel;
        }

        private RecipeConfigurationViewModel CreateNewRecipeConfigurationViewModel(string defaultConfigName)
        {
            // The new model is added to the group before it is wrapped, so the group knows about
            // it before the list shows it.
            var model = new RecipeConfigurationModel(Model, defaultConfigName);

            Model.AddRecipe(model);

            var viewModel = new RecipeConfigurationViewModel(m_NavigationService, m_DialogService, m_DeploymentService);

            viewModel.SetModel(model);
            AvailableRecipes.Add(viewModel);
            return viewModel;
        }

        private RecipeConfigurationViewModel CreateNewRecipeConfigurationViewModel(RecipeConfigurationModel model)
        {
            // Matches an existing entry by name so its view model instance survives a refresh;
            // only unmatched names get a new view model.
            RecipeConfigurationViewModel viewModel = AvailableRecipes.FirstOrDefault(r => r.Name == model.Name) ?? new RecipeConfigurationViewModel(m_NavigationService, m_DialogService, m_DeploymentService);
            viewModel.SetModel(model);
            return viewModel;
        }

        private void Refresh()
        {
            // Runs directly when there is no WPF application or the caller is already on the UI
            // thread; otherwise it marshals itself there.
            if (Application.Current == null || Application.Current.Dispatcher.CheckAccess())
            {                
                Name = Model.Name;
                StartUpMode = Model.StartUpMode;

                var listOfConfigurationModels = new List<RecipeConfigurationViewModel>();
                // Both lookups below must run before Clear, because they search the current list;
                // after Clear, every entry would be rebuilt from scratch.
                RecipeConfigurationViewModel emptyViewModel = GetEmptyRecipeConfigurationViewModel();

                foreach (var configuration in Model.ConfigurationCollection)
                {
                    RecipeConfigurationViewModel viewModel = CreateNewRecipeConfigurationViewModel(configuration);
                    listOfConfigurationModels.Add(viewModel);
                }

                // The list is rebuilt as the placeholder first, then one entry per model
                // configuration in the model's order; for a group of two configurations it holds
                // three entries.
                AvailableRecipes.Clear();
                AvailableRecipes.Add(emptyViewModel);
                EnumerableHelpers.AddRange(AvailableRecipes, listOfConfigurationModels);

                // The values just copied from the model count as unchanged, so the dirty flag is
                // reset.
                IsDirty = false;
            }
            else
            {
                // Dispatcher.Invoke is synchronous, so the caller does not return until the
                // refresh has run on the UI thread.
                Application.Current.Dispatcher.Invoke(Refresh);
            }
        }

        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The handler is detached while this method runs, so model PropertyChanged events
            // raised during Refresh do not reach it again, and it is reattached afterwards.
            WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.RemoveHandler(Model, "PropertyChanged", Model_PropertyChanged);

            // Only a change to the configuration collection rebuilds the view model; any other
            // model property change is ignored.
            if(e.PropertyName == "ConfigurationCollection")
            {
                Refresh();
            }

            WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler(Model, "PropertyChanged", Model_PropertyChanged);
        }

        #endregion //Private Methods
    }
}
