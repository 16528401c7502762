using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.Controls
{
    /// <summary>
    /// Represents a DataGrid row type that can be used in place of the standard row.
    /// </summary>
    public class ExtendedDataRow : DataGridRow
    {

    }
}
