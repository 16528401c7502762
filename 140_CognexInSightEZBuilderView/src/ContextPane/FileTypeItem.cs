/*
 * Defines a fixed set of four file-type choices, each pairing an integer 0 to 3 with a display
 * name. The set is built once in a static constructor and keyed by that integer. All exposes the
 * choices for lists, and GetFileType maps a stored number back to its item, with a fallback for
 * unknown numbers.
 */
using System.Collections.Generic;
using System.Linq;
using Cognex.Controls.ViewModel;
using Cognex.InSight.EZBuilderView.Resources;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    /// <summary>
    /// Wrapper class for the supported file types.
    /// </summary>
    internal class FileTypeItem :
        ValueDisplayItem<int>
    {
        public const string Text = "Text";
        public const string HTML = "HTML";
        public const string XML = "XML";
        public const string CSV = "CSV";

        /// <summary>
        /// All of the available file formats.
        /// </summary>
        private static readonly Dictionary<int,
            FileTypeItem> sFormats;

        /// <summary>
        /// Constructor.
        /// </summary>
        private FileTypeItem(
            int value,
            string display) :
            base(value, display)
        {
        }

        /// <summary>
        /// ToDictionary throws on a repeated key, so each new entry needs a distinct number.
        /// </summary>
        static FileTypeItem()
        {
            // Supported file formats.
            sFormats = new FileTypeItem[]
            {
                new FileTypeItem(0, Text),
                new FileTypeItem(1, HTML),
                new FileTypeItem(2, XML),
                new FileTypeItem(3, CSV)
            }.ToDictionary(
                f => f.Value);
        }

        public static ICollection<FileTypeItem> All => sFormats.Values;

        public static FileTypeItem GetFileType(int value)
        {
            // Any number outside 0 to 3 falls back to the first entry of Values; for example, 7
            // returns the same item as 0.
            if (!sFormats.TryGetValue(value, out var item))
            {
                // The default is Text.
                item = sFormats.Values.First();
            }

            return item;
        }
    }
}
