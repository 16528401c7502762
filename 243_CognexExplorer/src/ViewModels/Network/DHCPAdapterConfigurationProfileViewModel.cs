/*
 * Adapter configuration preset for automatic addressing. DHCP is switched on at construction, so
 * ApplySettings calls SetDhcp unless the flag is cleared later.
 */
using Cognex.Explorer.Internal;
using Cognex.Explorer.NetworkInterface;
using Cognex.Explorer.Utilities;

namespace Cognex.Explorer.ViewModels.Network
{
    internal sealed class DHCPAdapterConfigurationProfileViewModel : AdapterConfigurationViewModel
    {
        /// <summary>
        /// Applying this profile turns automatic addressing on (NetworkAdapterViewModel's Dhcp choice).
        /// </summary>
        public DHCPAdapterConfigurationProfileViewModel(INetworkAdapter adapter, INetworkProfileStore profileStore, INetworkConfigurator networkConfigurator)
            : base(adapter, profileStore, networkConfigurator)
        {
            IsDhcpEnabled = true;
        }

        /// <summary>
        /// Fixed at false, like the base default, so the save command of this view model never
        /// writes a profile to the store.
        /// </summary>
        public override bool IsSaveProfileAllowed { get; } = false;
    }
}
