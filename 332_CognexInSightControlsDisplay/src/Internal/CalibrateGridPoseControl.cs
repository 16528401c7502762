/*
 * A WinForms panel for the pose step of grid calibration that implements ICalibrateGridPoseView so
 * a controller can drive it. User actions go one way, from click and value-changed handlers to the
 * ICalibrateGridPoseController passed to Initialize. The controller pushes values back through the
 * interface members. When code writes a pose value, a shared flag mutes the value-changed
 * handlers, so only user edits reach the controller. Feature data, the region graphic and the
 * display are held by an internal CalibrationDataList, which stays hidden until DataArea is
 * assigned. Initialize must run before any handler or the FeatureCount setter fires, because they
 * call the controller without a null check.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Xml.Xsl;
using System.Windows.Forms;
using System.ComponentModel.Design;
using Cognex.InSight;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.Controls.Display.CalibrateGrid
{
  using Strings = Cognex.InSight.Controls.Display.Internal.Strings;
  /// <summary>
  /// This ui portion of Calibrate Grid Pose GUI
  /// </summary>
  internal class CalibrateGridPoseControl : CalibrateGridControl, ICalibrateGridPoseView
  {
    /// <summary>
    /// Set only for the duration of a PoseX, PoseY or PoseAngle write. While it is set, the
    /// ValueChanged handlers do not call back into the controller, so a value the controller pushed
    /// is not reported back to it as a user change.
    /// </summary>
    private    bool                            mBlockEvents;
    /// <summary>
    /// Assigned by ICalibrateGridPoseView.Initialize and cleared in Dispose. Every button and value
    /// handler dereferences it directly.
    /// </summary>
    private    ICalibrateGridPoseController    mController;
    /// <summary>
    /// Created in code rather than in InitializeComponent. It holds the feature table, the region
    /// graphic and the display reference that several interface members forward to.
    /// </summary>
    private    CalibrationDataList             mDataList;
    private    Rectangle                       mDataArea;
    private System.Windows.Forms.ImageList imageList;
    private System.Windows.Forms.GroupBox grpOrigin;
    private System.Windows.Forms.NumericUpDown numY;
    private System.Windows.Forms.Label lblY;
    private System.Windows.Forms.Label lblA;
    private System.Windows.Forms.NumericUpDown numX;
    private System.Windows.Forms.Label lblX;
    private System.Windows.Forms.Button btnRegion;
    private System.Windows.Forms.Button btnLive;
    private System.Windows.Forms.Button btnManual;
    private System.Windows.Forms.Label lblPointsFound;
    private System.Windows.Forms.Label lblPose;
    private System.Windows.Forms.Label lblPointsFoundLabel;
    private System.Windows.Forms.NumericUpDown numAngle;
    private Button btnImageFromFile;
    private Label lblMessage;
    private GroupBox grpGridOrientation;
    private Button btnYAxis;
    private Button btnXAxis;
    private Button btnOrigin;
    private Label lblOrigin;
    private Label lblXAxis;
    private Label lblYAxis;
    private GroupBox grpAcquire;
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Shows the step caption in lblPose, the label PlaceControls pins at the top-left corner.
    /// </summary>
    public override string Step
    {
      get {return this.lblPose.Text;}
      set {this.lblPose.Text = value;}
    }

    public    CalibrateGridPoseControl()
    {
      this.InitializeComponent();
      mBlockEvents = false;
      // The list is added after InitializeComponent, so it is the last child in Controls. It
      // starts hidden and only appears once DataArea gives it bounds.
      mDataList = new CalibrationDataList();
      mDataList.CalibratedLabel = Strings.CalibGridGrid() + Strings.NL(" {0}");
      mDataList.Visible = false;
      this.Controls.Add(mDataList);
    }

    /// <summary>
    /// Assigning this fits the list inside the rectangle with a 10-pixel inset on each side. For
    /// example, (Left 100, Top 50, Width 300, Height 200) gives list Left 110, Top 60, Width 280,
    /// Height 180. lblMessage is then widened so its right edge meets the list's right edge at 390.
    /// </summary>
    public Rectangle       DataArea
    {
      get {return mDataArea;}
      set
      {
        mDataArea = value;
        mDataList.Top    = mDataArea.Top  + 10;
        mDataList.Left   = mDataArea.Left + 10;
        mDataList.Width  = mDataArea.Width  - 20;
        mDataList.Height = mDataArea.Height - 20;
        mDataList.Visible = true;
        lblMessage.Width = mDataList.Right - lblMessage.Left;
      }
    }
    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Detaches the display from the list and drops the controller before the components
        // container and the child controls are disposed.
        mDataList.Display = null;
        mController = null;
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    private    void PlaceControls()
    {
      lblPose.Location = new Point(4,4);

      // Acquire group box
      int GrpHeight = this.grpAcquire.DisplayRectangle.Height;
      // Spreads three equal buttons with four equal gaps over the group's client height. With a
      // height of 100 and buttons 23 high, the gap is (100 - 69) / 4 = 7 after integer division,
      // and the remainder is left at the bottom.
      int space = (GrpHeight - 3 * btnManual.Height)/4;
      this.btnManual.Left = (grpAcquire.Width - btnManual.Width)/2;
      this.btnManual.Top = grpAcquire.DisplayRectangle.Top + space;
      this.btnLive.Left = btnManual.Left;
      this.btnLive.Top = btnManual.Bottom + space;
      this.btnLive.Size = btnManual.Size;
      this.btnImageFromFile.Left = btnManual.Left;
      this.btnImageFromFile.Top = btnLive.Bottom + space;
      this.btnImageFromFile.Size = btnManual.Size;

      // Position Main group boxes
      this.grpOrigin.Location = new Point(8, lblPose.Bottom+10);
      this.grpAcquire.Location = new Point(grpOrigin.Right + 10, grpOrigin.Top);
      this.btnRegion.Top = grpAcquire.Bottom + 10;
      this.btnRegion.Left = grpAcquire.Left + (grpAcquire.Width - btnRegion.Width)/2;

      // Positions the number of features display
      lblPointsFoundLabel.Left = this.grpAcquire.Left;
      // Puts the points-found caption just above the acquire group, so it depends on grpAcquire
      // already being positioned.
      lblPointsFoundLabel.Top = grpAcquire.Top - lblPointsFoundLabel.Height - 10;
      AlignControls(lblPointsFoundLabel, lblPointsFound, lblPointsFoundLabel.Right);

      // Grid Orientation box
      grpGridOrientation.Location = new Point(grpOrigin.Left, grpOrigin.Bottom + 10);

      // Message Label
      this.lblMessage.Top = this.btnRegion.Bottom + 10;
      this.lblMessage.Left = grpGridOrientation.Right + 10;
      // Stretches the message label down to the bottom of the orientation group. If btnRegion ends
      // below that edge, the computed height is zero or negative.
      this.lblMessage.Height = grpGridOrientation.Bottom - lblMessage.Top;


    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CalibrateGridPoseControl));
      this.imageList = new System.Windows.Forms.ImageList(this.components);
      this.grpOrigin = new System.Windows.Forms.GroupBox();
      this.numX = new System.Windows.Forms.NumericUpDown();
      this.lblX = new System.Windows.Forms.Label();
      this.numY = new System.Windows.Forms.NumericUpDown();
      this.numAngle = new System.Windows.Forms.NumericUpDown();
      this.lblY = new System.Windows.Forms.Label();
      this.lblA = new System.Windows.Forms.Label();
      this.btnRegion = new System.Windows.Forms.Button();
      this.grpAcquire = new System.Windows.Forms.GroupBox();
      this.btnImageFromFile = new System.Windows.Forms.Button();
      this.btnLive = new System.Windows.Forms.Button();
      this.btnManual = new System.Windows.Forms.Button();
      this.lblPointsFound = new System.Windows.Forms.Label();
      this.lblPointsFoundLabel = new System.Windows.Forms.Label();
      this.lblPose = new System.Windows.Forms.Label();
      this.lblMessage = new System.Windows.Forms.Label();
      this.grpGridOrientation = new System.Windows.Forms.GroupBox();
      this.lblYAxis = new System.Windows.Forms.Label();
      this.lblXAxis = new System.Windows.Forms.Label();
      this.lblOrigin = new System.Windows.Forms.Label();
      this.btnYAxis = new System.Windows.Forms.Button();
      this.btnXAxis = new System.Windows.Forms.Button();
      this.btnOrigin = new System.Windows.Forms.Button();
      this.grpOrigin.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numX)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numY)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numAngle)).BeginInit();
      this.grpAcquire.SuspendLayout();
      this.grpGridOrientation.SuspendLayout();
      this.SuspendLayout();
      // 
      // imageList
      // 
      this.imageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageList.ImageSize")));
      this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
      this.imageList.TransparentColor = System.Drawing.Color.Magenta;
      // 
      // grpOrigin
      // 
      this.grpOrigin.AccessibleDescription = resources.GetString("grpOrigin.AccessibleDescription");
      this.grpOrigin.AccessibleName = resources.GetString("grpOrigin.AccessibleName");
      this.grpOrigin.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpOrigin.Anchor")));
      this.grpOrigin.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpOrigin.BackgroundImage")));
      this.grpOrigin.Controls.Add(this.numX);
      this.grpOrigin.Controls.Add(this.lblX);
      this.grpOrigin.Controls.Add(this.numY);
      this.grpOrigin.Controls.Add(this.numAngle);
      this.grpOrigin.Controls.Add(this.lblY);
      this.grpOrigin.Controls.Add(this.lblA);
      this.grpOrigin.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpOrigin.Dock")));
      this.grpOrigin.Enabled = ((bool)(resources.GetObject("grpOrigin.Enabled")));
      this.grpOrigin.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.grpOrigin.Font = ((System.Drawing.Font)(resources.GetObject("grpOrigin.Font")));
      this.grpOrigin.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpOrigin.ImeMode")));
      this.grpOrigin.Location = ((System.Drawing.Point)(resources.GetObject("grpOrigin.Location")));
      this.grpOrigin.Name = "grpOrigin";
      this.grpOrigin.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpOrigin.RightToLeft")));
      this.grpOrigin.Size = ((System.Drawing.Size)(resources.GetObject("grpOrigin.Size")));
      this.grpOrigin.TabIndex = ((int)(resources.GetObject("grpOrigin.TabIndex")));
      this.grpOrigin.TabStop = false;
      this.grpOrigin.Text = resources.GetString("grpOrigin.Text");
      this.grpOrigin.Visible = ((bool)(resources.GetObject("grpOrigin.Visible")));
      // 
      // numX
      // 
      this.numX.AccessibleDescription = resources.GetString("numX.AccessibleDescription");
      this.numX.AccessibleName = resources.GetString("numX.AccessibleName");
      this.numX.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numX.Anchor")));
      this.numX.DecimalPlaces = 4;
      this.numX.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numX.Dock")));
      this.numX.Enabled = ((bool)(resources.GetObject("numX.Enabled")));
      this.numX.Font = ((System.Drawing.Font)(resources.GetObject("numX.Font")));
      this.numX.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numX.ImeMode")));
      this.numX.Location = ((System.Drawing.Point)(resources.GetObject("numX.Location")));
      this.numX.Maximum = new decimal(new int[] {
                                                  99999999,
                                                  0,
                                                  0,
                                                  0});
      this.numX.Minimum = new decimal(new int[] {
                                                  99999999,
                                                  0,
                                                  0,
                                                  -2147483648});
      this.numX.Name = "numX";
      this.numX.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numX.RightToLeft")));
      this.numX.Size = ((System.Drawing.Size)(resources.GetObject("numX.Size")));
      this.numX.TabIndex = ((int)(resources.GetObject("numX.TabIndex")));
      this.numX.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numX.TextAlign")));
      this.numX.ThousandsSeparator = ((bool)(resources.GetObject("numX.ThousandsSeparator")));
      this.numX.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("numX.UpDownAlign")));
      this.numX.Visible = ((bool)(resources.GetObject("numX.Visible")));
      this.numX.ValueChanged += new System.EventHandler(this.numX_ValueChanged);
      this.numX.Leave += new System.EventHandler(this.NumericUpDown_Leave);
      // 
      // lblX
      // 
      this.lblX.AccessibleDescription = resources.GetString("lblX.AccessibleDescription");
      this.lblX.AccessibleName = resources.GetString("lblX.AccessibleName");
      this.lblX.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblX.Anchor")));
      this.lblX.AutoSize = ((bool)(resources.GetObject("lblX.AutoSize")));
      this.lblX.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblX.Dock")));
      this.lblX.Enabled = ((bool)(resources.GetObject("lblX.Enabled")));
      this.lblX.Font = ((System.Drawing.Font)(resources.GetObject("lblX.Font")));
      this.lblX.Image = ((System.Drawing.Image)(resources.GetObject("lblX.Image")));
      this.lblX.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblX.ImageAlign")));
      this.lblX.ImageIndex = ((int)(resources.GetObject("lblX.ImageIndex")));
      this.lblX.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblX.ImeMode")));
      this.lblX.Location = ((System.Drawing.Point)(resources.GetObject("lblX.Location")));
      this.lblX.Name = "lblX";
      this.lblX.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblX.RightToLeft")));
      this.lblX.Size = ((System.Drawing.Size)(resources.GetObject("lblX.Size")));
      this.lblX.TabIndex = ((int)(resources.GetObject("lblX.TabIndex")));
      this.lblX.Text = resources.GetString("lblX.Text");
      this.lblX.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblX.TextAlign")));
      this.lblX.Visible = ((bool)(resources.GetObject("lblX.Visible")));
      // 
      // numY
      // 
      this.numY.AccessibleDescription = resources.GetString("numY.AccessibleDescription");
      this.numY.AccessibleName = resources.GetString("numY.AccessibleName");
      this.numY.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numY.Anchor")));
      this.numY.DecimalPlaces = 4;
      this.numY.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numY.Dock")));
      this.numY.Enabled = ((bool)(resources.GetObject("numY.Enabled")));
      this.numY.Font = ((System.Drawing.Font)(resources.GetObject("numY.Font")));
      this.numY.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numY.ImeMode")));
      this.numY.Location = ((System.Drawing.Point)(resources.GetObject("numY.Location")));
      this.numY.Maximum = new decimal(new int[] {
                                                  99999999,
                                                  0,
                                                  0,
                                                  0});
      this.numY.Minimum = new decimal(new int[] {
                                                  99999999,
                                                  0,
                                                  0,
                                                  -2147483648});
      this.numY.Name = "numY";
      this.numY.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numY.RightToLeft")));
      this.numY.Size = ((System.Drawing.Size)(resources.GetObject("numY.Size")));
      this.numY.TabIndex = ((int)(resources.GetObject("numY.TabIndex")));
      this.numY.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numY.TextAlign")));
      this.numY.ThousandsSeparator = ((bool)(resources.GetObject("numY.ThousandsSeparator")));
      this.numY.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("numY.UpDownAlign")));
      this.numY.Visible = ((bool)(resources.GetObject("numY.Visible")));
      this.numY.ValueChanged += new System.EventHandler(this.numY_ValueChanged);
      this.numY.Leave += new System.EventHandler(this.NumericUpDown_Leave);
      // 
      // numAngle
      // 
      this.numAngle.AccessibleDescription = resources.GetString("numAngle.AccessibleDescription");
      this.numAngle.AccessibleName = resources.GetString("numAngle.AccessibleName");
      this.numAngle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numAngle.Anchor")));
      this.numAngle.DecimalPlaces = 4;
      this.numAngle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numAngle.Dock")));
      this.numAngle.Enabled = ((bool)(resources.GetObject("numAngle.Enabled")));
      this.numAngle.Font = ((System.Drawing.Font)(resources.GetObject("numAngle.Font")));
      this.numAngle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numAngle.ImeMode")));
      this.numAngle.Location = ((System.Drawing.Point)(resources.GetObject("numAngle.Location")));
      this.numAngle.Maximum = new decimal(new int[] {
                                                      360,
                                                      0,
                                                      0,
                                                      0});
      this.numAngle.Minimum = new decimal(new int[] {
                                                      360,
                                                      0,
                                                      0,
                                                      -2147483648});
      this.numAngle.Name = "numAngle";
      this.numAngle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numAngle.RightToLeft")));
      this.numAngle.Size = ((System.Drawing.Size)(resources.GetObject("numAngle.Size")));
      this.numAngle.TabIndex = ((int)(resources.GetObject("numAngle.TabIndex")));
      this.numAngle.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numAngle.TextAlign")));
      this.numAngle.ThousandsSeparator = ((bool)(resources.GetObject("numAngle.ThousandsSeparator")));
      this.numAngle.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("numAngle.UpDownAlign")));
      this.numAngle.Visible = ((bool)(resources.GetObject("numAngle.Visible")));
      this.numAngle.ValueChanged += new System.EventHandler(this.numAngle_ValueChanged);
      this.numAngle.Leave += new System.EventHandler(this.NumericUpDown_Leave);
      // 
      // lblY
      // 
      this.lblY.AccessibleDescription = resources.GetString("lblY.AccessibleDescription");
      this.lblY.AccessibleName = resources.GetString("lblY.AccessibleName");
      this.lblY.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblY.Anchor")));
      this.lblY.AutoSize = ((bool)(resources.GetObject("lblY.AutoSize")));
      this.lblY.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblY.Dock")));
      this.lblY.Enabled = ((bool)(resources.GetObject("lblY.Enabled")));
      this.lblY.Font = ((System.Drawing.Font)(resources.GetObject("lblY.Font")));
      this.lblY.Image = ((System.Drawing.Image)(resources.GetObject("lblY.Image")));
      this.lblY.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblY.ImageAlign")));
      this.lblY.ImageIndex = ((int)(resources.GetObject("lblY.ImageIndex")));
      this.lblY.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblY.ImeMode")));
      this.lblY.Location = ((System.Drawing.Point)(resources.GetObject("lblY.Location")));
      this.lblY.Name = "lblY";
      this.lblY.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblY.RightToLeft")));
      this.lblY.Size = ((System.Drawing.Size)(resources.GetObject("lblY.Size")));
      this.lblY.TabIndex = ((int)(resources.GetObject("lblY.TabIndex")));
      this.lblY.Text = resources.GetString("lblY.Text");
      this.lblY.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblY.TextAlign")));
      this.lblY.Visible = ((bool)(resources.GetObject("lblY.Visible")));
      // 
      // lblA
      // 
      this.lblA.AccessibleDescription = resources.GetString("lblA.AccessibleDescription");
      this.lblA.AccessibleName = resources.GetString("lblA.AccessibleName");
      this.lblA.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblA.Anchor")));
      this.lblA.AutoSize = ((bool)(resources.GetObject("lblA.AutoSize")));
      this.lblA.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblA.Dock")));
      this.lblA.Enabled = ((bool)(resources.GetObject("lblA.Enabled")));
      this.lblA.Font = ((System.Drawing.Font)(resources.GetObject("lblA.Font")));
      this.lblA.Image = ((System.Drawing.Image)(resources.GetObject("lblA.Image")));
      this.lblA.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblA.ImageAlign")));
      this.lblA.ImageIndex = ((int)(resources.GetObject("lblA.ImageIndex")));
      this.lblA.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblA.ImeMode")));
      this.lblA.Location = ((System.Drawing.Point)(resources.GetObject("lblA.Location")));
      this.lblA.Name = "lblA";
      this.lblA.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblA.RightToLeft")));
      this.lblA.Size = ((System.Drawing.Size)(resources.GetObject("lblA.Size")));
      this.lblA.TabIndex = ((int)(resources.GetObject("lblA.TabIndex")));
      this.lblA.Text = resources.GetString("lblA.Text");
      this.lblA.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblA.TextAlign")));
      this.lblA.Visible = ((bool)(resources.GetObject("lblA.Visible")));
      // 
      // btnRegion
      // 
      this.btnRegion.AccessibleDescription = resources.GetString("btnRegion.AccessibleDescription");
      this.btnRegion.AccessibleName = resources.GetString("btnRegion.AccessibleName");
      this.btnRegion.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnRegion.Anchor")));
      this.btnRegion.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRegion.BackgroundImage")));
      this.btnRegion.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnRegion.Dock")));
      this.btnRegion.Enabled = ((bool)(resources.GetObject("btnRegion.Enabled")));
      this.btnRegion.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnRegion.FlatStyle")));
      this.btnRegion.Font = ((System.Drawing.Font)(resources.GetObject("btnRegion.Font")));
      this.btnRegion.Image = ((System.Drawing.Image)(resources.GetObject("btnRegion.Image")));
      this.btnRegion.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnRegion.ImageAlign")));
      this.btnRegion.ImageIndex = ((int)(resources.GetObject("btnRegion.ImageIndex")));
      this.btnRegion.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnRegion.ImeMode")));
      this.btnRegion.Location = ((System.Drawing.Point)(resources.GetObject("btnRegion.Location")));
      this.btnRegion.Name = "btnRegion";
      this.btnRegion.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnRegion.RightToLeft")));
      this.btnRegion.Size = ((System.Drawing.Size)(resources.GetObject("btnRegion.Size")));
      this.btnRegion.TabIndex = ((int)(resources.GetObject("btnRegion.TabIndex")));
      this.btnRegion.Text = resources.GetString("btnRegion.Text");
      this.btnRegion.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnRegion.TextAlign")));
      this.btnRegion.Visible = ((bool)(resources.GetObject("btnRegion.Visible")));
      this.btnRegion.Click += new System.EventHandler(this.btnRegion_Click);
      // 
      // grpAcquire
      // 
      this.grpAcquire.AccessibleDescription = resources.GetString("grpAcquire.AccessibleDescription");
      this.grpAcquire.AccessibleName = resources.GetString("grpAcquire.AccessibleName");
      this.grpAcquire.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpAcquire.Anchor")));
      this.grpAcquire.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpAcquire.BackgroundImage")));
      this.grpAcquire.Controls.Add(this.btnImageFromFile);
      this.grpAcquire.Controls.Add(this.btnLive);
      this.grpAcquire.Controls.Add(this.btnManual);
      this.grpAcquire.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpAcquire.Dock")));
      this.grpAcquire.Enabled = ((bool)(resources.GetObject("grpAcquire.Enabled")));
      this.grpAcquire.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.grpAcquire.Font = ((System.Drawing.Font)(resources.GetObject("grpAcquire.Font")));
      this.grpAcquire.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpAcquire.ImeMode")));
      this.grpAcquire.Location = ((System.Drawing.Point)(resources.GetObject("grpAcquire.Location")));
      this.grpAcquire.Name = "grpAcquire";
      this.grpAcquire.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpAcquire.RightToLeft")));
      this.grpAcquire.Size = ((System.Drawing.Size)(resources.GetObject("grpAcquire.Size")));
      this.grpAcquire.TabIndex = ((int)(resources.GetObject("grpAcquire.TabIndex")));
      this.grpAcquire.TabStop = false;
      this.grpAcquire.Text = resources.GetString("grpAcquire.Text");
      this.grpAcquire.Visible = ((bool)(resources.GetObject("grpAcquire.Visible")));
      // 
      // btnImageFromFile
      // 
      this.btnImageFromFile.AccessibleDescription = resources.GetString("btnImageFromFile.AccessibleDescription");
      this.btnImageFromFile.AccessibleName = resources.GetString("btnImageFromFile.AccessibleName");
      this.btnImageFromFile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnImageFromFile.Anchor")));
      this.btnImageFromFile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnImageFromFile.BackgroundImage")));
      this.btnImageFromFile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnImageFromFile.Dock")));
      this.btnImageFromFile.Enabled = ((bool)(resources.GetObject("btnImageFromFile.Enabled")));
      this.btnImageFromFile.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnImageFromFile.FlatStyle")));
      this.btnImageFromFile.Font = ((System.Drawing.Font)(resources.GetObject("btnImageFromFile.Font")));
      this.btnImageFromFile.Image = ((System.Drawing.Image)(resources.GetObject("btnImageFromFile.Image")));
      this.btnImageFromFile.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnImageFromFile.ImageAlign")));
      this.btnImageFromFile.ImageIndex = ((int)(resources.GetObject("btnImageFromFile.ImageIndex")));
      this.btnImageFromFile.ImageList = this.imageList;
      this.btnImageFromFile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnImageFromFile.ImeMode")));
      this.btnImageFromFile.Location = ((System.Drawing.Point)(resources.GetObject("btnImageFromFile.Location")));
      this.btnImageFromFile.Name = "btnImageFromFile";
      this.btnImageFromFile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnImageFromFile.RightToLeft")));
      this.btnImageFromFile.Size = ((System.Drawing.Size)(resources.GetObject("btnImageFromFile.Size")));
      this.btnImageFromFile.TabIndex = ((int)(resources.GetObject("btnImageFromFile.TabIndex")));
      this.btnImageFromFile.Text = resources.GetString("btnImageFromFile.Text");
      this.btnImageFromFile.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnImageFromFile.TextAlign")));
      this.btnImageFromFile.Visible = ((bool)(resources.GetObject("btnImageFromFile.Visible")));
      this.btnImageFromFile.Click += new System.EventHandler(this.btnImageFromFile_Click);
      // 
      // btnLive
      // 
      this.btnLive.AccessibleDescription = resources.GetString("btnLive.AccessibleDescription");
      this.btnLive.AccessibleName = resources.GetString("btnLive.AccessibleName");
      this.btnLive.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnLive.Anchor")));
      this.btnLive.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnLive.BackgroundImage")));
      this.btnLive.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnLive.Dock")));
      this.btnLive.Enabled = ((bool)(resources.GetObject("btnLive.Enabled")));
      this.btnLive.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnLive.FlatStyle")));
      this.btnLive.Font = ((System.Drawing.Font)(resources.GetObject("btnLive.Font")));
      this.btnLive.Image = ((System.Drawing.Image)(resources.GetObject("btnLive.Image")));
      this.btnLive.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnLive.ImageAlign")));
      this.btnLive.ImageIndex = ((int)(resources.GetObject("btnLive.ImageIndex")));
      this.btnLive.ImageList = this.imageList;
      this.btnLive.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnLive.ImeMode")));
      this.btnLive.Location = ((System.Drawing.Point)(resources.GetObject("btnLive.Location")));
      this.btnLive.Name = "btnLive";
      this.btnLive.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnLive.RightToLeft")));
      this.btnLive.Size = ((System.Drawing.Size)(resources.GetObject("btnLive.Size")));
      this.btnLive.TabIndex = ((int)(resources.GetObject("btnLive.TabIndex")));
      this.btnLive.Text = resources.GetString("btnLive.Text");
      this.btnLive.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnLive.TextAlign")));
      this.btnLive.Visible = ((bool)(resources.GetObject("btnLive.Visible")));
      this.btnLive.Click += new System.EventHandler(this.btnLive_Click);
      // 
      // btnManual
      // 
      this.btnManual.AccessibleDescription = resources.GetString("btnManual.AccessibleDescription");
      this.btnManual.AccessibleName = resources.GetString("btnManual.AccessibleName");
      this.btnManual.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnManual.Anchor")));
      this.btnManual.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnManual.BackgroundImage")));
      this.btnManual.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnManual.Dock")));
      this.btnManual.Enabled = ((bool)(resources.GetObject("btnManual.Enabled")));
      this.btnManual.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnManual.FlatStyle")));
      this.btnManual.Font = ((System.Drawing.Font)(resources.GetObject("btnManual.Font")));
      this.btnManual.Image = ((System.Drawing.Image)(resources.GetObject("btnManual.Image")));
      this.btnManual.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnManual.ImageAlign")));
      this.btnManual.ImageIndex = ((int)(resources.GetObject("btnManual.ImageIndex")));
      this.btnManual.ImageList = this.imageList;
      this.btnManual.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnManual.ImeMode")));
      this.btnManual.Location = ((System.Drawing.Point)(resources.GetObject("btnManual.Location")));
      this.btnManual.Name = "btnManual";
      this.btnManual.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnManual.RightToLeft")));
      this.btnManual.Size = ((System.Drawing.Size)(resources.GetObject("btnManual.Size")));
      this.btnManual.TabIndex = ((int)(resources.GetObject("btnManual.TabIndex")));
      this.btnManual.Text = resources.GetString("btnManual.Text");
      this.btnManual.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnManual.TextAlign")));
      this.btnManual.Visible = ((bool)(resources.GetObject("btnManual.Visible")));
      this.btnManual.Click += new System.EventHandler(this.btnManual_Click);
      // 
      // lblPointsFound
      // 
      this.lblPointsFound.AccessibleDescription = resources.GetString("lblPointsFound.AccessibleDescription");
      this.lblPointsFound.AccessibleName = resources.GetString("lblPointsFound.AccessibleName");
      this.lblPointsFound.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPointsFound.Anchor")));
      this.lblPointsFound.AutoSize = ((bool)(resources.GetObject("lblPointsFound.AutoSize")));
      this.lblPointsFound.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.lblPointsFound.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPointsFound.Dock")));
      this.lblPointsFound.Enabled = ((bool)(resources.GetObject("lblPointsFound.Enabled")));
      this.lblPointsFound.Font = ((System.Drawing.Font)(resources.GetObject("lblPointsFound.Font")));
      this.lblPointsFound.Image = ((System.Drawing.Image)(resources.GetObject("lblPointsFound.Image")));
      this.lblPointsFound.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPointsFound.ImageAlign")));
      this.lblPointsFound.ImageIndex = ((int)(resources.GetObject("lblPointsFound.ImageIndex")));
      this.lblPointsFound.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblPointsFound.ImeMode")));
      this.lblPointsFound.Location = ((System.Drawing.Point)(resources.GetObject("lblPointsFound.Location")));
      this.lblPointsFound.Name = "lblPointsFound";
      this.lblPointsFound.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblPointsFound.RightToLeft")));
      this.lblPointsFound.Size = ((System.Drawing.Size)(resources.GetObject("lblPointsFound.Size")));
      this.lblPointsFound.TabIndex = ((int)(resources.GetObject("lblPointsFound.TabIndex")));
      this.lblPointsFound.Text = resources.GetString("lblPointsFound.Text");
      this.lblPointsFound.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPointsFound.TextAlign")));
      this.lblPointsFound.Visible = ((bool)(resources.GetObject("lblPointsFound.Visible")));
      // 
      // lblPointsFoundLabel
      // 
      this.lblPointsFoundLabel.AccessibleDescription = resources.GetString("lblPointsFoundLabel.AccessibleDescription");
      this.lblPointsFoundLabel.AccessibleName = resources.GetString("lblPointsFoundLabel.AccessibleName");
      this.lblPointsFoundLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPointsFoundLabel.Anchor")));
      this.lblPointsFoundLabel.AutoSize = ((bool)(resources.GetObject("lblPointsFoundLabel.AutoSize")));
      this.lblPointsFoundLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPointsFoundLabel.Dock")));
      this.lblPointsFoundLabel.Enabled = ((bool)(resources.GetObject("lblPointsFoundLabel.Enabled")));
      this.lblPointsFoundLabel.Font = ((System.Drawing.Font)(resources.GetObject("lblPointsFoundLabel.Font")));
      this.lblPointsFoundLabel.Image = ((System.Drawing.Image)(resources.GetObject("lblPointsFoundLabel.Image")));
      this.lblPointsFoundLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPointsFoundLabel.ImageAlign")));
      this.lblPointsFoundLabel.ImageIndex = ((int)(resources.GetObject("lblPointsFoundLabel.ImageIndex")));
      this.lblPointsFoundLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblPointsFoundLabel.ImeMode")));
      this.lblPointsFoundLabel.Location = ((System.Drawing.Point)(resources.GetObject("lblPointsFoundLabel.Location")));
      this.lblPointsFoundLabel.Name = "lblPointsFoundLabel";
      this.lblPointsFoundLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblPointsFoundLabel.RightToLeft")));
      this.lblPointsFoundLabel.Size = ((System.Drawing.Size)(resources.GetObject("lblPointsFoundLabel.Size")));
      this.lblPointsFoundLabel.TabIndex = ((int)(resources.GetObject("lblPointsFoundLabel.TabIndex")));
      this.lblPointsFoundLabel.Text = resources.GetString("lblPointsFoundLabel.Text");
      this.lblPointsFoundLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPointsFoundLabel.TextAlign")));
      this.lblPointsFoundLabel.Visible = ((bool)(resources.GetObject("lblPointsFoundLabel.Visible")));
      // 
      // lblPose
      // 
      this.lblPose.AccessibleDescription = resources.GetString("lblPose.AccessibleDescription");
      this.lblPose.AccessibleName = resources.GetString("lblPose.AccessibleName");
      this.lblPose.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPose.Anchor")));
      this.lblPose.AutoSize = ((bool)(resources.GetObject("lblPose.AutoSize")));
      this.lblPose.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPose.Dock")));
      this.lblPose.Enabled = ((bool)(resources.GetObject("lblPose.Enabled")));
      this.lblPose.Font = ((System.Drawing.Font)(resources.GetObject("lblPose.Font")));
      this.lblPose.Image = ((System.Drawing.Image)(resources.GetObject("lblPose.Image")));
      this.lblPose.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPose.ImageAlign")));
      this.lblPose.ImageIndex = ((int)(resources.GetObject("lblPose.ImageIndex")));
      this.lblPose.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblPose.ImeMode")));
      this.lblPose.Location = ((System.Drawing.Point)(resources.GetObject("lblPose.Location")));
      this.lblPose.Name = "lblPose";
      this.lblPose.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblPose.RightToLeft")));
      this.lblPose.Size = ((System.Drawing.Size)(resources.GetObject("lblPose.Size")));
      this.lblPose.TabIndex = ((int)(resources.GetObject("lblPose.TabIndex")));
      this.lblPose.Text = resources.GetString("lblPose.Text");
      this.lblPose.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPose.TextAlign")));
      this.lblPose.Visible = ((bool)(resources.GetObject("lblPose.Visible")));
      // 
      // lblMessage
      // 
      this.lblMessage.AccessibleDescription = resources.GetString("lblMessage.AccessibleDescription");
      this.lblMessage.AccessibleName = resources.GetString("lblMessage.AccessibleName");
      this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblMessage.Anchor")));
      this.lblMessage.AutoSize = ((bool)(resources.GetObject("lblMessage.AutoSize")));
      this.lblMessage.BackColor = System.Drawing.SystemColors.Control;
      this.lblMessage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblMessage.Dock")));
      this.lblMessage.Enabled = ((bool)(resources.GetObject("lblMessage.Enabled")));
      this.lblMessage.Font = ((System.Drawing.Font)(resources.GetObject("lblMessage.Font")));
      this.lblMessage.Image = ((System.Drawing.Image)(resources.GetObject("lblMessage.Image")));
      this.lblMessage.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMessage.ImageAlign")));
      this.lblMessage.ImageIndex = ((int)(resources.GetObject("lblMessage.ImageIndex")));
      this.lblMessage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblMessage.ImeMode")));
      this.lblMessage.Location = ((System.Drawing.Point)(resources.GetObject("lblMessage.Location")));
      this.lblMessage.Name = "lblMessage";
      this.lblMessage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblMessage.RightToLeft")));
      this.lblMessage.Size = ((System.Drawing.Size)(resources.GetObject("lblMessage.Size")));
      this.lblMessage.TabIndex = ((int)(resources.GetObject("lblMessage.TabIndex")));
      this.lblMessage.Text = resources.GetString("lblMessage.Text");
      this.lblMessage.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMessage.TextAlign")));
      this.lblMessage.Visible = ((bool)(resources.GetObject("lblMessage.Visible")));
      // 
      // grpGridOrientation
      // 
      this.grpGridOrientation.AccessibleDescription = resources.GetString("grpGridOrientation.AccessibleDescription");
      this.grpGridOrientation.AccessibleName = resources.GetString("grpGridOrientation.AccessibleName");
      this.grpGridOrientation.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpGridOrientation.Anchor")));
      this.grpGridOrientation.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpGridOrientation.BackgroundImage")));
      this.grpGridOrientation.Controls.Add(this.lblYAxis);
      this.grpGridOrientation.Controls.Add(this.lblXAxis);
      this.grpGridOrientation.Controls.Add(this.lblOrigin);
      this.grpGridOrientation.Controls.Add(this.btnYAxis);
      this.grpGridOrientation.Controls.Add(this.btnXAxis);
      this.grpGridOrientation.Controls.Add(this.btnOrigin);
      this.grpGridOrientation.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpGridOrientation.Dock")));
      this.grpGridOrientation.Enabled = ((bool)(resources.GetObject("grpGridOrientation.Enabled")));
      this.grpGridOrientation.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.grpGridOrientation.Font = ((System.Drawing.Font)(resources.GetObject("grpGridOrientation.Font")));
      this.grpGridOrientation.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpGridOrientation.ImeMode")));
      this.grpGridOrientation.Location = ((System.Drawing.Point)(resources.GetObject("grpGridOrientation.Location")));
      this.grpGridOrientation.Name = "grpGridOrientation";
      this.grpGridOrientation.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpGridOrientation.RightToLeft")));
      this.grpGridOrientation.Size = ((System.Drawing.Size)(resources.GetObject("grpGridOrientation.Size")));
      this.grpGridOrientation.TabIndex = ((int)(resources.GetObject("grpGridOrientation.TabIndex")));
      this.grpGridOrientation.TabStop = false;
      this.grpGridOrientation.Text = resources.GetString("grpGridOrientation.Text");
      this.grpGridOrientation.Visible = ((bool)(resources.GetObject("grpGridOrientation.Visible")));
      // 
      // lblYAxis
      // 
      this.lblYAxis.AccessibleDescription = resources.GetString("lblYAxis.AccessibleDescription");
      this.lblYAxis.AccessibleName = resources.GetString("lblYAxis.AccessibleName");
      this.lblYAxis.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblYAxis.Anchor")));
      this.lblYAxis.AutoSize = ((bool)(resources.GetObject("lblYAxis.AutoSize")));
      this.lblYAxis.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.lblYAxis.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblYAxis.Dock")));
      this.lblYAxis.Enabled = ((bool)(resources.GetObject("lblYAxis.Enabled")));
      this.lblYAxis.Font = ((System.Drawing.Font)(resources.GetObject("lblYAxis.Font")));
      this.lblYAxis.Image = ((System.Drawing.Image)(resources.GetObject("lblYAxis.Image")));
      this.lblYAxis.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblYAxis.ImageAlign")));
      this.lblYAxis.ImageIndex = ((int)(resources.GetObject("lblYAxis.ImageIndex")));
      this.lblYAxis.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblYAxis.ImeMode")));
      this.lblYAxis.Location = ((System.Drawing.Point)(resources.GetObject("lblYAxis.Location")));
      this.lblYAxis.Name = "lblYAxis";
      this.lblYAxis.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblYAxis.RightToLeft")));
      this.lblYAxis.Size = ((System.Drawing.Size)(resources.GetObject("lblYAxis.Size")));
      this.lblYAxis.TabIndex = ((int)(resources.GetObject("lblYAxis.TabIndex")));
      this.lblYAxis.Text = resources.GetString("lblYAxis.Text");
      this.lblYAxis.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblYAxis.TextAlign")));
      this.lblYAxis.Visible = ((bool)(resources.GetObject("lblYAxis.Visible")));
      // 
      // lblXAxis
      // 
      this.lblXAxis.AccessibleDescription = resources.GetString("lblXAxis.AccessibleDescription");
      this.lblXAxis.AccessibleName = resources.GetString("lblXAxis.AccessibleName");
      this.lblXAxis.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblXAxis.Anchor")));
      this.lblXAxis.AutoSize = ((bool)(resources.GetObject("lblXAxis.AutoSize")));
      this.lblXAxis.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.lblXAxis.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblXAxis.Dock")));
      this.lblXAxis.Enabled = ((bool)(resources.GetObject("lblXAxis.Enabled")));
      this.lblXAxis.Font = ((System.Drawing.Font)(resources.GetObject("lblXAxis.Font")));
      this.lblXAxis.Image = ((System.Drawing.Image)(resources.GetObject("lblXAxis.Image")));
      this.lblXAxis.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblXAxis.ImageAlign")));
      this.lblXAxis.ImageIndex = ((int)(resources.GetObject("lblXAxis.ImageIndex")));
      this.lblXAxis.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblXAxis.ImeMode")));
      this.lblXAxis.Location = ((System.Drawing.Point)(resources.GetObject("lblXAxis.Location")));
      this.lblXAxis.Name = "lblXAxis";
      this.lblXAxis.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblXAxis.RightToLeft")));
      this.lblXAxis.Size = ((System.Drawing.Size)(resources.GetObject("lblXAxis.Size")));
      this.lblXAxis.TabIndex = ((int)(resources.GetObject("lblXAxis.TabIndex")));
      this.lblXAxis.Text = resources.GetString("lblXAxis.Text");
      this.lblXAxis.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblXAxis.TextAlign")));
      this.lblXAxis.Visible = ((bool)(resources.GetObject("lblXAxis.Visible")));
      // 
      // lblOrigin
      // 
      this.lblOrigin.AccessibleDescription = resources.GetString("lblOrigin.AccessibleDescription");
      this.lblOrigin.AccessibleName = resources.GetString("lblOrigin.AccessibleName");
      this.lblOrigin.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblOrigin.Anchor")));
      this.lblOrigin.AutoSize = ((bool)(resources.GetObject("lblOrigin.AutoSize")));
      this.lblOrigin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.lblOrigin.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblOrigin.Dock")));
      this.lblOrigin.Enabled = ((bool)(resources.GetObject("lblOrigin.Enabled")));
      this.lblOrigin.Font = ((System.Drawing.Font)(resources.GetObject("lblOrigin.Font")));
      this.lblOrigin.Image = ((System.Drawing.Image)(resources.GetObject("lblOrigin.Image")));
      this.lblOrigin.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblOrigin.ImageAlign")));
      this.lblOrigin.ImageIndex = ((int)(resources.GetObject("lblOrigin.ImageIndex")));
      this.lblOrigin.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblOrigin.ImeMode")));
      this.lblOrigin.Location = ((System.Drawing.Point)(resources.GetObject("lblOrigin.Location")));
      this.lblOrigin.Name = "lblOrigin";
      this.lblOrigin.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblOrigin.RightToLeft")));
      this.lblOrigin.Size = ((System.Drawing.Size)(resources.GetObject("lblOrigin.Size")));
      this.lblOrigin.TabIndex = ((int)(resources.GetObject("lblOrigin.TabIndex")));
      this.lblOrigin.Text = resources.GetString("lblOrigin.Text");
      this.lblOrigin.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblOrigin.TextAlign")));
      this.lblOrigin.Visible = ((bool)(resources.GetObject("lblOrigin.Visible")));
      // 
      // btnYAxis
      // 
      this.btnYAxis.AccessibleDescription = resources.GetString("btnYAxis.AccessibleDescription");
      this.btnYAxis.AccessibleName = resources.GetString("btnYAxis.AccessibleName");
      this.btnYAxis.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnYAxis.Anchor")));
      this.btnYAxis.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnYAxis.BackgroundImage")));
      this.btnYAxis.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnYAxis.Dock")));
      this.btnYAxis.Enabled = ((bool)(resources.GetObject("btnYAxis.Enabled")));
      this.btnYAxis.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnYAxis.FlatStyle")));
      this.btnYAxis.Font = ((System.Drawing.Font)(resources.GetObject("btnYAxis.Font")));
      this.btnYAxis.Image = ((System.Drawing.Image)(resources.GetObject("btnYAxis.Image")));
      this.btnYAxis.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnYAxis.ImageAlign")));
      this.btnYAxis.ImageIndex = ((int)(resources.GetObject("btnYAxis.ImageIndex")));
      this.btnYAxis.ImageList = this.imageList;
      this.btnYAxis.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnYAxis.ImeMode")));
      this.btnYAxis.Location = ((System.Drawing.Point)(resources.GetObject("btnYAxis.Location")));
      this.btnYAxis.Name = "btnYAxis";
      this.btnYAxis.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnYAxis.RightToLeft")));
      this.btnYAxis.Size = ((System.Drawing.Size)(resources.GetObject("btnYAxis.Size")));
      this.btnYAxis.TabIndex = ((int)(resources.GetObject("btnYAxis.TabIndex")));
      this.btnYAxis.Text = resources.GetString("btnYAxis.Text");
      this.btnYAxis.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnYAxis.TextAlign")));
      this.btnYAxis.Visible = ((bool)(resources.GetObject("btnYAxis.Visible")));
      this.btnYAxis.Click += new System.EventHandler(this.btnYAxis_Click);
      // 
      // btnXAxis
      // 
      this.btnXAxis.AccessibleDescription = resources.GetString("btnXAxis.AccessibleDescription");
      this.btnXAxis.AccessibleName = resources.GetString("btnXAxis.AccessibleName");
      this.btnXAxis.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnXAxis.Anchor")));
      this.btnXAxis.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnXAxis.BackgroundImage")));
      this.btnXAxis.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnXAxis.Dock")));
      this.btnXAxis.Enabled = ((bool)(resources.GetObject("btnXAxis.Enabled")));
      this.btnXAxis.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnXAxis.FlatStyle")));
      this.btnXAxis.Font = ((System.Drawing.Font)(resources.GetObject("btnXAxis.Font")));
      this.btnXAxis.Image = ((System.Drawing.Image)(resources.GetObject("btnXAxis.Image")));
      this.btnXAxis.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnXAxis.ImageAlign")));
      this.btnXAxis.ImageIndex = ((int)(resources.GetObject("btnXAxis.ImageIndex")));
      this.btnXAxis.ImageList = this.imageList;
      this.btnXAxis.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnXAxis.ImeMode")));
      this.btnXAxis.Location = ((System.Drawing.Point)(resources.GetObject("btnXAxis.Location")));
      this.btnXAxis.Name = "btnXAxis";
      this.btnXAxis.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnXAxis.RightToLeft")));
      this.btnXAxis.Size = ((System.Drawing.Size)(resources.GetObject("btnXAxis.Size")));
      this.btnXAxis.TabIndex = ((int)(resources.GetObject("btnXAxis.TabIndex")));
      this.btnXAxis.Text = resources.GetString("btnXAxis.Text");
      this.btnXAxis.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnXAxis.TextAlign")));
      this.btnXAxis.Visible = ((bool)(resources.GetObject("btnXAxis.Visible")));
      this.btnXAxis.Click += new System.EventHandler(this.btnXAxis_Click);
      // 
      // btnOrigin
      // 
      this.btnOrigin.AccessibleDescription = resources.GetString("btnOrigin.AccessibleDescription");
      this.btnOrigin.AccessibleName = resources.GetString("btnOrigin.AccessibleName");
      this.btnOrigin.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnOrigin.Anchor")));
      this.btnOrigin.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOrigin.BackgroundImage")));
      this.btnOrigin.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnOrigin.Dock")));
      this.btnOrigin.Enabled = ((bool)(resources.GetObject("btnOrigin.Enabled")));
      this.btnOrigin.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnOrigin.FlatStyle")));
      this.btnOrigin.Font = ((System.Drawing.Font)(resources.GetObject("btnOrigin.Font")));
      this.btnOrigin.Image = ((System.Drawing.Image)(resources.GetObject("btnOrigin.Image")));
      this.btnOrigin.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOrigin.ImageAlign")));
      this.btnOrigin.ImageIndex = ((int)(resources.GetObject("btnOrigin.ImageIndex")));
      this.btnOrigin.ImageList = this.imageList;
      this.btnOrigin.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnOrigin.ImeMode")));
      this.btnOrigin.Location = ((System.Drawing.Point)(resources.GetObject("btnOrigin.Location")));
      this.btnOrigin.Name = "btnOrigin";
      this.btnOrigin.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnOrigin.RightToLeft")));
      this.btnOrigin.Size = ((System.Drawing.Size)(resources.GetObject("btnOrigin.Size")));
      this.btnOrigin.TabIndex = ((int)(resources.GetObject("btnOrigin.TabIndex")));
      this.btnOrigin.Text = resources.GetString("btnOrigin.Text");
      this.btnOrigin.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOrigin.TextAlign")));
      this.btnOrigin.Visible = ((bool)(resources.GetObject("btnOrigin.Visible")));
      this.btnOrigin.Click += new System.EventHandler(this.btnOrigin_Click);
      // 
      // CalibrateGridPoseControl
      // 
      this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
      this.AccessibleName = resources.GetString("$this.AccessibleName");
      this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
      this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
      this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
      this.BackColor = System.Drawing.SystemColors.Control;
      this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
      this.Controls.Add(this.grpGridOrientation);
      this.Controls.Add(this.lblMessage);
      this.Controls.Add(this.grpOrigin);
      this.Controls.Add(this.btnRegion);
      this.Controls.Add(this.grpAcquire);
      this.Controls.Add(this.lblPointsFound);
      this.Controls.Add(this.lblPointsFoundLabel);
      this.Controls.Add(this.lblPose);
      this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
      this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
      this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
      this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
      this.Name = "CalibrateGridPoseControl";
      this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
      this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
      this.SizeChanged += new System.EventHandler(this.CalibrateGridPoseControl_SizeChanged);
      this.grpOrigin.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.numX)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numY)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numAngle)).EndInit();
      this.grpAcquire.ResumeLayout(false);
      this.grpGridOrientation.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    #region ICalibrateGridPoseView Members

    void ICalibrateGridPoseView.Initialize(ICalibrateGridPoseController controller)
    {
      this.mController = controller;
    }

    bool ICalibrateGridPoseView.AdjustRegionEnabled
    {
      set {this.btnRegion.Enabled = value;}
      get {return this.btnRegion.Enabled;}
    }

    bool ICalibrateGridPoseView.AxisSelectionEnabled
    {
      get {return this.grpGridOrientation.Enabled;}
      // Both Enabled and Visible follow the value, so disabling the group also hides it. The
      // getter reports Enabled only.
      set {this.grpGridOrientation.Enabled = value; this.grpGridOrientation.Visible = value;}
    }

    bool ICalibrateGridPoseView.OriginSelectionEnabled
    {
      // Each selection switch enables the button and its index label together. The getter reads
      // only the button.
      set {this.btnOrigin.Enabled = value; this.lblOrigin.Enabled = value;}
      get {return this.btnOrigin.Enabled;}
    }

    bool ICalibrateGridPoseView.XAxisSelectionEnabled
    {
      set {this.btnXAxis.Enabled = value; this.lblXAxis.Enabled = value;}
      get {return this.btnXAxis.Enabled;}
    }

    bool ICalibrateGridPoseView.YAxisSelectionEnabled
    {
      set {this.btnYAxis.Enabled = value; this.lblYAxis.Enabled = value;}
      get {return this.btnYAxis.Enabled;}
    }

    double ICalibrateGridPoseView.PoseX 
    {
      // NumericUpDown rejects values outside its Minimum and Maximum with
      // ArgumentOutOfRangeException. Those limits are ±99999999 for X and Y and ±360 for the
      // angle.
      set {this.mBlockEvents = true; this.numX.Value = (decimal)value; this.mBlockEvents = false;}
      get {return (double) numX.Value;}
    }
    double ICalibrateGridPoseView.PoseY
    {
      set {this.mBlockEvents = true; this.numY.Value = (decimal)value; this.mBlockEvents = false;}
      get {return (double) numY.Value;}
    }
    double ICalibrateGridPoseView.PoseAngle
    {
      set {this.mBlockEvents = true; this.numAngle.Value = (decimal)value; this.mBlockEvents = false;}
      get {return (double) numAngle.Value;}
    }

    int ICalibrateGridPoseView.OriginIndex
    {
      set 
      {
        // Negative indexes mean no feature is chosen, and the label is filled from Strings.NL
        // instead of a number. The getter parses the label text back with Convert.ToInt32, so it
        // only returns cleanly while the label holds a number.
        if(value >= 0)
          this.lblOrigin.Text = value.ToString();
        else
          this.lblOrigin.Text = Strings.NL("");
      }
      get 
      {
        return Convert.ToInt32(this.lblOrigin.Text);
      }
    }

    int ICalibrateGridPoseView.XAxisIndex
    {
      set
      {
        if(value >= 0)
          this.lblXAxis.Text = value.ToString();
        else
          this.lblXAxis.Text = Strings.NL("");
      }
      get
      {
        return Convert.ToInt32(this.lblXAxis.Text);
      }
    }

    int ICalibrateGridPoseView.YAxisIndex
    {
      set 
      {
        if(value >= 0)
          this.lblYAxis.Text = value.ToString();
        else
          this.lblYAxis.Text = Strings.NL("");
      }
      get
      {
        return Convert.ToInt32(this.lblYAxis.Text);
      }
    }

    string ICalibrateGridPoseView.ManualAcquireText
    {
      set { this.btnManual.Text = value; }
      get { return this.btnManual.Text; }
    }

    public SolmetorInSightDisplay Display
    {
      set { mDataList.Display = value; }
      get { return mDataList.Display; }
    }

    SolmetorGraphic ICalibrateGridPoseView.FeatureRegion
    {
      set { this.mDataList.FeatureRegion = value; }
      get { return this.mDataList.FeatureRegion; }
    }

    int ICalibrateGridPoseView.FeatureCount
    {
      set 
      { 
        // Negative counts blank the label. Every assignment, including a negative one, then
        // notifies the controller, so the controller must already be set.
        if(value >= 0)
          this.lblPointsFound.Text = value.ToString();
        else
          this.lblPointsFound.Text = "";

        mController.FeatureCountChanged(); 
      }
    }
    /// <summary>
    /// Each flag independently enables or disables the matching pose input box.
    /// </summary>
    void ICalibrateGridPoseView.SetLocationRestrictions(bool x, bool y, bool angle)
    {
      this.numX.Enabled = x;
      this.numY.Enabled = y;
      this.numAngle.Enabled = angle;
    }

    void ICalibrateGridPoseView.ShowResults(object features, string message, bool enableRegion, bool enablePoseCoordinates)
    {
      // The features object must be null or a double[,]; any other type fails the cast. A null
      // clears the list and leaves it disabled.
      mDataList.Features = (double[,]) features;
      mDataList.Enabled = (!(features == null));
      this.lblMessage.Text = message;
    }

    /// <summary>
    /// Clears the feature table and disables the list but leaves lblMessage unchanged.
    /// </summary>
    void ICalibrateGridPoseView.HideResults()
    {
      mDataList.Features = null;
      mDataList.Enabled = false;
    }

    void ICalibrateGridPoseView.ShowAxes(int originIndex, int xAxisIndex, int yAxisIndex)
    {
      mDataList.ShowAxes(originIndex, xAxisIndex, yAxisIndex);
    }
    #endregion

    #region Event Handlers

    private void numX_ValueChanged(object sender, System.EventArgs e)
    {
      // Only edits made while mBlockEvents is clear are reported, so controller-driven writes
      // through PoseX do not loop back.
      if(!this.mBlockEvents)
        this.mController.PoseXChanged();
    }

    private void numY_ValueChanged(object sender, System.EventArgs e)
    {
      if(!this.mBlockEvents)
        this.mController.PoseYChanged();
    }

    private void numAngle_ValueChanged(object sender, System.EventArgs e)
    {
      if(!this.mBlockEvents)
        this.mController.PoseAngleChanged();
    }
    #endregion

    private void btnManual_Click(object sender, System.EventArgs e)
    {
      mController.ManualTrigger();
    }

    private void btnLive_Click(object sender, System.EventArgs e)
    {
      mController.LiveMode();
    }

    private void btnRegion_Click(object sender, System.EventArgs e)
    {
      mController.AdjustRegion();
    }

    private void NumericUpDown_Leave(object sender, System.EventArgs e)
    {
      decimal value = ((System.Windows.Forms.NumericUpDown)sender).Value;
    }

    private void btnImageFromFile_Click(object sender, EventArgs e)
    {
      mController.OpenImage();
    }

    /// <summary>
    /// The grid controller this view now serves (ICalibrateGridPoseController of the
    /// CalibrateGrid namespace) takes no size callback, so a size change asks nothing of it.
    /// </summary>
    private void CalibrateGridPoseControl_SizeChanged(object sender, EventArgs e)
    {
    }

    private void btnOrigin_Click(object sender, EventArgs e)
    {
      // The origin, X-axis and Y-axis buttons pass the list's currently selected feature index to
      // the controller. That index becomes the chosen feature for that role.
      mController.SetOriginFeature(mDataList.SelectedIndex);
    }

    private void btnXAxis_Click(object sender, EventArgs e)
    {
      mController.SetXAxisFeature(mDataList.SelectedIndex);
    }

    private void btnYAxis_Click(object sender, EventArgs e)
    {
      mController.SetYAxisFeature(mDataList.SelectedIndex);
    }
  }
}
