using System.Collections.Generic;
using Telerik.WinControls.UI;
using System.Drawing;
using Cognex.Telvaren.JobValidation.ImageActions;

namespace Cognex.InSight.Validation.Wizard
{
    /// <summary>
    /// The view interface for selecting failed images.
    /// </summary>
    public interface ISelectFailedImagesView
    {
        /// <summary>
        /// Sets the nodes.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        void SetNodes(List<RadTreeNode> nodes);

        /// <summary>
        /// Gets or sets the image comment.
        /// </summary>
        /// <value>The image comment.</value>
        string Comment { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [comment enabled].
        /// </summary>
        /// <value><c>true</c> if [comment enabled]; otherwise, <c>false</c>.</value>
        bool CommentEnabled { get; set; }
        /// <summary>
        /// Gets or sets the local image file.
        /// </summary>
        /// <value>The local image file.</value>
        string LocalImageFile { get; set; }

        /// <summary>
        /// Sets the tree icons.
        /// </summary>
        /// <param name="images">The images.</param>
        void SetTreeIcons(List<Image> images);

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>The status.</value>
        ImagePassFailStatus Status { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [status enabled].
        /// </summary>
        /// <value><c>true</c> if [status enabled]; otherwise, <c>false</c>.</value>
        bool StatusEnabled { get; set; }
    }
}
