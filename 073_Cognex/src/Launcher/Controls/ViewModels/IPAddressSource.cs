namespace Cognex.Launcher.Controls.ViewModels
{
    /// <summary>
    /// Enum to represent the Source of the IP address
    /// </summary>
    public enum IPAddressSource
    {
        /// <summary>
        /// The IP Source is statically assigned
        /// </summary>
        Static,

        /// <summary>
        /// The IP Source is dynamic (DHCP)
        /// </summary>
        Dynamic
    }
}
