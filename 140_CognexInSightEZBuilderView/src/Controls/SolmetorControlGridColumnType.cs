namespace Cognex.InSight.EZBuilderView.Controls
{
	/// <summary>
	/// Enumeration column type that define the type of control that will appear in the
	/// individual grid columns.
	/// </summary>
	internal enum SolmetorControlGridColumnType
	{
		/// <summary>
		/// Each value selects the control created for a grid column.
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
		TextBox
	}
}
