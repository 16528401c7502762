/*
 * Describes the Communication toolbox category and is exported for composition as an
 * ICategoryInfoProvider. Its icon is loaded from an assembly resource.
 */
using System;
using System.Windows.Media;
using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.Devices.IO.IDE.Init
{
    /// <summary>
    /// Provide the information about communication category.
    /// </summary>
    [System.Composition.Export(typeof(ICategoryInfoProvider))]
    public class CommunicationCategoryInfoProvider : ICategoryInfoProvider, IIconProvider
    {
        public object Subject { get; set; }

        public bool IsOverlaySupported { get { return false; } }

        public string CategoryName { get { return "Communication"; } }

        public string CategoryImagePath { get { return "/Cognex.Designer.Devices.IO.IDE;component/InitMe/toolboxCommunication16.png"; } }

        public byte OrderNumber { get { return 4; } }

        public ImageSource GetIcon()
        {
            // The relative path comes from CategoryImagePath, so changing that property also
            // changes the icon that is loaded.
            return AssemblyResourceLoader.GetImage(new Uri(CategoryImagePath, UriKind.Relative));
        }
    }
}
