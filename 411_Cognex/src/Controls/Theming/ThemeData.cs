namespace Cognex.Controls.Theming
{
	/// <summary>
	/// Contains the geometries and text positions for the controls after they've been
	/// layed out using the <see cref="ControlLayout"/> class.
	/// </summary>
	internal class ThemeData
	{
		/// <summary>
		/// Each field is null until it is assigned.
		/// </summary>
		public GroupBoxThemeData GroupBox;
		public ControlTextThemeData ControlText;
		public ButtonThemeData Button;
		public CheckBoxThemeData CheckBox;
		public TextBoxThemeData TextBox;
		public RadioButtonThemeData RadioButton;
	}
}
