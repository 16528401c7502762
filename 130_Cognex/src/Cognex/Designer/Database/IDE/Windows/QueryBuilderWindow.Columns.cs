using System.Data.Common;
using System.Windows.Controls;
using System.Windows.Data;

namespace Cognex.Designer.Database.IDE.Windows
{
    // The result grid's columns for a tested query (no copy of this class held the method; the
    // other copy, QueryBuilder.xaml.cs, does the same in UpdateQueryParameters).
    internal partial class QueryBuilderWindow
    {
        private void prepareDataColumns(DbDataReader reader)
        {
            data.Columns.Clear();
            for (int i = 0; i < reader.FieldCount; i++)
            {
                // Each column binds to its position in the row, in the reader's order.
                data.Columns.Add(new DataGridTextColumn { Header = reader.GetName(i), Binding = new Binding(string.Format("[{0}]", i)), IsReadOnly = true });
            }

            // A statement without result columns shows its one message row in a summary column.
            if (reader.FieldCount == 0 && !reader.HasRows)
            {
                data.Columns.Add(new DataGridTextColumn { Header = Properties.Resources.Summary, IsReadOnly = true, Width = new DataGridLength(1, DataGridLengthUnitType.Star), Binding = new Binding() });
            }
        }
    }
}
