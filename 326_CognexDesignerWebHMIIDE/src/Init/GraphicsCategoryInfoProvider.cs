/*
 * Describes the graphics controls category to the editor: its localized name, its image URI and an
 * order number of 6. Overlays are not supported. GetIcon loads the image from CategoryImagePath.
 * Subject is only stored and returned.
 */
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.WebHMI.IDE.Properties;
using DevEnv.Common.Utils;
using System.Composition;
using System.Windows.Media;

namespace Cognex.Designer.WebHMI.IDE.Init
{
    [Export(typeof(ICategoryInfoProvider))]
    internal class GraphicsCategoryInfoProvider : ICategoryInfoProvider, IIconProvider
    {
        /// <summary>
        /// Backing field for Subject; nothing in this class reads it.
        /// </summary>
        private object subject;
        public object Subject
        {
            get { return subject; }
            set { subject = value; }
        }

        public bool IsOverlaySupported => false;
        public string CategoryName => Resources.GraphicsControlsCategory;
        public string CategoryImagePath => Global.EditorGraphicsImageURI;
        public byte OrderNumber => 6;
        public ImageSource GetIcon()
        {
            // The URI is built each time the icon is requested.
            return AssemblyResourceLoader.GetImage(new System.Uri(CategoryImagePath));
        }
    }
}
