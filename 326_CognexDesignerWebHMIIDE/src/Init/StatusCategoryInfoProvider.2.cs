/*
 * Exports the Status category for the Web HMI toolbox through MEF, with its display name, an order
 * value and a 16x16 icon.
 */
using Cognex.Designer.IDE.Internal;
using System;
using System.Composition;
using System.Windows.Media;

namespace Cognex.Designer.WebHMI.IDE.Init
{
    [Export(typeof(ICategoryInfoProvider))]
    public class StatusCategoryInfoProvider : ICategoryInfoProvider, IIconProvider
    {
        public object Subject { get; set; }

        public bool IsOverlaySupported => false;

        /// <summary>
        /// The icon switch in WebElementNodeInfoProvider compares element category attributes with
        /// this same literal, so renaming only one of them drops the node icon.
        /// </summary>
        public string CategoryName => "Status";

        public string CategoryImagePath => "pack://application:,,,/Cognex.Designer.Themes;component/Images/WebHMI/status_16x16.png";

        public byte OrderNumber => 3;

        public ImageSource GetIcon()
        {
            return AssemblyResourceLoader.GetImage(new Uri(CategoryImagePath));
        }
    }
}
