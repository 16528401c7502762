using System;
using System.Composition;
using System.Windows.Media;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.InSight.Multicam.IDE.Properties;
using MultiCamIdeRes = Cognex.Designer.InSight.Multicam.IDE.Properties.Resources; // the name the code uses for the part's resources

namespace Cognex.Designer.InSight.Multicam.IDE.Init
{
    [Export(typeof (ICategoryInfoProvider))]
    public class CameraCategoryInfoProvider : ICategoryInfoProvider, IIconProvider
    {
        private object subject;

        /// <summary>
        /// Gets the system image source of an element that contains an icon image.
        /// </summary>
        /// <returns>An ImageSource object.</returns>
        public ImageSource GetIcon()
        {
            // The icon is loaded from the pack URI in CategoryImagePath each time it is requested.
            return AssemblyResourceLoader.GetImage(new Uri(CategoryImagePath));
        }

        public object Subject
        {
            get { return subject; }
            set { subject = value; }
        }
        public bool IsOverlaySupported
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the category name. 
        /// </summary>
        public string CategoryName
        {
            // The label comes from resources, so it follows the localized resource text.
            get { return MultiCamIdeRes.LabelImageAcquisition; }
        }

        /// <summary>
        /// Gets the category image path.
        /// </summary>
        public string CategoryImagePath
        {
            // The path must name an image compiled into the InSightMulticamIDE assembly, or
            // GetIcon cannot load it.
            get { return @"pack://application:,,,/InSightMulticamIDE;component/Images/InSightCameraCatalogIcon.png"; }
        }

        /// <summary>
        /// Gets the order number of the category compare to other categories.
        /// </summary>
        public byte OrderNumber
        {
            // This is the lowest order number among these providers, which puts this category
            // ahead of Communication, with 4.
            get { return 1; }
        }
    }
}
