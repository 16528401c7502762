/*
 * A WinForms user control that acts as the view for a TestActionsController. It forwards user
 * actions (tree selections, inline renames, button clicks and assertion type changes) to the
 * controller. The controller in turn calls the ITestActionsView members to fill the two trees,
 * their image lists and the type drop-down, swap the edit panel, and enable or disable buttons.
 * The InSight, Display and ValidationInfo properties only pass through to the controller. When the
 * controller sets the selection or type itself, the matching change handler is detached first, so
 * the controller is not notified of its own change.
 */
using System;
using System.Collections.Generic;
using System.Drawing; 
using System.Windows.Forms;
using Cognex.Telvaren.Common;
using Cognex.Telvaren.JobValidation;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Validation.Resources;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Validation.Editor
{
    public partial class TestActionsControl : UserControl , ITestActionsView, IHaveLayoutConstraints
    {
        /// <summary>
        /// Created once in the constructor. Every event handler and public property delegates to
        /// it.
        /// </summary>
        private readonly TestActionsController mController;

        /// <summary>
        /// Default constructor used by the designer
        /// </summary>
        public TestActionsControl()
        {
            InitializeComponent();

            // Runs before the controller exists, so the four default items and the
            // SelectedIndexChanged handler are already in place; SetAssertionTypes can later
            // replace these items.
            InitializeDropDowns();

            // Created last and handed this view, so any ITestActionsView calls the controller
            // makes operate on fully built controls.
            mController = new TestActionsController(this);
        }

        private void InitializeDropDowns()
        {
            cboAssertionType.Items.Add(Resources.Validation.Is_True);
            cboAssertionType.Items.Add(Resources.Validation.Is_Less_Than);
            cboAssertionType.Items.Add(Resources.Validation.Is_Greater_Than);
            cboAssertionType.Items.Add(Resources.Validation.Is_In_Range);

            // Subscribed here in code rather than in the designer; SetAssertionType detaches and
            // reattaches this same handler.
            cboAssertionType.SelectedIndexChanged += cboAssertionType_SelectedIndexChanged;
        }

        /// <summary>
        /// Called by the parent when the control is hidden.
        /// </summary>
        public void OnClosing() 
        {
            mController.OnClosing();
        }

        /// <summary>
        /// Set the InSight, used to query spreadsheet and job info.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
        public SolmetorInSight InSight 
        {
            // Pass-through to the controller; the Hidden attribute keeps the designer from
            // serializing the value into InitializeComponent.
            get { return mController.InSight; }
            set { mController.InSight = value; }
        }

        /// <summary>
        /// Set the Display, used to query spreadsheet and job info.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
        public SolmetorInSightDisplay Display 
        { 
            get { return mController.Display; }
            set { mController.Display = value; }
        }

        /// <summary>
        /// Set the Validation Info.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
        public TelvarenValidationInfo ValidationInfo 
        {
            get { return mController.ValidationInfo; }
            set { mController.ValidationInfo = value; }
        }

        void ITestActionsView.SetSymbols(List<RadTreeNode> nodes)
        {
            // Appends to any nodes already in the tree; nothing is cleared first.
            treeSymbols.Nodes.AddRange(nodes.ToArray());
        }

        void ITestActionsView.SetSymbolImages(List<Image> images)
        {
            // Appended images take indexes after any already in the list.
            imgSymbols.Images.AddRange(images.ToArray());
        }

        private void treeSymbols_SelectedNodeChanged(object sender, RadTreeViewEventArgs e)
        {
            mController.OnSymbolSelected(e.Node);
        }

        bool ITestActionsView.AddFolderEnabled
        {
            get { return btnAddFolder.Enabled; }
            set { btnAddFolder.Enabled = value; }
        }

        private void btnAddFolder_Click(object sender, EventArgs e)
        {
            mController.OnAddFolder();
        }

        bool ITestActionsView.AddAssertionEnabled
        {
            get { return btnAddAssertion.Enabled; }
            set { btnAddAssertion.Enabled = value; }
        }

        private void btnAddAssertion_Click(object sender, EventArgs e)
        {
            mController.OnAddAssertion();
        }

        bool ITestActionsView.DeleteEnabled
        {
            get { return btnDelete.Enabled; }
            set { btnDelete.Enabled = value; }
        }
        private void btnDelete_Click(object sender, EventArgs e)
        {
            mController.OnDelete();
        }

        void ITestActionsView.SetAssertionImages(List<Image> images)
        {
            imgAssertions.Images.AddRange(images.ToArray());
        }

        void ITestActionsView.SetRootAssertionNode(RadTreeNode node)
        {
            // Clearing first leaves only the given root in the tree; a null node leaves it empty.
            treeAssertions.Nodes.Clear();
            if (node != null)
            {
                treeAssertions.Nodes.Add(node);
            }
        }

        void ITestActionsView.SetCurrentAssertion(RadTreeNode selectedNode)
        {
            // The handler is detached while selecting so that OnAssertionSelected is not called
            // back for a selection the controller made itself.
            treeAssertions.SelectedNodeChanged -= treeAssertions_SelectedNodeChanged;
            treeAssertions.SelectedNode = selectedNode;
            treeAssertions.SelectedNodeChanged += treeAssertions_SelectedNodeChanged;
        }

        void ITestActionsView.RenameAssertion()
        {
            // Needs a selected node. When the edit commits, ValueChanging fires and
            // treeAssertions_ValueChanging passes the new text to the controller.
            treeAssertions.SelectedNode.BeginEdit();
        }

        private void treeAssertions_SelectedNodeChanged(object sender, RadTreeViewEventArgs e)
        {
            mController.OnAssertionSelected(e.Node);
        }

        private void treeAssertions_ValueChanging(object sender, TreeNodeValueChangingEventArgs e)
        {
            // A non-string value becomes null before it reaches the controller.
            var newValue = e.NewValue as string;
            // The controller's result becomes e.Cancel, so a true return rejects the edit and the
            // node keeps its old text.
            e.Cancel = mController.OnRename(e.Node, newValue);
        }

        void ITestActionsView.SetAssertionEditControl(Control control)
        {
            // The previous editor is removed first; a null control leaves the panel empty,
            // otherwise the control is docked to fill it.
            pnlEditControl.Controls.Clear();
            if (control != null)
            {
                control.Dock = DockStyle.Fill;
                pnlEditControl.Controls.Add(control);
            }
        }

        void ITestActionsView.SetAssertionTypes(List<string> types)
        {
            // The old items are removed before the new ones are added, so positions in types
            // become the indexes sent to OnAssertionTypeChanged.
            cboAssertionType.Items.SafeClear();
            cboAssertionType.Items.AddRange(types.ToArray());
        }

        void ITestActionsView.SetAssertionType(int index)
        {
            // Detached while setting the index for the same reason as in SetCurrentAssertion: only
            // user choices reach OnAssertionTypeChanged.
            cboAssertionType.SelectedIndexChanged -= cboAssertionType_SelectedIndexChanged;
            cboAssertionType.SelectedIndex = index;
            cboAssertionType.SelectedIndexChanged += cboAssertionType_SelectedIndexChanged;
        }

        bool ITestActionsView.AssertionTypeEnabled
        {
            get { return cboAssertionType.Enabled; }
            set { cboAssertionType.Enabled = value; }
        }

        private void cboAssertionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Sends the index into the current item list rather than the item text.
            mController.OnAssertionTypeChanged(cboAssertionType.SelectedIndex);
        }

        private void btnAddSettings_Click(object sender, EventArgs e)
        {
            mController.OnAddSettings();
        }

        bool ITestActionsView.RenameEnabled
        {
            get { return btnRename.Enabled; }
            set { btnRename.Enabled = value; }
        }

        private void btnRename_Click(object sender, EventArgs e)
        {
            // Uses the single-argument OnRename, unlike the inline edit path, which also passes
            // the new name.
            mController.OnRename(treeAssertions.SelectedNode);
        }

        private void lblAssertionType_Click(object sender, EventArgs e)
        {
        }

        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            // Tells the hosting layout that this control's buttons should size themselves to their
            // content.
            return new
            LayoutConstraints
            {
                ButtonsShouldAutosize = true
            };
        }
    }
}
