/*
 * Hosts the grid-calibration dialog: a step tree on the left (setup, one node per pose, results)
 * and a panel on the right holding the setup, pose and results controls. The form is a passive
 * view: tree selection and the Calibrate, Clear, OK and Cancel buttons are forwarded to
 * CalibrateGridController, which calls back through the ICalibrateGridDialogView members to show
 * controls, set button state, mark node icons and change the pose count. Tree position carries the
 * meaning: node 0 is setup, the last node is results, and node i between them is pose i-1. The
 * constructor builds the child controls and the tree nodes before creating the controller, so the
 * controller receives a view that is already populated. The InSight and Display properties keep no
 * state in the form and store everything in the controller.
 */
using System;
using System.Timers;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Runtime;

using Cognex.InSight;
using Cognex.InSight.Internal;

using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display;

using Cognex.Telvaren.Framework;

namespace Cognex.InSight.Controls.Display.CalibrateGrid
{
    using Strings = Cognex.InSight.Controls.Display.Internal.Strings;
    public class CalibrateGridDialog : PropertySheetBase, ICalibrateGridDialogView, ICalibrateGridCommonView
    {
        #region Members
        private enum ShowHideArrow
        {
            UpArrow,
            DownArrow,
            RestoreDefaultSize,
            UpDownArrow
        };
        /// <summary>
        /// Captured once in the constructor from pnlCtrl's display area, with its origin at 0,0; it
        /// is not updated when the panel is resized.
        /// </summary>
        Rectangle mControlArea;
        /// <summary>
        /// Together with mBtnOkMouseDown, this decides whether Click or MouseUp closes the form, so
        /// OK closes exactly once for both mouse and keyboard activation.
        /// </summary>
        bool mBtnOkClickOccurred = false;
        bool mBtnOkMouseDown = false;
        const int HideDataHeight = 384;
        const int ShowDataHeight = 653;
        /// <summary>
        /// Indices into imageList1, the tree's ImageList, used to mark a step node as valid or
        /// invalid; ImageIndex and SelectedImageIndex are always set together so the icon does not
        /// change when the node is selected.
        /// </summary>
        const int ValidIcon = 0;
        const int InvalidIcon = 1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// Owns the InSight and Display references and all calibration logic; it is disposed in
        /// Dispose.
        /// </summary>
        private CalibrateGridController mController;
        #endregion Members

        #region Form Designer Members
        private System.Windows.Forms.ImageList imageList2;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCalibrate;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TreeView tvStep;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel pnlCtrl;
        private System.Windows.Forms.Button btnClear;


        private CalibrateGridSetupControl ctlSetup;
        private CalibrateGridPoseControl ctlPose;
        private CalibrateGridResultsControl ctlResults;
        #endregion Form Designer Members

        #region Construction

        public CalibrateGridDialog()
        {
            //set up the child controls
            InitializeComponent();
            // The handler forces the tree to re-measure once it has a window handle; see
            // tvStep_HandleCreated.
            this.tvStep.HandleCreated += new EventHandler(tvStep_HandleCreated);

            mControlArea = new Rectangle(0, 0, pnlCtrl.DisplayRectangle.Width, pnlCtrl.DisplayRectangle.Height);
            // These step controls are created here rather than in the designer; each fills pnlCtrl
            // and stays hidden until ShowControl makes it visible.
            this.ctlSetup = new CalibrateGridSetupControl();
            this.ctlPose = new CalibrateGridPoseControl();
            this.ctlResults = new CalibrateGridResultsControl();

            this.ctlSetup.Step = Strings.CalibGridSetup();
            this.ctlSetup.Visible = false;
            this.ctlSetup.Size = pnlCtrl.Size;

            this.ctlPose.Step = Strings.CalibGridPose();
            this.ctlPose.Visible = false;
            this.ctlPose.Size = pnlCtrl.Size;

            this.ctlResults.Step = Strings.CalibGridResults();
            this.ctlResults.Visible = false;
            this.ctlResults.Size = pnlCtrl.Size;

            this.pnlCtrl.Controls.Add(this.ctlSetup);
            this.pnlCtrl.Controls.Add(this.ctlPose);
            this.pnlCtrl.Controls.Add(this.ctlResults);

            // The tree starts with three nodes (setup, one pose, results); SetNumberOfPoses later
            // inserts or removes pose nodes between the first and last.
            this.tvStep.Nodes.Clear();
            this.tvStep.Nodes.Add(new TreeNode(Strings.CalibGridSetup()));
            this.tvStep.Nodes.Add(new TreeNode(Strings.CalibGridPose()));
            this.tvStep.Nodes.Add(new TreeNode(Strings.CalibGridResults()));

            //set up the controller
            mController = new CalibrateGridController(this, ctlSetup, ctlPose, ctlResults);
            SetDefaultSize();
        }
        #endregion Construction

        #region Dialog base class overrides
        protected override SolmetorInSight InSight
        {
            get
            {
                return mController.InSight;
            }
            set
            {
                mController.InSight = value;
            }
        }

        /// <summary>
        /// The setter passes the display to the pose and results controls as well as the
        /// controller; the setup control does not receive it.
        /// </summary>
        protected override SolmetorInSightDisplay Display
        {
            get
            {
                return mController.Display;
            }
            set
            {
                mController.Display = value;
                this.ctlPose.Display = value;
                this.ctlResults.Display = value;
            }
        }

        /// <summary>
        /// The title is built from the sensor name and the designer's text; options is not passed
        /// on to the controller.
        /// </summary>
        protected override void Initialize(SolmetorCellLocation currentCell, string expr, bool inDialog, string sensorName, Hashtable options)
        {
            this.Text = Strings.CalibrateGridDialogTitle(sensorName, this.Text);
            mController.Initialize(currentCell, expr, inDialog, sensorName);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Setting Display to null goes through the override above, so the controller and
                // both display-using controls drop their reference before the controller is
                // disposed.
                if (this.Display != null)
                {
                    this.Display = null;
                }
                // A new delegate instance can remove the handler because delegate equality
                // compares target and method.
                this.tvStep.HandleCreated -= new EventHandler(this.tvStep_HandleCreated);
                mController.Dispose();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalibrateGridDialog));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnCalibrate = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlCtrl = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.tvStep = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnCalibrate
            // 
            resources.ApplyResources(this.btnCalibrate, "btnCalibrate");
            this.btnCalibrate.Name = "btnCalibrate";
            this.btnCalibrate.Click += new System.EventHandler(this.btnCalibrate_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnOk.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnOk_MouseDown);
            this.btnOk.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnOk_MouseUp);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.pnlCtrl);
            this.panel1.Controls.Add(this.splitter1);
            this.panel1.Controls.Add(this.tvStep);
            this.panel1.Name = "panel1";
            // 
            // pnlCtrl
            // 
            this.pnlCtrl.BackColor = System.Drawing.SystemColors.Control;
            this.pnlCtrl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.pnlCtrl, "pnlCtrl");
            this.pnlCtrl.Name = "pnlCtrl";
            this.pnlCtrl.SizeChanged += new System.EventHandler(this.pnlCtrl_SizeChanged);
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // tvStep
            // 
            resources.ApplyResources(this.tvStep, "tvStep");
            this.tvStep.HideSelection = false;
            this.tvStep.ImageList = this.imageList1;
            this.tvStep.ItemHeight = 16;
            this.tvStep.Name = "tvStep";
            this.tvStep.ShowLines = false;
            this.tvStep.ShowPlusMinus = false;
            this.tvStep.ShowRootLines = false;
            this.tvStep.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvStep_AfterSelect);
            this.tvStep.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvStep_BeforeSelect);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList2.Images.SetKeyName(0, "");
            this.imageList2.Images.SetKeyName(1, "");
            this.imageList2.Images.SetKeyName(2, "");
            this.imageList2.Images.SetKeyName(3, "");
            // 
            // CalibrateGridDialog
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCalibrate);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CalibrateGridDialog";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.CalibrateGridDialog_HelpRequested);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion


        #region private methods
        /// <summary>
        /// Maps the node position to a step. Example with three poses: nodes are [Setup, Pose1,
        /// Pose2, Pose3, Results] and Count is 5, so index 0 is setup, index 4 is results, and
        /// index 2 calls PoseStepSelected(1).
        /// </summary>
        private void tvStep_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node != null)
            {
                int index = this.tvStep.Nodes.IndexOf(e.Node);
                if (index == 0)
                {
                    //setup
                    mController.SetupStepSelected();
                }
                else if (index == this.tvStep.Nodes.Count - 1)
                {
                    //results
                    mController.ResultsStepSelected();
                }
                else
                {
                    //pose step selected
                    mController.PoseStepSelected(index - 1);
                }
            }
        }

        private void tvStep_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            int index;
            int lastPoseIndex;


            index = this.tvStep.Nodes.IndexOf(e.Node);
            lastPoseIndex = this.tvStep.Nodes.Count - 1;
        }

        /// <summary>
        /// The controller is told the DialogResult before base.OnClosing raises the Closing event,
        /// so it sees whether OK or Cancel ended the dialog.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            mController.OnClosing(this.DialogResult);
            base.OnClosing(e);
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }

        /// <summary>
        /// Setting the width to 1 and back changes the size twice, which makes the tree lay out
        /// again once its handle exists.
        /// </summary>
        private void tvStep_HandleCreated(object sender, EventArgs e)
        {
            int width;
            //force the control to resize itself for the text:
            width = this.tvStep.Width;
            this.tvStep.Width = 1;
            this.tvStep.Width = width;
        }

        private void btnShowHide_Click(object sender, EventArgs e)
        {
        }

        private void btnCalibrate_Click(object sender, EventArgs e)
        {
            mController.Calibrate();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            mController.ClearAll();
        }

        /// <summary>
        /// Closes here only when the click did not come from a mouse press still being tracked,
        /// such as Enter through AcceptButton or the space bar; otherwise btnOk_MouseUp closes.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            this.mBtnOkClickOccurred = true;
            if (!mBtnOkMouseDown)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Raises the form's Closed event through the base class without the form actually closing.
        /// </summary>
        void ICalibrateGridCommonView.RaiseClosed()
        {
            base.OnClosed(EventArgs.Empty);
        }

        /// <summary>
        /// Matches the exact runtime type, not subclasses, and shows only the first match; it does
        /// not hide the other controls, which HideAllControls does.
        /// </summary>
        void ICalibrateGridDialogView.ShowControl(Type t)
        {
            foreach (Control ctl in this.pnlCtrl.Controls)
            {
                if (ctl.GetType() == t)
                {
                    ctl.Visible = true;
                    ctl.Focus();
                    ctl.TabIndex = 0;
                    break;
                }
            }
        }

        /// <summary>
        /// Requires at least two nodes so the last node is not the setup node; setting SelectedNode
        /// raises AfterSelect, which calls back into the controller's ResultsStepSelected.
        /// </summary>
        void ICalibrateGridDialogView.ShowResultsStep()
        {
            if (this.tvStep.Nodes.Count >= 2)
            {
                this.tvStep.SelectedNode = this.tvStep.Nodes[tvStep.Nodes.Count - 1];
            }
        }

        /// <summary>
        /// Selecting node 0 raises AfterSelect, which calls the controller's SetupStepSelected.
        /// </summary>
        void ICalibrateGridDialogView.ShowSetupStep()
        {
            if (this.tvStep.Nodes.Count > 0)
            {
                this.tvStep.SelectedNode = this.tvStep.Nodes[0];
            }
        }

        void ICalibrateGridDialogView.HideAllControls()
        {
            foreach (Control ctl in this.pnlCtrl.Controls)
            {
                ctl.Visible = false;
            }
        }

        /// <summary>
        /// Fits the tree to its widest node. leftMargin is the X of the last node visited and is
        /// added again as a right margin. Example: X=19 and the widest node is 80 wide, so
        /// maxNodeWidth is 99 and the new width is 118; with an old width of 150 the form shrinks
        /// by 32, so pnlCtrl keeps its width. Nodes with empty bounds leave maxNodeWidth at 0 and
        /// nothing changes.
        /// </summary>
        void ICalibrateGridDialogView.SetTreeViewWidth()
        {
            int leftMargin = 0;
            int maxNodeWidth = 0;
            int newWidth;
            int oldWidth;

            foreach (TreeNode node in this.tvStep.Nodes)
            {
                int nodeWidth;
                leftMargin = node.Bounds.X;
                nodeWidth = node.Bounds.X + node.Bounds.Width;
                if (nodeWidth > maxNodeWidth)
                {
                    maxNodeWidth = nodeWidth;
                }
            }

            if (maxNodeWidth > 0)
            {
                oldWidth = this.tvStep.Width;
                this.tvStep.Width = maxNodeWidth + leftMargin;
                this.Width -= oldWidth - this.tvStep.Width;
                SetDefaultSize();
            }
        }

        private void SetDefaultSize()
        {
        }

        /// <summary>
        /// Keeps all three step controls filling the panel whenever the form or the splitter
        /// resizes it.
        /// </summary>
        private void pnlCtrl_SizeChanged(object sender, EventArgs e)
        {
            this.ctlSetup.Size = this.pnlCtrl.Size;
            this.ctlPose.Size = this.pnlCtrl.Size;
            this.ctlResults.Size = this.pnlCtrl.Size;
        }

        private void CalibrateGridDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            SolmetorHelpProvider.ShowHelp(hlpevent, Strings.CalibrateGridHelpTopic());
        }

        /// <summary>
        /// These properties let the controller read and set button state and captions without
        /// touching the controls directly.
        /// </summary>
        bool ICalibrateGridDialogView.CalibrateEnabled
        {
            get { return this.btnCalibrate.Enabled; }
            set { this.btnCalibrate.Enabled = value; }
        }

        string ICalibrateGridDialogView.CancelText
        {
            get { return this.btnCancel.Text; }
            set { this.btnCancel.Text = value; }
        }

        bool ICalibrateGridDialogView.CancelEnabled
        {
            get { return this.btnCancel.Enabled; }
            set { this.btnCancel.Enabled = value; }
        }

        bool ICalibrateGridDialogView.OkEnabled
        {
            get { return this.btnOk.Enabled; }
            set { this.btnOk.Enabled = value; }
        }

        string ICalibrateGridDialogView.ClearText
        {
            get { return this.btnClear.Text; }
            set { this.btnClear.Text = value; }
        }

        bool ICalibrateGridDialogView.ClearEnabled
        {
            get { return this.btnClear.Enabled; }
            set { this.btnClear.Enabled = value; }
        }

        /// <summary>
        /// Pose nodes are all nodes except setup and results. Growing from 1 to 3 poses inserts
        /// "Pose"+"2" at index 2 and "Pose"+"3" at index 3, each with the invalid icon, which
        /// pushes results to index 4. Shrinking from 3 to 1 removes index 3 and then index 2, so
        /// results is kept. Assumes the setup and results nodes exist.
        /// </summary>
        void ICalibrateGridDialogView.SetNumberOfPoses(int numberOfPoses)
        {
            int curNumberOfPoseTreeNodes = this.tvStep.Nodes.Count - 2;
            if (numberOfPoses > curNumberOfPoseTreeNodes)
            {
                for (int n = curNumberOfPoseTreeNodes; n < numberOfPoses; n++)
                {
                    string stepName = Strings.CalibGridPose() + System.Convert.ToString(n + 1);
                    TreeNode node = new TreeNode(stepName);
                    node.ImageIndex = CalibrateGridDialog.InvalidIcon;
                    node.SelectedImageIndex = node.ImageIndex;
                    this.tvStep.Nodes.Insert(n + 1, node);
                }
            }
            else if (numberOfPoses < curNumberOfPoseTreeNodes)
            {
                for (int n = curNumberOfPoseTreeNodes; n > numberOfPoses; n--)
                {
                    this.tvStep.Nodes.RemoveAt(n); //the last node is skipped in the for loop
                }
            }
            // A single pose node is shown without a number; once there are two or more poses the
            // first is renamed with "1" so it matches the others.
            string firstPoseNodeText = Strings.CalibGridPose();
            if (numberOfPoses > 1)
            {
                firstPoseNodeText = Strings.CalibGridPose() + System.Convert.ToString(1);
            }
            this.tvStep.Nodes[1].Text = firstPoseNodeText;
        }

        void ICalibrateGridDialogView.SetSetupStatus(bool valid)
        {
            TreeNode node = this.tvStep.Nodes[0];
            node.ImageIndex = valid ? CalibrateGridDialog.ValidIcon : CalibrateGridDialog.InvalidIcon;
            node.SelectedImageIndex = node.ImageIndex;
        }

        /// <summary>
        /// poseIndex is zero-based, so pose 0 is tree node 1.
        /// </summary>
        void ICalibrateGridDialogView.SetPoseStatus(int poseIndex, bool valid)
        {
            TreeNode node = this.tvStep.Nodes[poseIndex + 1];
            node.ImageIndex = valid ? CalibrateGridDialog.ValidIcon : CalibrateGridDialog.InvalidIcon;
            node.SelectedImageIndex = node.ImageIndex;
        }

        void ICalibrateGridDialogView.SetResultsStatus(bool valid)
        {
            TreeNode node = this.tvStep.Nodes[this.tvStep.Nodes.Count - 1];
            node.ImageIndex = valid ? CalibrateGridDialog.ValidIcon : CalibrateGridDialog.InvalidIcon;
            node.SelectedImageIndex = node.ImageIndex;
        }

        /// <summary>
        /// Closes only if Click was raised during this press, so releasing the mouse outside the
        /// button leaves the dialog open.
        /// </summary>
        private void btnOk_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            mBtnOkMouseDown = false;
            if (mBtnOkClickOccurred)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Clears any earlier click flag so a new press starts a fresh click-then-release sequence.
        /// </summary>
        private void btnOk_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            mBtnOkClickOccurred = false;
            mBtnOkMouseDown = true;
        }

        #endregion
    }
}
