/*
 * A DataGridView row that also carries a data item and an IChangedEvent subject; Clone copies both
 * references onto the new row, so they survive when the grid copies rows.
 */
using System.Windows.Forms;
using MivaNix;

namespace Cognex.VisionProUI.Controls.Implementation
{
    public class GridViewRow : DataGridViewRow
    {
        public GridViewRow() : base()
        {
        }

        #region Public Properties

        public object Item { get; set; }

        public IChangedEvent Subject { get; set; }

        #endregion

        #region Public Operations

        public override object Clone()
        {
            GridViewRow rtn = base.Clone() as GridViewRow;
            if (rtn != null)
            {
                rtn.Subject = Subject;
                rtn.Item = Item;
            }
            return rtn;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
