/*
 * Menu item that runs the firmware update operation on the given devices through the provider when
 * clicked.
 */
using Telerik.WinControls.UI;

namespace Cognex.Explorer
{
    internal class FirmwareUpdateMenuItem : NetworkGridOperationMenuItem
    {
        public FirmwareUpdateMenuItem(
            INetworkGridProvider provider,
            NetworkGridDeviceNode[] devices)
            : base(
                NetworkGridOperation.FirmwareUpdate,
                provider,
                devices)
        {
        }
    }
}
