/*
 * Exports the "Data Manipulation Blocks" category description through System.Composition with no
 * overlay and a settable Subject that this class never reads. GetIcon passes the image path
 * together with this assembly's simple name to the loader.
 */
using System.Composition;
using System.Windows.Media;
using Cognex.Designer.IDE.Internal;


namespace Cognex.Designer.VisionPro.IDE.Internal.Providers.CategoryInfoProviders
{
    [Export(typeof(ICategoryInfoProvider))]
    internal class DataManipulationCategoryInfoProvider : ICategoryInfoProvider
    {

        public string CategoryImagePath => "/ImageResources/Images/16x16.DisplayBlocks.png";

        public string CategoryName => "Data Manipulation Blocks";

        public bool IsOverlaySupported => false;

        /// <summary>
        /// Processing Blocks uses the same order number, 5.
        /// </summary>
        public byte OrderNumber => 5;

        public object Subject { get; set; }

        public ImageSource GetIcon()
        {
            return AssemblyResourceLoader.GetImage(CategoryImagePath, GetType().Assembly.GetName().Name);
        }

    }
}
