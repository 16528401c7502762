using System.Globalization;
using System.Resources;

namespace Cognex.Dependency.Properties
{
    /// <summary>
    /// The part's texts (registry key names and messages), read through its ResourceManager as a
    /// generated resource class reads them.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new ResourceManager("Cognex.Dependency.Properties.Resources", typeof(Resources).Assembly));

        internal static CultureInfo Culture { get; set; }

        internal static string CSLIB_FileFormat => ResourceManager.GetString("CSLIB_FileFormat", Culture);

        internal static string CSLIB_ProgID => ResourceManager.GetString("CSLIB_ProgID", Culture);

        internal static string CSLIB_Surface => ResourceManager.GetString("CSLIB_Surface", Culture);

        internal static string CSLIB_SystemFileAssociations => ResourceManager.GetString("CSLIB_SystemFileAssociations", Culture);

        internal static string CSLIB_Validate_IncorrectProgIDFormat => ResourceManager.GetString("CSLIB_Validate_IncorrectProgIDFormat", Culture);

        /// <summary>
        /// A text read under a hidden (renamed) name; its key is not in these sources, so the lookup gives null.
        /// </summary>
        internal static string T9JIU560K() => null;
    }
}
