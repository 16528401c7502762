using System.Collections.Generic;
using System.Linq;
using Cognex.Controls.ViewModel;
using Cognex.InSight.EZBuilderView.Resources;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    /// <summary>
    /// Wrapper class for the supported bitmap file formats.
    /// </summary>
    internal class FileFormatIndexItem : 
        ValueDisplayItem<int>
    {
        /// <summary>
        /// Display strings shown for indices 0 and 1.
        /// </summary>
        public const string BMP = "BMP";
        public const string JPG = "JPG";

        /// <summary>
        /// All of the available file formats.
        /// </summary>
        private static readonly Dictionary<int,
            FileFormatIndexItem> sFormats;

        /// <summary>
        /// Constructor.
        /// </summary>
        private FileFormatIndexItem(
            int value,
            string display) :
            base(value, display)
        {
        }

        /// <summary>
        /// The integer index is the dictionary key, so each value must be unique or type
        /// initialisation fails.
        /// </summary>
        static FileFormatIndexItem()
        {
            // Supported file formats.
            sFormats = new FileFormatIndexItem[]
            {
                new FileFormatIndexItem(0, BMP),
                new FileFormatIndexItem(1, JPG)
            }.ToDictionary(
                f => f.Value);
        }

        public static ICollection<FileFormatIndexItem> All => sFormats.Values;

        /// <summary>
        /// Any unknown index, e.g. 5 or -1, falls back to BMP. First() relies on the first array
        /// entry enumerating first, so keep BMP first.
        /// </summary>
        public static FileFormatIndexItem GetFileFormat(int value)
        {
            if (!sFormats.TryGetValue(value, out var item))
            {
                // The default is Bmp.
                item = sFormats.Values.First();
            }

            return item;
        }
    }
}
