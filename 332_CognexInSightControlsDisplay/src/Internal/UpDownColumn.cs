using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Internal
{
  /// <summary>
  /// Display Updown controls on Datagrid for CommAttachment.
  /// </summary>
  public class UpDownColumn : DataGridTextBoxColumn
  {
    private NumericUpDown updColumn;
    private object mSource;
    private string mMember;
    private string mValue;
    private bool mIsUpDownBound;
    private int mRow;
    private CurrencyManager mCurrencyMgr;

    /// <summary>
    /// Occurs when data grid disable cell.
    /// </summary>
        public event DataGridDisableCellHandler DataGridDisableCell;

    /// <summary>
    /// Initializes a new instance of the <see cref="UpDownColumn"/> class.
    /// </summary>
    public UpDownColumn(object source, string member, string val)
    {
      this.mSource = source;
      mMember = member;
      mValue = val;
      // One up-down box is shared by every row of the column; it stays hidden until a cell is
      // edited and is moved onto that cell each time.
      updColumn = new NumericUpDown();
      updColumn.DecimalPlaces = 0;
      updColumn.Minimum = int.MinValue;
      updColumn.Maximum = int.MaxValue;
      // The box is data-bound to the given source and member, so its value follows whatever row
      // the binding context is positioned on.
      updColumn.DataBindings.Add(mValue, this.mSource, mMember);
      // The column's own text box is never used for editing; all edits go through the up-down box.
      ReadOnly = true;
      updColumn.Leave += new EventHandler(updColumn_Leave);
      updColumn.Visible = false;
    }
    
    /// <summary>
    /// Edits the specified source.
    /// </summary>
    /// <param name="source">The source.</param>
    /// <param name="rowNum">The row num.</param>
    /// <param name="bounds">The bounds.</param>
    /// <param name="readOnly">if set to <c>true</c> [read only].</param>
    /// <param name="instantText">The instant text.</param>
    /// <param name="cellIsVisible">if set to <c>true</c> [cell is visible].</param>
        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
        {
          // The box can only be added to the grid once the column belongs to a table style and
          // grid, which is not yet true in the constructor, so it is added on the first edit and
          // the flag stops it being added again.
          if (!mIsUpDownBound)
          {
            mIsUpDownBound = true;
            DataGridTableStyle.DataGrid.Controls.Add(updColumn);
          }

            bool enabled = true;
            if (DataGridDisableCell != null)
            {
                // Any handler can set Cancel to lock this row; with no handlers attached every
                // cell stays editable.
                DataGridDisableCellEventArgs handlers = new DataGridDisableCellEventArgs(rowNum);
                DataGridDisableCell(this, handlers);
                enabled = !handlers.Cancel;
            }

            if (enabled)
            {
                // Row and currency manager are kept so the Leave handler can write the value back
                // to the row that was being edited.
                mRow = rowNum;
                mCurrencyMgr = source;
                updColumn.Font = base.TextBox.Font;
                object value = this.GetColumnValueAtRow(source, rowNum);
                updColumn.Bounds = bounds;
                // Moving the box's binding position to the edited row makes its data binding track
                // that row rather than the first one.
                updColumn.BindingContext[mSource].Position = rowNum;
                updColumn.Visible = true;
                // A cell that does not hold an int, such as DBNull, is shown as 0 rather than
                // failing the cast.
                if (value is int)
                {
                    updColumn.Value = (int)value;
                }
                else
                {
                    updColumn.Value = 0;
                }
                updColumn.Focus();
            }
        }

    /// <summary>
    /// Handles the Leave event of the up-down control.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    public void updColumn_Leave(object sender, EventArgs e)
    {
      // Only a visible box can lose focus, so this runs after an edit and commits the value to the
      // row saved by Edit.
      object value = updColumn.Value;
      if (value == null)
      {
        value = DBNull.Value;
      }
      this.SetColumnValueAtRow(mCurrencyMgr, mRow, value);
      updColumn.Visible = false;
    }
    
    /// <summary>
    /// Paints the specified g.
    /// </summary>
    /// <param name="g">The g.</param>
    /// <param name="bounds">The bounds.</param>
    /// <param name="source">The source.</param>
    /// <param name="rowNum">The row num.</param>
    /// <param name="backBrush">The back brush.</param>
    /// <param name="foreBrush">The fore brush.</param>
    /// <param name="alignToRight">if set to <c>true</c> [align to right].</param>
    protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
    {
      string value = "Huh?";
      this.GetColumnValueAtRow(source, rowNum);
      // The painted text is read from the currency manager's list by row index, so it follows the
      // grid's row order.
      DataRowView rowView = source.List[rowNum] as DataRowView;
      if (rowView != null)
      {
        value = rowView[mMember].ToString();
      }   
      Rectangle bounds2 = bounds;
      g.FillRectangle(backBrush, bounds2);
      bounds2.Y += 2;

      // Painting asks the same handlers as Edit, so a locked cell is also drawn in grey text.
      bool enabled = true;
      if (DataGridDisableCell != null)
      {
        DataGridDisableCellEventArgs handlers = new DataGridDisableCellEventArgs(rowNum);
        DataGridDisableCell(this, handlers);
        enabled = !handlers.Cancel;
      }

      if (enabled)
      {
        g.DrawString(value, base.TextBox.Font, foreBrush, bounds2);
      }
      else
      {
        // The brush is created per paint and disposed at once to avoid leaking a GDI object.
        using (Brush disablebrush = new SolidBrush(SystemColors.GrayText))
        {
          g.DrawString(value, base.TextBox.Font, disablebrush, bounds2);
        }
      }
    }
  }

        /// <summary>
        /// Provides data for deciding whether a grid cell is disabled.
        /// </summary>
        public class DataGridDisableCellEventArgs : System.ComponentModel.CancelEventArgs
        {
            /// <summary>
            /// Carries the row being asked about; a handler sets Cancel to true to disable that
            /// row's cell.
            /// </summary>
            private int mRow = 0;

            /// <summary>
            /// Initializes a new instance of the <see cref="DataGridDisableCellEventArgs"/> class.
            /// </summary>
            /// <param name="row">The row of the cell.</param>
            public DataGridDisableCellEventArgs(int row)
            {
                mRow = row;
            }

            /// <summary>
            /// Gets or sets the row.
            /// </summary>
            /// <value>The row.</value>
            public int Row
            {
                get
                {
                    return mRow;
                }
                set
                {
                    mRow = value;
                }
            }
        }
}
