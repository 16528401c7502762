using Cognex.Designer.Resources;
using System.Runtime.Serialization;
using System.Windows.Controls;
using Cognex.Designer.Core;

namespace Cognex.Designer.HMI.Controls.Tables
{
    /// <summary>
    /// Text Column class used for visualization of TableColumn component.
    /// </summary>
    [DataContract(Name = "TableTextColumn")]
    [DisplayName("Text Column")]
    public class TableTextColumn : TableColumnView
    {
        /// <summary>
        /// Parameterless so the data contract and protobuf serializers can create the column; all
        /// state lives in the base class members.
        /// </summary>
        public TableTextColumn()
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
            return string.Format(WidgetUILocalizedResources.Widget_Text_Column_ToString, Header);
        }

        /// <summary>
        /// Internals Get Data Column.
        /// </summary>
        /// <returns>the DataGridBoundColumn.</returns>
        protected override DataGridBoundColumn InternalGetDataColumn()
        {
            // A new column per call; the base class applies StringFormat to its binding, which
            // matters most for text display.
            return new DataGridTextColumn();
        }
    }
}
