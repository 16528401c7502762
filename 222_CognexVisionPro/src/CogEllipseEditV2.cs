/*
 * A WinForms control for viewing and editing an ellipse's center, two radii and rotation. It also
 * holds a space-name selector and a fit-in-image button. Each numeric field is bound to a subject
 * property by path through mPropertyProvider. The base class supplies the subject, image,
 * read-only and hide flags and calls the overridden hooks here. Every hook ends in
 * SetupEnablement, sometimes through SetupControl, which first places the panel. That method locks
 * each field group using ReadOnly, the cached Interactive flag and the cached DOF bits.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation.Resources;

namespace Cognex.VisionPro
{
  /// <summary>
  /// Control for editing an Ellipse.
  /// </summary>
  [ToolboxBitmap(typeof(CogEllipseEditV2), "Bitmaps.CogEllipseEditV2.bmp")]
  [ToolboxItem(true)]
  public class CogEllipseEditV2 : CogShapeEditControlBaseV2
  {
    /// <summary>
    /// Cached copy of Subject.Interactive. It is only consulted while a subject exists, because
    /// every use is guarded by Subject != null.
    /// </summary>
    private bool mInteractive;
    /// <summary>
    /// Cached DOF bits. They start at zero, so before any subject is assigned every field group
    /// counts as forced read-only. A later null subject keeps the last cached values.
    /// </summary>
    private CogEllipseDOFConstants mGraphicDOFEnable;

    /// <summary>
    /// Constructor
    /// </summary>
    public CogEllipseEditV2() : this(false, false) { }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="subjectInUse"></param>
    /// <param name="enableDelegateQueuing"></param>
    public CogEllipseEditV2(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing)
    {
      // This call is required by the Windows Form Designer.
      InitializeComponent();

      // Add multiple threading support
      ctrlCogSelectedSpaceNameEditV2.EnableDelegateQueuing = this.EnableDelegateQueuing;
      // The child gets this control's queuing and in-use settings before it is registered. This
      // copies SubjectInUse as it stands before the constructor argument is applied at the end.
      ctrlCogSelectedSpaceNameEditV2.SubjectInUse = this.SubjectInUse;
      this.RegisterComponent(ctrlCogSelectedSpaceNameEditV2);

      // Must be done after singleton init.
      mPropertyProvider.ErrorProvider.SetIconAlignment(this.numCoordinateX, ErrorIconAlignment.MiddleLeft);
      // Error icons sit left of each numeric field.
      mPropertyProvider.ErrorProvider.SetIconAlignment(this.numCoordinateY, ErrorIconAlignment.MiddleLeft);
      mPropertyProvider.ErrorProvider.SetIconAlignment(this.numRadiusX, ErrorIconAlignment.MiddleLeft);
      mPropertyProvider.ErrorProvider.SetIconAlignment(this.numRadiusY, ErrorIconAlignment.MiddleLeft);
      mPropertyProvider.ErrorProvider.SetIconAlignment(this.numRotation, ErrorIconAlignment.MiddleLeft);

      // Setup the numeric up down controls for degrees/radians
      btnDegree.NumericControl = numRotation;

      // Set up localized strings here
      lblCoordinateX.Text = GetLocalText("RkCircleCenterX");
      lblCoordinateY.Text = GetLocalText("RkCircleCenterY");
      lblRadiusX.Text = GetLocalText("RkEllipseRadiusX");
      lblRadiusY.Text = GetLocalText("RkEllipseRadiusY");
      lblRotation.Text = GetLocalText("RkRectangleAffineRotation");
      this.btnFitInImage.Text = GetLocalText("RkCircleFitInImage");

      // Setup the ToolTips
      mToolTips.SetToolTip(this.lblCoordinateX, GetLocalText("RkCircleTipCenterX"));
      mToolTips.SetToolTip(this.numCoordinateX, GetLocalText("RkCircleTipCenterX"));
      mToolTips.SetToolTip(this.lblCoordinateY, GetLocalText("RkCircleTipCenterY"));
      mToolTips.SetToolTip(this.numCoordinateY, GetLocalText("RkCircleTipCenterY"));

      // The label and its field share one tooltip, so hovering either shows the same hint.
      mToolTips.SetToolTip(this.lblRadiusX, GetLocalText("RKEllipseTipRadiusX"));
      mToolTips.SetToolTip(this.numRadiusX, GetLocalText("RKEllipseTipRadiusX"));
      mToolTips.SetToolTip(this.lblRadiusY, GetLocalText("RKEllipseTipRadiusY"));
      mToolTips.SetToolTip(this.numRadiusY, GetLocalText("RKEllipseTipRadiusY"));

      mToolTips.SetToolTip(this.lblRotation, GetLocalText("RkRectangleAffineTipRotation"));
      mToolTips.SetToolTip(this.numRotation, GetLocalText("RkRectangleAffineTipRotation"));

      mToolTips.SetToolTip(this.btnFitInImage, GetLocalText("RkCircleTipFitInImage"));

      // The constructor argument is applied only here, after all children are configured.
      this.SubjectInUse = subjectInUse;
    }

    /// <summary>
    /// Gets a localized string
    /// </summary>
    /// <param name="sKeyString"></param>
    /// <returns></returns>
    private string GetLocalText(string sKeyString)
    {
      // Looks the key up in the CogControlsResourceKeys resource table.
      return CogLocalizer.GetString(typeof(CogControlsResourceKeys), sKeyString);
    }

    /// <summary>
    /// Gets or sets the Ellipse that this control is associated with.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public CogEllipse Subject { get { return (CogEllipse)GetSubject(); } set { SetSubject(value); } }

    /// <summary>
    /// Keeps the UI up to date
    /// </summary>
    protected override void InitializeFromSubject()
    {
      // make sure the base shape type control knows the subject has changed
      base.InitializeFromSubject();

      // The space-name child receives the same subject, which may be null, before the caches are
      // refreshed.
      ctrlCogSelectedSpaceNameEditV2.SetSubjectAndInitialize(Subject);

      // With a null subject the caches keep their previous values.
      if (Subject != null)
      {
        mInteractive = Subject.Interactive;
        mGraphicDOFEnable = Subject.GraphicDOFEnable;
      }

      // Both layout and enablement are refreshed, since a new subject can come with a different
      // hide setting.
      SetupControl();
    }

    /// <summary>
    /// Initializes the UI after the the SubjectInUse has been changed.
    /// </summary>
    protected override void SubjectInUseChanged()
    {
      base.SubjectInUseChanged();
      // Enablement depends on SubjectInUse, because the fit button is disabled while the subject
      // is in use.
      SetupEnablement();
    }

    /// <summary>
    /// Respond to property changes made in the subject
    /// </summary>
    protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
    {
      base.SubjectValuesChanged(sender, e);

      // make sure interactive or DOF properties have changed
      if ((e.StateFlags & 0x100008020L) != 0)
      {
        // The flags are refreshed only when StateFlags shares a bit with the mask. Other changes
        // leave enablement untouched.
        mInteractive = Subject.Interactive;
        mGraphicDOFEnable = Subject.GraphicDOFEnable;
        SetupEnablement();
      }
    }

    /// <summary>
    /// Determines the enablement of the controls when the image changes
    /// </summary>
    protected override void OnImageChanged()
    {
      // The image goes to the child first. Enablement is then recomputed because the fit button
      // requires a non-null Image.
      ctrlCogSelectedSpaceNameEditV2.Image = Image;
      SetupEnablement();
    }

    /// <summary>
    /// Determines the enablement of the controls when the read-only state changes
    /// </summary>
    protected override void OnReadOnlyChanged()
    {
      // ReadOnly alone forces all three field groups read-only.
      SetupEnablement();
    }

    /// <summary>
    /// Determines the hide or show of the HideSelectedSpaceName when it changes
    /// </summary>
    protected override void OnHideSelectedSpaceNameChanged()
    {
      // Hiding the selector moves the panel, so layout is redone as well as enablement.
      SetupControl();
    }

    protected override void OnHideFitInImageChanged()
    {
      // The button's visibility is set inside SetupEnablement.
      SetupEnablement();
    }

    /// <summary>
    /// The button that fits the graphic onto the image.
    /// </summary>
    protected override void OnFitToImage()
    {
      // Without both a subject and an image there is nothing to fit.
      if (Subject == null || Image == null)
        return;

      Subject.FitToImage(Image, .5, .5);
    }

    /// <summary>
    /// Sets the layout for the control.
    /// </summary>
    private void SetupLayout()
    {
      // The panel sits at top 0 when the selector is hidden. Otherwise it sits at 34, the
      // selector's designed height (212x34). Each assignment is skipped when the panel is already
      // in place.
      if (HideSelectedSpaceName)
      {
        if (this.tlpEllipseEdit.Top != 0)
        {
          this.tlpEllipseEdit.Top = 0;
        }
      }
      else
      {
        if (this.tlpEllipseEdit.Top != 34)
        {
          this.tlpEllipseEdit.Top = 34;
        }
      }
    }

    /// <summary>
    /// Sets the enablements for the entire control.
    /// </summary>
    private void SetupEnablement()
    {
      // Visibility is set here rather than in SetupLayout, so every enablement refresh reapplies
      // it.
      ctrlCogSelectedSpaceNameEditV2.Visible = !HideSelectedSpaceName;
      ctrlCogSelectedSpaceNameEditV2.ReadOnly = ReadOnly;

      btnFitInImage.Visible = !HideFitInImage;

      // Example: ReadOnly false, an interactive subject, and DOF bits that include Position but
      // not Radius. Center stays editable, the radii are locked, and the fit button is disabled.
      var forceCenterReadOnly = ReadOnly ||
        (Subject != null && !mInteractive) ||
        (mGraphicDOFEnable & CogEllipseDOFConstants.Position) == 0;
      var forceRadiusReadOnly = ReadOnly ||
        (Subject != null && !mInteractive) ||
        (mGraphicDOFEnable & CogEllipseDOFConstants.Radius) == 0;
      var forceRotationReadOnly = ReadOnly ||
        (Subject != null && !mInteractive) ||
        (mGraphicDOFEnable & CogEllipseDOFConstants.Rotation) == 0;

      // Fitting changes every property, so it is allowed only when all three groups are editable.
      var canFitInImage = !forceCenterReadOnly && !forceRadiusReadOnly && !forceRotationReadOnly;

      // Center X and Y share one flag, as do the two radii.
      mPropertyProvider.SetForceReadOnly(numCoordinateX, forceCenterReadOnly);
      mPropertyProvider.SetForceReadOnly(numCoordinateY, forceCenterReadOnly);
      mPropertyProvider.SetForceReadOnly(numRadiusX, forceRadiusReadOnly);
      mPropertyProvider.SetForceReadOnly(numRadiusY, forceRadiusReadOnly);
      mPropertyProvider.SetForceReadOnly(numRotation, forceRotationReadOnly);

      // The button additionally needs a subject, an image and no SubjectInUse.
      btnFitInImage.Enabled = Subject != null && !SubjectInUse && Image != null && canFitInImage;
    }

    /// <summary>
    /// Sets the layout and enablement of the whole control.
    /// </summary>
    private void SetupControl()
    {
      SetupLayout();
      SetupEnablement();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Owned components are released only on an explicit dispose. The base is always called.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }

      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.numRotation = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.numRadiusY = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.numRadiusX = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.numCoordinateY = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.numCoordinateX = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.lblRotation = new System.Windows.Forms.Label();
      this.lblRadiusY = new System.Windows.Forms.Label();
      this.lblRadiusX = new System.Windows.Forms.Label();
      this.lblCoordinateY = new System.Windows.Forms.Label();
      this.lblCoordinateX = new System.Windows.Forms.Label();
      this.ctrlCogSelectedSpaceNameEditV2 = new Cognex.VisionPro.CogSelectedSpaceNameEditV2();
      this.btnDegree = new Cognex.VisionPro.Implementation.CogDegRadButton();
      this.tlpEllipseEdit = new System.Windows.Forms.TableLayoutPanel();
      this.tlpEllipseEdit.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnFitInImage
      // 
      this.btnFitInImage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.mElectricProvider.SetElectric(this.btnFitInImage, true);
      this.btnFitInImage.Location = new System.Drawing.Point(77, 102);
      this.btnFitInImage.MaximumSize = new System.Drawing.Size(95, 21);
      this.btnFitInImage.Size = new System.Drawing.Size(95, 21);
      this.btnFitInImage.TabIndex = 11;
      // 
      // numRotation
      // 
      this.numRotation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.mElectricProvider.SetElectric(this.numRotation, true);
      this.numRotation.HideSpinnersWhenReadOnly = true;
      this.numRotation.Location = new System.Drawing.Point(77, 80);
      this.numRotation.Margin = new System.Windows.Forms.Padding(0);
      this.numRotation.Name = "numRotation";
      this.mPropertyProvider.SetPath(this.numRotation, "Rotation");
      this.numRotation.Size = new System.Drawing.Size(100, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numRotation, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
      this.numRotation.TabIndex = 9;
      // 
      // numRadiusY
      // 
      this.numRadiusY.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.mElectricProvider.SetElectric(this.numRadiusY, true);
      this.numRadiusY.HideSpinnersWhenReadOnly = true;
      this.numRadiusY.Location = new System.Drawing.Point(77, 60);
      this.numRadiusY.Margin = new System.Windows.Forms.Padding(0);
      this.numRadiusY.Minimum = 0D;
      this.numRadiusY.MinimumInclusive = false;
      this.numRadiusY.Name = "numRadiusY";
      this.mPropertyProvider.SetPath(this.numRadiusY, "RadiusY");
      this.numRadiusY.Size = new System.Drawing.Size(100, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numRadiusY, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
      this.numRadiusY.TabIndex = 7;
      this.numRadiusY.Value = 50D;
      // 
      // numRadiusX
      // 
      this.numRadiusX.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.mElectricProvider.SetElectric(this.numRadiusX, true);
      this.numRadiusX.HideSpinnersWhenReadOnly = true;
      this.numRadiusX.Location = new System.Drawing.Point(77, 40);
      this.numRadiusX.Margin = new System.Windows.Forms.Padding(0);
      this.numRadiusX.Minimum = 0D;
      this.numRadiusX.MinimumInclusive = false;
      this.numRadiusX.Name = "numRadiusX";
      this.mPropertyProvider.SetPath(this.numRadiusX, "RadiusX");
      this.numRadiusX.Size = new System.Drawing.Size(100, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numRadiusX, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
      this.numRadiusX.TabIndex = 5;
      this.numRadiusX.Value = 50D;
      // 
      // numCoordinateY
      // 
      this.numCoordinateY.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.mElectricProvider.SetElectric(this.numCoordinateY, true);
      this.numCoordinateY.HideSpinnersWhenReadOnly = true;
      this.numCoordinateY.Location = new System.Drawing.Point(77, 20);
      this.numCoordinateY.Margin = new System.Windows.Forms.Padding(0);
      this.numCoordinateY.Name = "numCoordinateY";
      this.mPropertyProvider.SetPath(this.numCoordinateY, "CenterY");
      this.numCoordinateY.Size = new System.Drawing.Size(100, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numCoordinateY, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
      this.numCoordinateY.TabIndex = 3;
      this.numCoordinateY.Value = 70D;
      // 
      // numCoordinateX
      // 
      this.numCoordinateX.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.mElectricProvider.SetElectric(this.numCoordinateX, true);
      this.numCoordinateX.HideSpinnersWhenReadOnly = true;
      this.numCoordinateX.Location = new System.Drawing.Point(77, 0);
      this.numCoordinateX.Margin = new System.Windows.Forms.Padding(0);
      this.numCoordinateX.Name = "numCoordinateX";
      this.mPropertyProvider.SetPath(this.numCoordinateX, "CenterX");
      this.numCoordinateX.Size = new System.Drawing.Size(100, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numCoordinateX, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
      this.numCoordinateX.TabIndex = 1;
      this.numCoordinateX.Value = 70D;
      // 
      // lblRotation
      // 
      this.lblRotation.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblRotation.AutoSize = true;
      this.lblRotation.Location = new System.Drawing.Point(5, 83);
      this.lblRotation.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
      this.lblRotation.Name = "lblRotation";
      this.lblRotation.Size = new System.Drawing.Size(57, 13);
      this.lblRotation.TabIndex = 8;
      this.lblRotation.Text = "~Rotation:";
      this.lblRotation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblRadiusY
      // 
      this.lblRadiusY.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblRadiusY.AutoSize = true;
      this.lblRadiusY.Location = new System.Drawing.Point(5, 63);
      this.lblRadiusY.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
      this.lblRadiusY.Name = "lblRadiusY";
      this.lblRadiusY.Size = new System.Drawing.Size(60, 13);
      this.lblRadiusY.TabIndex = 6;
      this.lblRadiusY.Text = "~Radius Y:";
      this.lblRadiusY.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblRadiusX
      // 
      this.lblRadiusX.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblRadiusX.AutoSize = true;
      this.lblRadiusX.Location = new System.Drawing.Point(5, 43);
      this.lblRadiusX.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
      this.lblRadiusX.Name = "lblRadiusX";
      this.lblRadiusX.Size = new System.Drawing.Size(60, 13);
      this.lblRadiusX.TabIndex = 4;
      this.lblRadiusX.Text = "~Radius X:";
      this.lblRadiusX.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblCoordinateY
      // 
      this.lblCoordinateY.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblCoordinateY.AutoSize = true;
      this.lblCoordinateY.Location = new System.Drawing.Point(5, 23);
      this.lblCoordinateY.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
      this.lblCoordinateY.Name = "lblCoordinateY";
      this.lblCoordinateY.Size = new System.Drawing.Size(58, 13);
      this.lblCoordinateY.TabIndex = 2;
      this.lblCoordinateY.Text = "~Center Y:";
      this.lblCoordinateY.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblCoordinateX
      // 
      this.lblCoordinateX.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblCoordinateX.AutoSize = true;
      this.lblCoordinateX.Location = new System.Drawing.Point(5, 3);
      this.lblCoordinateX.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
      this.lblCoordinateX.Name = "lblCoordinateX";
      this.lblCoordinateX.Size = new System.Drawing.Size(58, 13);
      this.lblCoordinateX.TabIndex = 0;
      this.lblCoordinateX.Text = "~Center X:";
      this.lblCoordinateX.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // ctrlCogSelectedSpaceNameEditV2
      // 
      this.ctrlCogSelectedSpaceNameEditV2.Location = new System.Drawing.Point(0, 0);
      this.ctrlCogSelectedSpaceNameEditV2.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
      this.ctrlCogSelectedSpaceNameEditV2.Name = "ctrlCogSelectedSpaceNameEditV2";
      this.ctrlCogSelectedSpaceNameEditV2.ReadOnly = false;
      this.ctrlCogSelectedSpaceNameEditV2.Size = new System.Drawing.Size(212, 34);
      this.ctrlCogSelectedSpaceNameEditV2.TabIndex = 0;
      // 
      // btnDegree
      // 
      this.btnDegree.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnDegree.Location = new System.Drawing.Point(179, 80);
      this.btnDegree.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
      this.btnDegree.Name = "btnDegree";
      this.btnDegree.Size = new System.Drawing.Size(28, 20);
      this.btnDegree.TabIndex = 10;
      this.btnDegree.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this.btnDegree.UseCompatibleTextRendering = true;
      this.btnDegree.UseVisualStyleBackColor = true;
      // 
      // tlpEllipseEdit
      // 
      this.tlpEllipseEdit.ColumnCount = 3;
      this.tlpEllipseEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 77F));
      this.tlpEllipseEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
      this.tlpEllipseEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
      this.tlpEllipseEdit.Controls.Add(this.btnDegree, 2, 4);
      this.tlpEllipseEdit.Controls.Add(this.lblRotation, 0, 4);
      this.tlpEllipseEdit.Controls.Add(this.lblRadiusY, 0, 3);
      this.tlpEllipseEdit.Controls.Add(this.lblRadiusX, 0, 2);
      this.tlpEllipseEdit.Controls.Add(this.lblCoordinateY, 0, 1);
      this.tlpEllipseEdit.Controls.Add(this.numCoordinateX, 1, 0);
      this.tlpEllipseEdit.Controls.Add(this.lblCoordinateX, 0, 0);
      this.tlpEllipseEdit.Controls.Add(this.numCoordinateY, 1, 1);
      this.tlpEllipseEdit.Controls.Add(this.numRotation, 1, 4);
      this.tlpEllipseEdit.Controls.Add(this.numRadiusY, 1, 3);
      this.tlpEllipseEdit.Controls.Add(this.numRadiusX, 1, 2);
      this.tlpEllipseEdit.Controls.Add(this.btnFitInImage, 1, 5);
      this.tlpEllipseEdit.Location = new System.Drawing.Point(0, 34);
      this.tlpEllipseEdit.Margin = new System.Windows.Forms.Padding(0);
      this.tlpEllipseEdit.Name = "tlpEllipseEdit";
      this.tlpEllipseEdit.RowCount = 6;
      this.tlpEllipseEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tlpEllipseEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tlpEllipseEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tlpEllipseEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tlpEllipseEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tlpEllipseEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.tlpEllipseEdit.Size = new System.Drawing.Size(212, 123);
      this.tlpEllipseEdit.TabIndex = 1;
      this.tlpEllipseEdit.Controls.SetChildIndex(this.btnFitInImage, 0);
      this.tlpEllipseEdit.Controls.SetChildIndex(this.numRadiusX, 0);
      this.tlpEllipseEdit.Controls.SetChildIndex(this.numRadiusY, 0);
      this.tlpEllipseEdit.Controls.SetChildIndex(this.numRotation, 0);
      this.tlpEllipseEdit.Controls.SetChildIndex(this.numCoordinateY, 0);
      this.tlpEllipseEdit.Controls.SetChildIndex(this.lblCoordinateX, 0);
      this.tlpEllipseEdit.Controls.SetChildIndex(this.numCoordinateX, 0);
      this.tlpEllipseEdit.Controls.SetChildIndex(this.lblCoordinateY, 0);
      this.tlpEllipseEdit.Controls.SetChildIndex(this.lblRadiusX, 0);
      this.tlpEllipseEdit.Controls.SetChildIndex(this.lblRadiusY, 0);
      this.tlpEllipseEdit.Controls.SetChildIndex(this.lblRotation, 0);
      this.tlpEllipseEdit.Controls.SetChildIndex(this.btnDegree, 0);
      // 
      // CogEllipseEditV2
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tlpEllipseEdit);
      this.Controls.Add(this.ctrlCogSelectedSpaceNameEditV2);
      this.Name = "CogEllipseEditV2";
      this.Size = new System.Drawing.Size(215, 157);
      this.tlpEllipseEdit.ResumeLayout(false);
      this.tlpEllipseEdit.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion

    private System.ComponentModel.IContainer components;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numRotation;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numRadiusY;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numRadiusX;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numCoordinateY;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numCoordinateX;
    private System.Windows.Forms.Label lblRotation;
    private System.Windows.Forms.Label lblRadiusY;
    private System.Windows.Forms.Label lblRadiusX;
    private System.Windows.Forms.Label lblCoordinateY;
    private System.Windows.Forms.Label lblCoordinateX;
    /// <summary>
    /// This child mirrors the subject, image and read-only state pushed from this control.
    /// </summary>
    private Cognex.VisionPro.CogSelectedSpaceNameEditV2 ctrlCogSelectedSpaceNameEditV2;
    private System.Windows.Forms.TableLayoutPanel tlpEllipseEdit;
    /// <summary>
    /// The constructor links this button to numRotation for degree and radian display.
    /// </summary>
    private Cognex.VisionPro.Implementation.CogDegRadButton btnDegree;
  }
}
