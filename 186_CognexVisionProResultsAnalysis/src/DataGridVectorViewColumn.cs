/*
 * A view-only column. On edit, it asks a DataGridFillVectorHandler for a row's lines and shows
 * them in a scrollable multi-line box five rows tall. Commit always succeeds without writing, so
 * the cell's stored value never changes.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Cognex.VisionPro.ResultsAnalysis
{
    /// <summary>
    /// Summary description for DataGridVectorViewColumn.
    /// </summary>
    class DataGridVectorViewColumn : DataGridEnableTextBoxColumn
    {
        public DataGridVectorViewColumn(DataGridFillVectorHandler fill)
            : base(null)
        {
            fill_ = fill;
        }

        private DataGridFillVectorHandler fill_;

        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
        {
            string[] strs = null;

            // A false return from the handler cancels the edit; with no handler the box opens with
            // no lines.
            if (fill_ != null)
                if (!fill_(rowNum, ref strs))
                    return;

            base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
            // TextBox should already be created and visible...
            TextBox.Multiline = true;
            TextBox.ReadOnly = true;
            TextBox.ScrollBars = ScrollBars.Vertical;
            TextBox.Lines = strs;
            TextBox.Location = new Point(bounds.X, bounds.Y);
            // Height is five minimum row heights, e.g. 16 pixels gives an 80-pixel box, anchored
            // at the cell's top-left corner.
            TextBox.Size = new Size(Width, GetMinimumHeight() * 5);
            TextBox.Visible = true;
            TextBox.BringToFront();
            TextBox.Focus();
        }

        protected override bool Commit(CurrencyManager dataSource, int rowNum)
        {
            return true;
        }
    }
}
