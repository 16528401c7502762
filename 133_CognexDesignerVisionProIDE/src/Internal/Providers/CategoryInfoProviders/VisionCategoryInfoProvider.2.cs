using System;
using System.Composition;
using System.Windows.Media;
using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.VisionPro.IDE.Internal.Providers.CategoryInfoProviders
{
    /// <summary>
    /// <see cref="ICategoryInfoProvider" /> implementation for the vision category.
    /// </summary>
    [Export(typeof(ICategoryInfoProvider))]
    internal partial class VisionCategoryInfoProvider : ICategoryInfoProvider
    {
        #region ISubjectItemIconProvider Members

        /// <summary>
        /// Gets icon.
        /// </summary>
        /// <returns> Icon. </returns>
        public ImageSource GetIcon()
        {
            // The path is parsed as an absolute Uri, and new Uri throws if the path is relative.
            return AssemblyResourceLoader.GetImage(new Uri(CategoryImagePath));
        }

        /// <summary>
        /// Only stored for the interface. Nothing in this class reads it.
        /// </summary>
        object m_subject;

        /// <summary>
        /// Gets/Sets item.
        /// </summary>
        public object Subject
        {
            get { return m_subject; }
            set { m_subject = value; }
        }

        /// <summary>
        /// Whether or not subject item supports overlay.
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
            get { return CommonResources.VISION_COLOR_GRAY_CATEGORY_NAME; }
        }

        /// <summary>
        /// Category icon.
        /// </summary>
        public string CategoryImagePath
        {
            get { return ITEM_ICON_VISION_COLOR_GRAY; }
        }

        /// <summary>
        /// Category order.
        /// </summary>
        public byte OrderNumber
        {
            // Shares order 5 with the data manipulation category, so their relative order is not
            // set by this number.
            get { return 5; }
        }

        #endregion
    }
}
