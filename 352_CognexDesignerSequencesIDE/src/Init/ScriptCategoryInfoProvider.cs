/*
 * Describes the Script category to the IDE as an MEF export of ICategoryInfoProvider, pairing a
 * resource-based name with an icon loaded from this assembly's resources.
 */
using System;
using System.Windows.Media;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Sequences.IDE.Internal;
using System.Composition;
using Cognex.Designer.IDE.Explorer;
namespace Cognex.Designer.Sequences.IDE.Init
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [Export(typeof(ICategoryInfoProvider))]
    public class ScriptCategoryInfoProvider : ICategoryInfoProvider, Cognex.Designer.IDE.Internal.IIconProvider
    {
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
            get { return Resources.ScriptCategory; }
        }

        public String CategoryImagePath
        {
            // Component pack path: the part before ";component" names the assembly holding
            // Methods.ico, and GetIcon wraps it as a relative URI.
            get { return "/Cognex.Designer.Sequences.IDE;component/Resources/Methods.ico"; }
        }

        /// <summary>
        /// Rank 7, the highest of the four providers here.
        /// </summary>
        public byte OrderNumber
        {
            get { return 7; }
        }
    }
}
