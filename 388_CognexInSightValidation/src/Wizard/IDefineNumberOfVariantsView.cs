using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Validation.Wizard
{
    /// <summary>
    /// Presents the specific interface for defining the variants.
    /// </summary>
    public interface IDefineNumberOfVariantsView
    {
        /// <summary>
        /// Sets the nodes.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        /// <param name="selectedIndex">Index of the selected.</param>
        /// <param name="edit">if set to <c>true</c> [edit].</param>
        void SetNodes(List<RadTreeNode> nodes, int selectedIndex, bool edit);

        /// <summary>
        /// Gets or sets a value indicating whether [button move up enabled].
        /// </summary>
        /// <value><c>true</c> if [button move up enabled]; otherwise, <c>false</c>.</value>
        bool MoveUpEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [button move down enabled].
        /// </summary>
        /// <value><c>true</c> if [button move down enabled]; otherwise, <c>false</c>.</value>
        bool MoveDownEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [button rename enabled].
        /// </summary>
        /// <value><c>true</c> if [button rename enabled]; otherwise, <c>false</c>.</value>
        bool RenameEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [button delete enabled].
        /// </summary>
        /// <value><c>true</c> if [button delete enabled]; otherwise, <c>false</c>.</value>
        bool DeleteEnabled { get; set; }
    }
}
