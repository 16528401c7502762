/*
 * Hosts the assertion editor as a passive view: every button, tree and combo box event is handed
 * to an AssertionsController built around this control, and the controller drives the screen back
 * through the explicit IAssertionsView members. The two setters that change a selection from code
 * unhook their own change handler first, so the controller's updates do not loop back into it as
 * user actions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.InSight.Validation {
    public partial class AssertionsControl : UserControl, IAssertionsView {
        /// <summary>
        /// The controls are created before the controller receives this view, so any view member
        /// the controller calls while starting up finds them in place.
        /// </summary>
        public AssertionsControl() {
            InitializeComponent();
            mController = new AssertionsController(this);
        }

        public void OnClosing() {
            mController.OnClosing();
        }

        /// <summary>
        /// Both properties only pass through to the controller; the control keeps no copy of its
        /// own.
        /// </summary>
        public SolmetorInSight InSight {
            get {
                return mController.InSight;
            }
            set {
                mController.InSight = value;
            }
        }

        public ValidationInfo ValidationInfo {
            get {
                return mController.ValidationInfo;
            }
            set {
                mController.ValidationInfo = value;
            }
        }

        #region IAssertionsView Members

        /// <summary>
        /// Appends rather than replaces, so a second call adds another copy of the nodes; each
        /// node's ImageIndex points into the list filled by SetSymbolImages.
        /// </summary>
        void IAssertionsView.SetSymbols(List<TreeNode> nodes) {
            treeSymbols.Nodes.AddRange(nodes.ToArray());
        }

        void IAssertionsView.SetSymbolImages(List<Image> images) {
            imgSymbols.Images.AddRange(images.ToArray());
        }

        private void treeSymbols_AfterSelect(object sender, TreeViewEventArgs e) {
            mController.OnSymbolSelected(e.Node);
        }

        bool IAssertionsView.AddFolderEnabled {
            get {
                return btnAddFolder.Enabled;
            }
            set {
                btnAddFolder.Enabled = value;
            }
        }

        private void btnAddFolder_Click(object sender, EventArgs e) {
            mController.OnAddFolder();
        }

        bool IAssertionsView.AddAssertionEnabled {
            get {
                return btnAddAssertion.Enabled;
            }
            set {
                btnAddAssertion.Enabled = value;
            }
        }

        private void btnAddAssertion_Click(object sender, EventArgs e) {
            mController.OnAddAssertion();
        }

        bool IAssertionsView.DeleteEnabled {
            get {
                return btnDelete.Enabled;
            }
            set {
                btnDelete.Enabled = value;
            }
        }

        private void btnDelete_Click(object sender, EventArgs e) {
            mController.OnDelete();
        }

        void IAssertionsView.SetAssertionImages(List<Image> images) {
            imgAssertions.Images.AddRange(images.ToArray());
        }

        /// <summary>
        /// Clears first, so at most one root is shown; passing null leaves the tree empty.
        /// </summary>
        void IAssertionsView.SetRootAssertionNode(TreeNode node) {
            treeAssertions.Nodes.Clear();
            if (node != null)
                treeAssertions.Nodes.Add(node);
        }

        /// <summary>
        /// The handler is detached while selecting, so a selection made from code does not call
        /// OnAssertionSelected back into the controller; it is reattached afterwards.
        /// </summary>
        void IAssertionsView.SetCurrentAssertion(TreeNode selectedNode) {
            treeAssertions.AfterSelect -= new TreeViewEventHandler(this.treeAssertions_AfterSelect);
            treeAssertions.SelectedNode = selectedNode;
            treeAssertions.AfterSelect += new TreeViewEventHandler(this.treeAssertions_AfterSelect);
        }

        /// <summary>
        /// Expects a selected node; the designer turns on LabelEdit, and the edited text comes back
        /// through treeAssertions_AfterLabelEdit.
        /// </summary>
        void IAssertionsView.RenameAssertion() {
            treeAssertions.SelectedNode.BeginEdit();
        }

        private void treeAssertions_AfterLabelEdit(object sender, NodeLabelEditEventArgs e) {
            // A true result from the controller rejects the new label and keeps the old one; Label
            // is null when the user leaves the text unchanged.
            e.CancelEdit = mController.OnRename(e.Node, e.Label);
        }


        private void treeAssertions_AfterSelect(object sender, TreeViewEventArgs e) {
            mController.OnAssertionSelected(e.Node);
        }

        /// <summary>
        /// Whatever was in the group box is removed first; the new editor is docked to fill it, and
        /// null leaves the box empty.
        /// </summary>
        void IAssertionsView.SetAssertionEditControl(Control control) {
            grpAssertion.Controls.Clear();
            if (control != null) {
                control.Dock = DockStyle.Fill;
                grpAssertion.Controls.Add(control);
            }
        }

        /// <summary>
        /// Replaces the designer's preset items, so the index used by SetAssertionType and by
        /// OnAssertionTypeChanged is a position in this list.
        /// </summary>
        void IAssertionsView.SetAssertionTypes(List<string> types) {
            cboAssertionType.Items.Clear();
            cboAssertionType.Items.AddRange(types.ToArray());
        }

        void IAssertionsView.SetAssertionType(int index) {
            cboAssertionType.SelectedIndexChanged -= new EventHandler(this.cboAssertionType_SelectedIndexChanged);
            // Same detach as SetCurrentAssertion; an index of -1 clears the selection.
            cboAssertionType.SelectedIndex = index;
            cboAssertionType.SelectedIndexChanged += new EventHandler(this.cboAssertionType_SelectedIndexChanged);
        }

        bool IAssertionsView.AssertionTypeEnabled {
            get {
                return cboAssertionType.Enabled;
            }
            set {
                cboAssertionType.Enabled = value;
            }
        }


        private void cboAssertionType_SelectedIndexChanged(object sender, EventArgs e) {
            // Because programmatic changes are suppressed, this reports only choices the user
            // makes.
            mController.OnAssertionTypeChanged(cboAssertionType.SelectedIndex);
        }
        #endregion

        private AssertionsController mController;

        // settings
        private void btnAddSettings_Click(object sender, EventArgs e) {
            mController.OnAddSettings();
        }
        private void btnRename_Click(object sender, EventArgs e) {
            // Sends only the selected node, which is null when nothing is selected.
            mController.OnRename(this.treeAssertions.SelectedNode);
        }

        private void lblAssertionType_Click(object sender, EventArgs e) {

        }
    }
}
