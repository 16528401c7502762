/*
 * Describes the vision controls and displays category to the editor: its localized name, its image
 * URI and an order number of 1, the lowest among these providers. Overlays are not supported.
 * GetIcon loads the image from CategoryImagePath.
 */
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.WebHMI.IDE.Properties;
using DevEnv.Common.Utils;
using System;
using System.Composition;
using System.Windows.Media;

namespace Cognex.Designer.WebHMI.IDE.Init
{
    [Export(typeof(ICategoryInfoProvider))]
    public class VisionControlsAndDisplaysCategoryInfoProvider : ICategoryInfoProvider, IIconProvider
    {
        /// <summary>
        /// Backing field for Subject; it is only assigned and read back.
        /// </summary>
        private object subject;
        public object Subject
        {
            get { return subject; }
            set { subject = value; }
        }

        public bool IsOverlaySupported => false;
        public string CategoryName => Resources.VisionControlsAndDisplaysCategory;
        public string CategoryImagePath => Global.EditorVisionImageURI;
        public byte OrderNumber => 1;
        public ImageSource GetIcon()
        {
            // A new Uri is built from CategoryImagePath on every call.
            return AssemblyResourceLoader.GetImage(new System.Uri(CategoryImagePath));
        }
    }
}
