using Cognex.Designer.Resources;
using System.Runtime.Serialization;
using System.Windows.Controls;
using Cognex.Designer.Core;

namespace Cognex.Designer.HMI.Controls.Tables
{
    /// <summary>
    /// Hyperlink Column class used for visualization of TableColumn component.
    /// </summary>
    [DataContract(Name = "TableHyperlinkColumn")]
    [DisplayName("Hyperlink Column")]
    public class TableHyperlinkColumn : TableColumnView
    {
        /// <summary>
        /// Parameterless so the data contract and protobuf serializers can create the column; all
        /// state lives in the base class members.
        /// </summary>
        public TableHyperlinkColumn()
        {
        }

        /// <summary>
        /// Gets the ToString() result.
        /// </summary>
        /// <returns>
        /// Returns the ToString() result.
        /// </returns>
        public override string ToString()
        {
            // The header fills the localized format, so a null header formats as an empty string
            // rather than throwing.
            return string.Format(WidgetUILocalizedResources.Widget_Hyperlink_Column_ToString, Header);
        }

        /// <summary>
        /// Internals Get Data Column.
        /// </summary>
        /// <returns>
        /// Returns the DataGridBoundColumn.
        /// </returns>
        protected override DataGridBoundColumn InternalGetDataColumn()
        {
            // A new column per call; the base class then sets its binding to the one-way Binding
            // path, so the link content follows the bound value.
            return new DataGridHyperlinkColumn();
        }
    }
}
