namespace Cognex.Explorer.ViewModels.Network
{
    internal sealed class DHCPAdapterConfigurationProfileViewModel : AdapterConfigurationViewModel
    {

        /// <summary>
        /// Automatic addressing carries no address or mask to store, so saving a profile is turned
        /// off.
        /// </summary>
        public override bool IsSaveProfileAllowed { get; } = false;
    }
}
