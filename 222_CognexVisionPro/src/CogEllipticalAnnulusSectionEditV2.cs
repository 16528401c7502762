/*
 * Provides a WinForms editor for an elliptical annulus section, with one numeric field for each of
 * its centre, radii, radial scale, rotation, start angle and span. Each field is tied to a subject
 * property by name through mPropertyProvider, and a child control edits the subject's selected
 * space name. The subject's Interactive flag and DOF mask are cached whenever a subject is set or
 * its matching state flags change. SetupEnablement turns that cache, ReadOnly, the image and the
 * hide options into read-only states for four groups of fields and into the Fit In Image button's
 * state. SetupLayout moves the field table up when the space-name editor is hidden.
 */
#pragma warning disable 1591

namespace Cognex.VisionPro {
  using System;
  using System.Drawing;
  using System.Collections;
  using System.ComponentModel;
  using System.Windows.Forms;
  using Cognex.VisionPro;
  using Cognex.VisionPro.Implementation;

  /// <summary>
  /// Control shown in the designer toolbox; binds to a CogEllipticalAnnulusSection through the
  /// Subject property.
  /// </summary>
  [ToolboxBitmap(typeof(CogEllipticalAnnulusSectionEditV2), "Bitmaps.CogEllipticalAnnulusSectionEditV2.bmp")]
  [ToolboxItem(true)]
  public class CogEllipticalAnnulusSectionEditV2 : CogShapeEditControlBaseV2 {

    /// <summary>
    /// Cached from Subject; refreshed only when a non-null subject is set or matching state flags
    /// change, so the last values stay in place after the subject is cleared.
    /// </summary>
    private bool mInteractive;
    private CogEllipticalAnnulusSectionDOFConstants mGraphicDOFEnable;

    private IContainer components;
    private CogNumericUpDown numRotation;
    private Label lblRotation;
    private CogDegRadButton btnRotation;
    private CogNumericUpDown numRadialScale;
    private Label lblRadialScale;
    private CogNumericUpDown numAngleSpan;
    private Label lblAngleSpan;
    private CogDegRadButton btnAngleSpan;
    private CogNumericUpDown numAngleStart;
    private Label lblAngleStart;
    private CogDegRadButton btnAngleStart;
    private CogNumericUpDown numCenterY;
    private Label lblCenterY;
    private CogNumericUpDown numCenterX;
    private Label lblCenterX;
    private CogSelectedSpaceNameEditV2 ctrlSelectedSpaceNameEditV2;
    private CogNumericUpDown numRadiusY;
    private Label lblRadiusY;
    private CogNumericUpDown numRadiusX;
    private Label lblRadiusX;
    private TableLayoutPanel tlpEllipseASectionEdit;

    public CogEllipticalAnnulusSectionEditV2() : this(false, false) {
    }
    
    /// <summary>
    /// Passes false as the base's subject-in-use flag and applies subjectInUse only at the end,
    /// once the child controls exist, because SubjectInUseChanged calls SetupEnablement, which
    /// reads them.
    /// </summary>
    public CogEllipticalAnnulusSectionEditV2(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing) {

      InitializeComponent();

      // The child editor takes the queuing option, the current in-use flag and registration so it
      // tracks the same settings as this control.
      ctrlSelectedSpaceNameEditV2.EnableDelegateQueuing = EnableDelegateQueuing;
      ctrlSelectedSpaceNameEditV2.SubjectInUse = SubjectInUse;
      RegisterComponent(ctrlSelectedSpaceNameEditV2);

      mPropertyProvider.ErrorProvider.SetIconAlignment(numCenterX, ErrorIconAlignment.MiddleLeft);
      mPropertyProvider.ErrorProvider.SetIconAlignment(numCenterY, ErrorIconAlignment.MiddleLeft);
      mPropertyProvider.ErrorProvider.SetIconAlignment(numRadiusX, ErrorIconAlignment.MiddleLeft);
      mPropertyProvider.ErrorProvider.SetIconAlignment(numRadiusY, ErrorIconAlignment.MiddleLeft);
      mPropertyProvider.ErrorProvider.SetIconAlignment(numRadialScale, ErrorIconAlignment.MiddleLeft);
      mPropertyProvider.ErrorProvider.SetIconAlignment(numRotation, ErrorIconAlignment.MiddleLeft);
      mPropertyProvider.ErrorProvider.SetIconAlignment(numAngleStart, ErrorIconAlignment.MiddleLeft);
      mPropertyProvider.ErrorProvider.SetIconAlignment(numAngleSpan, ErrorIconAlignment.MiddleLeft);

      // Each deg/rad button is linked to the numeric field it governs: rotation, start angle and
      // span.
      btnRotation.NumericControl = numRotation;
      btnAngleStart.NumericControl = numAngleStart;
      btnAngleSpan.NumericControl = numAngleSpan;

      lblCenterX.Text = GetLocalText("RkCircleCenterX");
      lblCenterY.Text = GetLocalText("RkCircleCenterY");
      lblRadiusX.Text = GetLocalText("RkEllipseRadiusX");
      lblRadiusY.Text = GetLocalText("RkEllipseRadiusY");
      lblRadialScale.Text = GetLocalText("Rk1156");
      lblRotation.Text = GetLocalText("RkRectangleAffineRotation");
      lblAngleStart.Text = GetLocalText("Rk1210");
      lblAngleSpan.Text = GetLocalText("Rk1211");
      btnFitInImage.Text  = GetLocalText("RkCircleFitInImage");

      // The label and its numeric field share one tooltip text.
      mToolTips.SetToolTip(numCenterX, GetLocalText("RkCircleTipCenterX"));
      mToolTips.SetToolTip(lblCenterX, GetLocalText("RkCircleTipCenterX"));
      mToolTips.SetToolTip(numCenterY, GetLocalText("RkCircleTipCenterY"));
      mToolTips.SetToolTip(lblCenterY, GetLocalText("RkCircleTipCenterY"));
      mToolTips.SetToolTip(numRadiusX, GetLocalText("Rk1157"));
      mToolTips.SetToolTip(lblRadiusX, GetLocalText("Rk1157"));
      mToolTips.SetToolTip(numRadiusY, GetLocalText("Rk1158"));
      mToolTips.SetToolTip(lblRadiusY, GetLocalText("Rk1158"));
      mToolTips.SetToolTip(numRadialScale, GetLocalText("Rk1155"));
      mToolTips.SetToolTip(lblRadialScale, GetLocalText("Rk1155"));
      mToolTips.SetToolTip(numRotation, GetLocalText("RkRectangleAffineTipRotation"));
      mToolTips.SetToolTip(lblRotation, GetLocalText("RkRectangleAffineTipRotation"));
      mToolTips.SetToolTip(numAngleStart, GetLocalText("Rk1150"));
      mToolTips.SetToolTip(lblAngleStart, GetLocalText("Rk1150"));
      mToolTips.SetToolTip(numAngleSpan, GetLocalText("Rk1151"));
      mToolTips.SetToolTip(lblAngleSpan, GetLocalText("Rk1151"));
      mToolTips.SetToolTip(btnFitInImage, GetLocalText("RkCircleTipFitInImage"));

      SubjectInUse = subjectInUse;
    }

    private string GetLocalText(string sKeyString) {
      return CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), sKeyString);
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new CogEllipticalAnnulusSection Subject {
      get { return (CogEllipticalAnnulusSection)GetSubject(); }
      set { SetSubject(value); }
    }

    protected override void InitializeFromSubject() {
      base.InitializeFromSubject();
      // The child editor receives the same subject, including null.
      ctrlSelectedSpaceNameEditV2.SetSubjectAndInitialize(Subject);

      if (Subject != null) {
        mInteractive = Subject.Interactive;
        mGraphicDOFEnable = Subject.GraphicDOFEnable;
      }

      SetupControl();
    }

    protected override void SubjectInUseChanged() {
      base.SubjectInUseChanged();
      SetupEnablement();
    }

    /// <summary>
    /// Runs only when the changed flags intersect the mask; otherwise the cached values and
    /// enablement stay as they are.
    /// </summary>
    protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e) {
      base.SubjectValuesChanged(sender, e);
      if ((e.StateFlags & 0x100008020L) != 0) {
        mInteractive = Subject.Interactive;
        mGraphicDOFEnable = Subject.GraphicDOFEnable;
        SetupEnablement();
      }
    }

    protected override void OnImageChanged() {
      // Enablement is recomputed because the Fit In Image button needs a non-null image.
      ctrlSelectedSpaceNameEditV2.Image = Image;
      SetupEnablement();
    }

    protected override void OnReadOnlyChanged() {
      SetupEnablement();
    }

    /// <summary>
    /// Hiding the space-name editor changes both its visibility and the table's position, so layout
    /// and enablement both rerun.
    /// </summary>
    protected override void OnHideSelectedSpaceNameChanged() {
      SetupControl();
    }

    protected override void OnHideFitInImageChanged() {
      SetupEnablement();
    }

    protected override void OnFitToImage() {
      // Does nothing unless both a subject and an image are present.
      if (Subject == null || Image == null) {
        return;
      }

      Subject.FitToImage(Image, 0.5, 0.5);
    }

    /// <summary>
    /// The table sits at 34 when the space-name editor is shown, which matches that editor's
    /// 34-pixel height, and at 0 when it is hidden. Top is assigned only when it differs.
    /// </summary>
    private void SetupLayout() {
      if (HideSelectedSpaceName) {
        if (tlpEllipseASectionEdit.Top != 0) {
          tlpEllipseASectionEdit.Top = 0;
        }
      }
      else {
        if (tlpEllipseASectionEdit.Top != 34) {
          tlpEllipseASectionEdit.Top = 34;
        }
      }
    }

    private void SetupEnablement() {
      // Each group's mask includes cAllDOF, so any bit that mGraphicDOFEnable shares with cAllDOF
      // unlocks all four groups. Rotation depends on cAllDOF alone.
      const CogEllipticalAnnulusSectionDOFConstants cAllDOF = (CogEllipticalAnnulusSectionDOFConstants)13;
      const CogEllipticalAnnulusSectionDOFConstants cPositionDOF = (CogEllipticalAnnulusSectionDOFConstants)int.MinValue;
      const CogEllipticalAnnulusSectionDOFConstants cScaleDOF = (CogEllipticalAnnulusSectionDOFConstants)16;
      const CogEllipticalAnnulusSectionDOFConstants cSkewDOF = (CogEllipticalAnnulusSectionDOFConstants)2;

      bool positionControlsReadOnly;
      bool scaleControlsReadOnly;
      bool rotationControlsReadOnly;
      bool skewControlsReadOnly;
      bool controlsEnabled = true;

      ctrlSelectedSpaceNameEditV2.Visible = !HideSelectedSpaceName;
      ctrlSelectedSpaceNameEditV2.ReadOnly = ReadOnly;
      btnFitInImage.Visible = !HideFitInImage;

      // A group is read-only if the control is ReadOnly, if a subject exists but is not
      // interactive, or if the cached DOF mask shares no bit with that group's mask. With no
      // subject, only ReadOnly and the cached mask decide.
      positionControlsReadOnly =
        ReadOnly ||
        Subject != null && !mInteractive ||
        (mGraphicDOFEnable & (cPositionDOF | cAllDOF)) == 0;
      scaleControlsReadOnly =
        ReadOnly ||
        Subject != null && !mInteractive ||
        (mGraphicDOFEnable & (cScaleDOF | cAllDOF)) == 0;
      rotationControlsReadOnly =
        ReadOnly ||
        Subject != null && !mInteractive ||
        (mGraphicDOFEnable & cAllDOF) == 0;
      skewControlsReadOnly =
        ReadOnly ||
        Subject != null && !mInteractive ||
        (mGraphicDOFEnable & (cSkewDOF | cAllDOF)) == 0;

      // If any one group is locked, the Fit In Image button is disabled, since fitting changes all
      // of the shape.
      if ((positionControlsReadOnly | scaleControlsReadOnly | rotationControlsReadOnly | skewControlsReadOnly)) {
        controlsEnabled = false;
      }

      mPropertyProvider.SetForceReadOnly(numCenterX, positionControlsReadOnly);
      mPropertyProvider.SetForceReadOnly(numCenterY, positionControlsReadOnly);
      mPropertyProvider.SetForceReadOnly(numRadiusX,scaleControlsReadOnly );
      mPropertyProvider.SetForceReadOnly(numRadiusY, scaleControlsReadOnly);
      mPropertyProvider.SetForceReadOnly(numRadialScale, scaleControlsReadOnly);
      mPropertyProvider.SetForceReadOnly(numRotation, rotationControlsReadOnly);
      mPropertyProvider.SetForceReadOnly(numAngleStart, skewControlsReadOnly);
      mPropertyProvider.SetForceReadOnly(numAngleSpan, skewControlsReadOnly);
      // The button needs a subject that is not in use, an image, and every group editable.
      btnFitInImage.Enabled = (Subject != null && !SubjectInUse && Image != null) && controlsEnabled;
    }

    /// <summary>
    /// Layout runs before enablement; callers use this pair whenever the subject or the hide option
    /// for the space name changes.
    /// </summary>
    private void SetupControl() {
      SetupLayout();
      SetupEnablement();
    }

    /// <summary>
    /// Disposes the designer container before the base cleanup.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds a nine-row table with a label, a numeric field and, for rotation and the two angles,
    /// a deg/rad button in rows 0 to 7, and Fit In Image in row 8. Radius X, radius Y and radial
    /// scale have an exclusive minimum of zero, so they accept only positive values. SetPath binds
    /// each field to the subject property of the given name.
    /// </summary>
    private void InitializeComponent() {
      this.lblRadiusX = new Label();
      this.numRadiusX = new CogNumericUpDown();
      this.lblRadiusY = new Label();
      this.numRadiusY = new CogNumericUpDown();
      this.ctrlSelectedSpaceNameEditV2 = new CogSelectedSpaceNameEditV2();
      this.lblCenterX = new Label();
      this.numCenterX = new CogNumericUpDown();
      this.lblCenterY = new Label();
      this.numCenterY = new CogNumericUpDown();
      this.btnAngleStart = new CogDegRadButton();
      this.lblAngleStart = new Label();
      this.numAngleStart = new CogNumericUpDown();
      this.btnAngleSpan = new CogDegRadButton();
      this.lblAngleSpan = new Label();
      this.numAngleSpan = new CogNumericUpDown();
      this.lblRadialScale = new Label();
      this.numRadialScale = new CogNumericUpDown();
      this.btnRotation = new CogDegRadButton();
      this.lblRotation = new Label();
      this.numRotation = new CogNumericUpDown();
      this.tlpEllipseASectionEdit = new TableLayoutPanel();
      this.tlpEllipseASectionEdit.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnFitInImage
      // 
      this.btnFitInImage.Anchor = AnchorStyles.Left | AnchorStyles.Right;
      this.mElectricProvider.SetElectric(this.btnFitInImage, true);
      this.btnFitInImage.FlatStyle = FlatStyle.System;
      this.btnFitInImage.Location = new Point(88, 162);
      this.btnFitInImage.Size = new Size(95, 20);
      this.btnFitInImage.TabIndex = 19;
      this.btnFitInImage.UseCompatibleTextRendering = true;
      this.btnFitInImage.UseVisualStyleBackColor = false;
      // 
      // lblRadiusX
      // 
      this.lblRadiusX.Anchor = AnchorStyles.Left;
      this.lblRadiusX.AutoSize = true;
      this.lblRadiusX.Location = new Point(2, 43);
      this.lblRadiusX.Margin = new Padding(2, 0, 3, 0);
      this.lblRadiusX.Name = "lblRadiusX";
      this.lblRadiusX.Size = new Size(60, 13);
      this.lblRadiusX.TabIndex = 4;
      this.lblRadiusX.Text = "~Radius X:";
      // 
      // numRadiusX
      // 
      this.mElectricProvider.SetElectric(this.numRadiusX, true);
      this.numRadiusX.HideSpinnersWhenReadOnly = true;
      this.numRadiusX.Location = new Point(88, 40);
      this.numRadiusX.Margin = new Padding(0);
      this.numRadiusX.Minimum = 0.0;
      this.numRadiusX.MinimumInclusive = false;
      this.numRadiusX.Name = "numRadiusX";
      this.mPropertyProvider.SetPath(this.numRadiusX, "RadiusX");
      this.numRadiusX.Size = new Size(95, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numRadiusX, CogSubjectInUseModeConstants.Queue);
      this.numRadiusX.TabIndex = 5;
      this.numRadiusX.Value = 1.0;
      // 
      // lblRadiusY
      // 
      this.lblRadiusY.Anchor = AnchorStyles.Left;
      this.lblRadiusY.AutoSize = true;
      this.lblRadiusY.Location = new Point(2, 63);
      this.lblRadiusY.Margin = new Padding(2, 0, 3, 0);
      this.lblRadiusY.Name = "lblRadiusY";
      this.lblRadiusY.Size = new Size(60, 13);
      this.lblRadiusY.TabIndex = 6;
      this.lblRadiusY.Text = "~Radius Y:";
      // 
      // numRadiusY
      // 
      this.mElectricProvider.SetElectric(this.numRadiusY, true);
      this.numRadiusY.HideSpinnersWhenReadOnly = true;
      this.numRadiusY.Location = new Point(88, 60);
      this.numRadiusY.Margin = new Padding(0);
      this.numRadiusY.Minimum = 0.0;
      this.numRadiusY.MinimumInclusive = false;
      this.numRadiusY.Name = "numRadiusY";
      this.mPropertyProvider.SetPath(this.numRadiusY, "RadiusY");
      this.numRadiusY.Size = new Size(95, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numRadiusY, CogSubjectInUseModeConstants.Queue);
      this.numRadiusY.TabIndex = 7;
      this.numRadiusY.Value = 1.0;
      // 
      // ctrlSelectedSpaceNameEditV2
      // 
      this.ctrlSelectedSpaceNameEditV2.Location = new Point(0, 0);
      this.ctrlSelectedSpaceNameEditV2.Margin = new Padding(3, 3, 3, 0);
      this.ctrlSelectedSpaceNameEditV2.Name = "ctrlSelectedSpaceNameEditV2";
      this.ctrlSelectedSpaceNameEditV2.ReadOnly = false;
      this.ctrlSelectedSpaceNameEditV2.Size = new Size(210, 34);
      this.ctrlSelectedSpaceNameEditV2.TabIndex = 0;
      // 
      // lblCenterX
      // 
      this.lblCenterX.Anchor = AnchorStyles.Left;
      this.lblCenterX.AutoSize = true;
      this.lblCenterX.Location = new Point(2, 3);
      this.lblCenterX.Margin = new Padding(2, 0, 3, 0);
      this.lblCenterX.Name = "lblCenterX";
      this.lblCenterX.Size = new Size(58, 13);
      this.lblCenterX.TabIndex = 0;
      this.lblCenterX.Text = "~Center X:";
      // 
      // numCenterX
      // 
      this.mElectricProvider.SetElectric(this.numCenterX, true);
      this.numCenterX.HideSpinnersWhenReadOnly = true;
      this.numCenterX.Location = new Point(88, 0);
      this.numCenterX.Margin = new Padding(0);
      this.numCenterX.Name = "numCenterX";
      this.mPropertyProvider.SetPath(this.numCenterX, "CenterX");
      this.numCenterX.Size = new Size(95, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numCenterX, CogSubjectInUseModeConstants.Queue);
      this.numCenterX.TabIndex = 1;
      this.numCenterX.Value = 50.0;
      // 
      // lblCenterY
      // 
      this.lblCenterY.Anchor = AnchorStyles.Left;
      this.lblCenterY.AutoSize = true;
      this.lblCenterY.Location = new Point(2, 23);
      this.lblCenterY.Margin = new Padding(2, 0, 3, 0);
      this.lblCenterY.Name = "lblCenterY";
      this.lblCenterY.Size = new Size(58, 13);
      this.lblCenterY.TabIndex = 2;
      this.lblCenterY.Text = "~Center Y:";
      // 
      // numCenterY
      // 
      this.mElectricProvider.SetElectric(this.numCenterY, true);
      this.numCenterY.HideSpinnersWhenReadOnly = true;
      this.numCenterY.Location = new Point(88, 20);
      this.numCenterY.Margin = new Padding(0);
      this.numCenterY.Name = "numCenterY";
      this.mPropertyProvider.SetPath(this.numCenterY, "CenterY");
      this.numCenterY.Size = new Size(95, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numCenterY, CogSubjectInUseModeConstants.Queue);
      this.numCenterY.TabIndex = 3;
      this.numCenterY.Value = 50.0;
      // 
      // btnAngleStart
      // 
      this.btnAngleStart.FlatStyle = FlatStyle.System;
      this.btnAngleStart.Location = new Point(185, 120);
      this.btnAngleStart.Margin = new Padding(2, 0, 0, 0);
      this.btnAngleStart.Name = "btnAngleStart";
      this.btnAngleStart.Size = new Size(28, 20);
      this.btnAngleStart.TabIndex = 15;
      this.btnAngleStart.TextAlign = ContentAlignment.TopCenter;
      this.btnAngleStart.UseCompatibleTextRendering = true;
      this.btnAngleStart.UseVisualStyleBackColor = true;
      // 
      // lblAngleStart
      // 
      this.lblAngleStart.Anchor = AnchorStyles.Left;
      this.lblAngleStart.AutoSize = true;
      this.lblAngleStart.Location = new Point(2, 123);
      this.lblAngleStart.Margin = new Padding(2, 0, 3, 0);
      this.lblAngleStart.Name = "lblAngleStart";
      this.lblAngleStart.Size = new Size(69, 13);
      this.lblAngleStart.TabIndex = 13;
      this.lblAngleStart.Text = "~Angle Start:";
      // 
      // numAngleStart
      // 
      this.mElectricProvider.SetElectric(this.numAngleStart, true);
      this.numAngleStart.HideSpinnersWhenReadOnly = true;
      this.numAngleStart.Location = new Point(88, 120);
      this.numAngleStart.Margin = new Padding(0);
      this.numAngleStart.Name = "numAngleStart";
      this.mPropertyProvider.SetPath(this.numAngleStart, "AngleStart");
      this.numAngleStart.Size = new Size(95, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numAngleStart, CogSubjectInUseModeConstants.Queue);
      this.numAngleStart.TabIndex = 14;
      this.numAngleStart.Value = 1.0;
      // 
      // btnAngleSpan
      // 
      this.btnAngleSpan.FlatStyle = FlatStyle.System;
      this.btnAngleSpan.Location = new Point(185, 140);
      this.btnAngleSpan.Margin = new Padding(2, 0, 0, 0);
      this.btnAngleSpan.Name = "btnAngleSpan";
      this.btnAngleSpan.Size = new Size(28, 20);
      this.btnAngleSpan.TabIndex = 18;
      this.btnAngleSpan.TextAlign = ContentAlignment.TopCenter;
      this.btnAngleSpan.UseCompatibleTextRendering = true;
      this.btnAngleSpan.UseVisualStyleBackColor = true;
      // 
      // lblAngleSpan
      // 
      this.lblAngleSpan.Anchor = AnchorStyles.Left;
      this.lblAngleSpan.AutoSize = true;
      this.lblAngleSpan.Location = new Point(2, 143);
      this.lblAngleSpan.Margin = new Padding(2, 0, 3, 0);
      this.lblAngleSpan.Name = "lblAngleSpan";
      this.lblAngleSpan.Size = new Size(72, 13);
      this.lblAngleSpan.TabIndex = 16;
      this.lblAngleSpan.Text = "~Angle Span:";
      // 
      // numAngleSpan
      // 
      this.mElectricProvider.SetElectric(this.numAngleSpan, true);
      this.numAngleSpan.HideSpinnersWhenReadOnly = true;
      this.numAngleSpan.Location = new Point(88, 140);
      this.numAngleSpan.Margin = new Padding(0);
      this.numAngleSpan.Name = "numAngleSpan";
      this.mPropertyProvider.SetPath(this.numAngleSpan, "AngleSpan");
      this.numAngleSpan.Size = new Size(95, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numAngleSpan, CogSubjectInUseModeConstants.Queue);
      this.numAngleSpan.TabIndex = 17;
      this.numAngleSpan.Value = 1.0;
      // 
      // lblRadialScale
      // 
      this.lblRadialScale.Anchor = AnchorStyles.Left;
      this.lblRadialScale.AutoSize = true;
      this.lblRadialScale.Location = new Point(2, 83);
      this.lblRadialScale.Margin = new Padding(2, 0, 3, 0);
      this.lblRadialScale.Name = "lblRadialScale";
      this.lblRadialScale.Size = new Size(77, 13);
      this.lblRadialScale.TabIndex = 8;
      this.lblRadialScale.Text = "~Radial Scale:";
      // 
      // numRadialScale
      // 
      this.mElectricProvider.SetElectric(this.numRadialScale, true);
      this.numRadialScale.HideSpinnersWhenReadOnly = true;
      this.numRadialScale.Increment = 0.1;
      this.numRadialScale.Location = new Point(88, 80);
      this.numRadialScale.Margin = new Padding(0);
      this.numRadialScale.Minimum = 0.0;
      this.numRadialScale.MinimumInclusive = false;
      this.numRadialScale.Name = "numRadialScale";
      this.mPropertyProvider.SetPath(this.numRadialScale, "RadialScale");
      this.numRadialScale.Size = new Size(95, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numRadialScale, CogSubjectInUseModeConstants.Queue);
      this.numRadialScale.TabIndex = 9;
      this.numRadialScale.Value = 1.0;
      // 
      // btnRotation
      // 
      this.btnRotation.FlatStyle = FlatStyle.System;
      this.btnRotation.Location = new Point(185, 100);
      this.btnRotation.Margin = new Padding(2, 0, 0, 0);
      this.btnRotation.Name = "btnRotation";
      this.btnRotation.Size = new Size(28, 20);
      this.btnRotation.TabIndex = 12;
      this.btnRotation.TextAlign = ContentAlignment.TopCenter;
      this.btnRotation.UseCompatibleTextRendering = true;
      this.btnRotation.UseVisualStyleBackColor = true;
      // 
      // lblRotation
      // 
      this.lblRotation.Anchor = AnchorStyles.Left;
      this.lblRotation.AutoSize = true;
      this.lblRotation.Location = new Point(2, 103);
      this.lblRotation.Margin = new Padding(2, 0, 3, 0);
      this.lblRotation.Name = "lblRotation";
      this.lblRotation.Size = new Size(57, 13);
      this.lblRotation.TabIndex = 10;
      this.lblRotation.Text = "~Rotation:";
      // 
      // numRotation
      // 
      this.mElectricProvider.SetElectric(this.numRotation, true);
      this.numRotation.HideSpinnersWhenReadOnly = true;
      this.numRotation.Location = new Point(88, 100);
      this.numRotation.Margin = new Padding(0);
      this.numRotation.Name = "numRotation";
      this.mPropertyProvider.SetPath(this.numRotation, "Rotation");
      this.numRotation.Size = new Size(95, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numRotation, CogSubjectInUseModeConstants.Queue);
      this.numRotation.TabIndex = 11;
      this.numRotation.Value = 1.0;
      // 
      // tlpEllipseASectionEdit
      // 
      this.tlpEllipseASectionEdit.ColumnCount = 3;
      this.tlpEllipseASectionEdit.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 88F));
      this.tlpEllipseASectionEdit.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 95F));
      this.tlpEllipseASectionEdit.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
      this.tlpEllipseASectionEdit.Controls.Add(this.lblAngleSpan, 0, 7);
      this.tlpEllipseASectionEdit.Controls.Add(this.lblAngleStart, 0, 6);
      this.tlpEllipseASectionEdit.Controls.Add(this.lblRotation, 0, 5);
      this.tlpEllipseASectionEdit.Controls.Add(this.lblRadialScale, 0, 4);
      this.tlpEllipseASectionEdit.Controls.Add(this.lblRadiusY, 0, 3);
      this.tlpEllipseASectionEdit.Controls.Add(this.lblCenterY, 0, 1);
      this.tlpEllipseASectionEdit.Controls.Add(this.lblRadiusX, 0, 2);
      this.tlpEllipseASectionEdit.Controls.Add(this.lblCenterX, 0, 0);
      this.tlpEllipseASectionEdit.Controls.Add(this.btnAngleSpan, 2, 7);
      this.tlpEllipseASectionEdit.Controls.Add(this.btnAngleStart, 2, 6);
      this.tlpEllipseASectionEdit.Controls.Add(this.btnRotation, 2, 5);
      this.tlpEllipseASectionEdit.Controls.Add(this.numCenterX, 1, 0);
      this.tlpEllipseASectionEdit.Controls.Add(this.numAngleSpan, 1, 7);
      this.tlpEllipseASectionEdit.Controls.Add(this.numAngleStart, 1, 6);
      this.tlpEllipseASectionEdit.Controls.Add(this.btnFitInImage, 1, 8);
      this.tlpEllipseASectionEdit.Controls.Add(this.numRotation, 1, 5);
      this.tlpEllipseASectionEdit.Controls.Add(this.numRadiusY, 1, 3);
      this.tlpEllipseASectionEdit.Controls.Add(this.numRadialScale, 1, 4);
      this.tlpEllipseASectionEdit.Controls.Add(this.numRadiusX, 1, 2);
      this.tlpEllipseASectionEdit.Controls.Add(this.numCenterY, 1, 1);
      this.tlpEllipseASectionEdit.Location = new Point(0, 34);
      this.tlpEllipseASectionEdit.Margin = new Padding(0);
      this.tlpEllipseASectionEdit.Name = "tlpEllipseASectionEdit";
      this.tlpEllipseASectionEdit.RowCount = 9;
      this.tlpEllipseASectionEdit.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
      this.tlpEllipseASectionEdit.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
      this.tlpEllipseASectionEdit.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
      this.tlpEllipseASectionEdit.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
      this.tlpEllipseASectionEdit.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
      this.tlpEllipseASectionEdit.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
      this.tlpEllipseASectionEdit.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
      this.tlpEllipseASectionEdit.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
      this.tlpEllipseASectionEdit.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
      this.tlpEllipseASectionEdit.Size = new Size(213, 184);
      this.tlpEllipseASectionEdit.TabIndex = 1;
      this.tlpEllipseASectionEdit.Controls.SetChildIndex(this.numCenterY, 0);
      this.tlpEllipseASectionEdit.Controls.SetChildIndex(this.numRadiusX, 0);
      this.tlpEllipseASectionEdit.Controls.SetChildIndex(this.numRadialScale, 0);
      this.tlpEllipseASectionEdit.Controls.SetChildIndex(this.numRadiusY, 0);
      this.tlpEllipseASectionEdit.Controls.SetChildIndex(this.numRotation, 0);
      this.tlpEllipseASectionEdit.Controls.SetChildIndex(this.btnFitInImage, 0);
      this.tlpEllipseASectionEdit.Controls.SetChildIndex(this.numAngleStart, 0);
      this.tlpEllipseASectionEdit.Controls.SetChildIndex(this.numAngleSpan, 0);
      this.tlpEllipseASectionEdit.Controls.SetChildIndex(this.numCenterX, 0);
      this.tlpEllipseASectionEdit.Controls.SetChildIndex(this.btnRotation, 0);
      this.tlpEllipseASectionEdit.Controls.SetChildIndex(this.btnAngleStart, 0);
      this.tlpEllipseASectionEdit.Controls.SetChildIndex(this.btnAngleSpan, 0);
      this.tlpEllipseASectionEdit.Controls.SetChildIndex(this.lblCenterX, 0);
      this.tlpEllipseASectionEdit.Controls.SetChildIndex(this.lblRadiusX, 0);
      this.tlpEllipseASectionEdit.Controls.SetChildIndex(this.lblCenterY, 0);
      this.tlpEllipseASectionEdit.Controls.SetChildIndex(this.lblRadiusY, 0);
      this.tlpEllipseASectionEdit.Controls.SetChildIndex(this.lblRadialScale, 0);
      this.tlpEllipseASectionEdit.Controls.SetChildIndex(this.lblRotation, 0);
      this.tlpEllipseASectionEdit.Controls.SetChildIndex(this.lblAngleStart, 0);
      this.tlpEllipseASectionEdit.Controls.SetChildIndex(this.lblAngleSpan, 0);
      // 
      // CogEllipticalAnnulusSectionEditV2
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.tlpEllipseASectionEdit);
      this.Controls.Add(this.ctrlSelectedSpaceNameEditV2);
      this.Name = "CogEllipticalAnnulusSectionEditV2";
      this.Size = new Size(215, 218);
      this.tlpEllipseASectionEdit.ResumeLayout(false);
      this.tlpEllipseASectionEdit.PerformLayout();
      this.ResumeLayout(false);
    }

  }

}

#pragma warning restore 1591
