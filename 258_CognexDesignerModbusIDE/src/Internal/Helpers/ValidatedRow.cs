/*
 * Base for a table row that keeps its own validation errors and reports per-cell messages.
 * Validate replaces the error list with the row's own errors combined with the errors from the
 * table validator, then raises a change notification for ValidationErrors. Subclasses define
 * message text and priority for each error ID.
 */
using Cognex.Designer.Core.ObjectModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Cognex.Designer.Modbus.IDE.Internal.Helpers
{
    public abstract class ValidatedRow<TErrorID> : NotificationObject
    {
        private List<TableError<TErrorID>> m_ErrorList = new List<TableError<TErrorID>>();



        /// <summary>
        /// A lower returned value means a higher priority: GetErrorMessage sorts ascending and
        /// takes the first error.
        /// </summary>
        protected abstract int GerPriority(TErrorID errorID);

        protected abstract string GetMessage(TErrorID errorID);
        /// <summary>
        /// Each error becomes its affected columns followed by its ID text. Union removes
        /// duplicates, so columns ["Address"] with ID Overlap give "Address\nOverlap".
        /// </summary>
        public string ValidationErrors => string.Join("\n", m_ErrorList
                                                                .Select(e => string.Join("\n", e.AffectedColumns.Union(new List<string> { e.ErrorID.ToString() }))).ToList());

        public string GetErrorMessage(string validationPath)
        {
            var cellErrors = m_ErrorList.Where(e => e.AffectedColumns.Contains(validationPath)).ToList();
            // Returns null when no error names this column. If errors with priorities 2 and 1 both
            // name the column, the message for priority 1 is shown.
            return cellErrors.Any() ? GetMessage(cellErrors.OrderBy(e => this.GerPriority(e.ErrorID)).First().ErrorID) : null;
        }

        protected abstract IEnumerable<TableError<TErrorID>> GetRowLevelErrors();

        internal virtual void Validate(TableValidation.ITableValidator<TErrorID> tableValidator)
        {
            // TableError does not override equality, so Union removes only repeated references to
            // the same object.
            this.m_ErrorList = this.GetRowLevelErrors().Union(tableValidator.GetTableLevelErrors(this)).ToList();
            this.OnPropertyChanged(() => this.ValidationErrors);
        }
    }
}
