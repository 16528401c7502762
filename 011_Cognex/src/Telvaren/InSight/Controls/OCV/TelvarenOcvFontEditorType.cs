namespace Cognex.Telvaren.InSight.Controls.OCV
{
	/// <summary>
	/// Enum values representing the values for the Font Editor display type.
	/// </summary>
	internal enum TelvarenOcvFontEditorType
	{
		/// <summary>
		/// The control should display the training editors.
		/// </summary>
		Training = 0,
		/// <summary>
		/// The control should display the image editors.
		/// </summary>
		Image = 1,
		/// <summary>
		/// The control should display the font editor.
		/// </summary>
		FontEdit = 2,
		/// <summary>
		/// The control should display the confusion matrix editor.
		/// </summary>
		DifferenceTable = 3
	}
}
