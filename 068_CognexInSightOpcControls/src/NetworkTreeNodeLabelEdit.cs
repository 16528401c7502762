/*
 * Event handler signature taking the sender and a NetworkTreeNodeLabelEditEventArgs argument.
 */
namespace Cognex.InSight.Opc.Controls
{
	public delegate void NetworkTreeNodeLabelEditEventHandler(object sender, NetworkTreeNodeLabelEditEventArgs e);
}
