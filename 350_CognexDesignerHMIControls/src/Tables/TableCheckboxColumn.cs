using Cognex.Designer.Resources;
using System.Runtime.Serialization;
using System.Windows.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Controls.Tables.ColumnsTypes; // the built TableColumnView, base of its sibling columns

namespace Cognex.Designer.HMI.Controls.Tables
{
    /// <summary>
    /// Checkbox Column class used for visualization of TableColumn component.
    /// </summary>
    [DataContract(Name = "TableCheckboxColumn")]
    [DisplayName("Checkbox Column")]
    public class TableCheckboxColumn : TableColumnView
    {
        /// <summary>
        /// Parameterless so the data contract and protobuf serializers can create the column; the
        /// data path, header and other settings come from the base members.
        /// </summary>
        public TableCheckboxColumn()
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
            return string.Format(Cognex.Designer.HMI.Controls.Properties.Resources.CheckboxColumn0, Header);
        }

        /// <summary>
        /// Internals Get Data Column.
        /// </summary>
        /// <returns>the DataGridBoundColumn.</returns>
        protected override DataGridBoundColumn InternalGetDataColumn()
        {
            // A new column per call; the base class then applies the binding path, string format,
            // width, sort and read-only settings to it.
            return new DataGridCheckBoxColumn();
        }
    }
}
