/*
 * Event handler signature taking the sender and a NetworkTreeEventArgs argument.
 */
namespace Cognex.InSight.Opc.Controls
{
	public delegate void NetworkTreeEventHandler(object sender, NetworkTreeEventArgs e);
}
