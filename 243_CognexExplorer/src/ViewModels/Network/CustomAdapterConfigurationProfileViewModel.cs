using Cognex.Explorer.NetworkInterface;

namespace Cognex.Explorer.ViewModels.Network
{
    /// <summary>
    /// Inherits everything, so profile saving stays off through the base IsSaveProfileAllowed,
    /// which is always false.
    /// </summary>
    internal sealed class CustomAdapterConfigurationProfileViewModel : AdapterConfigurationViewModel
    {
    }
}
