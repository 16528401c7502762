using System;

namespace Cognex.InSight.Controls.UI
{
    /// <summary>
    /// Type of controls that can be hosted for cell content within a Keyence-like data grid.  
    /// </summary>
    public enum ControlGridColumnType
    {
        /// <summary>
        /// Each value names the kind of control hosted in cells of that column.
        /// </summary>
        Button,
        CheckBox,
        ComboBox,
        DateTimePicker,
        Label,
        MaskedTextBox,
        MultiColumnComboBox,
        NumericUpDown,
        PictureBox,
        ProgressBar,
        RadioButton,
        TextBox,
        // Names of the EZ-Builder view (140) for the same columns; Special1: value not in the sources: the next free one
        Command = Button, DropDown = ComboBox, Text = TextBox, EditText = TextBox, StringEditor = TextBox, ReadOnly = Label, Special1 = 12
    }
}
