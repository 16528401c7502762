using System.Collections.Generic;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Cognex.Telvaren.JobValidation;

namespace Cognex.InSight.Validation.Editor
{
    /// <summary>
    /// The view interface for looking at test cases.
    /// 
    /// Since there is no abstraction for the tree control, we pass in a 
    /// List of the root nodes of the teste cases trees.  The presenter
    /// does the work of populating each node.
    /// </summary>
    public interface ITestCasesView
    {
        #region accessing data
        /// <summary>
        /// Sets the test case nodes.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        void SetTestCaseNodes(List<RadTreeNode> nodes);

        /// <summary>
        /// Sets the image nodes.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        void SetImageNodes(List<RadTreeNode> nodes);

        /// <summary>
        /// Sets the setup action nodes.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        void SetSetupActionNodes(List<RadTreeNode> nodes);

        /// <summary>
        /// Sets the test action nodes.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        void SetTestActionNodes(List<RadTreeNode> nodes);


        /// <summary>
        /// Sets the selected test case.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="edit">if set to <c>true</c> [edit].</param>
        void SetSelectedTestCase(RadTreeNode node, bool edit);
        #endregion

        #region toggling buttons
        /// <summary>
        /// Gets or sets a value indicating whether [add test case enabled].
        /// </summary>
        /// <value><c>true</c> if [add test case enabled]; otherwise, <c>false</c>.</value>
        bool AddTestCaseEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [button rename].
        /// </summary>
        /// <value><c>true</c> if [button rename]; otherwise, <c>false</c>.</value>
        bool RenameTestCaseEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [button delete].
        /// </summary>
        /// <value><c>true</c> if [button delete]; otherwise, <c>false</c>.</value>
        bool DeleteTestCaseEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [add action to test case enabled].
        /// </summary>
        /// <value><c>true</c> if [add action to test case enabled]; otherwise, <c>false</c>.</value>
        bool AddActionToTestCaseEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [button move up].
        /// </summary>
        /// <value><c>true</c> if [button move up]; otherwise, <c>false</c>.</value>
        bool MoveUpEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [button move down].
        /// </summary>
        /// <value><c>true</c> if [button move down]; otherwise, <c>false</c>.</value>
        bool MoveDownEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [expected result enabled].
        /// </summary>
        /// <value><c>true</c> if [expected result enabled]; otherwise, <c>false</c>.</value>
        bool ExpectedResultEnabled { get; set; }

        /// <summary>
        /// Gets or sets the expected result.
        /// </summary>
        /// <value>The expected result.</value>
        TelvarenValidationStatus ExpectedResult { get; set; }

        #endregion

        /// <summary>
        /// Selects the node.
        /// </summary>
        /// <param name="node">The node.</param>
        void SelectTestCaseNode(RadTreeNode node);
   }
}
