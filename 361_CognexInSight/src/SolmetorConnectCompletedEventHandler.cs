using System.Runtime.InteropServices;

namespace Cognex.InSight
{
	/// <summary>
	/// Represents the method that handles the SolmetorInSight.ConnectCompleted 
	/// event for the SolmetorInSight control and the SolmetorInSightDisplay control.
	/// </summary>
	/// <param name="sender">
	/// An object of control that is sent to the method.
	/// Control types include SolmetorInSight, SolmetorInSightDisplay, SolmetorSpreadsheetDisplay, and SolmetorCellEditbox.
	/// </param>
	/// <param name="e">
	/// An object of type SolmetorConnectCompletedEventArgs
	/// containing the event data sent to the method.
	/// </param>
	[ComVisible(false)]
	public delegate void SolmetorConnectCompletedEventHandler(object sender, SolmetorConnectCompletedEventArgs e);
}
