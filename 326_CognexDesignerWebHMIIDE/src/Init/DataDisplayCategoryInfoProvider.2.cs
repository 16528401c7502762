/*
 * Exports the Data Display category of Web HMI controls through MEF, with a fixed name, an order
 * value and a 16x16 icon taken from the themes assembly.
 */
using Cognex.Designer.IDE.Internal;
using System;
using System.Composition;
using System.Windows.Media;

namespace Cognex.Designer.WebHMI.IDE.Init
{
    [Export(typeof(ICategoryInfoProvider))]
    public class DataDisplayCategoryInfoProvider : ICategoryInfoProvider, IIconProvider
    {
        public object Subject { get; set; }

        public bool IsOverlaySupported => false;

        public string CategoryName => "Data Display";

        public string CategoryImagePath => "pack://application:,,,/Cognex.Designer.Themes;component/Images/WebHMI/data_display_16x16.png";

        public byte OrderNumber => 5;

        public ImageSource GetIcon()
        {
            // The icon is loaded from CategoryImagePath, so changing that path changes both the
            // path and the icon.
            return AssemblyResourceLoader.GetImage(new Uri(CategoryImagePath));
        }
    }
}
