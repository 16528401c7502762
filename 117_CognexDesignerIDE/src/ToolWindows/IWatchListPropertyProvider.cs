namespace Cognex.Designer.IDE.ToolWindows
{
	/// <summary>
	/// Provides properties for the watch list.
	/// </summary>
	public interface IWatchListPropertyProvider
	{
		/// <summary>
		/// Tests if the values are editable.
		/// </summary>
		/// <param name="isTestModeStarted">True if the test mode is started.</param>
		bool AreValuesEditable(bool isTestModeStarted);
	}
}
