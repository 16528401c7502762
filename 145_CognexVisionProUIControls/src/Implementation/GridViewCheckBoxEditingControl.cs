using System;
using System.Windows.Forms;
using System.Drawing;

namespace Cognex.VisionProUI.Controls.Implementation
{
	/// <summary>
	/// Represents a <see cref="GridView"/>
	/// <see cref="T:GridViewCheckBoxCell"/> that can be edited.
	/// </summary>
	public class GridViewCheckBoxEditingControl : CheckBox,
		IDataGridViewEditingControl, IGridViewEditingControl
	{
		#region Instance members
		private DataGridView _dataGridView;
		private Boolean _valueChanged;
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="GridViewCheckBoxEditingControl"/> class.
		/// </summary>
		public GridViewCheckBoxEditingControl()
		{
			// TabStop is off so Tab moves between grid cells rather than stopping on the hosted
			// box. The glyph is centered to match how Paint places it.
			this.TabStop = false;
			this.CheckAlign = ContentAlignment.MiddleCenter;
			this.BackColor = System.Drawing.SystemColors.Highlight;
		}
		#endregion

		#region IDataGridViewEditingControl members
		/// <summary>
		/// Gets or sets the index of the column in which the hosted editing
		/// control resides.
		/// </summary>
		/// <value>
		/// The column index of the cell in which the hosted editing control
		/// resides.
		/// </value>
		public int EditingControlColumnIndex { get; set; }

		/// <summary>
		/// Gets or returns the owning <see cref="T:DataGridView"/> of the
		/// hosted editing control.
		/// </summary>
		/// <value>
		/// An <see cref="T:Object"/> that represents the owning
		/// <see cref="T:DataGridView"/> of the editing control.
		/// </value>
		public virtual DataGridView EditingControlDataGridView
		{
			get { return _dataGridView; }
			set { _dataGridView = value; }
		}

		/// <summary>
		/// Gets or sets the value of the hosted editing control that is
		/// formatted for display.
		/// </summary>
		/// <value>
		/// Returns an <see cref="T:Object"/> that represents the formatted
		/// value of the editing control.
		/// </value>
		public virtual Object EditingControlFormattedValue
		{
			get
			{
				return this.GetEditingControlFormattedValue(
					DataGridViewDataErrorContexts.Formatting);
			}
			set
			{
				// The value must be a bool. Null or any other type throws InvalidCastException.
				this.Checked = (Boolean)value;
			}
		}

		/// <summary>
		/// Gets or sets the index of the row in which the hosted editing
		/// control resides.
		/// </summary>
		/// <value>
		/// The index of the row in which the hosted editing control resides.
		/// </value>
		public virtual int EditingControlRowIndex { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether the value of the editing
		/// control has changed.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if the value of the control has changed;
		/// otherwise <see langword="false"/>.
		/// </value>
		public virtual Boolean EditingControlValueChanged
		{
			get { return _valueChanged; }
			set { _valueChanged = value; }
		}

		/// <summary>
		/// Gets the <see cref="T:Cursor"/> to use when the pointer is over the
		/// editing panel.
		/// </summary>
		/// <value>
		/// A <see cref="T:Cursor"/> that represents the cursor to display when
		/// the pointer is over the editing panel.
		/// </value>
		public virtual Cursor EditingPanelCursor
		{
			get { return Cursors.Default; }
		}

		/// <summary>
		/// Gets a value indicating whether when the formatted value of the
		/// editing control is changed the cell is reposistioned.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if when the value of the editing control is
		/// changed, the cell is repositioned; otherwise
		/// <see langword="false"/>.
		/// </value>
		public virtual Boolean RepositionEditingControlOnValueChange
		{
			get { return false; }
		}

		/// <summary>
		/// Applies the cell style to the editing control.
		/// </summary>
		/// <param name="dataGridViewCellStyle">
		/// A <see cref="T:DataGridViewCellStyle"/> that represents the style
		/// of the cell that contains this editing control.
		/// </param>
		public virtual void ApplyCellStyleToEditingControl(DataGridViewCellStyle
			dataGridViewCellStyle)
		{
			this.BackColor = dataGridViewCellStyle.BackColor;
			this.ForeColor = dataGridViewCellStyle.ForeColor;
		}

		/// <summary>
		/// Determines whether the specified key is a regular input key that
		/// should be handled by the editing control.
		/// </summary>
		/// <param name="keyData">
		/// A <see cref="T:Keys"/> that represents the key that was pressed.
		/// </param>
		/// <param name="dataGridViewWantsInputKey">
		/// <see langword="true"/> when the
		/// <see cref="T:DataGridView"/> wants to process the
		/// <see cref="T:Keys"/> regardless of whether the key is a regular
		/// input key for the editing control; otherwise
		/// <see langword="false"/>.
		/// </param>
		/// <returns>
		/// <see langword="true"/> if the specified key is a regular input key
		/// that should be handled by the editing control; otherwise,
		/// <see langword="false"/>.
		/// </returns>
		public virtual Boolean EditingControlWantsInputKey(Keys keyData,
			Boolean dataGridViewWantsInputKey)
		{
			// Space always goes to the check box and Escape always goes to the grid. Other keys go
			// to it only when the grid does not claim them.
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Space:
					return true;

				case Keys.Escape:
					return false;

				default:
					return !dataGridViewWantsInputKey;
			}
		}

		/// <summary>
		/// Called for Throughmouseclick on checkbox.
		/// </summary>
		public void ForwardClick()
		{
			// Calling OnClick sets WasClicked for the duration of the toggle, which stops the cell
			// from forwarding the same click again.
			OnClick(new EventArgs());
		}

		/// <summary>
		/// Retrieves the formatted value of the checkbox editing control in
		/// its current state.
		/// </summary>
		/// <param name="context">
		/// A bitwise combination of
		/// <see cref="T:DataGridViewDataErrorContexts"/> values.
		/// </param>
		/// <returns>
		/// An <see cref="T:Object"/> that represents the formatted value.
		/// </returns>
		public virtual Object GetEditingControlFormattedValue(
			DataGridViewDataErrorContexts context)
		{
			return this.Checked;
		}

		/// <summary>
		/// Prepares the currently selected cell for editing.
		/// </summary>
		/// <param name="selectAll">
		/// <see langword="true"/> if all content in the currently selected cell
		/// should be selected for editing; otherwise
		/// <see langword="false"/>.
		/// </param>
		public virtual void PrepareEditingControlForEdit(Boolean selectAll)
		{
		}
		#endregion

		#region Overrides (Control)
		/// <summary>
		/// Called when the Checked property value has been changed.
		/// </summary>
		/// <param name="e">
		/// A <see cref="T:EventArgs"/> that contains the event data.
		/// </param>
		protected override void OnCheckedChanged(EventArgs e)
		{
			base.OnCheckedChanged(e);

			// Only changes made while focused mark the cell dirty. Setting Checked through
			// EditingControlFormattedValue while unfocused does not.
			if (this.Focused)
			{
				NotifyDataGridViewOfValueChange();
			}
		}

		/// <summary>
		/// Called when the checkbox is clicked.
		/// </summary>
		/// <param name="e">
		/// A <see cref="T:EventArgs"/> that contains the event data.
		/// </param>
		protected override void OnClick(EventArgs e)
		{
			// WasClicked is true only while base.OnClick runs. GridViewCheckBoxCell.OnClick reads
			// it to avoid a second toggle.
			this.WasClicked = true;
			base.OnClick(e);
			this.WasClicked = false;
		}

		/// <summary>
		/// Called when the user interface (UI) for the checkbox has focus.
		/// </summary>
		/// <param name="e">
		/// A <see cref="T:EventArgs"/> that contains the event data.
		/// </param>
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
		}

		/// <summary>
		/// Called when a character key is pressed and the checkbox has focus.
		/// </summary>
		/// <remarks>
		/// This method only responds to non-control characters.
		/// </remarks>
		/// <param name="e">
		/// A <see cref="T:KeyPressEventArgs"/> that contains the event data.
		/// </param>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);

			// This should never happen for a checkbox editing control as
			// it is not intended to accept any input other than space bar
			// (which isn't reflected in the IsInputChar method for some
			// reason), but I'll leave it in anyways.
			Boolean match = false;
			// Any whitespace character, not only space, marks the cell dirty, even if Checked did
			// not change.
			if (Char.IsWhiteSpace(e.KeyChar))
			{
				match = true;
			}

			if (match)
			{
				NotifyDataGridViewOfValueChange();
			}
		}
		#endregion

		#region Private Members
		private void NotifyDataGridViewOfValueChange()
		{
			// The grid is notified once per edit until EditingControlValueChanged is reset.
			// _dataGridView must have been assigned by the grid before the first change.
			if (!_valueChanged)
			{
				_valueChanged = true;
				_dataGridView.NotifyCurrentCellDirty(true);
			}
		}
		#endregion

		/// <summary>
		/// Gets a value indicating whether the hosted editing control was
		/// clicked in the cell.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if the cell was clicked; otherwise
		/// <see langword="false"/>.
		/// </value>
		public Boolean WasClicked { get; private set; }
	}
}
