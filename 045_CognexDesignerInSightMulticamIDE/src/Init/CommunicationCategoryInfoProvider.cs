using System;
using System.Composition;
using Cognex.Designer.IDE.Internal;
using System.Windows.Media;
using Cognex.Designer.InSight.Multicam.IDE.Properties;

namespace Cognex.Designer.InSight.Multicam.IDE.Init
{
    [Export(typeof (ICategoryInfoProvider))]
    public class CommunicationCategoryInfoProvider : ICategoryInfoProvider, IIconProvider
    {
        private object subject;

        /// <summary>
        /// Gets the system image source of an element that contains an icon image.
        /// </summary>
        /// <returns>An ImageSource object.</returns>
        public ImageSource GetIcon()
        {
            // A new Uri is built from CategoryImagePath on each call, so changing the path also
            // changes the icon.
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
            // The name is a fixed literal, unlike the camera category, which takes its name from
            // resources.
            get { return @"Communication"; }
        }

        /// <summary>
        /// Gets the category image path.
        /// </summary>
        public string CategoryImagePath
        {
            // The pack URI points to a resource in the InSightMulticamIDE assembly; renaming the
            // assembly or the image breaks icon loading.
            get { return @"pack://application:,,,/InSightMulticamIDE;component/Images/InSightCommunicationCatalogIcon.png"; }
        }

        /// <summary>
        /// Gets the order number of the category compare to other categories.
        /// </summary>
        public byte OrderNumber
        {
            // Categories are ranked by this number against the other categories, so Communication,
            // with 4, follows Camera, with 1.
            get { return 4; }
        }
    }
}
