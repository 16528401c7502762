/*
 * Event handler signature taking the sender and an OpcTagSelectionStateChangedEventArgs argument.
 */
namespace Cognex.InSight.Opc.Controls
{
	public delegate void OpcTagSelectionStateChangedHandler(object sender, OpcTagSelectionStateChangedEventArgs e);
}
