using System.Collections.Generic;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using System.Drawing;

namespace Cognex.InSight.Validation.Wizard
{
    /// <summary>
    /// Presents the specific interface for defining the test actions.
    /// </summary>
    public interface IDefineTestActionsView
    {
        /// <summary>
        /// Sets the image.
        /// </summary>
        /// <param name="image">The image.</param>
        void SetImage(SolmetorImage image);

        /// <summary>
        /// Sets the image file.
        /// </summary>
        /// <param name="filename">The filename.</param>
        void SetImageFile(string filename);

        /// <summary>
        /// Sets the tests.
        /// </summary>
        /// <param name="defects">The defects.</param>
        /// <param name="selected">The node to be selected.</param>
        /// <param name="edit">true to put the node to be selected into edit mode.</param>
        void SetTests(List<RadTreeNode> defects, RadTreeNode selected, bool edit);

        /// <summary>
        /// Gets or sets a value indicating whether [button rename enabled].
        /// </summary>
        /// <value><c>true</c> if [button rename enabled]; otherwise, <c>false</c>.</value>
        bool RenameTestEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [button delete enabled].
        /// </summary>
        /// <value><c>true</c> if [button Delete enabled]; otherwise, <c>false</c>.</value>
        bool DeleteTestEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [test action type enabled].
        /// </summary>
        /// <value><c>true</c> if [test action type enabled]; otherwise, <c>false</c>.</value>
        bool TestActionTypeEnabled { get; set; }

        /// <summary>
        /// Sets the test control.
        /// </summary>
        /// <param name="editControl">The edit control.</param>
        void SetTestControl(Control editControl);

        /// <summary>
        /// Sets the test action types.
        /// </summary>
        /// <param name="testActionTypes">The test action types.</param>
        void SetTestActionTypes(List<string> testActionTypes);

        /// <summary>
        /// Sets the type of the test action.
        /// </summary>
        /// <param name="index">The index.</param>
        void SetTestActionType(int index);

        /// <summary>
        /// Sets the test help.
        /// </summary>
        /// <param name="text">The text.</param>
        void SetTestHelp(string text);

        /// <summary>
        /// Sets the tree icons.
        /// </summary>
        /// <param name="images">The images.</param>
        void SetTreeIcons(List<Image> images);

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="IDefineTestActionsView"/> is locked.
        /// </summary>
        /// <value><c>true</c> if lock; otherwise, <c>false</c>.</value>
        bool Lock { get; set; }
    }
}
