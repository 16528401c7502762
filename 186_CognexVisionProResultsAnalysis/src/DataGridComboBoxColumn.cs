using System;
using System.Windows.Forms;
using System.Drawing;

namespace Cognex.VisionPro.ResultsAnalysis
{
	/// <summary>
	/// DataGridComboBoxColumn is used to create a column of combo boxes 
    /// which grey anywhere from 1 to n rows...
	/// </summary>
    /// 
    public delegate void ComboPreEditHandler(int currentRow);

    class DataGridComboBoxColumn : DataGridEnableTextBoxColumn
    {
        public DataGridComboBoxColumn(CommitDataHandler commitfn)
            : base(commitfn)
        {
            // KeyTrapComboBox supplies Aborting, which LeaveComboBox checks to skip committing
            // after Escape.
            ColumnComboBox = new KeyTrapComboBox();
            ColumnComboBox.Leave += new EventHandler(LeaveComboBox);
            ColumnComboBox.SelectedIndexChanged += new EventHandler(ComboIndexChanged);
            ColumnComboBox.SelectionChangeCommitted += new EventHandler(ComboSelectionChangeCommitted);
            ColumnComboBox.TextChanged += new EventHandler(ColumnComboBox_TextChanged);
        }

        //---------------------------------------------------
        void ComboSelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboStartEditing(sender, e);
        }

        //---------------------------------------------------
        private void ComboStartEditing(object sender, EventArgs e)
        {
            // Inform the base that it's editing so that it doesn't just
            // throw up the box and hide it again.
            _isEditing = true;
            ColumnStartedEditing((Control)sender);
        }

        //---------------------------------------------------
        void ComboIndexChanged(object sender, EventArgs e)
		{
			// Fires on every selection change, but CommitEdits writes nothing unless an edit was
			// started. _source comes from the last Edit, since these events carry no
			// CurrencyManager.
			CommitEdits(_source, editRow_);
		}

        public event ComboPreEditHandler ComboPreEdit;

        // LEAVE CELL (for combo boxes)
        //---------------------------------------------------
		private void LeaveComboBox(object sender, EventArgs e)
		{
            // Aborting is true only while the grid processes Escape, so a Leave raised during that
            // abort discards the typed value.
            if (!ColumnComboBox.Aborting)
            {
                // Did we get here without getting the value out of the combo?
                CommitEdits(_source, editRow_);
            }
            else
            {
                // no changed in value....
                _isEditing = false;
            }
            ColumnComboBox.Hide();
		}

        //---------------------------------------------------
        protected virtual void FireComboPreEdit(int rowNum)
        {
            if (ComboPreEdit != null)
                ComboPreEdit(rowNum);
        }

        //---------------------------------------------------
		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
			// Check to see if the cell is enabled...  If not, ignore the request...
			if (!this.IsCellEnabled(rowNum) | readOnly)
			{
				// Grid has enabled/disabled according to the manager...
				// If we're supposed to edit the current cell, then we need to 
				// move the focus to the grid so the user doesn't get confused
                // and try to enter text and expect to see it go into the cell...
                Control gridControl;
                // Walks up the parents to the first MyDataGrid; with none, the combo is hidden but
                // focus stays where it was.
                for (gridControl = ColumnComboBox.Parent; gridControl != null; gridControl = gridControl.Parent)
                {
                    if (gridControl is MyDataGrid)
                        break;
                }
                ColumnComboBox.Hide();
                if (gridControl != null)
                    gridControl.Focus();
				return;
			}

            // Only reached for enabled, writable cells. The test above uses |, so CheckCellEnabled
            // handlers run even for read-only cells.
            FireComboPreEdit(rowNum);

            // Everything is cool, continue with the edit....
            EditEnabled(source, rowNum, bounds, readOnly, instantText, cellIsVisible);

            // Save this for when the edit is complete...
			_source = source;

            // Put box on the same parent as the textbox created by the superclass.
            // This has to be done AFTER base.Edit has been called, since it allocates the textbox...
			ColumnComboBox.Parent = TextBox.Parent;

			// Need to adjust the size and location to fit nicely over the created TextBox...
			Point pt = TextBox.Location;
			// Example: a text box at (100, 50), 80 wide, gives a combo at (98, 48), 82 wide,
			// covering its border.
			pt.Offset(-2,-2);
			ColumnComboBox.Location = pt;
			ColumnComboBox.Size = new Size(TextBox.Size.Width + 2,ColumnComboBox.Size.Height);

            // Turn off the change notification, since setting the text will cause us to change values
            // incorrectly....
            ColumnComboBox.SelectedIndexChanged -= new EventHandler(ComboIndexChanged);
            // Detached while the text is loaded, so showing the current value neither starts an
            // edit nor commits.
            ColumnComboBox.TextChanged -= new EventHandler(ColumnComboBox_TextChanged);

            ColumnComboBox.Text = TextBox.Text;
            // Must reattach both handlers; a missing one would stop selections or typing from
            // being committed.
            ColumnComboBox.SelectedIndexChanged += new EventHandler(ComboIndexChanged);
            ColumnComboBox.TextChanged += new EventHandler(ColumnComboBox_TextChanged);

			// Activate the combo box....
			TextBox.Visible = false;
			ColumnComboBox.Visible = true;

			ColumnComboBox.BringToFront();
			ColumnComboBox.Focus();
		}

        //---------------------------------------------------
        protected override bool Commit(CurrencyManager dataSource, int rowNum)
        {
            CommitEdits(dataSource, rowNum);
            return true;
        }

        //---------------------------------------------------
        private void CommitEdits(CurrencyManager source, int rowNum)
        {
            // Set only by typing or a committed selection, so opening and leaving the box
            // unchanged writes nothing.
            if (_isEditing)
            {
                object val = null;

                // we want to call CommitData with either the type (of the items in the list)
                // or the string---CommitData will convert the string to an object of the correct type...
                // If we don't do this, leaving the combobox (for a new row) will cause a validation exception
                // because we are sending a string when the type should be int or something else...
                if (ColumnComboBox.SelectedItem != null)
                {
                    // Is the text we got out equal to the text from the selection?
                    // If so, send back the object type, otherwise we'll validate/clamp to integer limits, etc...
                    if (ColumnComboBox.Text == ColumnComboBox.GetItemText(ColumnComboBox.SelectedItem))
                    {
                        // Sends the list item itself, e.g. an int 3 shown as "3"; text not
                        // matching the selection goes as a string for the handler to convert.
                        val = ColumnComboBox.SelectedItem;
                    }
                }
                if (val == null)
                {
                    val = ColumnComboBox.Text;
                }

                // Cleared before CommitData, so a SelectedIndexChanged or Leave raised while the
                // handler runs finds nothing left to commit.
                _isEditing = false;

                // Without a commit handler the value is written into the data source directly.
                if (!CommitData(rowNum, val))
                this.SetColumnValueAtRow(source, rowNum, val);
            }
        }


        //---------------------------------------------------
        private void ColumnComboBox_TextChanged(object sender, EventArgs e)
        {
            ComboStartEditing(sender, e);
        }

        public KeyTrapComboBox ColumnComboBox;

        // 
        // Local data...
        //
        private CurrencyManager _source;
        private bool _isEditing;


    }

}
