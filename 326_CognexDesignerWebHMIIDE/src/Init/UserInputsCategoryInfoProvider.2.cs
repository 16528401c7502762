/*
 * Exports the User Inputs category to MEF with a display name, order value 2 and an icon resolved
 * from the themes assembly.
 */
using Cognex.Designer.IDE.Internal;
using System;
using System.Composition;
using System.Windows.Media;

namespace Cognex.Designer.WebHMI.IDE.Init
{
    [Export(typeof(ICategoryInfoProvider))]
    public class UserInputsCategoryInfoProvider : ICategoryInfoProvider, IIconProvider
    {
        /// <summary>
        /// Settable, but this class never reads it.
        /// </summary>
        public object Subject { get; set; }

        public bool IsOverlaySupported => false;

        public string CategoryName => "User Inputs";

        public string CategoryImagePath => "pack://application:,,,/Cognex.Designer.Themes;component/Images/WebHMI/user_inputs_16x16.png";

        /// <summary>
        /// Second of the six, after Vision Controls and Displays.
        /// </summary>
        public byte OrderNumber => 2;

        public ImageSource GetIcon()
        {
            return AssemblyResourceLoader.GetImage(new Uri(CategoryImagePath));
        }
    }
}
