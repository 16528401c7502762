namespace Cognex.Designer.Devices.IO.Helpers
{
    /// <summary>
    /// Names under which the script service keeps its children (the other copy of Utils reads the user scripts
    /// from the child "Scripts").
    /// </summary>
    public static class ServicesConstants
    {
        /// <summary>The script service's child that holds the user scripts.</summary>
        public const string KScriptsFolder = "Scripts";
    }
}
