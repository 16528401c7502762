/*
 * Adds a hide switch to a numeric up-down grid cell. While the cell is hidden it paints with empty
 * text but keeps its value. Changing the switch asks the owning grid to redraw, so the change
 * shows at once without touching the stored value.
 */
using Cognex.VisionPro;
using System.Drawing.Design;
using System.Drawing;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using System.Windows.Forms;

namespace Cognex.VisionPro.Blob
{
    #region CogHideableNumericUpDownCell
    class CogHideableNumericUpDownCell : CogGridViewCogNumericUpDownCell, ICogHideableCell
    {
        /// <summary>
        /// Starts false, so a new cell shows its value.
        /// </summary>
        bool mHidden;

        public bool Hide
        {
            get { return mHidden; }
            set
            {
                // Setting the same value again does nothing, which avoids a needless redraw.
                if (mHidden != value)
                {
                    mHidden = value;
                    RefreshCell();
                }
            }
        }

        protected override void Paint(System.Drawing.Graphics graphics, System.Drawing.Rectangle clipBounds, System.Drawing.Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            if (mHidden)
            {
                // Only the text handed to the base painter is blanked. The cell's value and the
                // rest of the drawing, such as background and borders, are unaffected.
                formattedValue = "";
            }

            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
        }

        private void RefreshCell()
        {
            // With no grid, or one being disposed, there is nothing to redraw.
            if (this.DataGridView != null && !this.DataGridView.IsDisposed && !this.DataGridView.Disposing)
            {
                // A RowIndex of -1 means a shared cell not tied to a single row, so the whole
                // column is invalidated. Otherwise only this cell is refreshed.
                if (this.RowIndex == -1)
                {
                    this.DataGridView.InvalidateColumn(this.ColumnIndex);
                }
                else
                {
                    this.DataGridView.UpdateCellValue(this.ColumnIndex, this.RowIndex);
                }
            }
        }
    }
    #endregion
}
