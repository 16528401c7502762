/*
 * Edits a numeric grid cell by hosting the NumericUpDown base control as a DataGridView editing
 * control. The grid passes the value in through EditingControlFormattedValue, styles the editor
 * through ApplyCellStyleToEditingControl and places the caret through
 * PrepareEditingControlForEdit. Keystrokes are forwarded to an inner text box, which is found by
 * walking named child controls. The first value change of an edit marks the grid's current cell
 * dirty through the shared _valueChanged flag, and the grid reads and resets that flag through
 * EditingControlValueChanged. _dataGridView must be assigned before styling or any value change,
 * since both use it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Cognex.VisionProUI.Controls.Implementation
{
    /// <summary>
    /// This Control is used to edit the value of a GridViewNumericUpDownCell
    /// </summary>
    public class GridViewNumericUpDownEditingControl : NumericUpDown, IDataGridViewEditingControl, IGridViewEditingControl
    {
        #region Protected operations
        /// <summary>
        /// Raw Win32 SendMessage, used to pass key messages straight to the inner text box's window
        /// handle.
        /// </summary>
        [DllImport("USER32.DLL", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam,
           IntPtr lParam);
        #endregion

        #region Construction

        public GridViewNumericUpDownEditingControl()
        {
            // The editor does not take part in its parent's tab order.
            TabStop = false;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #endregion

        public int EditingControlColumnIndex { get; set; }

        public virtual DataGridView EditingControlDataGridView
        {
            get
            {
                return _dataGridView;
            }

            set
            {
                _dataGridView = value;
            }
        }

        /// <summary>
        /// A double is used directly. Otherwise the setter first tries the value's own converter to
        /// double, then double's converter from the value's type, and throws NotSupportedException
        /// if neither can convert. For example, a string "2.5" has no converter to double, but
        /// double's converter can parse strings, so the second fallback sets Value to 2.5.
        /// </summary>
        public virtual object EditingControlFormattedValue
        {
            get
            {
                return GetEditingControlFormattedValue(DataGridViewDataErrorContexts.Formatting);
            }
            set
            {
                if (value is double)
                {
                    Value = (double)value;
                }
                else 
                {
                    TypeConverter converter = TypeDescriptor.GetConverter(value);

                    if (converter.CanConvertTo(typeof(double)))
                    {
                        Value = (double)converter.ConvertTo(value, typeof(Double));
                    }
                    else
                    {
                        converter = TypeDescriptor.GetConverter(typeof(double));
                        
                        if (converter.CanConvertFrom(value.GetType()))
                        {
                            Value = (double)converter.ConvertFrom(value);
                        }
                        else
                        {
                            throw new NotSupportedException();
                        }
                    }
                }
            }
        }

        public virtual int EditingControlRowIndex { get; set; }

        public virtual bool EditingControlValueChanged
        {
            get
            {
                return _valueChanged;
            }

            set
            {
                _valueChanged = value;
            }
        }

        public virtual Cursor EditingPanelCursor
        {
            get
            {
                return Cursors.Default;
            }
        }

        /// <summary>
        /// The grid never needs to move the editor after a value change.
        /// </summary>
        public virtual bool RepositionEditingControlOnValueChange
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Copies font, colours, alignment and padding from the cell style and removes the border.
        /// A partly transparent back colour is forced to full alpha and is also applied to the
        /// grid's editing panel so the panel behind matches. For example, ARGB(128, 240, 240, 240)
        /// becomes ARGB(255, 240, 240, 240) on both.
        /// </summary>
        public virtual void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
            if (dataGridViewCellStyle.BackColor.A < 255)
            {
                Color opaqueBackColor = Color.FromArgb(255, dataGridViewCellStyle.BackColor);
                BackColor = opaqueBackColor;
                _dataGridView.EditingPanel.BackColor = opaqueBackColor;
            }
            else
            {
                BackColor = dataGridViewCellStyle.BackColor;
            }
            ForeColor = dataGridViewCellStyle.ForeColor;
            TextAlign = GridViewNumericUpDownCell.TranslateAlignment(dataGridViewCellStyle.Alignment);
            Padding = dataGridViewCellStyle.Padding;
            BorderStyle = BorderStyle.None;
        }

        /// <summary>
        /// Returns true when the editor should handle the key itself instead of the grid. Left and
        /// Right stay with the editor while text is selected or the caret can still move that way,
        /// with the two directions swapped for right-to-left layout. For example, with text "12.5",
        /// no selection and the caret at 4 in left-to-right layout, Right falls through so the grid
        /// can move to the next cell.
        /// </summary>
        public virtual bool EditingControlWantsInputKey(System.Windows.Forms.Keys keyData, bool dataGridViewWantsInputKey)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Right:
                    {
                        TextBox textBox = GetTextBox();
                        if ((textBox != null) &&
                            (((RightToLeft == System.Windows.Forms.RightToLeft.No) && ((textBox.SelectionLength != 0) || (textBox.SelectionStart != textBox.Text.Length))) ||
                            ((RightToLeft == System.Windows.Forms.RightToLeft.Yes) && ((textBox.SelectionLength != 0) || (textBox.SelectionStart != 0)))))
                        {
                            return true;
                        }
                        break;
                    }
                case Keys.Left:
                    {
                        TextBox textBox = GetTextBox();
                        if ((textBox != null) &&
                            (((RightToLeft == System.Windows.Forms.RightToLeft.No) && ((textBox.SelectionLength != 0) || (textBox.SelectionStart != 0))) ||
                            ((RightToLeft == System.Windows.Forms.RightToLeft.Yes) && ((textBox.SelectionLength != 0) || (textBox.SelectionStart != textBox.Text.Length)))))
                        {
                            return true;
                        }
                        break;
                    }
                // Home and End are kept unless the whole text is already selected.
                case Keys.Home:
                case Keys.End:
                    {
                        TextBox textBox = GetTextBox();
                        if ((textBox != null) &&
                            (textBox.SelectionLength != textBox.Text.Length))
                        {
                            return true;
                        }
                        break;
                    }
                // Delete is kept while there is a selection or a character after the caret.
                case Keys.Delete:
                    {
                        TextBox textBox = GetTextBox();
                        if ((textBox != null) &&
                            ((textBox.SelectionLength > 0) ||
                            (textBox.SelectionStart < textBox.Text.Length)))
                        {
                            return true;
                        }
                        break;
                    }
                // Escape always goes to the editor.
                case Keys.Escape:
                    {
                        return true;
                    }
            }
            // In every other case the editor takes the key only if the grid does not want it.
            return !dataGridViewWantsInputKey;
        }

        /// <summary>
        /// Ignores the context and always returns Value as text, formatted by ToString with the
        /// current culture.
        /// </summary>
        public virtual object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return Value.ToString();
        }

        // Implements the IDataGridViewEditingControl.PrepareEditingControlForEdit method.
        public virtual void PrepareEditingControlForEdit(bool selectAll)
        {
            // With selectAll the whole text is selected; otherwise the caret goes after the last
            // character. Nothing happens if the inner text box cannot be found.
            TextBox textBox = GetTextBox();
            if (textBox != null)
            {
                if (selectAll)
                {
                    textBox.SelectAll();
                }
                else
                {
                    textBox.SelectionStart = textBox.Text.Length;
                }
            }
        }

        #region Event handling
        /// <summary>
        /// Lets the base handle the change first, then tells the grid the cell is dirty.
        /// </summary>
        protected override void OnValueChanged(bool changedByUser, ValueChangedEventArgs e)
        {
            base.OnValueChanged(changedByUser, e);
            NotifyDataGridViewOfValueChange();
        }

        /// <summary>
        /// Forwards each key message unchanged to the inner text box and reports it as handled, so
        /// typing reaches the text box even though this outer control receives it. Base processing
        /// runs only when no text box is found.
        /// </summary>
        protected override bool ProcessKeyEventArgs(ref Message m)
        {
            TextBox txtBox = GetTextBox();
            if (txtBox != null)
            {
                SendMessage(txtBox.Handle, m.Msg, m.WParam, m.LParam);
                return true;
            }
            return base.ProcessKeyEventArgs(ref m);
        }

        /// <summary>
        /// Walks the named chain pnlBackground, pnlTextBox, txtValue and checks the type at each
        /// step. Returns null if any name is missing or has another type, and every caller checks
        /// for that.
        /// </summary>
        private TextBox GetTextBox()
        {
            if (Controls["pnlBackground"] is Panel background)
            {
                var pnlTextBox = background.Controls["pnlTextBox"];
                if (pnlTextBox is TableLayoutPanel tableLayoutPanel)
                {
                    var txtValue = tableLayoutPanel.Controls["txtValue"];
                    if (txtValue is TextBox textBox)
                    {
                        return textBox;
                    }
                }
            }

            return null;
        }
        #endregion

        #region Private operations

        // Notify the DataGridView that the contents of the cell have changed.
        private void NotifyDataGridViewOfValueChange()
        {
            // Only the first change after the flag is cleared calls NotifyCurrentCellDirty, so
            // repeated spins during one edit do not notify the grid again. The flag is cleared
            // through EditingControlValueChanged.
            if (!_valueChanged)
            {
                _valueChanged = true;
                _dataGridView.NotifyCurrentCellDirty(true);
            }
        }
        #endregion

        #region Members

        /// <summary>
        /// Set by the grid through EditingControlDataGridView; read when styling and when marking
        /// the cell dirty.
        /// </summary>
        DataGridView _dataGridView;
        bool _valueChanged;

        #endregion
    }
}
