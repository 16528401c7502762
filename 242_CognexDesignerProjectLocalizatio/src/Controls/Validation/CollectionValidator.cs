namespace Cognex.Designer.Controls.Validation
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;

    /// <summary>
    /// Keeps the rows of a table validated against each other: each row gets the table's validator, and when a row changes
    /// the other rows read their errors again (unless validation is suspended, or the property is one that triggers nothing).
    /// </summary>
    public class CollectionValidator
    {
        private readonly ITableValidator tableValidator;
        private IEnumerable collection;
        private readonly HashSet<ValidatedRow> attachedRows = new HashSet<ValidatedRow>();
        private int suspended;
        private bool revalidating;

        public CollectionValidator(ITableValidator tableValidator)
        {
            this.tableValidator = tableValidator;
            this.NonTriggeringProperties = new[] { nameof(ValidatedRow.Error), nameof(ValidatedRow.IsValid) };
        }

        /// <summary>
        /// Properties whose change does not make the other rows validate again.
        /// </summary>
        public string[] NonTriggeringProperties { get; set; }

        public void CollectionReplaced(IEnumerable oldCollection, IEnumerable newCollection)
        {
            if (oldCollection is INotifyCollectionChanged oldNotifier)
                oldNotifier.CollectionChanged -= this.OnCollectionChanged;
            foreach (ValidatedRow row in (oldCollection ?? new object[0]).OfType<ValidatedRow>())
                this.Detach(row);

            this.collection = newCollection;
            if (newCollection is INotifyCollectionChanged newNotifier)
                newNotifier.CollectionChanged += this.OnCollectionChanged;
            foreach (ValidatedRow row in (newCollection ?? new object[0]).OfType<ValidatedRow>())
                this.Attach(row);
            this.RevalidateAll();
        }

        public void SuspendValidation()
        {
            this.suspended++;
        }

        public void ResumeValidation()
        {
            if (this.suspended > 0 && --this.suspended == 0)
                this.RevalidateAll();
        }

        private void Attach(ValidatedRow row)
        {
            row.TableValidator = this.tableValidator;
            row.ParentCollection = this.collection;
            row.PropertyChanged -= this.OnRowPropertyChanged;
            row.PropertyChanged += this.OnRowPropertyChanged;
            this.attachedRows.Add(row);
        }

        private void Detach(ValidatedRow row)
        {
            row.PropertyChanged -= this.OnRowPropertyChanged;
            this.attachedRows.Remove(row);
            row.TableValidator = null;
            row.ParentCollection = null;
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                // A reset carries no old items, so the rows attached so far are detached here.
                foreach (ValidatedRow row in this.attachedRows.ToList())
                    this.Detach(row);
                this.CollectionReplaced(null, this.collection);
                return;
            }

            foreach (ValidatedRow row in (e.OldItems ?? new object[0]).OfType<ValidatedRow>())
                this.Detach(row);
            foreach (ValidatedRow row in (e.NewItems ?? new object[0]).OfType<ValidatedRow>())
                this.Attach(row);
            this.RevalidateAll();
        }

        private void OnRowPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this.revalidating || (this.NonTriggeringProperties ?? new string[0]).Contains(e.PropertyName) || e.PropertyName == System.Windows.Data.Binding.IndexerName)
                return;
            this.RevalidateAll();
        }

        private void RevalidateAll()
        {
            if (this.suspended > 0 || this.collection == null)
                return;
            this.revalidating = true;
            try
            {
                foreach (ValidatedRow row in this.collection.OfType<ValidatedRow>().ToList())
                    row.Revalidate();
            }
            finally
            {
                this.revalidating = false;
            }
        }
    }
}
