/*
 * Edit-session state for one recipe configuration: it holds an editable name, description and
 * value table, copies them in from a RecipeConfigurationModel on load and writes them back on
 * apply. BeginEdit reloads from the model, EndEdit applies pending changes behind a waiting
 * dialog, and CancelEdit reloads and marks the session so a later EndEdit does not save. Apply
 * validates first and reports failures either into a CommandResult or through a dialog, keeping
 * one entry in ProjectErrors until a later success removes it. A pre-deployment hook commits open
 * edits, and HandleBack chooses to save, ask or discard before detaching handlers and navigating
 * to Parent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.Recipes.IDE.Internal.Utils;
using Cognex.Designer.Recipes.IDE.Properties;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.Recipes.Internal.Data;
using Cognex.Designer.Remote;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Recipes.IDE.Internal.ViewModel
{
	public partial class RecipeConfigurationViewModel : ValidatableObject, IApplyCancelCommands, IEditableObject
	{
		private readonly ILogger logger;
		private readonly IDialogService dialogService;
		private readonly INavigationService navigationService;
		private readonly IDeploymentService deploymentService;
		private readonly RecipeValueTableViewModel recipeValueTableViewModel;

		private RelayCommand applyCommand;
		private RelayCommand cancelCommand;
		/// <summary>
		/// Set to true by tryCancelEdit and back to false by BeginEdit; while true, EndEdit leaves
		/// edit mode without applying and HandleBack skips its EndEdit call.
		/// </summary>
		private bool suppressEditModeOnError;
		private string description;
		private RelayCommand goBackCommand;
		private bool isEditing;
		private string name;
		/// <summary>
		/// The single entry this object has added to ProjectErrors, so it can be removed on
		/// success, on cleanup or before a newer entry is added.
		/// </summary>
		private ErrorInformation localErrorInformation;
		private bool isBusy;
		/// <summary>
		/// Backs HasMetaData; while false, HasChanged always reports a change because the name
		/// comparison is skipped.
		/// </summary>
		private bool originalHasMetaData;
		private bool setIsDirty;
		private RecipeConfigurationModel model;
		private RecipeGroupViewModel parent;

		/// <summary>
		/// Passes null services; outside design mode this throws ArgumentNullException for
		/// navigationService.
		/// </summary>
		public RecipeConfigurationViewModel() : this(null, null, null)
		{
		}

		public RecipeConfigurationViewModel(INavigationService navigationService, IDialogService dialogService, IDeploymentService deploymentService)
		{
			this.logger = LogManager.GetLogger(typeof(RecipeConfigurationViewModel));

			this.navigationService = navigationService;
			this.dialogService = dialogService;
			this.deploymentService = deploymentService;

			this.recipeValueTableViewModel = new RecipeValueTableViewModel(this);
			// Subscribed through WeakEventManager, so DetachEventHandlers does not need to remove
			// this table subscription; only the direct PropertyChanged handler and the deployment
			// handler are removed there.
			WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler(this.recipeValueTableViewModel, "PropertyChanged", this.OnViewModelPropertyChanged);
			this.PropertyChanged += this.OnViewModelPropertyChanged;

			// The deployment service is optional; without it no pre-deployment commit happens.
			if (this.deploymentService != null)
				this.deploymentService.PreDeployment += this.OnPredeployment;

			this.Description = String.Empty;

			// Design mode returns with sample values before the null checks, so the designer can
			// build this object without services.
			if (WpfApplication.IsInDesignMode())
			{
				this.Name = "RecipeConfiguration1";
				this.Description = Resources.SomeTextToDescribeThisConfiguration;
				return;
			}

			if (navigationService == null)
				throw new ArgumentNullException("navigationService");

			if (dialogService == null)
				throw new ArgumentNullException("dialogService");
		}

		public string Description
		{
			get { return this.description; }

			set
			{
				this.Set(() => this.Description, ref this.description, value, false);
			}
		}

		public bool HasChanged
		{
			get
			{
				if (this.Model == null)
					return true;

				// Example: with HasMetaData false the right-hand term is !false, so the result is
				// true whatever the names are; with metadata and Name "A" equal to Model.Name "A",
				// it falls through to the table's dirty flag unless the description differs.
				var result = this.Description != this.Model.Description ||
				             !((HasMetaData) ? String.Equals(this.Name, this.Model.Name) : false);

				if (result == true)
					return true;

				return this.recipeValueTableViewModel.IsDirty;
			}
		}

		public bool IsBusy
		{
			get
			{
				if (this.isBusy)
				{
					return true;
				}

				// Busy while either this object's own flag or the table's flag is set; the setter
				// changes only the own flag.
				var tableBusy = this.TableViewModel.IsBusy;
				if (tableBusy)
					return true;

				return false;
			}

			internal set
			{
				this.Set(() => this.IsBusy, ref this.isBusy, value, true);
			}
		}

		public bool IsEditing
		{
			get { return this.isEditing; }

			set { this.Set(() => this.IsEditing, ref this.isEditing, value, true); }
		}

		public bool HasMetaData
		{
			get { return this.originalHasMetaData; }

			set
			{
				this.originalHasMetaData = value;

				OnPropertyChanged("HasMetaData");
			}
		}

		public string ToolTip
		{
			get
			{
				// The "add new configuration" hint appears only while Name is null.
				if (this.Name != null)
				{
					return null;
				}

				return Resources.AddNewConfiguration;
			}
		}

		public RecipeConfigurationModel Model
		{
			get { return this.model; }
			private set { this.model = value; }
		}

		/// <summary>
		///     Gets or sets name.
		/// </summary>
		[CustomValidation(typeof(RecipeConfigurationViewModel), "ValidateConfigurationName")]
		[CustomValidation(typeof(RecipeConfigurationViewModel), "CheckForDuplicateConfigurationName")]
		public string Name
		{
			get { return this.name; }

			set
			{
				this.Set(() => this.Name, ref this.name, value, false);
			}
		}

		[CustomValidation(typeof(RecipeConfigurationViewModel), "ValidateTable")]
		public RecipeValueTableViewModel TableViewModel
		{
			get
			{
				return this.recipeValueTableViewModel;
			}
		}

		public RecipeGroupViewModel Parent
		{
			get { return this.parent; }
			set { this.parent = value; }
		}

		/// <summary>
		///     Gets the command for when Ok gets selected.
		/// </summary>
		public ICommand ApplyCommand
		{
			// Created on first use; CanApply runs full validation each time the command's state is
			// queried.
			get { return this.applyCommand ?? (this.applyCommand = new RelayCommand(this.ExecuteApply, this.CanApply)); }
		}

		/// <summary>
		///     Gets the command for when cancel gets selected.
		/// </summary>
		public ICommand CancelCommand
		{
			get { return this.cancelCommand ?? (this.cancelCommand = new RelayCommand(this.Cancel)); }
		}

		/// <summary>
		///     Gets the command for when GoBack gets selected.
		/// </summary>
		public RelayCommand GoBackCommand
		{
			get { return this.goBackCommand ?? (this.goBackCommand = new RelayCommand(this.GoBack)); }
		}

		public RecipeValueModel[] GetModelValuesToSave()
		{
			// One RecipeValueModel per table row in row order, pairing the row's address and data
			// type id with its current value and the current Model; ApplyModel creates Model
			// before calling this.
			var rows = new List<RecipeValueModel>();
			foreach (var valueRow in this.recipeValueTableViewModel.Rows)
			{
				var ingredient = new RecipeIngredient();
				ingredient.Address = valueRow.Address;
				ingredient.TypeId = valueRow.DataTypeId;
				rows.Add(new RecipeValueModel(this.Model, ingredient, valueRow.Value));
			}

			return rows.ToArray();
		}

		public void SetModel(RecipeConfigurationModel model)
		{
			// The first SetModel call on a fresh object passes false, so LoadModel copies name and
			// description but does not fetch values or update HasMetaData; later calls fetch
			// values.
			var wasEdited = this.Model != null;

			this.Model = model;
			this.LoadModel(wasEdited);
		}

		public void UpdateValueModels(RecipeValueModel[] valueModels)
		{
			this.TableViewModel.UpdateValueModels(valueModels);
		}

		public void BeginEdit()
		{
			this.IsEditing = true;
			this.suppressEditModeOnError = false;
			// Discards unsaved view state and refetches values from the model.
			this.LoadModel();
		}

		public void EndEdit()
		{
			if (!this.suppressEditModeOnError)
			{
				// An unchanged configuration just leaves edit mode; a changed one is applied on
				// the waiting dialog, and a failed apply returns with IsEditing still true, which
				// HandleBack checks.
				if(!this.HasChanged)
				{
					this.IsEditing = false;
					return;
				}

				var applyResult = false;
				this.dialogService.ShowWaitingDialog(
					Resources.OperationInProgress,
					() => { applyResult = this.Apply(null); });
				if (!applyResult)
					return;
			}

			this.IsEditing = false;
		}

		public void CancelEdit()
		{
			this.tryCancelEdit();
		}

		/// <summary>
		/// Reloads from the model, showing an error if that throws; in both outcomes the session is
		/// marked so a following EndEdit does not reapply.
		/// </summary>
		private bool tryCancelEdit()
		{
			var result = false;

			try
			{
				LoadModel();
				result = true;
			}
			catch(Exception e)
			{
				logger.ErrorException("Failed to cancel changes to the configuration.", e);
				var caption = Resources.FailedToCancelChangesToTheConfiguration + Environment.NewLine + e.Message;
				this.dialogService.ShowError(Properties.Resources.Error, caption);
			}

			this.suppressEditModeOnError = true;
			return result;
		}

		public static ValidationResult ValidateConfigurationName(string value, ValidationContext context = null)
		{
			return RecipeGroup.ValidateConfigurationName(value);
		}

		public static ValidationResult CheckForDuplicateConfigurationName(string value, ValidationContext context)
		{
			// Needs a non-null context whose instance is this view model; the configuration's own
			// model is passed along with the name to RecipeGroup's check.
			var configurationViewModel = context.ObjectInstance as RecipeConfigurationViewModel;

			if (configurationViewModel == null)
			{
				return new ValidationResult(Properties.Resources.UnableToValidate);
			}

			return RecipeGroup.CheckForDuplicateConfigurationName(value, configurationViewModel.Model);
		}

		public static ValidationResult ValidateTable(RecipeValueTableViewModel value, ValidationContext context)
		{
			// The value argument is unused; validity is read from the instance's own table.
			RecipeConfigurationViewModel recipeConfigurationViewModel;

			recipeConfigurationViewModel = context.ObjectInstance as RecipeConfigurationViewModel;
			if (recipeConfigurationViewModel == null)
			{
				return new ValidationResult(Properties.Resources.UnableToValidate);
			}

			if (!recipeConfigurationViewModel.TableViewModel.IsValid)
			{
				return new ValidationResult(recipeConfigurationViewModel.TableViewModel.Error);
			}

			return ValidationResult.Success;
		}

		internal bool Apply(object o)
		{
			// When o is a CommandResult, failures are written into it instead of shown in a
			// dialog.
			var commandResult = o as CommandResult;

			if (this.HasErrors)
			{
				if (commandResult != null)
					CommandResult.TrySet(commandResult, false, this.Error);
				else
					this.dialogService.ShowError(Resources.ValidationError, this.Error);

				// The validation text is also placed in the project error list, replacing any
				// earlier entry from this object.
				this.InjectErrorInformation(this.Error);
				return false;
			}

			try
			{
				this.ApplyModel();
			}
			catch (Exception e)
			{
				this.logger.ErrorException("Failed to apply changes to the configuration.", e);

				var message = Resources.FailedToApplyChangesToTheConfiguration;
				var caption = message + Environment.NewLine + e.Message;

				if (commandResult != null)
					CommandResult.TrySet(commandResult, false, caption);
				else
					this.dialogService.ShowError(Properties.Resources.Error, caption);

				this.InjectErrorInformation(message);
				return false;
			}

			CommandResult.TrySet(commandResult, true, null);
			this.RemoveErrorInformation();

			return true;
		}

		private void InjectErrorInformation(string errorMessage)
		{
			// Removes the previous entry first so at most one entry from this object stays in the
			// list.
			RemoveErrorInformation();

			var componentName = string.Empty;
			// Component name stays empty unless the model's parent has a handle with a name.
			var modelParentName = this.Model?.Parent?.Handle?.Name;
			if (modelParentName != null)
				componentName = this.Model.Parent.Handle.Name;

			this.localErrorInformation = new ErrorInformation(
				"RecipeConfiguration",
				errorMessage,
				componentName,
				true);

			ProjectErrors.AddErrors(this.localErrorInformation);
		}

		private void RemoveErrorInformation()
		{
			if (this.localErrorInformation != null)
				ProjectErrors.CurrentErrors.Remove(this.localErrorInformation);
		}

		private bool CheckValid()
		{
			// Runs the CustomValidation attributes on Name and TableViewModel, then reads
			// HasErrors from the base class.
			this.Validate(new ValidationContext(this));
			return !HasErrors;
		}

		private void DetachEventHandlers()
		{
			this.PropertyChanged -= this.OnViewModelPropertyChanged;

			if (this.deploymentService != null)
				this.deploymentService.PreDeployment -= this.OnPredeployment;
		}

		private void OnPredeployment(object sender, EventArgs e)
		{
			// Skips only when both Name and Description are null; otherwise open edits are
			// committed before deployment, and an exception from ApplyModel propagates to the
			// deployment service.
			if (this.Name == null && this.Description == null)
				return;

			if (this.IsEditing)
				this.ApplyModel();
		}

		private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Reacts only to IsDirty notifications, from this object or from the table's PropertyChanged
			// event, and setIsDirty keeps a second notification from stacking another waiting
			// dialog while one is pending.
			if (e.PropertyName != "IsDirty" || this.setIsDirty)
				return;

			// Only a dirty notification that arrives while busy opens the waiting dialog.
			if (!this.IsBusy)
				return;

			this.setIsDirty = true;

			// Queued on the current thread's dispatcher; the dialog's action polls every 50 ms
			// until neither this object nor the table is busy, then the guard is cleared.
			Dispatcher.CurrentDispatcher.InvokeAsync(() =>
			{
				this.dialogService.ShowWaitingDialog(Resources.ApplyingValuesAcrossAllRecipes, () =>
				{
					while (this.IsBusy)
					{
						System.Threading.Thread.Sleep(50);
					}
				});

				this.setIsDirty = false;
			});
		}

		private void LoadModel()
		{
			LoadModel(true);
		}

		private void LoadModel(bool wasEdited)
		{
			RecipeConfiguration recipeConfiguration;

			// Clears the rows and the table's dirty flag before refetching, so values from a
			// previous load never mix with new ones.
			if (this.Model != null)
			{
				this.Name = this.Model.Name;
				this.Description = this.Model.Description;
				this.recipeValueTableViewModel.Rows.Clear();
				this.TableViewModel.ClearDirtyFlag();

				if (wasEdited)
				{
					try
					{
						UpdateValueModels(this.Model.FetchValues(out recipeConfiguration).ToArray());
					}
					catch (Exception e)
					{
						this.logger.TraceException(
							"Failed to load recipe values, name: " + (this.Name ?? "[name deleted]") + ", table will be empty", e);
						this.dialogService.ShowError(
							Properties.Resources.RecipeConfigurationCannotBeRead,
							Properties.Resources.RecipeError);

						recipeConfiguration = null;
					}

					this.HasMetaData = recipeConfiguration?.MetaData != null;
				}
			}
			else
			{
				this.Name = String.Empty;
				this.Description = String.Empty;
				this.recipeValueTableViewModel.Rows.Clear();
				this.TableViewModel.ClearDirtyFlag();
			}

			// Reached on every path, so a freshly loaded or reset configuration is never dirty.
			this.IsDirty = false;
		}

		private void PropagateValueModels(RecipeValueModel[] modelValues)
		{
			// Parent must be set; it receives the values before this configuration's own model
			// saves them.
			this.Parent.PropagateValueModels(modelValues);

			var configurationValues = modelValues.Select(m => m.CreateRecipeValue()).ToArray();
			this.Model.SaveRecipeValues(configurationValues);
		}

		private void ApplyModel()
		{
			// A new configuration gets its model here, created under the parent's model with the
			// current name, so Parent must be set.
			if (this.Model == null)
			{
				this.Model = new RecipeConfigurationModel(this.Parent.Model, Name);
			}

			// Name and description are written through the parent before the values, then both
			// dirty flags are cleared.
			this.Model.Parent.UpdateRecipe(this.Model, this.Name, this.Description);

			this.PropagateValueModels(GetModelValuesToSave());

			this.IsDirty = false;
			this.TableViewModel.ClearDirtyFlag();
		}

		private bool CanApply(object a)
		{
			return this.CheckValid();
		}

		private void Cancel(object a)
		{
			var validResult = this.tryCancelEdit();

			var commandResult = a as CommandResult;
			if (commandResult != null)
			{
				// Reports whether the reload succeeded.
				commandResult.Success = (bool?)validResult;
			}
		}

		private void GoBack(object a)
		{
			this.HandleBack();
		}

		private void HandleBack()
		{
			// With invalid input the user is asked to discard; declining returns and stays on the
			// view, accepting reloads and marks the session so no save follows.
			if (this.HasErrors || !this.TableViewModel.IsValid)
			{
				if (!this.dialogService.ShowQuestion(
					Properties.Resources.ValidationError,
					Error + Environment.NewLine + Properties.Resources.DoYouWantToCancelAllChangesAndContinue))
					return;

				this.CancelEdit();
			}

			if (this.HasChanged)
			{
				this.EndEdit();

				// Still editing after EndEdit means the apply failed; the user may discard and
				// leave, or stay.
				if (this.IsEditing)
				{
					if (!this.dialogService.ShowQuestion(
						Properties.Resources.UnableToSaveChanges,
						Properties.Resources.DoYouWantToIgnoreChangesAndCloseAnyway))
						return;

					this.CancelEdit();
				}
			}
			else if (!this.suppressEditModeOnError)
			{
				this.EndEdit();
			}

			this.CleanUp();
		}

		private void CleanUp()
		{
			// Error entry and handlers are removed and the table cleaned up before navigating back
			// to the parent.
			this.RemoveErrorInformation();

			this.DetachEventHandlers();

			this.TableViewModel.Cleanup();
			this.navigationService.CurrentViewModel = this.Parent;
		}
	}
}
