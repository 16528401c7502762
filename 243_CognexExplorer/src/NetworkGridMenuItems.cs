/*
 * Group and ungroup menu items that only fix their operation and rely on the base item for text
 * and running it.
 */
using Telerik.WinControls.UI;

namespace Cognex.Explorer
{
    internal class GroupDevicesMenuItem : NetworkGridOperationMenuItem
    {
        /// <summary>
        /// A click runs Group on these devices with no target, through the base OnClick.
        /// </summary>
        public GroupDevicesMenuItem(
            INetworkGridProvider provider,
            NetworkGridDeviceNode[] devices)
            : base(
                NetworkGridOperation.Group,
                provider,
                devices)
        {
        }
    }

    internal class UnGroupDevicesMenuItem : NetworkGridOperationMenuItem
    {
        public UnGroupDevicesMenuItem(
            INetworkGridProvider provider,
            NetworkGridDeviceNode[] devices)
            : base(
                NetworkGridOperation.UnGroup,
                provider,
                devices)
        {
        }
    }
}
