/*
 * Describes the "Communication" category to the IDE and is exported through System.Composition as
 * an ICategoryInfoProvider. It gives a fixed name, sort order 4 and no overlay support. Its icon
 * is loaded from the resource path that CategoryImagePath returns.
 */
namespace Cognex.Designer.Devices.IO.IDE.Init
{
    using Cognex.Designer.IDE.Internal;
    using System;
    using System.Composition;
    using System.Windows.Media;

    [Export(typeof(ICategoryInfoProvider))]
    public class CommunicationCategoryInfoProvider: ICategoryInfoProvider, IIconProvider
    {
        public ImageSource GetIcon()
        {
            // The Uri is built as relative from CategoryImagePath, so changing that path changes
            // which icon resource is loaded.
            return AssemblyResourceLoader.GetImage(new Uri(this.CategoryImagePath, System.UriKind.Relative));
        }

        private Object _Subject;

        /// <summary>
        /// Subject is stored as given and is not read anywhere in this class.
        /// </summary>
        public object Subject
        {
            get
            {
                return _Subject;
            }

            set
            {
                _Subject = value;
            }
        }

        public bool IsOverlaySupported
        {
            get
            {
                return false;
            }
        }

        public string CategoryName
        {
            get
            {
                return "Communication";
            }
        }

        public string CategoryImagePath
        {
            get
            {
                return "Cognex.Designer.Devices.IO.IDE.ico.communication.ico";
            }
        }

        /// <summary>
        /// Fixed position 4 among the category providers.
        /// </summary>
        public byte OrderNumber
        {
            get
            {
                return 4;
            }
        }
    }
}
