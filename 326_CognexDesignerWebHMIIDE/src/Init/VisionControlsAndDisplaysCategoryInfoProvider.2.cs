/*
 * Exports the Vision Controls and Displays category to MEF with order value 1, the lowest of the
 * six providers here, and an icon.
 */
using Cognex.Designer.IDE.Internal;
using System;
using System.Composition;
using System.Windows.Media;

namespace Cognex.Designer.WebHMI.IDE.Init
{
    [Export(typeof(ICategoryInfoProvider))]
    public class VisionControlsAndDisplaysCategoryInfoProvider : ICategoryInfoProvider, IIconProvider
    {
        public object Subject { get; set; }

        public bool IsOverlaySupported => false;

        public string CategoryName => "Vision Controls and Displays";

        /// <summary>
        /// The image file is named in_sight, and the node provider maps this category to that same
        /// image.
        /// </summary>
        public string CategoryImagePath => "pack://application:,,,/Cognex.Designer.Themes;component/Images/WebHMI/in_sight_16x16.png";

        public byte OrderNumber => 1;

        public ImageSource GetIcon()
        {
            return AssemblyResourceLoader.GetImage(new Uri(CategoryImagePath));
        }
    }
}
