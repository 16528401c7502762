using System.Windows.Forms;

namespace Cognex.VisionProUI.Controls.Implementation
{
    #region GridViewComboBoxEditingControl

    /// <summary>
    /// Represents the editing control that is hosted by the <see cref="GridViewComboBoxCell"/> when an edit
    /// operation is requested.
    /// </summary>
    public class GridViewComboBoxEditingControl
        : DataGridViewComboBoxEditingControl, IDataGridViewEditingControl, IGridViewEditingControl
    {
        #region IGridViewEditingControl

        /// <summary>
        /// The column index for the cell this editing control is hosting.
        /// </summary>
        public int EditingControlColumnIndex { get; set; }

        #endregion IGridViewEditingControl

        #region Visual

        /// <summary>
        /// Determines whether the specified key is a regular input key that the editing control should
        /// process or a special key that the <c>DataGridView</c> should process.
        /// </summary>
        /// <param name="keyData">One of the Keys values that represents the key that was pressed.</param>
        /// <param name="dataGridViewWantsInputKey">true when the DataGridView wants to process the key; otherwise,
        /// false.</param>
        /// <returns>true if the specified key is a regular input key that should be handled by the editing
        /// control; otherwise false.</returns>
        public override bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            // Escape is always claimed by the combo box, whatever the grid wants, so the editing
            // control handles it instead of the DataGridView. Modifier bits are masked off first,
            // so combinations such as Shift+Escape are claimed as well.
            if ((keyData & Keys.KeyCode) == Keys.Escape)
            {
                return true;
            }

            // All other keys follow the default combo-box editing rules.
            return base.EditingControlWantsInputKey(keyData, dataGridViewWantsInputKey);
        }

        #endregion Visual

        /// <summary>
        /// Explicit no-args parameterless constructor for the <see cref="GridViewComboBoxEditingControl"/> required
        /// for data binding.
        /// </summary>
        public GridViewComboBoxEditingControl()
            : base()
        {
        }
    }

    #endregion GridViewComboBoxEditingControl
}
