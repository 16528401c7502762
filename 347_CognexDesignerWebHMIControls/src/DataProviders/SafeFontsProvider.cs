namespace Cognex.Designer.WebHMI.Controls.DataProviders
{
    using System;
    using System.Collections;
    using System.Linq;
    using System.Windows.Media;

    /// <summary>
    /// A provider of fonts that the Designer project may download.
    /// </summary>
    public class SafeFontsProvider : IFilteredDataProvider
    {
        /// <summary>
        /// Entries must be lower case and match whole names, because each installed family name is
        /// lower-cased and compared for exact equality.
        /// </summary>
        private static readonly string[] SafeFonts =
        {
            "arial",
            "arial black",
            "arial narrow",
            "arial rounded mt",
            "calibri",
            "candara",
            "century gothic",
            "courier new",
            "cursive",
            "georgia"
        };

        /// <summary>
        /// Gets the downloadable fonts from <see cref="SafeFonts"/> that are installed.
        /// </summary>
        /// <returns>
        /// The preferred <see cref="SafeFonts"/> installed.
        /// </returns>
        public IEnumerable GetData()
        {
            // Returns an empty array when none of the listed fonts is installed.
            return GetSafeFontsAvailable();
        }

        /// <summary>
        /// Gets the property of the value returned from <see cref="GetData"/>.
        /// </summary>
        /// <returns>
        /// <see langword="null"/>. No special value is required to deserialize the control.
        /// </returns>
        public string GetValuePath()
        {
            // The items are plain strings, so no value or display member is needed.
            return null;
        }

        /// <summary>
        /// Gets the property of the value returned from <see cref="GetData"/> that should be displayed.
        /// </summary>
        /// <returns>
        /// <see langword="null"/>. No special value is required to display the value in the dialog
        /// </returns>
        public string GetDisplayPath()
        {
            return null;
        }

        /// <summary>
        /// Filters the installed families to the listed names. The installed family's own casing is
        /// kept, so "Arial" is returned for the entry "arial". Results are ordered by that name.
        /// </summary>
        private static string[] GetSafeFontsAvailable()
        {
            return Fonts.SystemFontFamilies.Where(font => SafeFonts.Any(sf => font.ToString().ToLower() == sf)).OrderBy(font => font.ToString()).Select(font => font.ToString()).ToArray();
        }
    }
}
