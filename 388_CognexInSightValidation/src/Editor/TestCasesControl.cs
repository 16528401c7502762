/*
 * A WinForms user control that works as a passive view for TestCasesController: it shows the
 * test-case tree and three resource trees, and turns every button click, selection, rename and tab
 * change into a call on the controller. The controller pushes data back through the ITestCasesView
 * members, which replace tree contents and set button and radio states. The InSight and
 * ValidationInfo properties keep no state here and pass straight through to the controller. The
 * constructor must run InitializeComponent before it fills the image list and creates the
 * controller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Cognex.Telvaren.Services;
using Cognex.InSight.Controls.UI.Behavior;

namespace Cognex.InSight.Validation.Editor
{
    /// <summary>
    /// Provides a UI for creating and editing a collection of test cases.
    /// </summary>
    public partial class TestCasesControl : UserControl, ITestCasesView, IHaveLayoutConstraints
    {
        /// <summary>
        /// Created once in the constructor with this control as its view. Every public property and
        /// event handler delegates to it.
        /// </summary>
        private readonly TestCasesController mController;

        /// <summary>
        /// Constructor
        /// </summary>
        public TestCasesControl()
        {
            InitializeComponent();
            // The images go in at indexes 0, 1 and 2 in this order. treeTestCases is set to
            // ImageIndex 0, so a node that sets no index of its own shows the first image.
            // Reordering these lines changes which icon each index shows.
            imageList.Images.Add(Cognex.Explorer.IconResources.results_LedNone_16);
            imageList.Images.Add(Cognex.Explorer.IconResources.results_LedPass_16);
            imageList.Images.Add(Cognex.Explorer.IconResources.results_LedFail_16);

            // Created after InitializeComponent and the image list are ready, so any calls the
            // controller makes back through ITestCasesView reach controls that already exist.
            mController = new TestCasesController(this);
        }

        /// <summary>
        /// Gets or sets the InSight object being edited by the control.
        /// </summary>
        public SolmetorInSight InSight
        {
            get => mController.InSight;
            set => mController.InSight = value;
        }

        /// <summary>
        /// Gets the vision validation service.
        /// </summary>
        private ITelvarenVisionValidationService VisionValidationService => mController.VisionValidationService;

        /// <summary>
        /// Gets or sets the validation information used to populate the control.
        /// </summary>
        public Cognex.Telvaren.JobValidation.TelvarenValidationInfo ValidationInfo
        {
            get => mController.ValidationInfo;
            set => mController.ValidationInfo = value;
        }

        #region <ITestCasesView>
        /// <summary>
        /// Replaces the whole tree rather than merging: it clears the nodes, then adds the new list
        /// in order. An empty list leaves the tree empty.
        /// </summary>
        void ITestCasesView.SetTestCaseNodes(List<RadTreeNode> nodes)
        {
            treeTestCases.Nodes.Clear();
            treeTestCases.Nodes.AddRange(nodes.ToArray());
        }

        void ITestCasesView.SetImageNodes(List<RadTreeNode> nodes)
        {
            treeImageActions.Nodes.Clear();
            treeImageActions.Nodes.AddRange(nodes.ToArray());
        }

        void ITestCasesView.SetSetupActionNodes(List<RadTreeNode> nodes)
        {
            treeSetupActions.Nodes.Clear();
            treeSetupActions.Nodes.AddRange(nodes.ToArray());
        }

        void ITestCasesView.SetTestActionNodes(List<RadTreeNode> nodes)
        {
            treeTestActions.Nodes.Clear();
            treeTestActions.Nodes.AddRange(nodes.ToArray());
        }

        /// <summary>
        /// The add-test-case operation is backed by btnAddFolder.
        /// </summary>
        bool ITestCasesView.AddTestCaseEnabled
        {
            get { return btnAddFolder.Enabled; }
            set { btnAddFolder.Enabled = value; }
        }

        bool ITestCasesView.RenameTestCaseEnabled
        {
            get { return btnRename.Enabled; }
            set { btnRename.Enabled = value; }
        }

        bool ITestCasesView.DeleteTestCaseEnabled
        {
            get { return btnDelete.Enabled; }
            set { btnDelete.Enabled = value; }
        }

        bool ITestCasesView.AddActionToTestCaseEnabled
        {
            get { return btnAddAction.Enabled; }
            set { btnAddAction.Enabled = value; }
        }

        bool ITestCasesView.MoveUpEnabled
        {
            get { return btnMoveUp.Enabled; }
            set { btnMoveUp.Enabled = value; }
        }

        bool ITestCasesView.MoveDownEnabled
        {
            get { return btnMoveDown.Enabled; }
            set { btnMoveDown.Enabled = value; }
        }

        void ITestCasesView.SelectTestCaseNode(RadTreeNode node)
        {
            treeTestCases.SelectedNode = node;
        }

        /// <summary>
        /// The getter reads only rbtnPass, while the setter enables or disables both radio buttons
        /// together.
        /// </summary>
        bool ITestCasesView.ExpectedResultEnabled
        {
            get { return rbtnPass.Enabled; }
            set { rbtnPass.Enabled = rbtnBad.Enabled = value; }
        }

        Cognex.Telvaren.JobValidation.TelvarenValidationStatus ITestCasesView.ExpectedResult
        {
            get
            {
                // Stays Unknown when neither radio button is checked, which is the state the
                // setter's default case produces.
                var result = Cognex.Telvaren.JobValidation.TelvarenValidationStatus.Unknown;
                if (rbtnPass.Checked)
                {
                    result = Cognex.Telvaren.JobValidation.TelvarenValidationStatus.Pass;
                }
                else if (rbtnBad.Checked)
                {
                    result = Cognex.Telvaren.JobValidation.TelvarenValidationStatus.Fail;
                }
                return result;
            }
            set
            {
                // Only rbtnPass has a CheckedChanged handler, so user choices reach the controller
                // through it. Unhooking it around the switch stops a value set by the controller
                // from coming back as a user change through OnExpectedResultChanged.
                rbtnPass.CheckedChanged -= rbtnPass_CheckedChanged;

                switch (value)
                {
                    case Cognex.Telvaren.JobValidation.TelvarenValidationStatus.Pass:
                        rbtnPass.Checked = true;
                        break;
                    case Cognex.Telvaren.JobValidation.TelvarenValidationStatus.Fail:
                        rbtnBad.Checked = true;
                        break;
                    // Unknown, and any other status, clears both buttons, so the getter then
                    // returns Unknown.
                    default:
                        rbtnPass.Checked = false;
                        rbtnBad.Checked = false;
                        break;
                }

                rbtnPass.CheckedChanged += rbtnPass_CheckedChanged;
            }
        }

        void ITestCasesView.SetSelectedTestCase(RadTreeNode node, bool edit)
        {
            treeTestCases.SelectedNode = node;
            // Starts in-place editing of the newly selected node. A null node skips the edit.
            node?.BeginEdit();
        }
        #endregion

        #region <private event handlers>
        private void rbtnPass_CheckedChanged(object sender, EventArgs e)
        {
            mController.OnExpectedResultChanged();
        }

        private void btnAddTestCase_Click(object sender, EventArgs e)
        {
            mController.OnAddTestCase();
        }

        private void btnDeleteTestCase_Click(object sender, EventArgs e)
        {
            mController.OnDeleteTestCase();
        }

        private void btnAddToTestCase_Click(object sender, EventArgs e)
        {
            mController.OnAddActionToTestCase();
        }

        private void treeTestCases_DoubleClick(object sender, EventArgs e)
        {
            mController.OnTestCaseDoubleClick();
        }

        private void treeTestActions_SelectedNodeChanged(object sender, RadTreeViewEventArgs e)
        {
            mController.OnTestActionSelected(e.Node);
        }

        private void treeSetupActions_SelectedNodeChanged(object sender, RadTreeViewEventArgs e)
        {
            mController.OnSetupActionSelected(e.Node);
        }

        private void treeImageActions_SelectedNodeChanged(object sender, RadTreeViewEventArgs e)
        {
            mController.OnImageActionSelected(e.Node);
        }

        private void treeTestCases_SelectedNodeChanged(object sender, RadTreeViewEventArgs e)
        {
            mController.OnTestCaseSelected(e.Node);
        }

        private void treeTestCases_ValueChanging(object sender, TreeNodeValueChangingEventArgs e)
        {
            // NewValue arrives as object, and a non-string value becomes null before it reaches
            // the controller.
            var newValue = e.NewValue as string;
            // The controller's return value cancels the edit. True rejects the new name and keeps
            // the old text; false accepts it.
            e.Cancel = mController.OnTestCaseRenamed(e.Node, newValue);
        }

        private void tabControl_SelectedPageChanged(object sender, EventArgs e)
        {
            // The index follows the order the pages were added in the designer: 0 for image
            // actions, 1 for setup actions, 2 for test actions. Reordering the pages changes what
            // the controller receives.
            var index = tabControl.Pages.IndexOf(tabControl.SelectedPage);
            mController.OnTabIndexChanged(index);
        }

        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            // Detaches the selection handler while the controller reorders nodes, so moving the
            // selected node does not trigger OnTestCaseSelected. Removing a new delegate instance
            // works because delegates compare equal when their target and method match.
            this.treeTestCases.SelectedNodeChanged -= new Telerik.WinControls.UI.RadTreeView.RadTreeViewEventHandler(this.treeTestCases_SelectedNodeChanged);
            mController.OnMoveUp();
            this.treeTestCases.SelectedNodeChanged += new Telerik.WinControls.UI.RadTreeView.RadTreeViewEventHandler(this.treeTestCases_SelectedNodeChanged);
        }

        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            // The same detach and reattach as in move up keeps selection events from firing while
            // a node moves down.
            this.treeTestCases.SelectedNodeChanged -= new Telerik.WinControls.UI.RadTreeView.RadTreeViewEventHandler(this.treeTestCases_SelectedNodeChanged);
            mController.OnMoveDown();
            this.treeTestCases.SelectedNodeChanged += new Telerik.WinControls.UI.RadTreeView.RadTreeViewEventHandler(this.treeTestCases_SelectedNodeChanged);
        }

        private void TestCasesControl_VisibleChanged(object sender, EventArgs e)
        {
            mController.OnVisibleChanged();
        }

        private void btnRename_Click(object sender, EventArgs e)
        {
            mController.OnTestCaseRename();
        }
        #endregion

        #region <IHaveLayoutConstraints Member>
        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            // Asks the hosting layout to size the buttons automatically.
            return new LayoutConstraints { ButtonsShouldAutosize = true };
        }
        #endregion
    }
}
