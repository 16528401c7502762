/*
 * Describes the Math category to the IDE; a composition container finds this class through its
 * export as ICategoryInfoProvider and reads its resource-based name, icon path and rank.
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
    public class MathCategoryInfoProvider : ICategoryInfoProvider, Cognex.Designer.IDE.Internal.IIconProvider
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
        /// Read through the Resources alias above, so the text follows the resource file's current
        /// culture.
        /// </summary>
        public String CategoryName
        {
            get { return Resources.MathCategory; }
        }

        public String CategoryImagePath
        {
            get { return "/Cognex.Designer.Sequences.IDE;component/Resources/Math.ico"; }
        }

        /// <summary>
        /// Rank 5, between Database (3) and Structures (6).
        /// </summary>
        public byte OrderNumber
        {
            get { return 5; }
        }
    }
}
