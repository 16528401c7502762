/*
 * Base for table rows that keep a list of validation errors. Validate rebuilds the list from the
 * row's own checks and the table validator's checks, then announces ValidationErrors. The row can
 * be read either as a flat error string or as the message for one column. Until Validate first
 * runs the list is empty, so ValidationErrors is an empty string and GetErrorMessage returns null.
 */
namespace Cognex.Designer.Modbus.IDE.Internal.ViewModels
{
    using System.Collections.Generic;
    using System.Linq;

    using Cognex.Designer.Core.ObjectModel;

    public abstract class ValidatedRow<TErrorID> : NotificationObject
    {
        #region Fields
        private List<TableError<TErrorID>> _errors = new List<TableError<TErrorID>>();
        #endregion

        #region Public Properties

        /// <summary>
        /// Example: NoSuchTag on TagName plus UnitCountTooLarge on StartingAddress and Count give
        /// "TagName*NoSuchTag|StartingAddress*Count*UnitCountTooLarge".
        /// </summary>
        public string ValidationErrors
        {
            get
            {
                return string.Join(
                    "|", this._errors.Select(e => string.Join("*", e.AffectedColumns.Union(new List<string> { e.ErrorID.ToString() }))).ToList());
            }
        }

        #endregion

        #region Public Methods and Operators

        public string GetErrorMessage(string validationPath)
        {
            var errors = this._errors.Where(e => e.AffectedColumns.Contains(validationPath)).ToList();
            // Of the errors naming this column, the one with the lowest GerPriority value supplies
            // the message; no such error gives null.
            return errors.Any() ? this.GetMessage(errors.OrderBy(e => this.GerPriority(e.ErrorID)).First().ErrorID) : null;
        }

        #endregion

        #region Methods
        internal virtual void Validate(ITableValidator<TErrorID> tableValidator)
        {
            this._errors = this.GetRowLevelErrors().Union(tableValidator.GetTableLevelErrors(this)).ToList();
            this.OnPropertyChanged(() => this.ValidationErrors);
        }
        #endregion

        #region Other Methods

        protected abstract int GerPriority(TErrorID errorID);

        protected abstract string GetMessage(TErrorID errorID);

        protected abstract IEnumerable<TableError<TErrorID>> GetRowLevelErrors();
        #endregion
    }
}
