/*
 * Describes the Database category to the IDE: MEF exports this class under ICategoryInfoProvider,
 * and it reports a localized name, an icon path, a fixed sort rank and no overlay support.
 */
using System;
using System.Windows.Media;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Sequences.IDE.Internal;
using System.Composition;
using Cognex.Designer.IDE.Explorer;
namespace Cognex.Designer.Sequences.IDE.Init
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [Export(typeof(ICategoryInfoProvider))]
    public class DatabaseCategoryInfoProvider : ICategoryInfoProvider, Cognex.Designer.IDE.Internal.IIconProvider
    {
        /// <summary>
        /// Loads the icon by turning CategoryImagePath into a relative pack URI, so the icon always
        /// follows whatever that path returns.
        /// </summary>
        public ImageSource GetIcon()
        {
            return AssemblyResourceLoader.GetImage(new Uri(CategoryImagePath, UriKind.Relative));
        }

        public Object Subject { get; set; }

        public bool IsOverlaySupported
        {
            get { return false; }
        }

        public String CategoryName
        {
            get { return Resources.DatabaseCategory; }
        }

        public String CategoryImagePath
        {
            get { return "/Cognex.Designer.Sequences.IDE;component/Resources/Database.ico"; }
        }

        /// <summary>
        /// Rank 3, the lowest of the four providers here, which use 3, 5, 6 and 7.
        /// </summary>
        public byte OrderNumber
        {
            get { return 3; }
        }
    }
}
