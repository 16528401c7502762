namespace Cognex.Designer.IDE.Controls.Internal.TypeBrowser
{
    /// <summary>
    ///   The type browser's strings (the entries that its code reads).
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        ///   Looks up a localized string similar to The type could not be loaded: {0}.
        /// </summary>
        internal static string InformatSpecificTypeLoadExceptions
        {
            get { return "The type could not be loaded: {0}"; }
        }
    }
}
