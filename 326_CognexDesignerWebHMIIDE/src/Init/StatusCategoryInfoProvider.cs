/*
 * Describes the status controls category to the editor: its localized name, its image URI and an
 * order number of 3. Overlays are not supported. GetIcon loads the image from CategoryImagePath.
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
    public class StatusCategoryInfoProvider : ICategoryInfoProvider, IIconProvider
    {
        /// <summary>
        /// Backing field for Subject, which only stores and returns the value.
        /// </summary>
        private object subject;
        public object Subject
        {
            get { return subject; }
            set { subject = value; }
        }

        public bool IsOverlaySupported => false;
        public string CategoryName => Resources.StatusControlsCategory;
        public string CategoryImagePath => Global.EditorStatusImageURI;
        public byte OrderNumber => 3;
        public ImageSource GetIcon()
        {
            // The icon image is loaded afresh from the category image URI on each call.
            return AssemblyResourceLoader.GetImage(new System.Uri(CategoryImagePath));
        }
    }
}
