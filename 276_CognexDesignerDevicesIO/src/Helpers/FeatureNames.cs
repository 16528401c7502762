namespace Cognex.Designer.Devices.IO.Helpers
{
    /// <summary>
    /// The names of the system features the IO helpers ask ISystemInformation about.
    /// </summary>
    public static class FeatureNames
    {
        /// <summary>The NDM communication passes byte arrays through (the name is not in the sources).</summary>
        public const string NdmcSupportPasstrough = "NdmcSupportPasstrough";
    }
}
