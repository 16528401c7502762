/*
 * Exports the "Analysis Blocks" category description with order number 2 and no overlay support.
 * GetIcon wraps the fixed image path in a relative Uri for the resource loader. Subject is stored
 * but not read here.
 */
using System;
using System.Composition;
using System.Windows.Media;
using Cognex.Designer.IDE.Internal;


namespace Cognex.Designer.VisionPro.IDE.Internal.Providers.CategoryInfoProviders
{
    [Export(typeof(ICategoryInfoProvider))]
    internal class ToolCategoryInfoProvider : ICategoryInfoProvider
    {

        public string CategoryImagePath => "/ImageResources/Images/16x16.Analysis_v2.png";

        public string CategoryName => "Analysis Blocks";

        public bool IsOverlaySupported => false;

        public byte OrderNumber => 2;

        public object Subject { get; set; }

        public ImageSource GetIcon()
        {
            return AssemblyResourceLoader.GetImage(new Uri(CategoryImagePath, UriKind.Relative));
        }

    }
}
