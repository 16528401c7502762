using System.Runtime.InteropServices;

namespace Cognex.InSight
{
	/// <summary>
	/// Represents the method that handles the SolmetorInSight.StateChanged event for the SolmetorInSight control.
	/// </summary>
	/// <param name="sender">
	/// An object of control that is sent to the method.
	/// </param>
	/// <param name="e">
	/// An object of type SolmetorStateChangedEventArgs
	/// containing the event data sent to the method.
	/// </param>
	[ComVisible(false)]
	public delegate void SolmetorStateChangedEventHandler(object sender, SolmetorStateChangedEventArgs e);
}
