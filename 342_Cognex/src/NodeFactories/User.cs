using System.Globalization;

namespace NodeFactories
{
    /// <summary>
    /// The user's side of the session: the language that display names are given in.
    /// </summary>
    internal static class User
    {
        /// <summary>The user interface language's culture name (e.g. "en-US").</summary>
        internal static string LanguageID => CultureInfo.CurrentUICulture.Name;
    }
}
