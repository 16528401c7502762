using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Validation.Editor
{
    /// <summary>
    /// The view for setup cases.
    /// </summary>
    internal interface ISetupActionsControl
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
        /// <param name="images">The symbol images.</param>
        void SetSymbolImages(List<Image> images);

        /// <summary>
        /// Sets the setup images.
        /// </summary>
        /// <param name="images">The setup images.</param>
        void SetSetupImages(List<Image> images);
        #endregion

        #region enabling
        /// <summary>
        /// Gets and sets whether the AddFolder button is enabled.
        /// </summary>
        bool AddFolderEnabled { get; set; }

        /// <summary>
        /// Gets and sets whether the AddSetup button is enabled.
        /// </summary>
        bool AddSetupEnabled { get; set; }

        /// <summary>
        /// Gets and sets whether the Rename button is enabled.
        /// </summary>
        bool RenameEnabled { get; set; }

        /// <summary>
        /// Gets and sets whether the Delete button is enabled.
        /// </summary>
        bool DeleteEnabled { get; set; }
        #endregion

        #region accessing setups
        /// <summary>
        /// Sets the current setup nodes.
        /// </summary>
        /// <param name="nodes">The setup nodes.</param>
        void SetSetupNodes(List<RadTreeNode> nodes);

        /// <summary>
        /// Sets the current setup.
        /// </summary>
        /// <param name="selectedNode">The selected node.</param>
        void SetCurrentSetup(RadTreeNode selectedNode);
        #endregion

        #region setup edit control
        /// <summary>
        /// Sets the setup edit control.
        /// </summary>
        /// <param name="control">The control.</param>
        void SetSetupEditControl(Control control);
        #endregion
    }
}
