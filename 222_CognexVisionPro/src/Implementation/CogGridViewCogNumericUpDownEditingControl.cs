/*
 * Hosts a numeric up-down editor inside a DataGridView cell, exchanging a double value with the
 * grid as formatted text. The grid assigns the row, column and grid references, pushes values in
 * through EditingControlFormattedValue and reads them back as strings. Key handling goes to the
 * inner text box, which GetTextBox finds by walking named child controls. Every value change marks
 * the current cell dirty once, through NotifyDataGridViewOfValueChange, until
 * EditingControlValueChanged is cleared again.
 */
using Cognex.VisionPro.Implementation.Internal;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Cognex.VisionPro.Implementation
{
	/// <exclude/>
	public class CogGridViewCogNumericUpDownEditingControl : CogNumericUpDown, IDataGridViewEditingControl, ICogGridViewEditingControl
	{
		//------  PInvoke declaration  ------.
		[System.Runtime.InteropServices.DllImport("USER32.DLL", EntryPoint = "SendMessage", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

		/// <summary>
		/// Grid, dirty flag and row index are assigned through the IDataGridViewEditingControl
		/// properties below; the column index comes through ICogGridViewEditingControl.
		/// </summary>
		System.Windows.Forms.DataGridView dataGridView;
		bool valueChanged;
		int rowIndex;
		int mColumnIndex;

		public CogGridViewCogNumericUpDownEditingControl()
		{
			// Keeps the editor out of the form's tab order, so Tab moves between cells rather than
			// onto the control.
			TabStop = false;
		}

		//###########################################################
		#region ICogGridViewEditingControl methods
		public int EditingControlColumnIndex
		{
			get	{ return mColumnIndex; }
			set	{ mColumnIndex = value; }
		}
		#endregion

		//###########################################################
		#region IDataGridViewEditingControl methods

		public virtual DataGridView EditingControlDataGridView
		{
			get { return dataGridView; }
			set { dataGridView = value; }
		}

		public virtual object EditingControlFormattedValue
		{
			get
			{
				return GetEditingControlFormattedValue(DataGridViewDataErrorContexts.Formatting);
			}
			// Conversion order: a double is taken as is; then the value's own converter is tried;
			// then double's converter is tried. For example, "2.5" has a string converter that
			// cannot convert to double, so DoubleConverter.ConvertFrom parses it to 2.5. Anything
			// else throws NotSupportedException.
			set
			{
				if (value is double)
				{
					Value = (double)value;
					return;
				}
				TypeConverter tc = TypeDescriptor.GetConverter(value);

				// Try to convert to the type we're expecting
				if (tc.CanConvertTo(typeof(double)))
				{
					Value = (double)tc.ConvertTo(value, typeof(double));
					return;
				}

				// Try to convert the from the type we're expecting back...
				tc = TypeDescriptor.GetConverter(typeof(double));
				if (tc.CanConvertFrom(value.GetType()))
				{
					Value = (double)tc.ConvertFrom(value);
					return;
				}

				// Give up in a controlled way
				throw new NotSupportedException();
			}
		}

		public virtual int EditingControlRowIndex
		{
			get { return rowIndex; }
			set { rowIndex = value; }
		}

		public virtual bool EditingControlValueChanged
		{
			get { return valueChanged; }
			set { valueChanged = value; }
		}

		public virtual Cursor EditingPanelCursor
		{
			get { return Cursors.Default; }
		}

		public virtual bool RepositionEditingControlOnValueChange
		{
			get	{ return false; }
		}

		public virtual void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
		{
			Font = dataGridViewCellStyle.Font;
			// A translucent cell colour is made opaque with the same RGB, and the editing panel
			// gets that colour too, so control and panel match.
			if (dataGridViewCellStyle.BackColor.A < 255)
			{
				System.Drawing.Color c =
					System.Drawing.Color.FromArgb(255, dataGridViewCellStyle.BackColor);
				BackColor = c;
				dataGridView.EditingPanel.BackColor = c;
			}
			else
			{
				BackColor = dataGridViewCellStyle.BackColor;
			}
			ForeColor = dataGridViewCellStyle.ForeColor;
			TextAlign = CogGridViewCogNumericUpDownCell.TranslateAlignment(dataGridViewCellStyle.Alignment);
			Padding = dataGridViewCellStyle.Padding;
			BorderStyle = BorderStyle.None;
		}

		public virtual bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
		{
			// Arrow, Home, End and Delete are kept by the editor only while they still move or
			// change text inside the box. For example, with left-to-right text "12.5" and the
			// caret at 3, Right is kept. At 4 with no selection, the key falls through so the grid
			// can change cells.
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Right:
					TextBox textbox1 = GetTextBox();
					if (textbox1 != null && (RightToLeft == RightToLeft.No && ( textbox1.SelectionLength > 0 ||
						textbox1.SelectionStart < textbox1.Text.Length) || RightToLeft == RightToLeft.Yes &&
						(textbox1.SelectionLength > 0 || textbox1.SelectionStart > 0)))
					{
						return true;
					}
					break;
				case Keys.Left:
					TextBox textbox2 = GetTextBox();
					if (textbox2 != null && (RightToLeft == RightToLeft.No && (textbox2.SelectionLength > 0 ||
						textbox2.SelectionStart > 0) || RightToLeft == RightToLeft.Yes && (textbox2.SelectionLength > 0 ||
						textbox2.SelectionStart < textbox2.Text.Length)))
					{
							return true;
					}
					break;
				case Keys.Home:
				case Keys.End:
					TextBox textbox3 = GetTextBox();
					if (textbox3 != null)
						if (textbox3.SelectionLength != textbox3.Text.Length)
							return true;
					break;
				case Keys.Delete:
					TextBox textbox4 = GetTextBox();
					if (textbox4 != null)
						if (textbox4.SelectionLength > 0 || textbox4.SelectionStart < textbox4.Text.Length)
							return true;
					break;
				case Keys.Escape:
					return true;
			}
			// Keys not claimed above go to the control only when the grid itself does not want
			// them.
			return !dataGridViewWantsInputKey;
		}

		public virtual object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
		{
			// The formatted value is always the current double as text, whatever the context.
			return Value.ToString();
		}

		/// <summary>
		/// Returns null when any of the three named children is missing; every caller checks for
		/// null.
		/// </summary>
		private TextBox GetTextBox()
		{
			Panel panel = Controls["pnlBackground"] as Panel;
			if (panel != null)
			{
				TableLayoutPanel layoutPnl = panel.Controls["pnlTextBox"] as TableLayoutPanel;
				if (layoutPnl != null)
				{
					TextBox textbox = layoutPnl.Controls["txtValue"] as TextBox;
					if (textbox != null)
						return textbox;
				}
			}
			return null;
		}
		public virtual void PrepareEditingControlForEdit(bool selectAll)
		{
			TextBox textbox = GetTextBox();
			if (textbox != null)
			{
				if (selectAll)
				{
					textbox.SelectAll();
				}
				else
				{
					// Keep the caret at the end of the text (when doing a TAB into the cell)
					textbox.SelectionStart = textbox.Text.Length;
				}
			}
		}
		#endregion

		//###########################################################
		void NotifyDataGridViewOfValueChange()
		{
			// The flag makes the grid hear about only the first change; later changes are ignored
			// until EditingControlValueChanged is set back to false.
			if (!valueChanged)
			{
				valueChanged = true;
				dataGridView.NotifyCurrentCellDirty(true);
			}
		}

		//###########################################################
		#region Event overrides

		protected override void OnValueChanged(bool changedByUser, CogValueChangedEventArgs e)
		{
			base.OnValueChanged(changedByUser, e);
			NotifyDataGridViewOfValueChange();
		}

		protected override bool ProcessKeyEventArgs(ref Message m)
		{
			TextBox tb = GetTextBox();
			if (tb != null)
			{
				// Raw key messages are re-sent to the inner text box and reported as handled, so
				// typing reaches the text even though this outer control received the key.
				SendMessage(tb.Handle, m.Msg, m.WParam, m.LParam);
				return true;
			}
			else
				return base.ProcessKeyEventArgs(ref m);
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
		#endregion
	}
}
