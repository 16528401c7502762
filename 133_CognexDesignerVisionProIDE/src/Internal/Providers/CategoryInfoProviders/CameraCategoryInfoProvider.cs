/*
 * Describes the "Image Acquisition Blocks" category for composition: it has order number 1, no
 * overlay support, and a 16x16 icon. GetIcon turns the fixed image path into a relative Uri for
 * the resource loader. Subject is settable but never read here.
 */
using System;
using System.Composition;
using System.Windows.Media;
using Cognex.Designer.IDE.Internal;


namespace Cognex.Designer.VisionPro.IDE.Internal.Providers.CategoryInfoProviders
{
    [Export(typeof(ICategoryInfoProvider))]
    internal class CameraCategoryInfoProvider : ICategoryInfoProvider
    {

        public string CategoryImagePath => "/ImageResources/Images/16x16.ImportBlocks.png";

        public string CategoryName => "Image Acquisition Blocks";

        public bool IsOverlaySupported => false;

        public byte OrderNumber => 1;

        public object Subject { get; set; }

        public ImageSource GetIcon()
        {
            return AssemblyResourceLoader.GetImage(
                new Uri(CategoryImagePath, UriKind.Relative));
        }

    }
}
