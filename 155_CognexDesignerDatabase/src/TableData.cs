using System;
using System.ComponentModel;

namespace Cognex.Designer.Database
{
    /// <summary>
    /// A small table of text: the column names and the rows, each row a text per column (a selection
    /// box's content, a recipe group's configurations). Made from script/web objects through
    /// TableDataTypeConverter.
    /// </summary>
    [TypeConverter(typeof(TableDataTypeConverter))]
    public class TableData : ITabularData
    {
        public TableData(string[] columns, string[][] data)
        {
            Columns = columns;
            Data = data;
        }

        /// <summary>
        /// A copy of another table (the list editor's result), its rows copied too.
        /// </summary>
        public TableData(TableData other)
            : this((string[])other.Columns?.Clone(), Array.ConvertAll(other.Data ?? new string[0][], row => (string[])row?.Clone()))
        {
        }

        public string[] Columns { get; }

        public string[][] Data { get; }
    }
}
