using System.Runtime.InteropServices;

namespace Cognex.InSight
{
	/// <summary>
	/// Represents the method that handles the SolmetorInSight.SaveCompleted event for the SolmetorInSight control.
	/// </summary>
	/// <param name="sender">
	/// An object of control that is sent to the method.
	/// Control types include SolmetorInSight, SolmetorInSightDisplay, SolmetorSpreadsheetDisplay, and SolmetorCellEditbox.
	/// </param>
	/// <param name="e">
	/// An object of type SolmetorSaveCompletedEventArgs
	/// containing the event data sent to the method.
	/// </param>
	[ComVisible(false)]
	public delegate void SolmetorSaveCompletedEventHandler(object sender, SolmetorSaveCompletedEventArgs e);
}
