/*
 * Base for self-validating table rows. Validate merges the row's own errors with the table
 * validator's errors for that row, stores the list, then notifies ValidationErrors, IsValid and
 * Error so bound views refresh. Validate must run before those properties are read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Cognex.Designer.Core.ObjectModel;
using JetBrains.Annotations;

namespace Cognex.Designer.Sequences.IDE.Internal.Windows.Validation
{
    public abstract class ValidatedRow : NotificationObject, IDataValidation
    {
        private List<TableError> _validationErrors;

        /// <summary>
        /// Gives one line per error, columns then message joined by ": ". For example, Name and
        /// Type with Empty gives "Name: Type: Empty".
        /// </summary>
        public string ValidationErrors => String.Join(Environment.NewLine,
            _validationErrors.Select(e => String.Join(": ", e.AffectedColumns.Union(new List<string> {e.Message}))).ToList());

        /// <summary>
        /// Lowest Priority message, or null without errors.
        /// </summary>
        public string Error => _validationErrors
            .OrderBy(p => p.Priority)
            .Select(p => p.Message).FirstOrDefault();

        public bool IsValid => String.IsNullOrWhiteSpace(ValidationErrors);

        public string GetErrorMessage(string validationPath)
        {
            // Picks the lowest-priority message among errors naming this column, else null.
            var erros = _validationErrors.Where(e => e.AffectedColumns.Contains(validationPath)).ToList();
            return erros.Any() ? erros.OrderBy(e => e.Priority).First().Message : null;
        }

        [ItemNotNull]
        protected abstract IEnumerable<TableError> GetRowLevelErrors();

        internal virtual List<TableError> Validate(ITableValidator tableValidator, IEnumerable parentCollection)
        {
            // Union drops repeated TableError instances, compared by reference.
            _validationErrors = GetRowLevelErrors().Union(tableValidator.GetTableLevelErrors(this, parentCollection)).ToList();
            OnPropertyChanged(() => ValidationErrors);
            OnPropertyChanged(() => IsValid);
            OnPropertyChanged(() => Error);

            return _validationErrors;
        }
    }
}
