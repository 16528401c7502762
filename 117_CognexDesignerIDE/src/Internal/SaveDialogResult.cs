namespace Cognex.Designer.IDE.Internal
{
	/// <summary>
	/// Result of a save dialog.
	/// </summary>
	public enum SaveDialogResult
	{
		/// <summary>
		/// Unknown is -1 so that the values from Cancel upward stay at 0, 1 and 2.
		/// </summary>
		Unknown = -1,
		Cancel = 0,
		DontSave = 1,
		Save = 2
	}
}
