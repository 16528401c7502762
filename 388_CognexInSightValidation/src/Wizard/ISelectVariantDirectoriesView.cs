using System.Collections.Generic;
using Telerik.WinControls.UI;
using System.Drawing;

namespace Cognex.InSight.Validation.Wizard
{
    /// <summary>
    /// The view interface for the Select variant Directories panel.
    /// </summary>
    public interface ISelectVariantDirectoriesView
    {
        /// <summary>
        /// Sets the tree icons.
        /// </summary>
        /// <param name="images">The images.</param>
        void SetTreeIcons(List<Image> images);

        /// <summary>
        /// Sets the nodes.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        void SetNodes(List<RadTreeNode> nodes);
    }
}
