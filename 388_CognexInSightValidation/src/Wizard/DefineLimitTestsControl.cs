// Written for this build: the wizard's limit-test page that no part holds (WizardDialog makes it;
// DefineLimitTestsController drives it through IDefineLimitTestsView). Its controls are laid out in code.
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
    /// The job's symbols on the left (checking one adds a limit test on it), the tests made on the
    /// right, and the selected test's editor below them.
    /// </summary>
    public class DefineLimitTestsControl : UserControl, IWizardControl, IDefineLimitTestsView, ILockWizardControl
    {
        readonly DefineLimitTestsController mController;
        readonly RadTreeView treeSymbols = new RadTreeView { Dock = DockStyle.Fill, CheckBoxes = true, HideSelection = false };
        readonly RadTreeView treeActions = new RadTreeView { Dock = DockStyle.Fill, HideSelection = false };
        readonly ImageList imgSymbols = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
        readonly ImageList imgActions = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
        readonly Panel pnlEditControl = new Panel { Dock = DockStyle.Bottom, Height = 120 };
        readonly CheckBox chkEntireSheet = new CheckBox { Text = "Show entire sheet", Dock = DockStyle.Bottom };
        bool mLock;

        public event EventHandler LockChanged;

        public DefineLimitTestsControl()
        {
            treeSymbols.ImageList = imgSymbols;
            treeActions.ImageList = imgActions;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            var btnSelectAll = new Button { Text = "Select All", AutoSize = true };
            var btnClearAll = new Button { Text = "Clear All", AutoSize = true };
            buttons.Controls.AddRange(new Control[] { btnSelectAll, btnClearAll });
            var split = new SplitContainer { Dock = DockStyle.Fill };
            split.Panel1.Controls.Add(treeSymbols);
            split.Panel1.Controls.Add(buttons);
            split.Panel2.Controls.Add(treeActions);
            Controls.Add(split);
            Controls.Add(chkEntireSheet);
            Controls.Add(pnlEditControl);
            mController = new DefineLimitTestsController(this);
            btnSelectAll.Click += (s, e) => mController.OnSelectAll();
            btnClearAll.Click += (s, e) => mController.OnClearAll();
            chkEntireSheet.CheckedChanged += (s, e) => { if (Display != null) Display.ShowEntireSheet = chkEntireSheet.Checked; };
            treeSymbols.SelectedNodeChanged += treeSymbols_SelectedNodeChanged;
            treeSymbols.NodeCheckedChanged += treeSymbols_NodeCheckedChanged;
            treeActions.SelectedNodeChanged += treeActions_SelectedNodeChanged;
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
        string IWizardControl.GetTitleString(string variant) { return Resources.Validation.LimitTestSetup; }
        string IWizardControl.GetHelpString() { return Resources.Validation.LimitTestsHelp; }

        void IDefineLimitTestsView.SetSymbols(List<RadTreeNode> nodes)
        {
            treeSymbols.SelectedNodeChanged -= treeSymbols_SelectedNodeChanged;
            treeSymbols.NodeCheckedChanged -= treeSymbols_NodeCheckedChanged;
            treeSymbols.Nodes.Clear();
            if (nodes != null)
                treeSymbols.Nodes.AddRange(nodes.ToArray());
            treeSymbols.NodeCheckedChanged += treeSymbols_NodeCheckedChanged;
            treeSymbols.SelectedNodeChanged += treeSymbols_SelectedNodeChanged;
        }

        void IDefineLimitTestsView.SetSymbolImages(List<Image> images) { imgSymbols.Images.AddRange(images.ToArray()); }
        void IDefineLimitTestsView.SetLimitTestImages(List<Image> images) { imgActions.Images.AddRange(images.ToArray()); }

        void IDefineLimitTestsView.SetEditControl(Control editCtl)
        {
            if (pnlEditControl.Controls.Count >= 1)
            {
                Control old = pnlEditControl.Controls[0];
                pnlEditControl.Controls.Clear();
                old.Dispose();
            }
            if (editCtl != null)
            {
                editCtl.Dock = DockStyle.Fill;
                pnlEditControl.Controls.Add(editCtl);
            }
        }

        void IDefineLimitTestsView.SetActionList(List<RadTreeNode> nodes)
        {
            treeActions.SelectedNodeChanged -= treeActions_SelectedNodeChanged;
            treeActions.Nodes.Clear();
            if (nodes != null)
                treeActions.Nodes.AddRange(nodes.ToArray());
            treeActions.SelectedNodeChanged += treeActions_SelectedNodeChanged;
        }

        void IDefineLimitTestsView.SetSelectedNode(RadTreeNode node)
        {
            treeSymbols.SelectedNodeChanged -= treeSymbols_SelectedNodeChanged;
            treeSymbols.SelectedNode = node;
            treeSymbols.SelectedNodeChanged += treeSymbols_SelectedNodeChanged;
        }

        void IDefineLimitTestsView.SetSelectedAction(RadTreeNode node)
        {
            treeActions.SelectedNodeChanged -= treeActions_SelectedNodeChanged;
            treeActions.SelectedNode = node;
            treeActions.SelectedNodeChanged += treeActions_SelectedNodeChanged;
        }

        bool IDefineLimitTestsView.ShowEntireSheet
        {
            get { return chkEntireSheet.Checked; }
            set { chkEntireSheet.Checked = value; }
        }

        /// <summary>
        /// While locked (a test is being edited on the display) the page takes no input and the
        /// wizard's buttons follow LockChanged.
        /// </summary>
        public bool Lock
        {
            get { return mLock; }
            set
            {
                mLock = value;
                treeSymbols.Enabled = treeActions.Enabled = !value;
                if (LockChanged != null)
                    LockChanged(this, EventArgs.Empty);
            }
        }

        void treeSymbols_SelectedNodeChanged(object sender, RadTreeViewEventArgs e) { mController.OnNodeSelected(e.Node); }

        void treeSymbols_NodeCheckedChanged(object sender, TreeNodeCheckedEventArgs e)
        {
            treeSymbols.NodeCheckedChanged -= treeSymbols_NodeCheckedChanged;
            mController.OnNodeChecked(e.Node);
            treeSymbols.NodeCheckedChanged += treeSymbols_NodeCheckedChanged;
        }

        void treeActions_SelectedNodeChanged(object sender, RadTreeViewEventArgs e) { mController.OnActionSelected(e.Node); }
    }
}
