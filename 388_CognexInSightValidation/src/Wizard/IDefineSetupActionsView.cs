using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Validation.Wizard
{
    /// <summary>
    /// The view interface for the define setup actions panel.
    /// </summary>
    public interface IDefineSetupActionsView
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
        /// Sets the selected node.
        /// </summary>
        /// <param name="node">The node.</param>
        void SetSelectedNode(RadTreeNode node);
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
        /// Sets the selected action.
        /// </summary>
        /// <param name="node">The node.</param>
        void SetSelectedAction(RadTreeNode node);
        /// <summary>
        /// Gets or sets a value indicating whether [button move up enabled].
        /// </summary>
        /// <value>
        /// <c>true</c> if [button move up enabled]; otherwise, <c>false</c>.
        /// </value>
        bool MoveUpEnabled { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [button move down enabled].
        /// </summary>
        /// <value>
        /// <c>true</c> if [button move down enabled]; otherwise, <c>false</c>.
        /// </value>
        bool MoveDownEnabled { get; set; }
        /// <summary>
        /// Gets or sets the state of the show entire sheet checkbox.
        /// </summary>
        /// <value>
        /// The state of the show entire sheet checkbox.
        /// </value>
        bool ShowEntireSheet { get; set; }
        /// <summary>
        /// Shows the cell.
        /// </summary>
        /// <param name="loc">The loc.</param>
        void ShowCell(SolmetorCellLocation loc);
    }
}
