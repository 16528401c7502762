using System;

namespace Cognex.Designer.Database
{
    /// <summary>
    /// One row of a table or of a query's result: a value for each column, read by position or by column name.
    /// </summary>
    public class DataRow
    {
        private readonly Func<DataColumnCollection> columns;

        public DataRow(ITableProxy table, int columnCount)
            : this(() => table?.DataColumns, new object[columnCount])
        {
        }

        public DataRow(ITableProxy table, params object[] values)
            : this(() => table?.DataColumns, values)
        {
        }

        public DataRow(IQuery query, int columnCount)
            : this(() => query?.DataColumns, new object[columnCount])
        {
        }

        public DataRow(IQuery query, params object[] values)
            : this(() => query?.DataColumns, values)
        {
        }

        private DataRow(Func<DataColumnCollection> columns, object[] values)
        {
            this.columns = columns;
            ItemArray = values ?? new object[0];
        }

        /// <summary>The row's values, one for each column (the array itself: a reader may fill it).</summary>
        public object[] ItemArray { get; }

        public object this[int index]
        {
            get { return ItemArray[index]; }
            set { ItemArray[index] = value; }
        }

        public object this[string columnName]
        {
            get { return ItemArray[IndexOf(columnName)]; }
            set { ItemArray[IndexOf(columnName)] = value; }
        }

        /// <summary>The index of the named column, or -1 where the row has no such column.</summary>
        public int FindIndexOfColumn(string columnName)
        {
            var dataColumns = columns();
            return dataColumns == null ? -1 : dataColumns.GetColumnIndex(columnName);
        }

        private int IndexOf(string columnName)
        {
            var dataColumns = columns();
            int index = dataColumns == null ? -1 : dataColumns.GetColumnIndex(columnName);
            if (index < 0)
                throw new ColumnNotFoundException(columnName);
            return index;
        }
    }
}
