using System.Runtime.InteropServices;

namespace Cognex.InSight
{
	/// <summary>
	/// Represents the method that handles various internal events of the library.
	/// </summary>
	/// <param name="sender">
	/// An object of control that is sent to the method.
	/// Control types include SolmetorInSight, SolmetorInSightDisplay, SolmetorSpreadsheetDisplay, and SolmetorCellEditbox.
	/// </param>
	/// <param name="e">An object of type SolmetorInternalEventArgs containing the event data sent to the method.</param>
	[ComVisible(false)]
	internal delegate void SolmetorInternalEventHandler(object sender, SolmetorInternalEventArgs e);
}
