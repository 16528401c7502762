using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Globalization;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// A DataGrid column that edits through one shared hidden ComboBox. The cell holds the value
    /// member, and the display member is shown in its place.
    /// </summary>
    public class ComboColumn : DataGridTextBoxColumn
    {
        // The ComboBox object that's used to create the rows
        // in each DataGridCell.
        private System.Windows.Forms.ComboBox cboColumn;
        // If the rows are based on a datasource, this is the datasource.
        private object mSource;
        // The (optional) member property of the datasource
        // This is the value in the combo box that is returned
        private string mMember;
        // This is the value that is edited and sent back to the dataset
        private string mValue;
        // This is to keep track that the ComboBox has been loaded
        private bool mIsComboBound;
        // This is the row in the table that we are currently on.
        private int mRow;
        // This is a reference to the parents currency manager.
        // This is needed to sync up the parents position when
        // the ComboColumn does a selection change.
        private System.Windows.Forms.CurrencyManager mCurrencyMgr;

        /// <summary>
        /// Initializes a new instance of the ComboColumn class.
        /// </summary>
        /// <param name="source">The datasource of the ComboBox.</param>
        /// <param name="member">The displayable value of the ComboBox.</param>
        /// <param name="val">The member referece of the ComboBox.  This is the
        /// value that is actually returned when you select an item.</param>
        /// <param name="useDropDownList">Either true to use a DropDownList style ComboBox
        /// or false for the TextBox + ComboBox.</param>
        public ComboColumn(object source,
            string member, string val, bool useDropDownList)
        {
            mSource = source;
            mMember = member;
            mValue = val;
            // Create the Combobox
            cboColumn = new System.Windows.Forms.ComboBox();
            cboColumn.DataSource = mSource;
            cboColumn.DisplayMember = mMember;
            cboColumn.ValueMember = mValue;
            if (useDropDownList)
            {
                // For a DropDownList style ComboBox, we also turn off
                // user editing and key pressing.                
                cboColumn.DropDownStyle = ComboBoxStyle.DropDownList;
                // The column is marked read-only as well, so the grid's own text box does not
                // accept typed edits.
                this.ReadOnly = true;
            }
            else
            {
                // For the TextBox + ComboBox style ComboBox,
                // we turn off the keypressing for editing.
                cboColumn.KeyPress += new KeyPressEventHandler(cboColumn_KeyPress);                                
            }
            cboColumn.Leave += new EventHandler(cboColumn_Leave);
            // Hide the ComboBox.
            cboColumn.Visible = false;            
        }

        // This is needed to turn off key editing for combo boxes.
        // User should only be able to select from a DropDown, not edit.
        private void cboColumn_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        // An overridden member, this is the function that gets
        // called when a user "enters" the cell for edit.
        protected override void Edit(System.Windows.Forms.CurrencyManager source,
            int rowNum, Rectangle bounds, bool readOnly,
            string instantText, bool cellIsVisible)
        {
            // Check to see if ComboBox has been initialized/bound
            if (!mIsComboBound)
            {
                // Set the flag and add it to the DataGrid's Controls.
                mIsComboBound = true;
                // The ComboBox is added to the grid on the first edit, because DataGridTableStyle
                // is not available in the constructor.
                this.DataGridTableStyle.DataGrid.Controls.Add(cboColumn);
            }
            // Save the current row for later use.
            mRow = rowNum;
            // Save the parents CurrencyManager so we can sync up
            // any soring/sorting changes in the ComboBox by calling
            // CurrencyManager.Position.
            mCurrencyMgr = source;
            // Draw out the ComboBox using the bounds of the DataGridCell
            cboColumn.Font = TextBox.Font;
            // Get the value of the cell for this column for this row
            // This is the displayable string.
            object val = GetColumnValueAtRow(source, rowNum);
            // Draw the ComboBox
            cboColumn.Bounds = bounds;
            cboColumn.BeginUpdate();
            cboColumn.Visible = true;
            if (val.GetType() != typeof(DBNull))
            {
                cboColumn.SelectedValue = val;
            }
            else
            {
                // A DBNull cell opens at the first list item. The cell itself is written only when
                // the combo loses focus.
                cboColumn.SelectedIndex = 0;
            }
            cboColumn.EndUpdate();
            cboColumn.Focus();
        }

        // Handles when the CombBox loses focus.
        // This is when the Edit is done and should be committed.
        public void cboColumn_Leave(object sender, EventArgs e)
        {
            // Set the value in the DataSet, using the value member
            object selectedValue = this.cboColumn.SelectedValue;
            if (selectedValue == null)
            {
                // Clearing the selection stores DBNull, because the data row cannot hold null.
                selectedValue = DBNull.Value;
            }

            // The saved row and currency manager are used because focus may leave after the grid
            // has moved to another row.
            SetColumnValueAtRow(this.mCurrencyMgr, mRow, 
                selectedValue);
            // Hide the ComboBox, otherwise the Paint still causes
            // the ComboBox to show up.
            cboColumn.Visible = false;
        }

        // An overridden member, this is the function that draws some
        // display text when the column isn't being edited.
        protected override void Paint(Graphics g, Rectangle bounds,
            CurrencyManager source, int rowNum, Brush backBrush,
            Brush foreBrush, bool alignToRight)
        {
            // This is the string that gets printed in the cell
            string text = Strings.NL("Huh?");
            // Find the text that corresponds to this values
            // by doing a lookup on the datasource.
            DataRow[] rows;
            object val = GetColumnValueAtRow(source, rowNum);
            Type type = val.GetType();
            // Check for DBNull
            if (type != typeof(DBNull))
            {
                // Do a select on the datasource.
                rows = ((DataTable) mSource).Select
                    (this.mValue + " = " + FormatFilterValue(val));
            }
            else
            {
                // A DBNull cell shows the first row of the table, which matches the first-item
                // default in Edit.
                rows = ((DataTable) mSource).Select();
            }
            // Set the display text from the return value.
            if (rows.Length > 0)
            {
                text = rows[0][this.mMember].ToString();
            }

            // Draw the DataGridCell
            Rectangle rect = bounds;
            g.FillRectangle(backBrush, rect);
            // The text is nudged down 2 pixels to line up with the grid's text box cells.
            rect.Y += 2;
            g.DrawString(text, this.TextBox.Font, foreBrush, rect);
        }

        // Writes a cell value as a literal for a DataTable filter expression.
        private static string FormatFilterValue(object val)
        {
            if (val is string || val is char)
            {
                return "'" + val.ToString().Replace("'", "''") + "'";
            }
            if (val is DateTime)
            {
                return "#" + ((DateTime) val).ToString(CultureInfo.InvariantCulture) + "#";
            }
            IFormattable formattable = val as IFormattable;
            return formattable != null
                ? formattable.ToString(null, CultureInfo.InvariantCulture)
                : val.ToString();
        }
    }
}
