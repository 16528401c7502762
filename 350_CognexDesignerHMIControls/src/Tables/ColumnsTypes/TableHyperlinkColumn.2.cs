/*
 * Supplies a DataGridHyperlinkColumn for TableColumnView to configure. It also gives a display
 * name built from a resource format and the column header.
 */
namespace Cognex.Designer.HMI.Controls.Tables.ColumnsTypes
{
    using Cognex.Designer.Core;
    using Cognex.Designer.HMI.Controls.Properties;
    using System.Runtime.Serialization;
    using System.Windows.Controls;

    [DataContract(Name = "TableHyperlinkColumn")]
    [DisplayName(typeof(Resources), "HyperlinkColumn")]
    public class TableHyperlinkColumn : TableColumnView
    {
        public TableHyperlinkColumn()
        {
        }

        public override string ToString()
        {
            // The header fills the {0} placeholder of the resource format; a null header leaves
            // that placeholder empty.
            return string.Format(Resources.HyperlinkColumn0, this.Header);
        }

        protected override DataGridBoundColumn InternalGetDataColumn()
        {
            return new DataGridHyperlinkColumn();
        }
    }
}
