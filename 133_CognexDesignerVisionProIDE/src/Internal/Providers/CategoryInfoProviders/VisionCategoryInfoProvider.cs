/*
 * Exports the "Processing Blocks" category with order number 5, the same value the data
 * manipulation category uses. Its image path names a 32x32 file while the other categories name
 * 16x16 ones. GetIcon loads it through a relative Uri.
 */
using System;
using System.Composition;
using System.Windows.Media;
using Cognex.Designer.IDE.Internal;


namespace Cognex.Designer.VisionPro.IDE.Internal.Providers.CategoryInfoProviders
{
    [Export(typeof(ICategoryInfoProvider))]
    internal class VisionCategoryInfoProvider : ICategoryInfoProvider
    {
        public string CategoryImagePath => "/ImageResources/Images/32x32.FindFeature_v2.png";

        public string CategoryName => "Processing Blocks";

        public bool IsOverlaySupported => false;

        public byte OrderNumber => 5;

        public object Subject { get; set; }

        public ImageSource GetIcon()
        {
            return AssemblyResourceLoader.GetImage(new Uri(CategoryImagePath, UriKind.Relative));
        }
    }
}
