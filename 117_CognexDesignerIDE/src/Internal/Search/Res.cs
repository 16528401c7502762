namespace Cognex.Designer.IDE.Internal.Search
{
    /// <summary>
    ///   The search's strings (the entries that its code reads).
    /// </summary>
    internal static class Res
    {
        /// <summary>
        ///   Looks up a localized string similar to The referenced assembly is not loaded..
        /// </summary>
        internal static string sysReferenceNotLoaded
        {
            get { return "The referenced assembly is not loaded."; }
        }
    }
}
