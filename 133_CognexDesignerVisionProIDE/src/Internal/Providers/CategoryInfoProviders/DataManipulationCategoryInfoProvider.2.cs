using System.Composition;
using System.Windows.Media;
using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.VisionPro.IDE.Internal.Providers.CategoryInfoProviders
{
    /// <summary>
    /// <see cref="ICategoryInfoProvider" /> implementation for DataManipulation category.
    /// </summary>
    [Export(typeof(ICategoryInfoProvider))]
    internal partial class DataManipulationCategoryInfoProvider : ICategoryInfoProvider
    {
        #region ISubjectItemIconProvider Members

        /// <summary>
        /// Gets the icon.
        /// </summary>
        /// <returns> Icon. </returns>
        public ImageSource GetIcon()
        {
            // Unlike the other category providers, this one resolves a relative path against this
            // assembly's name rather than parsing it as a Uri.
            return AssemblyResourceLoader.GetImage(CategoryImagePath, GetType().Assembly.GetName().Name);
        }

        /// <summary>
        /// Only stored for the interface. Nothing in this class reads it.
        /// </summary>
        object m_subject;

        /// <summary>
        /// Gets/Sets subject.
        /// </summary>
        public object Subject
        {
            get { return m_subject; }
            set { m_subject = value; }
        }

        /// <summary>
        /// Whether or not subject supports overlay.
        /// </summary>
        public bool IsOverlaySupported
        {
            get { return false; }
        }

        #endregion

        #region ICategoryInfoProvider Members

        /// <summary>
        /// Category name.
        /// </summary>
        public string CategoryName
        {
            get { return CommonResources.DATA_MANIPULATION_CATEGORY_NAME; }
        }

        /// <summary>
        /// Category icon path.
        /// </summary>
        public string CategoryImagePath
        {
            get { return ITEM_ICON_VISION_DATA_MANIP; }
        }

        /// <summary>
        /// Category order.
        /// </summary>
        public byte OrderNumber
        {
            // Shares order 5 with the vision category, so their relative order is not set by this
            // number.
            get { return 5; }
        }

        #endregion
    }
}
