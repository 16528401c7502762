using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Validation.Editor
{
    /// <summary>
    /// Represents a view for displaying groups of setup and test cases.
    /// </summary>
    internal interface ITestActionsView
    {
        #region displaying
        /// <summary>
        /// Sets the symbol nodes.
        /// </summary>
        /// <param name="nodes">The symbol nodes.</param>
        void SetSymbols(List<RadTreeNode> nodes);

        /// <summary>
        /// Sets the symbol images.
        /// </summary>
        /// <param name="images">The images.</param>
        void SetSymbolImages(List<Image> images);

        /// <summary>
        /// Sets the assertion images.
        /// </summary>
        /// <param name="images">The images.</param>
        void SetAssertionImages(List<Image> images);

        /// <summary>
        /// Gets or sets whether the AddAssertion button is enabled.
        /// </summary>
        bool AddAssertionEnabled { get; set; }

        /// <summary>
        /// Gets or sets whether the AddFolder button is enabled.
        /// </summary>
        bool AddFolderEnabled { get; set; }

        /// <summary>
        /// Gets or sets whether the Rename button is enabled.
        /// </summary>
        bool RenameEnabled { get; set; }

        /// <summary>
        /// Gets or sets whether the Delete button is enabled.
        /// </summary>
        bool DeleteEnabled { get; set; }
        #endregion

        #region tree validation editor

        /// <summary>
        /// Sets the root assertion node.
        /// </summary>
        /// <param name="node">The node.</param>
        void SetRootAssertionNode(RadTreeNode node);
        #endregion

        #region setting assertion info
        /// <summary>
        /// Sets the current assertion.
        /// </summary>
        /// <param name="selectedNode">The selected node.</param>
        void SetCurrentAssertion(RadTreeNode selectedNode);

        /// <summary>
        /// Sets the assertion edit control.
        /// </summary>
        /// <param name="control">The control.</param>
        void SetAssertionEditControl(Control control);
        #endregion

        #region assertion type

        /// <summary>
        /// Sets the type of the assertion.
        /// </summary>
        /// <param name="index">The index.</param>
        void SetAssertionType(int index);

        /// <summary>
        /// Sets the assertion types.
        /// </summary>
        /// <param name="types">The types.</param>
        void SetAssertionTypes(List<string> types);

        /// <summary>
        /// Gets or sets whether the type combo box is enabled.
        /// </summary>
        bool AssertionTypeEnabled { get; set; }
        #endregion

        /// <summary>
        /// Asks the control to place the current node into edit mode.
        /// </summary>
        void RenameAssertion();
   }
}
