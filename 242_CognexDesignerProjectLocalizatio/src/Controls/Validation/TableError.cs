namespace Cognex.Designer.Controls.Validation
{
    using System.Collections.Generic;

    /// <summary>
    /// One validation error of a table row: its message and the properties (columns) it concerns.
    /// </summary>
    public class TableError
    {
        public TableError(string message, params string[] propertyNames)
        {
            this.Message = message;
            this.PropertyNames = propertyNames ?? new string[0];
        }

        public string Message { get; }

        public IList<string> PropertyNames { get; }
    }

    /// <summary>
    /// The errors of a row that depend on the other rows of its table (duplicate names and the like).
    /// </summary>
    public interface ITableValidator
    {
        IEnumerable<TableError> GetTableLevelErrors(ValidatedRow row, System.Collections.IEnumerable parentCollection);
    }
}
