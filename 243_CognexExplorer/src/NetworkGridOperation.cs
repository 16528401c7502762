/*
 * Lists the operations that INetworkGridProvider.Run can carry out on devices.
 */
namespace Cognex.Explorer
{
	enum NetworkGridOperation
	{
		Group,
		UnGroup,
		Move,
		FirmwareUpdate
	}
}
