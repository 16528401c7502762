/*
 * Hosts a stepped grid-calibration dialog. A tree on the left lists a setup node, one or more pose
 * nodes and a results node. A panel on the right holds one docked control for each kind of step.
 * Choosing a tree node hands that step to the controller, which is built with this dialog as its
 * view and calls back through the view methods below to swap controls, set status icons and enable
 * buttons. Setting InSight or Display passes the value on to the controller and the controls.
 * Initialize passes the cell and expression in.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Telerik.WinControls.UI;
using Button = Cognex.InSight.Controls.UI.Button;
using Image = System.Drawing.Image;

namespace Cognex.InSight.Controls.Display.CalibrateGrid
{
  public class SolmetorCalibrateGridDialog : PropertySheetBase, ICalibrateGridDialogView, ICalibrateGridCommonView, ITabOrderProvider, IHaveLayoutConstraints
  {
    private IContainer components;
    private System.Windows.Forms.Panel pnlCtrl;
    private Button btnClear;
    private ImageList imageList1;
    private ImageList imageList2;
    private Cognex.InSight.Controls.UI.TreeView tvStep;
    private TableLayoutPanel pnlLayout;
    private RadSplitContainer radSplitContainer1;
    private SplitPanel splitPanel1;
    private SplitPanel splitPanel2;
    private OkayCancelPanel pnlOkayCancel;
    private Button btnCalibrate;

    private readonly CalibrateGridController mController;
    private readonly CalibrateGridSetupControl ctlSetup;
    private readonly CalibrateGridPoseControl ctlPose;
    private readonly CalibrateGridResultsControl ctlResults;
    private enum ShowHideArrow { UpArrow = 0, DownArrow = 1, RestoreDefaultSize = 2, UpDownArrow = 3 }
    /// <summary>
    /// Indexes into the images of imageList1, which the tree uses for the valid and invalid step
    /// icons.
    /// </summary>
    private const int ValidIcon = 0;
    private const int InvalidIcon = 1;

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        //unsubscribe / Display must be removed first because it is controler forms...
        if (Display != null)
        {
          // Setting Display to null runs the overridden setter, so the controller, pose control
          // and results control drop the display before the controller is disposed.
          Display = null;
        }
        tvStep.HandleCreated -= tvStep_HandleCreated;
        mController.Dispose();
        components?.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      components = new Container();
      ComponentResourceManager resources = new ComponentResourceManager(typeof(SolmetorCalibrateGridDialog));
      btnClear = new Button();
      pnlCtrl = new System.Windows.Forms.Panel();
      tvStep = new Cognex.InSight.Controls.UI.TreeView();
      imageList1 = new ImageList(components);
      imageList2 = new ImageList(components);
      pnlLayout = new TableLayoutPanel();
      radSplitContainer1 = new RadSplitContainer();
      splitPanel1 = new SplitPanel();
      splitPanel2 = new SplitPanel();
      pnlOkayCancel = new OkayCancelPanel();
      btnCalibrate = new Button();
      ((ISupportInitialize)btnClear).BeginInit();
      ((ISupportInitialize)tvStep).BeginInit();
      pnlLayout.SuspendLayout();
      ((ISupportInitialize)radSplitContainer1).BeginInit();
      radSplitContainer1.SuspendLayout();
      ((ISupportInitialize)splitPanel1).BeginInit();
      splitPanel1.SuspendLayout();
      ((ISupportInitialize)splitPanel2).BeginInit();
      splitPanel2.SuspendLayout();
      ((ISupportInitialize)btnCalibrate).BeginInit();
      ((ISupportInitialize)this).BeginInit();
      SuspendLayout();
      // 
      // btnClear
      // 
      resources.ApplyResources(btnClear, "btnClear");
      btnClear.Name = "btnClear";
      btnClear.RootElement.MinSize = new Size(74, 24);
      btnClear.Click += btnClear_Click;
      // 
      // pnlCtrl
      // 
      pnlCtrl.BackColor = SystemColors.Control;
      pnlCtrl.BorderStyle = BorderStyle.Fixed3D;
      resources.ApplyResources(pnlCtrl, "pnlCtrl");
      pnlCtrl.Name = "pnlCtrl";
      pnlCtrl.SizeChanged += pnlCtrl_SizeChanged;
      // 
      // tvStep
      // 
      resources.ApplyResources(tvStep, "tvStep");
      tvStep.HideSelection = false;
      tvStep.ImageIndex = 0;
      tvStep.ImageList = imageList1;
      tvStep.ItemHeight = 16;
      tvStep.Name = "tvStep";
      tvStep.ShowRootLines = false;
      tvStep.SpacingBetweenNodes = -1;
      tvStep.SelectedNodeChanged += tvStep_SelectedNodeChanged;
      // 
      // imageList1
      // 
      imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
      imageList1.TransparentColor = Color.Magenta;
      imageList1.Images.SetKeyName(0, "");
      imageList1.Images.SetKeyName(1, "");
      imageList1.Images.SetKeyName(2, "");
      imageList1.Images.SetKeyName(3, "");
      // 
      // imageList2
      // 
      imageList2.ImageStream = (ImageListStreamer)resources.GetObject("imageList2.ImageStream");
      imageList2.TransparentColor = Color.Magenta;
      imageList2.Images.SetKeyName(0, "");
      imageList2.Images.SetKeyName(1, "");
      imageList2.Images.SetKeyName(2, "");
      imageList2.Images.SetKeyName(3, "");
      // 
      // pnlLayout
      // 
      resources.ApplyResources(pnlLayout, "pnlLayout");
      pnlLayout.Controls.Add(radSplitContainer1, 0, 0);
      pnlLayout.Controls.Add(btnClear, 0, 1);
      pnlLayout.Controls.Add(pnlOkayCancel, 3, 1);
      pnlLayout.Controls.Add(btnCalibrate, 2, 1);
      pnlLayout.Name = "pnlLayout";
      pnlLayout.SetColumnSpan(radSplitContainer1, 4);
      // 
      // radSplitContainer1
      // 
      radSplitContainer1.Controls.Add(splitPanel1);
      radSplitContainer1.Controls.Add(splitPanel2);
      resources.ApplyResources(radSplitContainer1, "radSplitContainer1");
      radSplitContainer1.Name = "radSplitContainer1";
      radSplitContainer1.RootElement.MinSize = new Size(25, 25);
      radSplitContainer1.SplitterWidth = 4;
      radSplitContainer1.TabStop = false;
      // 
      // splitPanel1
      // 
      splitPanel1.Controls.Add(tvStep);
      resources.ApplyResources(splitPanel1, "splitPanel1");
      splitPanel1.Name = "splitPanel1";
      splitPanel1.RootElement.MinSize = new Size(25, 25);
      splitPanel1.SizeInfo.AutoSizeScale = new SizeF(-0.2282158f, 0f);
      splitPanel1.SizeInfo.SplitterCorrection = new Size(-110, 0);
      splitPanel1.TabStop = false;
      // 
      // splitPanel2
      // 
      splitPanel2.Controls.Add(pnlCtrl);
      resources.ApplyResources(splitPanel2, "splitPanel2");
      splitPanel2.Name = "splitPanel2";
      splitPanel2.RootElement.MinSize = new Size(25, 25);
      splitPanel2.SizeInfo.AutoSizeScale = new SizeF(0.2282158f, 0f);
      splitPanel2.SizeInfo.SplitterCorrection = new Size(110, 0);
      splitPanel2.TabStop = false;
      // 
      // pnlOkayCancel
      // 
      resources.ApplyResources(pnlOkayCancel, "pnlOkayCancel");
      pnlOkayCancel.ExtraEnabled = false;
      pnlOkayCancel.Name = "pnlOkayCancel";
      pnlOkayCancel.OkayEnabled = false;
      pnlOkayCancel.OkayErrorProviderMessage = "";
      pnlOkayCancel.OkayWarningProviderMessage = "";
      pnlOkayCancel.OkEnabled = false;
      pnlOkayCancel.OkErrorProviderMessage = "";
      // 
      // btnCalibrate
      // 
      resources.ApplyResources(btnCalibrate, "btnCalibrate");
      btnCalibrate.Name = "btnCalibrate";
      btnCalibrate.RootElement.AccessibleDescription = resources.GetString("btnCalibrate.RootElement.AccessibleDescription");
      btnCalibrate.RootElement.AccessibleName = resources.GetString("btnCalibrate.RootElement.AccessibleName");
      btnCalibrate.RootElement.Alignment = (ContentAlignment)resources.GetObject("btnCalibrate.RootElement.Alignment");
      btnCalibrate.RootElement.AngleTransform = (float)resources.GetObject("btnCalibrate.RootElement.AngleTransform");
      btnCalibrate.RootElement.FlipText = (bool)resources.GetObject("btnCalibrate.RootElement.FlipText");
      btnCalibrate.RootElement.Margin = (Padding)resources.GetObject("btnCalibrate.RootElement.Margin");
      btnCalibrate.RootElement.MinSize = new Size(74, 24);
      btnCalibrate.RootElement.Text = resources.GetString("btnCalibrate.RootElement.Text");
      btnCalibrate.RootElement.TextOrientation = (Orientation)resources.GetObject("btnCalibrate.RootElement.TextOrientation");
      btnCalibrate.Click += btnCalibrate_Click;
      // 
      // SolmetorCalibrateGridDialog
      // 
      resources.ApplyResources(this, "$this");
      Controls.Add(pnlLayout);
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "SolmetorCalibrateGridDialog";
      RootElement.ApplyShapeToControl = true;
      HelpRequested += CalibrateGridDialog_HelpRequested;
      ((ISupportInitialize)btnClear).EndInit();
      ((ISupportInitialize)tvStep).EndInit();
      pnlLayout.ResumeLayout(false);
      pnlLayout.PerformLayout();
      ((ISupportInitialize)radSplitContainer1).EndInit();
      radSplitContainer1.ResumeLayout(false);
      ((ISupportInitialize)splitPanel1).EndInit();
      splitPanel1.ResumeLayout(false);
      ((ISupportInitialize)splitPanel2).EndInit();
      splitPanel2.ResumeLayout(false);
      ((ISupportInitialize)btnCalibrate).EndInit();
      ((ISupportInitialize)this).EndInit();
      ResumeLayout(false);
    }

    public SolmetorCalibrateGridDialog()
    {
      InitializeComponent();

      tvStep.HandleCreated += tvStep_HandleCreated;

      ctlSetup = new CalibrateGridSetupControl()
      {
        Step = InSightDisplay.CalibGridSetup,
        Visible = false,
        Dock = DockStyle.Fill
      };
      ctlPose = new CalibrateGridPoseControl()
      {
        Step = InSightDisplay.CalibGridPose,
        Visible = false,
        Dock = DockStyle.Fill
      };
      ctlResults = new CalibrateGridResultsControl()
      {
        Step = InSightDisplay.CalibGridResults,
        Visible = false,
        Dock = DockStyle.Fill
      };

      // All three step controls start hidden and stacked in the same panel. ShowControl later
      // makes the requested one visible.
      pnlCtrl.SuspendLayout();
      pnlCtrl.Controls.Add(ctlSetup);
      pnlCtrl.Controls.Add(ctlPose);
      pnlCtrl.Controls.Add(ctlResults);
      pnlCtrl.ResumeLayout(true);

      // The tree starts with exactly three nodes: setup first, one pose, and results last. The
      // step mapping and SetNumberOfPoses depend on setup always being first and results always
      // being last.
      tvStep.Nodes.Clear();
      tvStep.Nodes.Add(new RadTreeNode(InSightDisplay.CalibGridSetup));
      tvStep.Nodes.Add(new RadTreeNode(InSightDisplay.CalibGridPose));
      tvStep.Nodes.Add(new RadTreeNode(InSightDisplay.CalibGridResults));

      // The controller is created last because it receives the step controls and drives the nodes
      // that must already exist.
      mController = new CalibrateGridController(this, ctlSetup, ctlPose, ctlResults);
    }

    protected override SolmetorInSight InSight
    {
      get { return base.InSight; }
      set
      {
        base.InSight = value;
        mController.InSight = value;
      }
    }

    protected override SolmetorInSightDisplay Display
    {
      get { return base.Display; }
      set
      {
        base.Display = value;
        mController.Display = value;
        ctlPose.Display = value;
        ctlResults.Display = value;
      }
    }

    // called when: 
    // 1) this dialog is opened by setup editor
    protected override void Initialize(SolmetorCellLocation currentCell, string expr, bool inDialog, string sensorName, System.Collections.Hashtable options)
    {
      // The format gets the sensor name and the title already loaded from resources.
      Text = string.Format(InSightDisplay.CalibrateGridDialogTitle, sensorName, Text);

      mController.Initialize(currentCell, expr, inDialog, sensorName);
    }

    private void UpdateImageIndex(int index, bool valid)
    {
      // This can be called while the dialog is being torn down, so a missing or disposed tree is
      // ignored.
      if (this.tvStep?.Nodes == null || this.tvStep?.IsDisposed == true)
        return;

      if (index < 0 || index >= this.tvStep.Nodes.Count)
        return;

      RadTreeNode node = this.tvStep.Nodes[index];
      if (node == null)
        return;

      node.ImageIndex = (valid ? ValidIcon : InvalidIcon);
    }

    private void tvStep_SelectedNodeChanged(object sender, RadTreeViewEventArgs e)
    {
      if (e.Node == null)
        return;

      // Index 0 is setup, the last index is results, and anything between is pose i-1. For
      // example, with three poses there are five nodes: index 2 maps to pose 1 and index 4 to
      // results.
      int i = tvStep.Nodes.IndexOf(e.Node);
      if (i == 0)
      {
        mController.SetupStepSelected();
      }
      else if (i == tvStep.Nodes.Count - 1)
      {
        mController.ResultsStepSelected();
      }
      else
      {
        mController.PoseStepSelected(i - 1);
      }
    }

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
      // The controller gets the DialogResult before the base closing logic runs, so it can act on
      // how the dialog was dismissed.
      mController.OnClosing(DialogResult);
      base.OnFormClosing(e);
    }

    private void tvStep_HandleCreated(object sender, EventArgs e)
    {
      // Shrinking the width to 1 and restoring it causes two real size changes once the handle
      // exists, so the tree lays out its nodes again.
      int w = tvStep.Width;
      tvStep.Width = 1;
      tvStep.Width = w;
    }

    private void btnCalibrate_Click(object sender, EventArgs e)
    {
      mController.Calibrate();
    }

    private void btnClear_Click(object sender, EventArgs e)
    {
      mController.ClearAll();
    }

    void ICalibrateGridCommonView.RaiseClosed()
    {
      // Raises FormClosed through the base class with CloseReason.None without closing the form.
      base.OnFormClosed(new FormClosedEventArgs(CloseReason.None));
    }

    void ICalibrateGridDialogView.ShowControl(Type t)
    {
      // Matches the exact runtime type, so a subclass of t does not match. Only the first match is
      // shown, and other controls keep their visibility, so callers pair this with
      // HideAllControls.
      foreach (Control ctl in pnlCtrl.Controls)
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

    void ICalibrateGridDialogView.ShowResultsStep()
    {
      // Requiring two nodes keeps this from selecting a node that is also the setup node.
      if (tvStep.Nodes.Count >= 2)
      {
        tvStep.SelectedNode = tvStep.Nodes[tvStep.Nodes.Count - 1];
      }
    }

    void ICalibrateGridDialogView.ShowSetupStep()
    {
      if (tvStep.Nodes.Count > 0)
      {
        tvStep.SelectedNode = tvStep.Nodes[0];
      }
    }

    void ICalibrateGridDialogView.HideAllControls()
    {
      foreach (Control ctl in pnlCtrl.Controls)
      {
        ctl.Visible = false;
      }
    }

    void ICalibrateGridDialogView.SetTreeViewWidth()
    {
      // The new width is the widest node's right edge plus the left offset of the last node, which
      // leaves a matching margin on both sides. The form shrinks by the same amount. For example,
      // with widest 120, left 8 and an old width of 200, the tree becomes 128 and the form narrows
      // by 72.
      int left = 0;
      int right;
      int widest = 0;
      foreach (RadTreeNode node in tvStep.Nodes)
      {
        var bounds = node.GetBounds();
        left = bounds.X;
        right = bounds.X + bounds.Width;

        if (right > widest)
        {
          widest = right;
        }
      }

      if (widest > 0)
      {
        var oldTvWidth = tvStep.Width;
        tvStep.Width = widest + left;
        Width = Width - (oldTvWidth - tvStep.Width);
      }
    }

    private void pnlCtrl_SizeChanged(object sender, EventArgs e)
    {
      if (ctlSetup == null || ctlPose == null || ctlResults == null)
      {
        return;
      }

      ctlSetup.Size = pnlCtrl.Size;
      ctlPose.Size = pnlCtrl.Size;
      ctlResults.Size = pnlCtrl.Size;
    }

    private void CalibrateGridDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
      SolmetorHelpProvider.ShowHelp(hlpevent, InSightDisplay.CalibrateGridHelpTopic);
    }

    public Control[] GetChildrenInTabOrder(Control parentControl)
    {
      // Only the step panel gets a custom tab order. Null leaves other parents to the default
      // order.
      if (parentControl == pnlCtrl)
      {
        return new Control[] { ctlSetup, ctlPose, ctlResults };
      }
      return null;
    }

    bool ICalibrateGridDialogView.CalibrateEnabled
    {
      get { return btnCalibrate.Enabled; }
      set { btnCalibrate.Enabled = value; }
    }
    string ICalibrateGridDialogView.CancelText
    {
      get { return pnlOkayCancel.CancelText; }
      set { pnlOkayCancel.CancelText = value; }
    }
    bool ICalibrateGridDialogView.CancelEnabled
    {
      get { return pnlOkayCancel.CancelEnabled; }
      set { pnlOkayCancel.CancelEnabled = value; }
    }
    bool ICalibrateGridDialogView.OkEnabled
    {
      get { return pnlOkayCancel.OkEnabled; }
      set { pnlOkayCancel.OkEnabled = value; }
    }
    string ICalibrateGridDialogView.ClearText
    {
      get { return btnClear.Text; }
      set { btnClear.Text = value; }
    }
    bool ICalibrateGridDialogView.ClearEnabled
    {
      get { return btnClear.Enabled; }
      set { btnClear.Enabled = value; }
    }

    LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
    {
      return new LayoutConstraints
      {
        ButtonsShouldAutosize = true
      };
    }

    void ICalibrateGridDialogView.SetNumberOfPoses(int numberOfPoses)
    {
      // Setup and results are not poses, so three nodes mean one pose.
      int currentNumberOfPoses = this.tvStep.Nodes.Count - 2;

      //1. add pose steps as needed
      if (numberOfPoses > currentNumberOfPoses)
      {
        // Going from one pose to three inserts "Pose2" at index 2 and "Pose3" at index 3, so
        // results stays last.
        for (int i = currentNumberOfPoses; i < numberOfPoses; ++i)
        {
          string nodeName = InSightDisplay.CalibGridPose + Convert.ToString(i + 1);
          RadTreeNode node = new RadTreeNode(nodeName);
          // The literal 1 is the same index as InvalidIcon.
          node.ImageIndex = 1;  //as invalid

          this.tvStep.Nodes.Insert(i + 1, node);
        }
      }
      else if (numberOfPoses < currentNumberOfPoses)  //remove pose step as needed
      {
        // Removes from the highest pose index downward, so going from three poses to one removes
        // index 3 and then index 2.
        for (int i = currentNumberOfPoses; i > numberOfPoses; --i)
        {
          this.tvStep.Nodes.RemoveAt(i);
        }
      }

      //2. update first pose node name (add number or not)
      string text = InSightDisplay.CalibGridPose;
      // The first pose is numbered only when there are several, so a single pose shows the plain
      // step name.
      if (numberOfPoses > 1)
      {
        text = InSightDisplay.CalibGridPose + Convert.ToString(1);
      }
      // This assumes at least one pose node sits at index 1.
      this.tvStep.Nodes[1].Text = text;
    }

    void ICalibrateGridDialogView.SetSetupStatus(bool valid)
    {
      UpdateImageIndex(0, valid);
    }

    void ICalibrateGridDialogView.SetPoseStatus(int poseIndex, bool valid)
    {
      // Pose indexes are zero-based, and node 0 is setup, so the pose number is shifted by one.
      UpdateImageIndex(poseIndex + 1, valid);
    }

    void ICalibrateGridDialogView.SetResultsStatus(bool valid)
    {
      UpdateImageIndex(this.tvStep.Nodes.Count - 1, valid);
    }

    /// <summary>
    /// Resource cleanup happens in Dispose(bool). This explicit interface member does nothing.
    /// </summary>
    void ICalibrateGridCommonView.Dispose()
    {
    }
  }
}
