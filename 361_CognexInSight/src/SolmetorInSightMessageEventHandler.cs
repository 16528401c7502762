namespace Cognex.InSight
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// Represents the method that handles the <see cref="SolmetorInSight.Message"/>
	/// event for the <see cref="SolmetorInSight"/> control and the
	/// <see cref="SolmetorInSightDisplay"/> control.
	/// </summary>
	/// <param name="sender">
	/// An object of control that is sent to the method.
	/// Control types include SolmetorInSight, SolmetorInSightDisplay, SolmetorSpreadsheetDisplay, and SolmetorCellEditbox.
	/// </param>
	/// <param name="e">
	/// An object of type <see cref="SolmetorInSightMessageEventArgs"/>
	/// containing the event data sent to the method.
	/// </param>
	[ComVisible(false)]
	public delegate void SolmetorInSightMessageEventHandler(object sender, SolmetorInSightMessageEventArgs e);
}
