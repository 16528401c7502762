namespace Cognex.Designer.Controls.Validation
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using Cognex.Designer.Core.ObjectModel;

    /// <summary>
    /// A table row that reports its own errors and those its table finds (through the <see cref="CollectionValidator"/> that holds it)
    /// to the grid that shows it, as <see cref="IDataErrorInfo"/>.
    /// </summary>
    public abstract class ValidatedRow : NotifyObject, IDataErrorInfo
    {
        internal ITableValidator TableValidator { get; set; }

        internal IEnumerable ParentCollection { get; set; }

        /// <summary>
        /// The errors of this row alone.
        /// </summary>
        protected abstract IEnumerable<TableError> GetRowLevelErrors();

        public IEnumerable<TableError> GetErrors()
        {
            IEnumerable<TableError> errors = this.GetRowLevelErrors() ?? Enumerable.Empty<TableError>();
            if (this.TableValidator != null)
                errors = errors.Concat(this.TableValidator.GetTableLevelErrors(this, this.ParentCollection) ?? Enumerable.Empty<TableError>());
            return errors.ToList();
        }

        public virtual bool IsValid => !this.GetErrors().Any();

        public string Error => string.Join(Environment.NewLine, this.GetErrors().Select(e => e.Message).Distinct());

        public string this[string columnName] =>
            string.Join(Environment.NewLine, this.GetErrors().Where(e => e.PropertyNames.Contains(columnName)).Select(e => e.Message).Distinct());

        /// <summary>
        /// Raises PropertyChanged; a null name tells the grid that every property (and so every error) changed.
        /// </summary>
        protected new void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Tells the grid to read the errors again (another row changed).
        /// </summary>
        internal void Revalidate()
        {
            this.OnPropertyChanged(nameof(this.Error));
            this.OnPropertyChanged(System.Windows.Data.Binding.IndexerName);
        }
    }
}
