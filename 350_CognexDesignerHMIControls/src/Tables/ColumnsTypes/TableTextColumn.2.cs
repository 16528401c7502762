/*
 * Plain text table column. TableColumnView calls InternalGetDataColumn for a DataGridTextColumn
 * and then applies the binding, header, width and flags. ToString builds the name shown for the
 * column from a resource format and the header.
 */
using System.Windows.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Controls.Properties;
using System.Runtime.Serialization;

namespace Cognex.Designer.HMI.Controls.Tables.ColumnsTypes
{
    using Resources = Cognex.Designer.HMI.Controls.Properties.Resources;
    /// <summary>
    /// A table column that shows text. 
    /// </summary>
    [DataContract(Name ="TableTextColumn")]
    [DisplayName(typeof(Resources), "TextColumn")]
    public class TableTextColumn : TableColumnView
    {
        #region ctor
        public TableTextColumn()
        {

        }
        #endregion

        #region public methods
        public override string ToString()
        {
            return string.Format(Resources.TextColumn0, this.Header);
        }

        protected override DataGridBoundColumn InternalGetDataColumn()
        {
            // A new column is returned on each call, because GetDataColumn caches and configures
            // whatever it receives.
            return new DataGridTextColumn();
        }
        #endregion
    }
}
