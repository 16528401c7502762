using System.Collections.Generic;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using System.Drawing;

namespace Cognex.InSight.Validation.Wizard
{
    /// <summary>
    /// The view interface for the define limit tests panel.
    /// </summary>
    public interface IDefineLimitTestsView
    {
        /// <summary>
        /// Sets the symbols.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        void SetSymbols(List<RadTreeNode> nodes);

        /// <summary>
        /// Sets the symbol images.
        /// </summary>
        /// <param name="images">The images.</param>
        void SetSymbolImages(List<Image> images);

        /// <summary>
        /// Sets the limit test images.
        /// </summary>
        /// <param name="images">The images.</param>
        void SetLimitTestImages(List<Image> images);

        /// <summary>
        /// Sets the edit control.
        /// </summary>
        /// <param name="editCtl">The edit CTL.</param>
        void SetEditControl(Control editCtl);

        /// <summary>
        /// Sets the action list.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        void SetActionList(List<RadTreeNode> nodes);

        /// <summary>
        /// Sets the selected node.
        /// </summary>
        /// <param name="node">The node.</param>
        void SetSelectedNode(RadTreeNode node);

        /// <summary>
        /// Sets the selected action.
        /// </summary>
        /// <param name="node">The node.</param>
        void SetSelectedAction(RadTreeNode node);

        /// <summary>
        /// Gets or sets the state of the show entire sheet checkbox.
        /// </summary>
        /// <value>The state of the show entire state checkbox.</value>
        bool ShowEntireSheet { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="IDefineLimitTestsView"/> is locked.
        /// </summary>
        /// <value><c>true</c> if lock; otherwise, <c>false</c>.</value>
        bool Lock { get; set; }
    }
}
