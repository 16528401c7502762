namespace Cognex.Designer.ProjectConverter.DataContracts.VisionPro.CommCard.Helpers
{
    /// <summary>
    /// Defines the FFP protocol filter constants.
    /// </summary>
    public enum FFPConstants
    {
        /// <summary>
        /// None is 0, so the default value applies no protocol filter.
        /// </summary>
        None,
        EthernetIP,
        Profinet,
        Slmp
    }
}
