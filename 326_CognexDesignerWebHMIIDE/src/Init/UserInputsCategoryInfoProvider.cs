/*
 * Describes the user inputs category to the editor with its localized name, its image URI and an
 * order number of 2. Overlays are not supported. GetIcon loads its image from CategoryImagePath.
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
    public class UserInputsCategoryInfoProvider : ICategoryInfoProvider, IIconProvider
    {
        /// <summary>
        /// Subject is a plain stored value; this class itself never uses it.
        /// </summary>
        private object subject;
        public object Subject
        {
            get { return subject; }
            set { subject = value; }
        }

        public bool IsOverlaySupported => false;
        public string CategoryName => Resources.UserInputsCategory;
        public string CategoryImagePath => Global.EditorUserinputsImageURI;
        public byte OrderNumber => 2;
        public ImageSource GetIcon()
        {
            // The icon comes from the same URI that CategoryImagePath exposes.
            return AssemblyResourceLoader.GetImage(new System.Uri(CategoryImagePath));
        }
    }
}
