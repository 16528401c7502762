/*
 * A WPF view model for editing one recipe configuration's name, description and value table, which
 * it loads from a RecipeConfigurationModel and saves back. SetModel, BeginEdit and CancelEdit
 * reload state through SetupTableViewModel. The apply command and EndEdit run Apply inside a
 * waiting dialog. Apply validates through data annotations, then ApplyChanges writes name and
 * description through the parent group model and pushes the values to the parent group view model
 * and the model. Failures go to a dialog or a CommandResult and are also recorded as a single
 * project error entry. GoBack resolves unsaved or invalid edits, detaches handlers and navigates
 * to Parent.
 */
namespace Cognex.Designer.Recipes.IDE.Internal.ViewModel
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.ComponentModel.DataAnnotations;
  using System.Linq;
  using System.Threading;
  using System.Windows;
  using System.Windows.Input;
  using System.Windows.Threading;
  using Cognex.Designer.Core.ObjectModel;
  using Cognex.Designer.IDE.Internal;
  using Cognex.Designer.IDE.Internal.Search;
  using Cognex.Designer.Recipes.IDE.Internal.Utils;
  using Cognex.Designer.Recipes.Internal;
  using Cognex.Designer.UI.Utils;
  using Cognex.Diagnostics.Logging;


  public class RecipeConfigurationViewModel : ValidatableObject, IApplyCancelCommands, IEditableObject
  {
    #region Initialize

    /// <summary>
    /// Design-time constructor. Outside design mode, the null navigation service makes the chained
    /// constructor throw.
    /// </summary>
    public RecipeConfigurationViewModel()
      : this(null, null, null)
    {
    }

    public RecipeConfigurationViewModel(INavigationService navigationService, IDialogService dialogService, Remote.IDeploymentService deploymentService)
    {
      this.navigationService = navigationService;
      this.dialogService = dialogService;
      this.deploymentService = deploymentService;

      // The table gets this instance as its owner. Its PropertyChanged is subscribed weakly, and
      // this object's own PropertyChanged is routed to the same handler, so an IsBusy change from
      // either source starts the waiting dialog.
      this.tableVM = new RecipeValueTableViewModel(this);
      WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler(this.tableVM, nameof(INotifyPropertyChanged.PropertyChanged), this.RecipeConfigurationViewModelPropertyChanged);
      this.PropertyChanged += this.RecipeConfigurationViewModelPropertyChanged;

      // The deployment service is optional; without it, pending edits are not applied before
      // deployment.
      if (this.deploymentService != null)
      {
        this.deploymentService.PreDeployment += this.DeploymentServiceOnPreDeployment;
      }

      this.Description = String.Empty;

      // In the designer, sample text is shown and the argument checks are skipped, so null
      // services are accepted there.
      if (WpfApplication.IsInDesignMode())
      {
        this.Name = "Sample Configuration";
        this.Description = Properties.Resources.SomeTextToDescribeThisConfiguration;
        return;
      }

      if (navigationService == null)
      {
        throw new ArgumentNullException(nameof(navigationService));
      }

      if (dialogService == null)
      {
        throw new ArgumentNullException(nameof(dialogService));
      }
    }

    #endregion

    #region Properties

    public string Description
    {
      get => this.description;
      set => this.Set(() => this.Description, ref this.description, value);
    }

    public bool HasChanged
    {
      // Reports a change whenever there is no model (a configuration not yet saved) or no
      // metadata. Otherwise it compares name and description with the model and falls back on the
      // table's dirty flag. Example: model Name "A", edited Name "A", equal descriptions and a
      // clean table give false.
      get
      {
        if (this.Model == null)
        {
          return true;
        }

        if (!this.HasMetaData)
        {
          return true;
        }

        if (!EqualityComparer<String>.Default.Equals(this.Name, this.Model.Name))
        {
          return true;
        }

        if (!EqualityComparer<String>.Default.Equals(this.Description, this.Model.Description))
        {
          return true;
        }

        return this.tableVM.IsDirty;
      }
    }

    public bool IsBusy
    {
      // Busy if either this object or its table is busy; SaveConfiguration refuses to save in
      // either case.
      get => this.isBusy || this.TableViewModel.IsBusy;
      internal set => this.Set(() => this.IsBusy, ref this.isBusy, value, true);
    }

    public bool IsEditing
    {
      get => this.isEditing;
      set => this.Set(() => this.IsEditing, ref this.isEditing, value, true);
    }

    public bool HasMetaData
    {
      get => this.hasMetaData;
      set
      {
        // HasChanged depends on this flag, so its notification is raised here.
        this.hasMetaData = value;
        this.OnPropertyChanged(nameof(this.HasChanged));
      }
    }

    /// <summary>
    /// A null Name marks the placeholder entry for adding a new configuration, which shows the add
    /// tooltip.
    /// </summary>
    public string ToolTip => this.Name == null ? Properties.Resources.AddNewConfiguration : null;

    public Recipes.Internal.RecipeConfigurationModel Model
    {
      get => this.model;
      private set => this.model = value;
    }

    /// <summary>
    /// Both static validators below run whenever the object is validated, so a name must be
    /// well-formed and unique within its group.
    /// </summary>
    [CustomValidation(typeof(RecipeConfigurationViewModel), nameof(RecipeConfigurationViewModel.CheckForDuplicateConfigurationName))]
    [CustomValidation(typeof(RecipeConfigurationViewModel), nameof(RecipeConfigurationViewModel.ValidateConfigurationName))]
    public string Name
    {
      get => this.name;
      set => this.Set(() => this.Name, ref this.name, value);
    }

    [CustomValidation(typeof(RecipeConfigurationViewModel), nameof(RecipeConfigurationViewModel.ValidateTable))]
    public RecipeValueTableViewModel TableViewModel => this.tableVM;

    public RecipeGroupViewModel Parent
    {
      get => this.parent;
      set => this.parent = value;
    }

    #endregion

    #region IApplyCancelIDEViewModel

    /// <summary>
    ///   Gets the command that may be used by any surfaces to accept changes in the workflow.
    /// </summary>
    public ICommand ApplyCommand => this.applyCommand ?? (this.applyCommand = new RelayCommand(this.SaveConfiguration, this.ApplyCanExecute));

    /// <summary>
    ///   Gets the command that may be used by any surfaces to discard changes in the workflow.
    /// </summary>
    public ICommand CancelCommand => this.cancelCommand ?? (this.cancelCommand = new RelayCommand(_ => this.CancelEdit()));

    /// <summary>
    ///   Gets the command that may be used by any surfaces to navigate back to the previous surface if any.
    /// </summary>
    public RelayCommand GoBackCommand => this.goBackCommand ?? (this.goBackCommand = new RelayCommand(this.GoBack));

    #endregion

    #region Methods

    /// <summary>
    /// Builds one value model per table row, with an ingredient made from the row's address and
    /// data type id. Each value model references the current Model, so ApplyChanges creates the
    /// model before calling this.
    /// </summary>
    public RecipeValueModel[] GetModelValuesToSave()
    {
      var values = new List<RecipeValueModel>();

      foreach (var row in this.tableVM.Rows)
      {
        var ingredient = new Recipes.Internal.Data.RecipeIngredient
        {
          Address = row.Address,
          TypeId = row.DataTypeId
        };

        values.Add(new RecipeValueModel(this.Model, ingredient, row.Value));
      }

      return values.ToArray();
    }

    /// <summary>
    /// Returns whether the save succeeded. When o is a CommandResult, failures are reported through
    /// it; otherwise an error dialog is shown. In both cases a project error entry is recorded.
    /// </summary>
    internal bool Apply(object o)
    {
      var result = o as CommandResult;

      if (this.HasErrors)
      {
        if (result != null)
        {
          CommandResult.TrySet(result, false, this.Error);
        }
        else
        {
          this.dialogService.ShowError(Properties.Resources.ValidationError, this.Error);
        }

        this.ReportProjectError(this.Error);

        return false;
      }

      // Exceptions from saving are logged. The dialog or result gets the resource text plus the
      // exception message, while the project error gets only the resource text.
      try
      {
        this.ApplyChanges();
      }
      catch (Exception ex)
      {
        this.Logger.ErrorException("Failed to apply changes to the recipe configuration.", ex);
        var error = Properties.Resources.FailedToApplyChangesToTheConfiguration;

        var message = error + Environment.NewLine
                            + ex.Message;

        if (result != null)
        {
          CommandResult.TrySet(result, false, message);
        }
        else
        {
          this.dialogService.ShowError(Properties.Resources.Error, message);
        }

        this.ReportProjectError(error);

        return false;
      }

      // A successful save removes any project error this instance reported earlier.
      CommandResult.TrySet(result, true, null);
      this.ClearProjectError();

      return true;
    }

    private void ReportProjectError(string message)
    {
      // Clearing first keeps at most one project error entry per view model.
      this.ClearProjectError();

      var location = String.Empty;
      // The location is the parent group's name, or empty if the model, its parent or its handle
      // is missing.
      var groupName = this.Model?.Parent?.Handle?.Name;

      if (groupName != null)
      {
        location = groupName;
      }

      this.error = new ErrorInformation("Recipes", message, location, true, Array.Empty<NavigationParameter>());
      ProjectErrors.AddErrors(new[] { this.error });
    }

    private void ClearProjectError()
    {
      // Removes only the entry this instance added.
      if (this.error != null)
      {
        ProjectErrors.CurrentErrors.Remove(this.error);
      }
    }

    /// <summary>
    /// Validates whether entity currently has errors based on specified data annotations.
    /// </summary>
    private bool Validate()
    {
      // Validates every annotated property, including Name and TableViewModel. ApplyCanExecute
      // returns this result, so the apply command stays disabled while errors exist.
      ValidationContext context = new ValidationContext(this);
      this.Validate(context);

      return !this.HasErrors;
    }

    public void SetModel(RecipeConfigurationModel model)
    {
      // Values are fetched from the model only when replacing an existing model. On the first
      // assignment, only name and description are copied and the table is left empty until
      // BeginEdit loads it.
      var hadModel = this.Model != null;
      this.Model = model;
      this.SetupTableViewModel(hadModel);
    }

    public void UpdateValueModels(RecipeValueModel[] valueModels)
    {
      this.TableViewModel.UpdateValueModels(valueModels);
    }

    private void Cleanup()
    {
      // The table subscription is weak, so only the strong subscriptions are removed here.
      this.PropertyChanged -= this.RecipeConfigurationViewModelPropertyChanged;

      if (this.deploymentService != null)
      {
        this.deploymentService.PreDeployment -= this.DeploymentServiceOnPreDeployment;
      }
    }

    private void DeploymentServiceOnPreDeployment(object sender, EventArgs e)
    {
      // When deployment is about to start during an edit, the in-progress edits are written to the
      // model. Exceptions from ApplyChanges are not caught here.
      if (this.Name != null
          || this.Description != null)
      {
        if (this.IsEditing)
        {
          this.ApplyChanges();
        }
      }
    }

    private void GoBack(object obj)
    {
      this.PromptForUnsavedChanges();
    }

    private void PromptForUnsavedChanges()
    {
      // Invalid state: the user either stays on the page or discards all edits and continues.
      if (this.HasErrors || !this.TableViewModel.IsValid)
      {
        if (!this.dialogService.ShowQuestion(Properties.Resources.ValidationError, this.Error + Environment.NewLine + Properties.Resources.DoYouWantToCancelAllChangesAndContinue))
        {
          return;
        }

        this.CancelEdit();
      }

      if (this.HasChanged)
      {
        // EndEdit tries to save. If IsEditing is still true afterwards, the save failed, and the
        // user decides whether to drop the edits or stay.
        this.EndEdit();

        if (this.IsEditing)
        {
          if (this.dialogService.ShowQuestion(Properties.Resources.UnableToSaveChanges, Properties.Resources.DoYouWantToIgnoreChangesAndCloseAnyway))
          {
            this.CancelEdit();
          }

          else
          {
            return;
          }
        }
      }
      else if (!this.isAccepted)
      {
        // Nothing changed and the edit was not cancelled, so EndEdit only clears IsEditing.
        this.EndEdit();
      }

      // Reached only when leaving the page. Handlers are detached before navigation, so this
      // instance must not be reused afterwards.
      this.ClearProjectError();
      this.Cleanup();
      this.TableViewModel.Cleanup();

      this.navigationService.CurrentViewModel = this.Parent;
    }

    private bool ApplyCanExecute(object obj)
    {
      return this.Validate();
    }

    public void BeginEdit()
    {
      // Starting an edit always reloads the values from the model, which discards unsaved table
      // edits.
      this.IsEditing = true;
      this.isAccepted = false;
      this.SetupTableViewModel(true);
    }

    public void EndEdit()
    {
      // A cancelled or unchanged edit ends without saving.
      if (this.isAccepted
          || !this.HasChanged)
      {
        this.IsEditing = false;
        return;
      }

      bool success = false;

      // Passing null makes Apply report errors through dialogs. The flag captured by the lambda is
      // read after the waiting dialog returns.
      this.dialogService.ShowWaitingDialog(Properties.Resources.SavingConfiguration, () => success = this.Apply(null));

      if (!success)
      {
        // IsEditing stays true on failure, which PromptForUnsavedChanges reads as a failed save.
        return;
      }


      this.IsEditing = false;
    }

    public void CancelEdit()
    {
      try
      {
        // Cancelling reloads name, description and values from the model.
        this.SetupTableViewModel(true);
      }
      catch (Exception e)
      {
        this.Logger.ErrorException("Failed to cancel edit of a recipe configuration.", e);

        var error = Properties.Resources.FailedToCancelChangesToTheConfiguration;

        this.dialogService.ShowError("Error", error + Environment.NewLine + e.Message);
      }

      // Set even when the reload failed, so a following EndEdit does not save. IsEditing is not
      // changed here.
      this.isAccepted = true;
    }

    #endregion

    #region Validation Helpers

    public static ValidationResult ValidateConfigurationName(string value, ValidationContext context = null)
    {
      // The context is unused, so this can also be called directly with only a name.
      return RecipeGroup.ValidateConfigurationName(value);
    }

    public static ValidationResult CheckForDuplicateConfigurationName(string value, ValidationContext context)
    {
        // Returns UnableToValidate when the validated object is not this view model type.
        // Otherwise the check is delegated to RecipeGroup with this configuration's Model.
        var thisConfiguration = context.ObjectInstance as RecipeConfigurationViewModel;

        if (thisConfiguration == null)
        {
          return new ValidationResult(Properties.Resources.UnableToValidate);
        }

        return RecipeGroup.CheckForDuplicateConfigurationName(value, thisConfiguration.Model);
    }

    public static ValidationResult ValidateTable(RecipeValueTableViewModel value, ValidationContext context)
    {
      // The table is read from the validated instance rather than from value, and the table's own
      // error text becomes the validation message.
      var thisConfiguration = context.ObjectInstance as RecipeConfigurationViewModel;

      if (thisConfiguration == null)
      {
        return new ValidationResult(Properties.Resources.UnableToValidate);
      }

      if (thisConfiguration.TableViewModel.IsValid)
      {
        return ValidationResult.Success;
      }

      return new ValidationResult(thisConfiguration.TableViewModel.Error);
    }

    #endregion

    private void PropagateValueModels(RecipeValueModel[] valueModels)
    {
      // The parent group view model receives the value models first; then they are converted to
      // recipe values and saved to this configuration's model. Parent must be set.
      this.Parent.PropagateValueModels(valueModels);

      var values = valueModels
                       .Select(m => m.CreateRecipeValue())
                       .ToArray();

      this.Model.SaveRecipeValues(values);
    }

    private void ApplyChanges()
    {
      // A configuration saved for the first time gets a new model under the parent group's model
      // before anything is written.
      if (this.Model == null)
      {
        this.Model = new RecipeConfigurationModel(this.Parent.Model, this.Name);
      }

      this.Model.Parent.UpdateRecipe(this.Model, this.Name, this.Description);

      this.PropagateValueModels(this.GetModelValuesToSave());

      // Dirty flags are cleared only after every write succeeded; an exception leaves them set.
      this.IsDirty = false;
      this.TableViewModel.ClearDirtyFlag();
    }

    private void SetupTableViewModel(bool update)
    {
      // Without a model, the editor is reset to an empty, clean new-configuration state.
      if (this.Model == null)
      {
        this.Name = String.Empty;
        this.Description = String.Empty;
        this.tableVM.Rows.Clear();
        this.TableViewModel.ClearDirtyFlag();
        this.IsDirty = false;
        return;
      }

      // Set name
      this.Name = this.Model.Name;
      this.Description = this.Model.Description;
      this.tableVM.Rows.Clear();

      this.TableViewModel.ClearDirtyFlag();

      // With update false, the rows stay empty and no values are fetched.
      if (!update)
      {
        this.IsDirty = false;
        return;
      }

      Recipes.Internal.Data.RecipeConfiguration configModel = null;

      try
      {
        // FetchValues also returns the stored configuration, whose metadata decides HasMetaData.
        this.UpdateValueModels(this.Model.FetchValues(out configModel).ToArray());
      }
      catch (Exception ex)
      {
        this.Logger.TraceException($"Error initializing recipe config {this.Name ?? "<null>"}: ", ex);
        this.dialogService.ShowError(Properties.Resources.RecipeConfigurationCannotBeRead, Properties.Resources.RecipeError);
        // A read failure leaves HasMetaData false, so HasChanged reports a change for this
        // configuration.
        configModel = null;
      }

      this.HasMetaData = configModel?.MetaData != null;
      // Cleared last, so the freshly loaded state counts as unchanged.
      this.IsDirty = false;
    }

    private void SaveConfiguration(object o)
    {
      if (this.IsBusy)
      {
        this.dialogService.ShowError(Properties.Resources.OperationInProgress, Properties.Resources.AnOperationIsCurrentlyInProgressPleaseWaitUntilIt);

        var result = o as CommandResult;

        if (result != null)
        {
          // A busy save is refused, and a caller waiting on the result sees it as failed.
          result.Success = false;
        }

        return;
      }

      this.dialogService.ShowWaitingDialog(Properties.Resources.SavingConfiguration, () => this.Apply(o));
    }

    private void RecipeConfigurationViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Reacts only when IsBusy becomes true. suppressHasChanged keeps a second waiting dialog
      // from opening while one is already showing.
      if (e.PropertyName != nameof(this.IsBusy) || this.suppressHasChanged)
      {
        return;
      }

      if (!this.IsBusy)
      {
        return;
      }

      this.suppressHasChanged = true;
      // Queued asynchronously on the current dispatcher, so the dialog opens after the property
      // change has finished.
      Dispatcher.CurrentDispatcher.InvokeAsync(this.ExecuteApplyItemsPasteCommand);
    }

    private void ExecuteApplyItemsPasteCommand()
    {
      this.dialogService.ShowWaitingDialog(
        Properties.Resources.ApplyingValuesAcrossAllRecipes,
        () =>
      {
        // Polls every 50 ms until both this object and the table are no longer busy.
        while (this.IsBusy)
        {
          Thread.Sleep(50);
        }
      });

      this.suppressHasChanged = false;
    }

    #region Fields

    private readonly ILogger Logger = LogManager.GetLogger(typeof(RecipeConfigurationViewModel));

    private readonly IDialogService dialogService;
    private readonly INavigationService navigationService;
    private readonly Remote.IDeploymentService deploymentService;

    private readonly RecipeValueTableViewModel tableVM;
    private RelayCommand applyCommand;
    private RelayCommand cancelCommand;
    /// <summary>
    /// True after CancelEdit until the next BeginEdit; it tells EndEdit and PromptForUnsavedChanges
    /// not to save.
    /// </summary>
    private bool isAccepted;

    private string description;
    private bool isBusy;
    private bool isEditing;
    private bool hasMetaData;

    private RelayCommand goBackCommand;
    /// <summary>
    /// Set while the busy waiting dialog is showing or queued.
    /// </summary>
    private bool suppressHasChanged;
    private RecipeConfigurationModel model;
    private string name;
    private RecipeGroupViewModel parent;
    /// <summary>
    /// The project error entry most recently added by this instance, removed by ClearProjectError.
    /// </summary>
    private ErrorInformation error;

    #endregion
  }
}
