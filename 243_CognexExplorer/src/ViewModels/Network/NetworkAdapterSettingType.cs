namespace Cognex.Explorer.ViewModels.Network
{
    /// <summary>
    /// List of network setting options
    /// </summary>
    public enum NetworkAdapterSettingType
    {
        /// <summary>
        /// DHCP setting
        /// </summary>
        Dhcp,

        /// <summary>
        /// Manual settings
        /// </summary>
        Custom,

        /// <summary>
        /// Profile settings
        /// </summary>
        SavedProfile
    }
}
