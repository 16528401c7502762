/*
 * Handler signature taking a sender and NetworkGridViewContextMenuNeededEventArgs.
 */
namespace Cognex.Explorer
{
	public delegate void NetworkGridViewContextMenuNeededEventHandler(object sender, NetworkGridViewContextMenuNeededEventArgs e);
}
