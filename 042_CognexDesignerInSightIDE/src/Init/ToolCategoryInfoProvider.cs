using System.Windows.Media;
using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.InSight.IDE.Init
{
    /// <summary>
    /// Class used to define the Tools component category.
    /// </summary>
    [System.Composition.ExportAttribute(typeof(ICategoryInfoProvider))]
    public class ToolCategoryInfoProvider : ICategoryInfoProvider, IIconProvider
    {
        /// <summary>
        /// Held only for the host to read back; this class does not use it itself.
        /// </summary>
        private object _subject;

        /// <summary>
        /// Called to get the icon.
        /// </summary>
        /// <returns>The icon.</returns>
        public ImageSource GetIcon() =>
            AssemblyResourceLoader.GetImage(new System.Uri(CategoryImagePath, System.UriKind.Relative));

        /// <inheritdoc/>
        public object Subject
        {
            get => _subject;
            set => _subject = value;
        }

        /// <inheritdoc/>
        public bool IsOverlaySupported => false;

        /// <inheritdoc/>
        public string CategoryName => "InSight";

        /// <inheritdoc/>
        public string CategoryImagePath => "Init/Images/Spreadsheets_InSight_16.png";

        /// <inheritdoc/>
        public byte OrderNumber => 2;
    }
}
