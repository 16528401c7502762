/*
 * Describes the Charts category of Web HMI controls as a MEF export, supplying its display name,
 * an order value and a 16x16 icon taken from the themes assembly.
 */
using Cognex.Designer.IDE.Internal;
using System;
using System.Composition;
using System.Windows.Media;

namespace Cognex.Designer.WebHMI.IDE.Init
{
    [Export(typeof(ICategoryInfoProvider))]
    public class ChartsCategoryInfoProvider : ICategoryInfoProvider, IIconProvider
    {
        public object Subject { get; set; }

        public bool IsOverlaySupported => false;

        public string CategoryName => "Charts";

        public string CategoryImagePath => "pack://application:,,,/Cognex.Designer.Themes;component/Images/WebHMI/charts_16x16.png";

        /// <summary>
        /// Order values across the six category providers here run from 1 to 6 with no repeats, and
        /// Charts is 4.
        /// </summary>
        public byte OrderNumber => 4;

        public ImageSource GetIcon()
        {
            return AssemblyResourceLoader.GetImage(new Uri(CategoryImagePath));
        }
    }
}
