/*
 * Exports the Graphics category to MEF as an ICategoryInfoProvider, giving its name, order value 6
 * and an icon loaded from a pack URI.
 */
using Cognex.Designer.IDE.Internal;
using System;
using System.Composition;
using System.Windows.Media;

namespace Cognex.Designer.WebHMI.IDE.Init
{
    [Export(typeof(ICategoryInfoProvider))]
    class GraphicsCategoryInfoProvider : ICategoryInfoProvider, IIconProvider
    {
        public object Subject { get; set; }

        /// <summary>
        /// Always false; the class holds no state apart from Subject, which it never reads.
        /// </summary>
        public bool IsOverlaySupported => false;

        public string CategoryName => "Graphics";

        public string CategoryImagePath => "pack://application:,,,/Cognex.Designer.Themes;component/Images/WebHMI/graphics_16x16.png";

        public byte OrderNumber => 6;

        public ImageSource GetIcon()
        {
            return AssemblyResourceLoader.GetImage(new Uri(CategoryImagePath));
        }
    }
}
