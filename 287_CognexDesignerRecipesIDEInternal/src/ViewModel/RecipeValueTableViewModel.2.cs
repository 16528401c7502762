/*
 * Holds the rows of a recipe value table and keeps them in step with a set of recipe value models,
 * matched by ingredient address. Adding or removing a row goes through a collection-changed
 * handler. It gives each new row this table as its Parent and listens for its property changes,
 * and it detaches and cleans up removed rows. The table is marked dirty unless UpdateValueModels
 * is running, which sets IsUpdating around its changes. IsDirty and IsBusy combine the table's own
 * flag with the state of every row, and the batch commands pull or push the value of each eligible
 * row. Table-level validation reports any row whose address another row also uses.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Cognex.Designer.Controls.Validation;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Recipes.IDE.Properties;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Recipes.IDE.Internal.ViewModel
{
    public class RecipeValueTableViewModel : NotifyObject, ITableValidator
    {
        #region Fields
        private static readonly ILogger logger = LogManager.GetLogger(typeof(RecipeValueTableViewModel));

        private ObservableCollection<RecipeValueRowViewModel> rows;
        private bool isDirty;
        private bool isValid;
        private bool isBusy;
        private readonly RecipeConfigurationViewModel parent;
        private readonly ICommand pullAllValuesCommand;
        private readonly ICommand pushAllValuesCommand;
        /// <summary>
        /// True only while UpdateValueModels adds or removes rows, so that reconciling with the
        /// models is not counted as an edit that makes the table dirty.
        /// </summary>
        private bool IsUpdating = false;
        #endregion Fields

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0", Justification = "Handler only registered in non-design mode")]
        public RecipeValueTableViewModel(RecipeConfigurationViewModel recipeConfigurationViewModel)
        {
            rows = new ObservableCollection<RecipeValueRowViewModel>();

            // In design mode no handler is attached and both commands stay null, so rows added
            // there get no Parent and the command properties return null.
            if (!WpfApplication.IsInDesignMode())
            {
                WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler(this.Rows, "CollectionChanged", this.RowsCollectionChanged);

                // Each command can execute only while at least one batch-capable row is able to
                // take part; with no rows, both are disabled.
                this.pullAllValuesCommand = new RelayCommand(this.PullAllValues, _ => this.CanPullAnyValueFromSystem());
                this.pushAllValuesCommand = new RelayCommand(this.PushAllValues, _ => this.CanPushAnyValueToSystem());
            }

            // The validator gets this table as its ITableValidator and the still empty Rows
            // collection, and is not kept in a field.
            var validator = new CollectionValidator(this);
            validator.CollectionReplaced(null, this.Rows);
            validator.NonTriggeringProperties = new string[0];

            this.parent = recipeConfigurationViewModel;
        }

        public string Error
        {
            get
            {
                // Lists the error of each invalid row once, one per line after the header, so two
                // rows with the same error text give a single line.
                return Recipes.IDE.Properties.Resources.TheFollowingErrorsExistInTheTable + Environment.NewLine +
                    String.Join(Environment.NewLine, this.Rows.Where(r => !r.IsValid).Select(r => r.Error).Distinct());
            }
        }

        public bool IsBusy
        {
            get
            {
                // The setter changes only the table's own flag, while the getter also reports true
                // whenever any row is busy; a row's busy changes reach bindings through
                // ValuesCollectionPropertyChanged.
                return isBusy || this.Rows.Any(r => r.IsBusy);
            }
            set
            {
                isBusy = value;
                this.OnPropertyChanged(nameof(this.IsBusy));
            }
        }

        public bool IsValid
        {
            get
            {
                return isValid;
            }

            set
            {
                isValid = value;
                this.OnPropertyChanged(nameof(this.IsValid));
            }
        }

        public bool IsDirty
        {
            get
            {
                // Worked out on each read, with no setter; the table flag covers added and removed
                // rows, and row edits show up through each row's own IsDirty.
                if (this.isDirty || this.Rows.Any(vm => vm.IsDirty))
                {
                    return true;
                }
                return false;
            }
        }

        public RecipeConfigurationViewModel Parent
        {
            get { return this.parent; }
        }

        public ICommand PullAllValuesCommand
        {
            get { return this.pullAllValuesCommand; }
        }

        public ICommand PushAllValuesCommand
        {
            get { return this.pushAllValuesCommand; }
        }

        public ObservableCollection<RecipeValueRowViewModel> Rows
        {
            get { return rows; }
        }

        #region Public methods

        public void AddNewRow(string name)
        {
            // The Add raises RowsCollectionChanged, which wires the row to this table and marks
            // the table dirty because IsUpdating is false here.
            var row = new RecipeValueRowViewModel(name);
            this.Rows.Add(row);
        }

        public bool CanPullAnyValueFromSystem()
        {
            return this.Rows.Any(row => row.CanPullValueFromSystem() &&
                         row.SupportsBatchUpdate);
        }

        public bool CanPushAnyValueToSystem()
        {
            return this.Rows.Any(row => row.CanPushValueToSystem() && 
                                        row.SupportsBatchUpdate);
        }

        public void Cleanup()
        {
            foreach (var row in this.Rows)
            {
                row.Cleanup();
            }
        }

        /// <summary>
        /// Resets the table flag and every row's flag, so IsDirty stays false until rows are added
        /// or removed, or a row becomes dirty again.
        /// </summary>
        public void ClearDirtyFlag()
        {
            this.isDirty = false;

            foreach (var row in this.Rows)
            {
                row.ClearDirtyFlag();
            }
        }

        public IEnumerable<TableError> GetTableLevelErrors()
        {
            // Only batch-capable rows are checked, but each is compared against all rows, so both
            // rows of a duplicate pair, if batch-capable, yield an error of their own.
            foreach (RecipeValueRowViewModel row in this.Rows.Where(row => row.SupportsBatchUpdate))
            {
                foreach (TableError error in this.GetTableLevelErrors(row, this.Rows))
                {
                    yield return error;
                }
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0", Justification = "Argument validated.")]
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "1", Justification = "Argument validated.")]
        public IEnumerable<TableError> GetTableLevelErrors(ValidatedRow row, System.Collections.IEnumerable parentCollection)
        {
            RecipeValueRowViewModel valueRow = row as RecipeValueRowViewModel;
            // Rows of any other type produce no errors.
            if (valueRow == null)
            {
                yield break;
            }

            // Ensure there are no duplicate addresses.
            if (parentCollection.Cast<RecipeValueRowViewModel>().Any(r => r != valueRow && r.Address == valueRow.Address))
            {
                yield return new TableError(Recipes.IDE.Properties.Resources.AddressIsUsedMoreThanOnce, "Address");
            }
        }

        public void UpdateValueModels(RecipeValueModel[] valueModels) 
        {
            if (valueModels == null)
            {
                throw new ArgumentNullException(nameof(valueModels));
            }

            // The finally block clears the flag even if the reconcile throws, so later user
            // changes still mark the table dirty.
            IsUpdating = true;

            try
            {
                // Value models whose ingredient address has no row yet.
                var addedValueModels = valueModels.Where(valueModel => Rows.All(row => !String.Equals(valueModel.Ingredient.Address, row.Address, StringComparison.OrdinalIgnoreCase))).ToArray();

                // Rows whose address no longer belongs to any value model.
                var removedRows = Rows.Where(row => valueModels.All(valueModel => !String.Equals(valueModel.Ingredient.Address, row.Address, StringComparison.OrdinalIgnoreCase))).ToArray();

                foreach (var row in removedRows)
                {
                    // Each removal raises RowsCollectionChanged, which unsubscribes the row and
                    // calls its Cleanup.
                    Rows.Remove(row);
                }

                foreach (var valueModel in addedValueModels)
                {
                    // New models are checked only against the rows that existed before, so two new
                    // models with the same address each get a row.
                    Rows.Add(new RecipeValueRowViewModel(valueModel));
                }
            }
            finally
            {
                IsUpdating = false;
            }
        }
        #endregion Public methods

        #region Private methods
        private void PullAllValues(object parameter)
        {
            List<string> failedAddresses = new List<string>();
            // Only rows that support batch update and can pull at present are tried, and any
            // result other than true counts as a failure.
            foreach (RecipeValueRowViewModel row in this.Rows.Where(row => row.SupportsBatchUpdate && row.CanPullValueFromSystem()))
            {
                if (row.PullValueFromSystem() != true)
                {
                    failedAddresses.Add(row.Address);
                }
            }
            if (!failedAddresses.Any())
            {
                logger.Info("Values pulled.");
                return;
            }
            // A failure does not stop the loop; every eligible row is tried, and the failed
            // addresses are only logged, joined by commas.
            logger.Error("Failed to pull values to addresses: " + String.Join(",", failedAddresses));
        }

        private void PushAllValues(object parameter)
        {
            List<string> failedAddresses = new List<string>();
            // Follows the same rules as PullAllValues, but pushes values to the system.
            foreach (RecipeValueRowViewModel row in this.Rows.Where(row => row.SupportsBatchUpdate && row.CanPushValueToSystem()))
            {
                if (row.PushValueToSystem() != true)
                {
                    failedAddresses.Add(row.Address);
                }
            }

            if (!failedAddresses.Any())
            {
                logger.Info("Values pushed.");
                return;
            }
            logger.Error("Failed to push values to addresses: " + String.Join(",", failedAddresses));
        }

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0", Justification = "Handler only registered in non-design mode")]
        private void RowsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (RecipeValueRowViewModel rvm in e.NewItems.Cast<RecipeValueRowViewModel>())
                {
                    // Subscribing lets a row's busy change be passed on as the table's IsBusy
                    // change.
                    rvm.Parent = this;
                    rvm.PropertyChanged += this.ValuesCollectionPropertyChanged;
                }
            }

            if (e.OldItems != null)
            {
                foreach (RecipeValueRowViewModel rvm in e.OldItems.Cast<RecipeValueRowViewModel>())
                {
                    rvm.PropertyChanged -= this.ValuesCollectionPropertyChanged;
                    // A removed row is detached and cleaned up as soon as it leaves the
                    // collection.
                    rvm.Cleanup();
                }
            }

            // Any add or remove outside UpdateValueModels, such as through AddNewRow, marks the
            // table dirty.
            if (!IsUpdating)
            {
                isDirty = true;
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0", Justification = "Handler only registered in non-design mode")]
        private void ValuesCollectionPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the row's IsBusy change is passed on, and the row's property name matches the
            // table's IsBusy name; other row property changes are ignored here.
            if (e.PropertyName == nameof(this.IsBusy))
            {
                this.OnPropertyChanged(nameof(this.IsBusy));
            }
        }
        #endregion Private methods
    }
}
