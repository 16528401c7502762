/*
 * Text editor for GridViewTextBoxCell that reads and writes the formatted value as its raw Text
 * and always keeps Escape for itself; other keys follow the base
 * DataGridViewTextBoxEditingControl.
 */
using System.Windows.Forms;
using Cognex.VisionProUI.Implementation.Internal;

namespace Cognex.VisionProUI.Controls.Implementation
{
    public class GridViewTextBoxEditingControl : DataGridViewTextBoxEditingControl, IDataGridViewEditingControl, IGridViewEditingControl
    {
        #region Public Operations

        public int EditingControlColumnIndex { get; set; }

        public override object EditingControlFormattedValue
        {
            get { return this.GetEditingControlFormattedValue(DataGridViewDataErrorContexts.Formatting); }
            // The value must be a string or null; any other type throws InvalidCastException.
            set { this.Text = (string)value; }
        }

        public override bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            // Escape never goes to the grid.
            if ((keyData & Keys.KeyCode) == Keys.Escape)
                return true;
            return base.EditingControlWantsInputKey(keyData, dataGridViewWantsInputKey);
        }

        public override object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return this.Text;
        }

        #endregion
    }
}
