using System.Collections.Generic;
using System.Linq;
using Cognex.Controls.ViewModel;
using Cognex.InSight.EZBuilderView.Resources;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    /// <summary>
    /// Wrapper class for the supported image resolutions.
    /// </summary>
    internal class ImageResolutionItem :
        ValueDisplayItem<int>
    {
        /// <summary>
        /// The available image resolutions.
        /// </summary>
        private static readonly Dictionary<int,
            ImageResolutionItem> sItems;

        /// <summary>
        /// Constructor.
        /// </summary>
        private ImageResolutionItem(
            int value,
            string display):
            base(value, display)
        {
        }

        /// <summary>
        /// Values 0, 1 and 2 select full, half and quarter resolution. Display strings are read
        /// from resources once here, so they use the UI culture in effect when the type is first
        /// used.
        /// </summary>
        static ImageResolutionItem()
        {
            // Supported image sizes.
            sItems = new ImageResolutionItem[]
            {
                new ImageResolutionItem(
                    0,
                    Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ImageSizeFullResolution),
                new ImageResolutionItem(
                    1,
                    Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ImageSizeHalfResolution),
                new ImageResolutionItem(
                    2,
                    Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ImageSizeQuarterResolution),
            }.ToDictionary(
                f => f.Value);
        }

        /// <summary>
        /// Gets the full list of image resolutions.
        /// </summary>
        public static ICollection<ImageResolutionItem> All => sItems.Values;

        /// <summary>
        /// Gets the image resolution info for a given value.
        /// </summary>
        /// <param name="value">The resolution value</param>
        public static ImageResolutionItem GetResolution(
            int value)
        {
            // Any unknown value, e.g. 3, falls back to full resolution. First() relies on the
            // first array entry enumerating first, so keep value 0 first.
            if (!sItems.TryGetValue(value, out var item))
            {
                // The default is full resolution.
                item = sItems.Values.First();
            }
            return item;
        }
    }
}
