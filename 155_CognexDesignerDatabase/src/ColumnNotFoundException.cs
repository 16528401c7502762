using System;

namespace Cognex.Designer.Database
{
    /// <summary>
    /// Thrown where a row is read by a column name that its table does not hold (DataRow's name indexer; the HMI
    /// list controls catch it and log the column).
    /// </summary>
    public class ColumnNotFoundException : ArgumentException
    {
        public ColumnNotFoundException(string column)
            : base("No column of that name: " + column, "columnName")
        {
            Column = column;
        }

        /// <summary>The column name asked for.</summary>
        public string Column { get; }
    }
}
