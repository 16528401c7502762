namespace Cognex.Designer.Sequences.IDE.Internal.Windows.ViewModel
{
    /// <summary>
    /// Looks a text up by its key in the part's string table; a key without a text there is
    /// shown as it is.
    /// </summary>
    internal static class StringLookupExtensions
    {
        /// <summary>
        /// The text stored under <paramref name="key"/> (or under "context_key"), else the key.
        /// </summary>
        public static string TryGetString(this string key, string context)
        {
            var resources = global::Cognex.Designer.Sequences.IDE.Properties.Resources.ResourceManager;
            try
            {
                return resources.GetString(key) ?? resources.GetString(context + "_" + key) ?? key;
            }
            catch (System.Resources.MissingManifestResourceException)
            {
                return key; // the library carries no string table of this part
            }
        }
    }
}
