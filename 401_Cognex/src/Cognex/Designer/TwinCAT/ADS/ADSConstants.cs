namespace Cognex.Designer.TwinCAT.ADS
{
    /// <summary>
    /// Fixed names of the TwinCAT device, as part 297's copy of the device writes them: its UID is
    /// "AmsNetId:Port", the AMS Net ID "Local" means the local router, and the driver's name is "TwinCAT".
    /// </summary>
    internal static class ADSConstants
    {
        /// <summary>The driver's name, as shown in messages.</summary>
        public const string NAME = "TwinCAT";

        /// <summary>The UID of a device from its AMS Net ID ({0}) and port ({1}).</summary>
        public const string UID_STRING = "{0}:{1}";

        /// <summary>The AMS Net ID that connects to the local router by port only.</summary>
        public const string AMS_RETAIN_NETID = "Local";
    }
}
