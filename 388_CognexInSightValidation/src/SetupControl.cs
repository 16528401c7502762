/*
 * A WinForms user control that acts as the view for a SetupController it creates with itself as
 * the ISetupControl. Button clicks, tree selections and label edits are passed straight to the
 * controller. The controller drives the view back through the ISetupControl members: it fills the
 * symbol and setup trees and their image lists, enables buttons, selects or starts renaming nodes,
 * and swaps the editor inside the Setup group. InSight and ValidationInfo pass through to the
 * controller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Validation;

namespace Cognex.InSight.Validation
{
    /// <summary>
    /// This User Control lets you manage the validation setups of the available symbols.
    /// </summary>
    public partial class SetupControl : UserControl, ISetupControl
    {
        #region Construction / Destruction

        public SetupControl()
        {
            // The trees and buttons are built before the controller gets this view, so they exist
            // by the time it can use them.
            InitializeComponent();

            // initialize controller
            this.mController = new SetupController(this);
        }

        public void OnClosing()
        {
            // Nothing in this control calls this, so the host must call it when it closes.
            mController.OnClosing();
        }

        #endregion // Construction / Destruction


        #region Properties

        public SolmetorInSight InSight
        {
            get { return mController.InSight; }
            set { mController.InSight = value; }
        }

        public ValidationInfo ValidationInfo
        {
            get { return mController.ValidationInfo; }
            set { mController.ValidationInfo = value; }
        }

        #endregion // Properties


        #region Members (private)
        private SetupController mController;
        #endregion // Members (private)


        #region ISetupControl Members
        void ISetupControl.SetSymbols(List<TreeNode> nodes)
        {
            // The nodes are appended to the tree, so a second call adds them again beside the
            // first set.
            treeSymbols.Nodes.AddRange(nodes.ToArray());
        }

        void ISetupControl.SetSymbolImages(List<Image> images)
        {
            // Images are appended, so a node's image index counts from the first image ever added.
            imgSymbols.Images.AddRange(images.ToArray());
        }

        private void treeSymbols_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.mController.OnSymbolSelected(e.Node);
        }

        // enable / disable Add Folder button
        bool ISetupControl.AddFolderEnabled
        {
            get { return btnAddFolder.Enabled; }
            set { btnAddFolder.Enabled = value; }
        }

        // Add Folder button
        private void btnAddFolder_Click(object sender, EventArgs e)
        {
            mController.OnAddFolder();
        }

        // enable / disable Add Setup button
        bool ISetupControl.AddSetupEnabled
        {
            get { return btnAddSetup.Enabled; }
            set { btnAddSetup.Enabled = value; }
        }

        // Add Setup button
        private void btnAddSetup_Click(object sender, EventArgs e)
        {
            mController.OnAddSetup();
        }

        // enable / disable Delete button
        bool ISetupControl.DeleteEnabled
        {
            get { return btnDelete.Enabled; }
            set { btnDelete.Enabled = value; }
        }

        // Delete button
        private void btnDelete_Click(object sender, EventArgs e)
        {
            mController.OnDelete();
        }

        // setup images
        void ISetupControl.SetSetupImages(List<Image> images)
        {
            imgSetups.Images.AddRange(images.ToArray());
        }

        // root setup node
        void ISetupControl.SetRootSetupNode(TreeNode node)
        {
            // clear old
            treeSetups.Nodes.Clear();

            // Passing null leaves the setup tree empty.
            if (node != null)
            {
                // add new
                treeSetups.Nodes.Add(node);
            }
        }

        // select the current setup
        void ISetupControl.SetCurrentSetup(TreeNode selectedNode)
        {
            treeSetups.SelectedNode = selectedNode;
        }

        // rename current setup
        void ISetupControl.RenameSetup()
        {
            // A node must be selected first, because BeginEdit is called on SelectedNode directly.
            treeSetups.SelectedNode.BeginEdit();
        }

        // setup selected
        private void treeSetups_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.mController.OnSetupSelected(e.Node);
        }

        // rename setup
        private void treeSetups_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // The controller's return value becomes CancelEdit, so true rejects the typed label
            // and the node keeps its old text. If the user cancels the edit, the label is null.
            e.CancelEdit = this.mController.OnRename(e.Node, e.Label);
        }
        #endregion


        #region ISetupControl Members (setup edit)
        void ISetupControl.SetSetupEditControl(Control control)
        {
            // remove any controls
            grpSetup.Controls.Clear();

            // add one if provided
            if (control != null)
            {
                // Fill docking sizes the editor to the group box and resizes it with the group.
                // The earlier Clear only removes the old editor and does not dispose it.
                control.Dock = DockStyle.Fill;
                grpSetup.Controls.Add(control);
            }
        }
        #endregion

        private void btnRename_Click(object sender, EventArgs e)
        {
            // This uses the single-argument overload, so no new label text is passed, unlike in
            // the label-edit handler.
            mController.OnRename(treeSetups.SelectedNode);
        }
    }
}
