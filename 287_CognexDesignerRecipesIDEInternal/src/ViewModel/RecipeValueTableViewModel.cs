/*
 * Holds a WPF table of recipe value rows and reports its dirty, busy and valid state, batch
 * pull/push commands and duplicate-address errors to a collection validator. The constructor
 * subscribes weakly to the row collection, and that handler wires every row added later: it sets
 * the row's Parent and relays its IsBusy changes. It also cleans up removed rows.
 * UpdateValueModels reconciles the rows against a saved array while isLoading stops those changes
 * from marking the table dirty. IsDirty and IsBusy each combine a table-level flag with the flags
 * of the rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Cognex.Designer.Controls.Validation;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.Recipes.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Recipes.IDE.Internal.ViewModel {

	public class RecipeValueTableViewModel : NotifyObject, ITableValidator {
		private static readonly ILogger logger = LogManager.GetLogger(typeof(RecipeValueTableViewModel));
		/// <summary>
		/// isLoading is true only inside UpdateValueModels, where CollectionChanged reads it to
		/// skip setting isDirty.
		/// </summary>
		private bool isDirty, isValid, isBusy, isLoading;
		private readonly RecipeConfigurationViewModel parent;
		readonly ObservableCollection<RecipeValueRowViewModel> rows;
		private readonly ICommand pullCommand;
		private readonly ICommand pushCommand;

		public RecipeValueTableViewModel(RecipeConfigurationViewModel recipeConfigurationViewModel) {
			parent = recipeConfigurationViewModel;
			rows = new ObservableCollection<RecipeValueRowViewModel>();
			// The handler is registered before any row exists, so rows from AddNewRow and
			// UpdateValueModels all pass through CollectionChanged.
			WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler(Rows, "CollectionChanged", CollectionChanged);
			pullCommand = new RelayCommand(ExecutePullAllCommand, CanExecutePullAllCommand);
			pushCommand = new RelayCommand(ExecutePushAllCommand, CanExecutePushAllCommand);
			var collectionValidator = new CollectionValidator(this);
			collectionValidator.CollectionReplaced(null, Rows);
			collectionValidator.NonTriggeringProperties = new string[0]; // Disabling this since reading validation state while item is being added will cause an error.
			WpfApplication.IsInDesignMode();
		}

		public string Error {
			get {
				// Each message is preceded by Environment.NewLine plus an extra "\n", which leaves
				// a blank line between messages.
				var errorSeparator = Environment.NewLine + "\n";
				// Distinct collapses rows that share the same error text, so the same
				// duplicate-address message shows once.
				var errorValues = Rows.Where(r => !r.IsValid).Select(r => r.Error).Distinct() ;
				return Resources.TheFollowingErrorsExistInTheTable + errorSeparator + string.Join(errorSeparator, errorValues);
			}
		}

		public bool IsBusy {
			// The setter stores only the table flag, so assigning false still reads true while any
			// row is busy.
			get { return isBusy || Rows.Any(r => r.IsBusy); }
			set {
				isBusy = value;
				OnPropertyChanged(nameof(IsBusy));
			}
		}

		public bool IsValid {
			get { return isValid; }
			set {
				isValid = value;
				OnPropertyChanged(nameof(IsValid));
			}
		}

		public bool IsDirty {
			// isDirty is set only by CollectionChanged and reset only by ClearDirtyFlag.
			get { return isDirty || Rows.Any(vm => vm.IsDirty); }
		}

		public RecipeConfigurationViewModel Parent {
			get { return parent; }
		}

		public ICommand PullAllValuesCommand {
			get { return pullCommand; }
		}

		public ICommand PushAllValuesCommand {
			get { return pushCommand; }
		}

		public ObservableCollection<RecipeValueRowViewModel> Rows {
			get { return rows; }
		}

		public void AddNewRow(string name) {
			var row = new RecipeValueRowViewModel(name);
			Rows.Add(row);
		}

		/// <summary>
		/// Invokes <see cref="RecipeValueRowViewModel.PullValueFromSystem"/> on viewmodels which <see cref="RecipeValueRowViewModel.SupportsBatchUpdate"/>.
		/// </summary>
		private void ExecutePullAllCommand(object unused) {
			PullAllValues();
		}

		private bool CanExecutePullAllCommand(object unused) {
			return CanPullAnyValueFromSystem();
		}
		/// <summary>
		/// Invokes <see cref="RecipeValueRowViewModel.PushValueToSystem"/> on viewmodels which <see cref="RecipeValueRowViewModel.SupportsBatchUpdate"/>.
		/// </summary>
		private void ExecutePushAllCommand(object unused) {
			PushAllValues();
		}


		private bool CanExecutePushAllCommand(object unused) {
			return CanPushAnyValueToSystem();
		}

		public bool CanPullAnyValueFromSystem() {
			// Both conditions must hold on the same row: a row that can pull but lacks
			// SupportsBatchUpdate does not enable the command.
			return Rows.Any(row => row.CanPullValueFromSystem() && row.SupportsBatchUpdate);
		}

		public bool CanPushAnyValueToSystem() {
			return Rows.Any(row => row.CanPushValueToSystem() && row.SupportsBatchUpdate);
		}

		public void Cleanup() {
			foreach (var vm in Rows) {
				vm.Cleanup();
			}
		}

		/// <summary>
		/// The table flag and every row flag are reset, so IsDirty reads false afterwards.
		/// </summary>
		public void ClearDirtyFlag() {
			isDirty = false;

			foreach (var vm in Rows) {
				vm.ClearDirtyFlag();
			}
		}

		/// <summary>
		/// Every row is checked against the whole collection, so each row sharing an address yields
		/// its own error.
		/// </summary>
		public System.Collections.Generic.IEnumerable<TableError> GetTableLevelErrors() {
			foreach (var row in Rows) {
				foreach (var error in GetTableLevelErrors(row, Rows)) {
					yield return error;
				}
			}
		}

		public IEnumerable<TableError> GetTableLevelErrors(ValidatedRow row, IEnumerable parentCollection) {
			RecipeValueRowViewModel recipeValueRowVM;
			if (!(row is RecipeValueRowViewModel)) {
				yield break;
			}

			recipeValueRowVM = row as RecipeValueRowViewModel;
			// Address is compared with the case-sensitive ==, unlike the case-insensitive matching
			// in UpdateValueModels. The row itself is excluded by reference. For example, with
			// rows A="X", B="Y" and C="X", A and C each get one error and B gets none.
			if (parentCollection.Cast<RecipeValueRowViewModel>().Any(r => r != recipeValueRowVM && r.Address == recipeValueRowVM.Address)) {
				yield return new TableError(Resources.AddressIsUsedMoreThanOnce, "Address");
			}
		}

		public void UpdateValueModels(RecipeValueModel[] valueModels) {
			if (valueModels == null) throw new ArgumentNullException(nameof(valueModels));

			isLoading = true; // to avoid setting dirty flag while updating values
			try {
				// Deal wil saved values which do not exist in our collection
				var newExternalValues = valueModels.Where(i => Rows.All(r => !String.Equals(i.Ingredient.Address, r.Address, StringComparison.OrdinalIgnoreCase))).ToArray();

				// Remove viewmodels for addresses that no longer exist
				var rowsToDelete = Rows.Where(r => valueModels.All(i => !String.Equals(i.Ingredient.Address, r.Address, StringComparison.OrdinalIgnoreCase))).ToArray();
				// Both arrays are materialized from the original Rows, so removing rows first does
				// not change which models get added.
				for (var i = 0; i < rowsToDelete.Length; i++) {
					var r = rowsToDelete[i];
					Rows.Remove(r);
				}

				// Add viewmodels for new external values
				for (var i = 0; i < newExternalValues.Length; i++) {
					var r = newExternalValues[i];
					Rows.Add(new RecipeValueRowViewModel(r));
				}
			} finally {
				isLoading = false;
			}
		}

		private void PullAllValues() {
			var failures = new List<string>();
			// Failed rows are collected by address and only logged; the command gets no result
			// back.
			foreach (var row in Rows.Where(r => r.SupportsBatchUpdate && r.CanPullValueFromSystem())) {
				var success = row.PullValueFromSystem();

				if (!success)
					failures.Add(row.Address);
			}

			if (failures.Any())
				logger.Error("Failed to pull the following values: " + string.Join(", ", failures));

			else
				logger.Info("All values pulled.");
		}

		private void PushAllValues() {
			var failures = new List<string>();
			foreach (var row in Rows.Where(r => r.SupportsBatchUpdate && r.CanPushValueToSystem())) {
				bool success = row.PushValueToSystem();

				if (!success)
					failures.Add(row.Address);
			}

			if (failures.Any())
				logger.Error("Failed to push the following values: " + string.Join(", ", failures));

			else
				logger.Info("All values pushed.");
		}

		private void CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
			// Every collection change outside loading marks the table dirty, including a manual
			// AddNewRow.
			if (!isLoading)
				isDirty = true;

			if (e.NewItems != null) {
				foreach (var vm in e.NewItems.Cast<RecipeValueRowViewModel>()) {
					vm.Parent = this;
					vm.PropertyChanged += VmOnPropertyChanged;
				}
			}

			if (e.OldItems != null) {
				foreach (var vm in e.OldItems.Cast<RecipeValueRowViewModel>()) {
					vm.PropertyChanged -= VmOnPropertyChanged;
					// The table owns row cleanup: removed rows are unsubscribed and cleaned up
					// here, while Cleanup handles the rows still present.
					vm.Cleanup();
				}
			}
		}

		private void VmOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs) {
			// Only row IsBusy changes are forwarded, as the table's own IsBusy, because the IsBusy
			// getter includes the rows.
			if (propertyChangedEventArgs.PropertyName != nameof(IsBusy)) {
				return;
			}

			OnPropertyChanged(nameof(IsBusy));
		}
	}
}
