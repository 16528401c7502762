/*
 * Event handler signature taking the sender and a NetworkTreeCancelEventArgs argument.
 */
namespace Cognex.InSight.Opc.Controls
{
	public delegate void NetworkTreeCancelEventHandler(object sender, NetworkTreeCancelEventArgs e);
}
