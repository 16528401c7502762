using System;
using System.Composition;
using System.Windows.Media;
using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.VisionPro.IDE.Internal.Providers.CategoryInfoProviders
{
    /// <summary>
    /// <see cref="ICategoryInfoProvider" /> implementation for the Camera category.
    /// </summary>
    [Export(typeof(ICategoryInfoProvider))]
    internal partial class CameraCategoryInfoProvider : ICategoryInfoProvider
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
        /// Whether or not item supports overlay.
        /// </summary>
        public bool IsOverlaySupported
        {
            // Category nodes never show overlays.
            get { return false; }
        }

        #endregion

        #region ICategoryInfoProvider Members

        /// <summary>
        /// Category name.
        /// </summary>
        public string CategoryName
        {
            get { return CommonResources.CAMERA_CATEGORY_NAME; }
        }

        /// <summary>
        /// Category icon.
        /// </summary>
        public string CategoryImagePath
        {
            get { return ITEM_ICON_VISION_CONFIG; }
        }

        /// <summary>
        /// Category order.
        /// </summary>
        public byte OrderNumber
        {
            // Sort key among categories; a lower value is listed first.
            get { return 1; }
        }

        #endregion
    }
}
