/*
 * Adapter configuration for a user-defined profile that adds no behaviour of its own. It passes
 * its dependencies to the base class and keeps the base defaults, so DHCP starts off and saving a
 * profile stays disallowed.
 */
using Cognex.Explorer.Internal;
using Cognex.Explorer.NetworkInterface;
using Cognex.Explorer.Utilities;

namespace Cognex.Explorer.ViewModels.Network
{
    internal sealed class CustomAdapterConfigurationProfileViewModel : AdapterConfigurationViewModel
    {
        public CustomAdapterConfigurationProfileViewModel(INetworkAdapter adapter, INetworkProfileStore profileStore, INetworkConfigurator networkConfigurator)
            : base(adapter, profileStore, networkConfigurator)
        {
        }
    }
}
