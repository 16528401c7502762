namespace Cognex.Explorer
{
	/// <summary>
	/// A delegate that processes the ConnectCompleted event raised by ISolmetorForm
	/// </summary>
	/// <param name="sender">The object that raised the event</param>
	/// <param name="e">A ConnectCompletedEventArgs data object that contains event data</param>
	public delegate void ConnectCompletedEventHandler(object sender, ConnectCompletedEventArgs e);
}
