/*
 * Table column type whose cells show their bound values as WPF hyperlinks. It supplies a
 * DataGridHyperlinkColumn, and the base class applies the header, binding, format, width and
 * sorting.
 */
using System.Runtime.Serialization;
using System.Windows.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Controls.Properties;


namespace Cognex.Designer.HMI.Controls.Tables.ColumnsTypes
{
    using Resources = Cognex.Designer.HMI.Controls.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [DataContract(Name = "TableHyperlinkColumn")]
    [DisplayName(typeof(Resources),"HyperlinkColumn")]
    public class TableHyperlinkColumn : TableColumnView
    {
        public TableHyperlinkColumn()
        {

        }

        /// <summary>
        /// Uses a localized format string with the header as its only argument.
        /// </summary>
        public override string ToString()
        {
            return string.Format(Resources.HyperlinkColumn0, Header);
        }
        protected override DataGridBoundColumn InternalGetDataColumn()
        {
            return new DataGridHyperlinkColumn();
        }
    }
}
