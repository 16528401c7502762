namespace Cognex.Designer.IDE
{
    /// <summary>
    ///   The IDE's service strings (the entries that its code reads).
    /// </summary>
    internal static class IDEStrings
    {
        /// <summary>
        ///   Looks up a localized string similar to Data Discovery Service.
        /// </summary>
        internal static string DataDiscoveryServiceName
        {
            get { return "Data Discovery Service"; }
        }
    }
}
