namespace Cognex.Designer.IDE.Internal.Services.Browser
{
    /// <summary>
    /// Fixed strings of the browser tree.
    /// </summary>
    internal static class KnownStrings
    {
        /// <summary>
        /// Joins the parts of a tag's or function's full name (Handle.GetFullName joins with a dot).
        /// </summary>
        public const string NamespaceSeparator = ".";
    }
}
