using System.Runtime.InteropServices;

namespace Cognex.InSight
{
	/// <param name="sender">
	/// An object of control that is sent to the method.
	/// Control types include SolmetorInSight, SolmetorInSightDisplay, SolmetorSpreadsheetDisplay, and SolmetorCellEditbox.
	/// </param>
	/// <param name="e">
	/// An object of type SolmetorLoadCompletedEventArgs
	/// containing the event data sent to the method.
	/// </param>
	[ComVisible(false)]
	public delegate void SolmetorLoadCompletedEventHandler(object sender, SolmetorLoadCompletedEventArgs e);
}
