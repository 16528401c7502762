namespace Cognex.Designer.VisionPro.CommCard.Helpers
{
    /// <summary>
    /// Enums used by CC24 
    /// </summary>
    public enum FFPConstants
    {
        /// <summary>
        /// Used to not select any particular Factory protocol
        /// </summary>
        None,

        /// <summary>
        /// Used to select SLMP Factory protocol
        /// </summary>
        Slmp,

        /// <summary>
        /// Used to select Ethernet/IP Factory protocol
        /// </summary>
        EthernetIP,

        /// <summary>
        /// Used to select Profinet Factory protocol
        /// </summary>
        Profinet
    }
}
