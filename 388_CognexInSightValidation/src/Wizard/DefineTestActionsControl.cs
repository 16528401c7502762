// Written for this build: the wizard's hardware-test page that no part holds (WizardDialog makes
// it; DefineTestActionsController drives it through IDefineTestActionsView). Its controls are laid
// out in code.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display;
using Cognex.Telvaren.JobValidation;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Validation.Wizard
{
    /// <summary>
    /// The tests on the left (add, rename, delete), the test image on the right (acquired or
    /// loaded), and the selected test's type and editor below.
    /// </summary>
    public class DefineTestActionsControl : UserControl, IWizardControl, IDefineTestActionsView, ILockWizardControl
    {
        readonly DefineTestActionsController mController;
        readonly RadTreeView treeTests = new RadTreeView { Dock = DockStyle.Fill, HideSelection = false, LabelEdit = true };
        readonly ImageList imgTests = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
        readonly PictureBox picImage = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
        readonly ComboBox cboTestType = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        readonly Label lblHelp = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 32 };
        readonly Panel pnlTestControl = new Panel { Dock = DockStyle.Fill };
        readonly Button btnRename = new Button { Text = "Rename", AutoSize = true };
        readonly Button btnDelete = new Button { Text = "Delete", AutoSize = true };
        bool mLock;

        public event EventHandler LockChanged;

        public DefineTestActionsControl()
        {
            treeTests.ImageList = imgTests;
            var btnAdd = new Button { Text = "Add", AutoSize = true };
            var btnAcquire = new Button { Text = "Acquire Image", AutoSize = true };
            var btnLoad = new Button { Text = "Load Image", AutoSize = true };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { btnAdd, btnRename, btnDelete, btnAcquire, btnLoad });
            var edit = new Panel { Dock = DockStyle.Bottom, Height = 160 };
            edit.Controls.Add(pnlTestControl);
            edit.Controls.Add(cboTestType);
            edit.Controls.Add(lblHelp);
            var split = new SplitContainer { Dock = DockStyle.Fill };
            split.Panel1.Controls.Add(treeTests);
            split.Panel2.Controls.Add(picImage);
            Controls.Add(split);
            Controls.Add(edit);
            Controls.Add(buttons);
            mController = new DefineTestActionsController(this);
            btnAdd.Click += (s, e) => mController.OnAddTest();
            btnRename.Click += (s, e) => mController.OnRenameTest();
            btnDelete.Click += (s, e) => mController.OnDeleteTest(treeTests.SelectedNode as RadTreeNode);
            btnAcquire.Click += (s, e) => mController.OnAcquireImage();
            btnLoad.Click += (s, e) => mController.OnLoadImage();
            cboTestType.SelectedIndexChanged += cboTestType_SelectedIndexChanged;
            treeTests.SelectedNodeChanged += treeTests_SelectedNodeChanged;
            treeTests.AfterLabelEdit += (s, e) => { if (e.Label != null) e.CancelEdit = mController.OnTestRenamed(e.Node as RadTreeNode, e.Label); };
            treeTests.KeyDown += (s, e) => e.Handled = mController.OnKeyDown(e.KeyCode);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorInSight InSight
        {
            get { return mController.InSight; }
            set { mController.InSight = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorInSightDisplay Display
        {
            get { return mController.Display; }
            set { mController.Display = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TelvarenValidationInfo ValidationInfo
        {
            get { return mController.ValidationInfo; }
            set { mController.ValidationInfo = value; }
        }

        public void SetStartingAction(TelvarenValidationActionBase actionBase)
        {
            mController.SetStartingAction(actionBase);
        }

        bool IWizardControl.Visible { get { return Visible; } set { Visible = value; } }
        void IWizardControl.BeginEdit() { mController.BeginEdit(); }
        void IWizardControl.EndEdit() { mController.EndEdit(); }
        string IWizardControl.GetTitleString(string variant) { return Resources.Validation.HardwareTestActions; }
        string IWizardControl.GetHelpString() { return Resources.Validation.HardwareTestActionsHelp; }

        void IDefineTestActionsView.SetImage(SolmetorImage image)
        {
            ShowImage(image == null ? null : image.ToBitmap());
        }

        void IDefineTestActionsView.SetImageFile(string filename)
        {
            ShowImage(string.IsNullOrEmpty(filename) ? null : Image.FromFile(filename));
        }

        void ShowImage(Image image)
        {
            Image old = picImage.Image;
            picImage.Image = image;
            if (old != null)
                old.Dispose();
        }

        void IDefineTestActionsView.SetTests(List<RadTreeNode> defects, RadTreeNode selected, bool edit)
        {
            treeTests.SelectedNodeChanged -= treeTests_SelectedNodeChanged;
            treeTests.Nodes.Clear();
            if (defects != null)
                treeTests.Nodes.AddRange(defects.ToArray());
            treeTests.SelectedNode = selected;
            treeTests.SelectedNodeChanged += treeTests_SelectedNodeChanged;
            if (edit && selected != null)
                selected.BeginEdit();
        }

        bool IDefineTestActionsView.RenameTestEnabled { get { return btnRename.Enabled; } set { btnRename.Enabled = value; } }
        bool IDefineTestActionsView.DeleteTestEnabled { get { return btnDelete.Enabled; } set { btnDelete.Enabled = value; } }
        bool IDefineTestActionsView.TestActionTypeEnabled { get { return cboTestType.Enabled; } set { cboTestType.Enabled = value; } }

        void IDefineTestActionsView.SetTestControl(Control editControl)
        {
            if (pnlTestControl.Controls.Count >= 1)
            {
                Control old = pnlTestControl.Controls[0];
                pnlTestControl.Controls.Clear();
                old.Dispose();
            }
            if (editControl != null)
            {
                editControl.Dock = DockStyle.Fill;
                pnlTestControl.Controls.Add(editControl);
            }
        }

        void IDefineTestActionsView.SetTestActionTypes(List<string> testActionTypes)
        {
            cboTestType.Items.Clear();
            if (testActionTypes != null)
                cboTestType.Items.AddRange(testActionTypes.ToArray());
        }

        void IDefineTestActionsView.SetTestActionType(int index)
        {
            cboTestType.SelectedIndexChanged -= cboTestType_SelectedIndexChanged;
            cboTestType.SelectedIndex = index;
            cboTestType.SelectedIndexChanged += cboTestType_SelectedIndexChanged;
        }

        void IDefineTestActionsView.SetTestHelp(string text) { lblHelp.Text = text; }
        void IDefineTestActionsView.SetTreeIcons(List<Image> images) { imgTests.Images.Clear(); imgTests.Images.AddRange(images.ToArray()); }

        public bool Lock
        {
            get { return mLock; }
            set
            {
                mLock = value;
                treeTests.Enabled = !value;
                if (LockChanged != null)
                    LockChanged(this, EventArgs.Empty);
            }
        }

        void treeTests_SelectedNodeChanged(object sender, RadTreeViewEventArgs e) { mController.OnTestSelected(e.Node); }
        void cboTestType_SelectedIndexChanged(object sender, EventArgs e) { mController.OnTestActionTypeChanged(cboTestType.SelectedIndex); }
    }
}
