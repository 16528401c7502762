/*
 * Describes the Structures category to the IDE as an MEF export of ICategoryInfoProvider, with a
 * fixed name, an icon from this assembly and rank 6.
 */
using System;
using System.Windows.Media;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Sequences.IDE.Internal;
using System.Composition;
using Cognex.Designer.IDE.Explorer;
namespace Cognex.Designer.Sequences.IDE.Init
{
    [Export(typeof(ICategoryInfoProvider))]
    public class StructureCategoryInfoProvider : ICategoryInfoProvider, Cognex.Designer.IDE.Internal.IIconProvider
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

        /// <summary>
        /// A plain literal rather than a Resources lookup, so this name stays the same in every
        /// culture.
        /// </summary>
        public String CategoryName
        {
            get { return "Structures"; }
        }

        public String CategoryImagePath
        {
            get { return "/Cognex.Designer.Sequences.IDE;component/Resources/Structures.ico"; }
        }

        public byte OrderNumber
        {
            get { return 6; }
        }
    }
}
