/*
 * Provides a Windows Forms panel for viewing and editing a circular annulus section: six numeric
 * fields are tied to the subject's CenterX, CenterY, Radius, RadialScale, AngleStart and AngleSpan
 * through property paths on mPropertyProvider, alongside a selected-space-name child control and a
 * fit-in-image button. Setting Subject runs InitializeFromSubject, which hands the subject to the
 * child control, caches the subject's Interactive and GraphicDOFEnable values and then calls
 * SetupControl. SetupControl runs SetupLayout and then SetupEnablement. Later changes to the
 * subject, image, read-only state or hide flags re-run SetupEnablement (or SetupControl) from
 * those cached values, so the fields a user may type into follow the subject's interactive and DOF
 * settings.
 */
namespace Cognex.VisionPro
{

  using System;
  using System.Drawing;
  using System.ComponentModel;
  using System.Windows.Forms;
  using Cognex.VisionPro.Implementation;

  /// <summary>
  /// Used to edit circular annulus section objects.
  /// </summary>
  [ToolboxItem(true)]
  [ToolboxBitmap(typeof(CogCircularAnnulusSectionEditV2), "Bitmaps.CogCircularAnnulusSectionEditV2.bmp")]
  public class CogCircularAnnulusSectionEditV2 : CogShapeEditControlBaseV2
  {
    /// <summary>
    /// Creates an instance of this edit control.
    /// </summary>
    public CogCircularAnnulusSectionEditV2() : this(false, false) { }
    /// <summary>
    /// Constructor for the CogCircularAnnulusSectionEditV2 control.
    /// </summary>
    /// <param name="subjectInUse">Indicates whether the edit control can change the subject at any time (false) or only when the subject is not being used through IUsingEditRecord (true).</param>
    /// <param name="enableDelegateQueuing">Indicates whether the delegate queuing mechanism is enabled on the multithreaded control (deprecated).</param>
    public CogCircularAnnulusSectionEditV2(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing)
    {

      InitializeComponent();

      // The child control takes the queuing and in-use settings this control holds at this point,
      // before the constructor's own subjectInUse argument is applied at the end.
      ctrlSelectedSpaceNameEditV2.EnableDelegateQueuing = EnableDelegateQueuing;
      ctrlSelectedSpaceNameEditV2.SubjectInUse = SubjectInUse;

      // Registers the child control with the base class so it takes part in the base's handling of
      // shared components.
      RegisterComponent(ctrlSelectedSpaceNameEditV2);

      // setup error provider
      mPropertyProvider.ErrorProvider.SetIconAlignment(numCenterX, ErrorIconAlignment.MiddleLeft);
      // Error icons for every numeric field sit on the left, since the fields' right side borders
      // the angle buttons and the table edge.
      mPropertyProvider.ErrorProvider.SetIconAlignment(numCenterY, ErrorIconAlignment.MiddleLeft);
      mPropertyProvider.ErrorProvider.SetIconAlignment(numRadius, ErrorIconAlignment.MiddleLeft);
      mPropertyProvider.ErrorProvider.SetIconAlignment(numRadialScale, ErrorIconAlignment.MiddleLeft);
      mPropertyProvider.ErrorProvider.SetIconAlignment(numAngleStart, ErrorIconAlignment.MiddleLeft);
      mPropertyProvider.ErrorProvider.SetIconAlignment(numAngleSpan, ErrorIconAlignment.MiddleLeft);

      // Links each angle button to the numeric field it acts on.
      btnAngleStart.NumericControl = numAngleStart;
      btnAngleSpan.NumericControl = numAngleSpan;

      lblCenterX.Text = GetLocalText("RkCircleCenterX");
      lblCenterY.Text = GetLocalText("RkCircleCenterY");
      lblRadius.Text = GetLocalText("RkCircleRadius");
      lblRadialScale.Text = GetLocalText("Rk1156");
      lblAngleStart.Text = GetLocalText("Rk1210");
      lblAngleSpan.Text = GetLocalText("Rk1211");
      btnFitInImage.Text = GetLocalText("RkCircleFitInImage");

      mToolTips.SetToolTip(numCenterX, GetLocalText("RkCircleTipCenterX"));
      mToolTips.SetToolTip(lblCenterX, GetLocalText("RkCircleTipCenterX"));
      mToolTips.SetToolTip(numCenterY, GetLocalText("RkCircleTipCenterY"));
      mToolTips.SetToolTip(lblCenterY, GetLocalText("RkCircleTipCenterY"));
      mToolTips.SetToolTip(numRadius, GetLocalText("RkCircleTipRadius"));
      mToolTips.SetToolTip(lblRadius, GetLocalText("RkCircleTipRadius"));
      mToolTips.SetToolTip(numRadialScale, GetLocalText("Rk1155"));
      mToolTips.SetToolTip(lblRadialScale, GetLocalText("Rk1155"));
      mToolTips.SetToolTip(numAngleStart, GetLocalText("Rk1150"));
      mToolTips.SetToolTip(lblAngleStart, GetLocalText("Rk1150"));
      mToolTips.SetToolTip(numAngleSpan, GetLocalText("Rk1151"));
      mToolTips.SetToolTip(lblAngleSpan, GetLocalText("Rk1151"));
      mToolTips.SetToolTip(btnFitInImage, GetLocalText("RkCircleTipFitInImage"));

      SubjectInUse = subjectInUse;
    }

    /// <summary>
    /// Looks up a display string by key in the shared controls resource table, so every label and
    /// tooltip below follows the current localization.
    /// </summary>
    private string GetLocalText(string sKeyString)
    {
      return CogLocalizer.GetString(
        typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys),
        sKeyString);
    }

    /// <summary>
    /// The subject of the edit control.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public CogCircularAnnulusSection Subject
    {
      get
      {
        // The cast assumes the base only ever holds a CogCircularAnnulusSection; Subject is null
        // when the base holds none.
        return (CogCircularAnnulusSection)GetSubject();
      }
      set
      {
        SetSubject(value);
      }
    }

    /// <summary>
    /// A method to assist initializing from the subject.
    /// </summary>
    protected override void InitializeFromSubject()
    {
      // The base runs first, then the child gets the same subject, and the cached flags are read
      // before SetupControl, because SetupEnablement depends on them.
      base.InitializeFromSubject();

      ctrlSelectedSpaceNameEditV2.SetSubjectAndInitialize(Subject);

      // With no subject the cached flags keep whatever values they last held, and SetupEnablement
      // then ignores mInteractive.
      if (Subject != null)
      {
        mInteractive = Subject.Interactive;
        mGraphicDOFEnable = Subject.GraphicDOFEnable;
      }

      SetupControl();
    }

    /// <summary>
    /// In addition to base calls, also calls SetupEnablement.
    /// </summary>
    protected override void SubjectInUseChanged()
    {
      base.SubjectInUseChanged();
      SetupEnablement();
    }

    /// <summary>
    /// In addition to base calls, updates any values that may have changed in the subject.
    /// </summary>

    protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
    {
      base.SubjectValuesChanged(sender, e);

      // The cached flags are refreshed only when the change flags share a bit with this mask;
      // other subject changes leave enablement as it is.
      if ((e.StateFlags & 4295000096L) != 0)
      {
        mInteractive = Subject.Interactive;
        mGraphicDOFEnable = Subject.GraphicDOFEnable;
        SetupEnablement();
      }
    }

    /// <summary>
    /// Passes the changed image onto the selected space name edit control and updates the enablement.
    /// </summary>
    protected override void OnImageChanged()
    {
      // Image availability decides whether Fit In Image can be enabled, so enablement is
      // recomputed here.
      ctrlSelectedSpaceNameEditV2.Image = Image;

      SetupEnablement();
    }
    /// <summary>
    /// Updates the enablement.
    /// </summary>
    protected override void OnReadOnlyChanged()
    {
      SetupEnablement();
    }

    /// <summary>
    /// Called when the HideSelectedSpaceName property changes. Modifies the controls visibility in response.
    /// </summary>
    protected override void OnHideSelectedSpaceNameChanged()
    {
      // Hiding the name control both moves the table and changes visibility, so both layout and
      // enablement are redone.
      SetupControl();
    }

    /// <summary>
    /// Called when the HideFitInImage property changes. Modifies the controls visibility in response.
    /// </summary>
    protected override void OnHideFitInImageChanged()
    {
      SetupEnablement();
    }

    /// <summary>
    /// Called when the user clicks the "Fit To Image" button.
    /// </summary>
    protected override void OnFitToImage()
    {
      // Does nothing unless both a subject and an image are present.
      if (Subject != null && Image != null)
        Subject.FitToImage(Image, 0.5, 0.5);
    }

    /// <summary>
    /// Modifies the layout to show or hide the name control.
    /// </summary>
    private void SetupLayout()
    {
      // setup layout based on HideSelectedSpaceName
      if (HideSelectedSpaceName)
      {
        // Comparing before assigning avoids a layout pass when Top is already right.
        if (tlpCircularASectionEdit.Top != 0)
        {
          tlpCircularASectionEdit.Top = 0;
        }
      }
      else
      {
        // 34 equals the height of the name control, so the table starts directly below it.
        if (tlpCircularASectionEdit.Top != 34)
        {
          tlpCircularASectionEdit.Top = 34;
        }
      }
    }

    /// <summary>
    /// Computes one lock flag per field group; true forces that group read-only. For example, with
    /// ReadOnly false, an interactive subject and mGraphicDOFEnable zero, every mask test yields
    /// zero, so all six fields lock and Fit In Image is disabled.
    /// </summary>
    void SetupEnablement()
    {
      // group visibility
      ctrlSelectedSpaceNameEditV2.Visible = !HideSelectedSpaceName;
      ctrlSelectedSpaceNameEditV2.ReadOnly = ReadOnly;
      btnFitInImage.Visible = !HideFitInImage;
      bool position, size, angle;
      bool enable = true;

      // This value is OR-ed into each mask below, so if mGraphicDOFEnable shares any bit with it,
      // none of the three groups is locked by the DOF test.
      CogCircularAnnulusSectionDOFConstants entireDOF = (CogCircularAnnulusSectionDOFConstants)6;

      position = ReadOnly || (Subject != null && !mInteractive) || (((mGraphicDOFEnable & (CogCircularAnnulusSectionDOFConstants.Position | entireDOF)) == 0));
      size = ReadOnly || (Subject != null && !mInteractive) || (((mGraphicDOFEnable & (CogCircularAnnulusSectionDOFConstants.Radii | entireDOF)) == 0));
      angle = ReadOnly || (Subject != null && !mInteractive) || (((mGraphicDOFEnable & (CogCircularAnnulusSectionDOFConstants.SectionSpan | entireDOF)) == 0));
      // Fit In Image changes the whole shape, so it is allowed only when no group is locked.
      if (position || size || angle)
        enable = false;
      mPropertyProvider.SetForceReadOnly(numCenterX, position);
      mPropertyProvider.SetForceReadOnly(numCenterY, position);
      mPropertyProvider.SetForceReadOnly(numRadius, size);
      mPropertyProvider.SetForceReadOnly(numRadialScale, size);
      mPropertyProvider.SetForceReadOnly(numAngleStart, angle);
      mPropertyProvider.SetForceReadOnly(numAngleSpan, angle);

      mPropertyProvider.SetForceReadOnly(numCenterX, position);
      mPropertyProvider.SetForceReadOnly(numCenterY, position);
      mPropertyProvider.SetForceReadOnly(numRadius, size);
      mPropertyProvider.SetForceReadOnly(numRadialScale, size);
      mPropertyProvider.SetForceReadOnly(numAngleStart, angle);
      mPropertyProvider.SetForceReadOnly(numAngleSpan, angle);

      // Also requires a subject and an image and that the subject is not in use.
      btnFitInImage.Enabled = Subject != null && !SubjectInUse && Image != null && enable;
    }
    /// <summary>
    /// Layout runs before enablement; this pair is used wherever both the name-control position and
    /// control states may change.
    /// </summary>
    void SetupControl()
    {
      SetupLayout();
      SetupEnablement();
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Designer components are released only on an explicit dispose, not from finalization.
      if (disposing && (components != null))
      {
        components.Dispose();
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
      this.ctrlSelectedSpaceNameEditV2 = new Cognex.VisionPro.CogSelectedSpaceNameEditV2();
      this.lblCenterX = new System.Windows.Forms.Label();
      this.numCenterX = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.lblCenterY = new System.Windows.Forms.Label();
      this.numCenterY = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.lblRadius = new System.Windows.Forms.Label();
      this.numRadius = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.btnAngleStart = new Cognex.VisionPro.Implementation.CogDegRadButton();
      this.lblAngleStart = new System.Windows.Forms.Label();
      this.numAngleStart = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.btnAngleSpan = new Cognex.VisionPro.Implementation.CogDegRadButton();
      this.lblAngleSpan = new System.Windows.Forms.Label();
      this.numAngleSpan = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.lblRadialScale = new System.Windows.Forms.Label();
      this.numRadialScale = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.tlpCircularASectionEdit = new System.Windows.Forms.TableLayoutPanel();
      this.tlpCircularASectionEdit.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnFitInImage
      // 
      this.btnFitInImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.mElectricProvider.SetElectric(this.btnFitInImage, true);
      this.btnFitInImage.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnFitInImage.Location = new System.Drawing.Point(84, 124);
      this.btnFitInImage.Size = new System.Drawing.Size(95, 21);
      this.btnFitInImage.TabIndex = 14;
      this.btnFitInImage.UseCompatibleTextRendering = true;
      this.btnFitInImage.UseVisualStyleBackColor = false;
      // 
      // ctrlSelectedSpaceNameEditV2
      // 
      this.ctrlSelectedSpaceNameEditV2.Location = new System.Drawing.Point(0, 0);
      this.ctrlSelectedSpaceNameEditV2.Name = "ctrlSelectedSpaceNameEditV2";
      this.ctrlSelectedSpaceNameEditV2.ReadOnly = false;
      this.ctrlSelectedSpaceNameEditV2.Size = new System.Drawing.Size(210, 34);
      this.ctrlSelectedSpaceNameEditV2.TabIndex = 0;
      //
      // lblCenterX
      //
      this.lblCenterX.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblCenterX.AutoSize = true;
      this.lblCenterX.Location = new System.Drawing.Point(3, 3);
      this.lblCenterX.Name = "lblCenterX";
      this.lblCenterX.Size = new System.Drawing.Size(58, 13);
      this.lblCenterX.TabIndex = 0;
      this.lblCenterX.Text = "~Center X:";
      //
      // numCenterX
      //
      this.mElectricProvider.SetElectric(this.numCenterX, true);
      this.numCenterX.HideSpinnersWhenReadOnly = true;
      this.numCenterX.Location = new System.Drawing.Point(84, 0);
      this.numCenterX.Margin = new System.Windows.Forms.Padding(0);
      this.numCenterX.Name = "numCenterX";
      this.mPropertyProvider.SetPath(this.numCenterX, "CenterX");
      this.numCenterX.Size = new System.Drawing.Size(95, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numCenterX, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
      this.numCenterX.TabIndex = 1;
      //
      // lblCenterY
      //
      this.lblCenterY.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblCenterY.AutoSize = true;
      this.lblCenterY.Location = new System.Drawing.Point(3, 23);
      this.lblCenterY.Name = "lblCenterY";
      this.lblCenterY.Size = new System.Drawing.Size(58, 13);
      this.lblCenterY.TabIndex = 2;
      this.lblCenterY.Text = "~Center Y:";
      //
      // numCenterY
      //
      this.mElectricProvider.SetElectric(this.numCenterY, true);
      this.numCenterY.HideSpinnersWhenReadOnly = true;
      this.numCenterY.Location = new System.Drawing.Point(84, 20);
      this.numCenterY.Margin = new System.Windows.Forms.Padding(0);
      this.numCenterY.Name = "numCenterY";
      this.mPropertyProvider.SetPath(this.numCenterY, "CenterY");
      this.numCenterY.Size = new System.Drawing.Size(95, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numCenterY, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
      this.numCenterY.TabIndex = 3;
      //
      // lblRadius
      //
      this.lblRadius.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblRadius.AutoSize = true;
      this.lblRadius.Location = new System.Drawing.Point(3, 43);
      this.lblRadius.Name = "lblRadius";
      this.lblRadius.Size = new System.Drawing.Size(50, 13);
      this.lblRadius.TabIndex = 4;
      this.lblRadius.Text = "~Radius:";
      //
      // numRadius
      //
      this.mElectricProvider.SetElectric(this.numRadius, true);
      this.numRadius.HideSpinnersWhenReadOnly = true;
      this.numRadius.Location = new System.Drawing.Point(84, 40);
      this.numRadius.Margin = new System.Windows.Forms.Padding(0);
      this.numRadius.Minimum = 0D;
      this.numRadius.MinimumInclusive = false;
      this.numRadius.Name = "numRadius";
      this.mPropertyProvider.SetPath(this.numRadius, "Radius");
      this.numRadius.Size = new System.Drawing.Size(95, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numRadius, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
      this.numRadius.TabIndex = 5;
      this.numRadius.Value = 1D;
      //
      // btnAngleStart
      //
      this.btnAngleStart.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnAngleStart.Location = new System.Drawing.Point(181, 80);
      this.btnAngleStart.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
      this.btnAngleStart.Name = "btnAngleStart";
      this.btnAngleStart.Size = new System.Drawing.Size(28, 20);
      this.btnAngleStart.TabIndex = 10;
      this.btnAngleStart.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this.btnAngleStart.UseCompatibleTextRendering = true;
      this.btnAngleStart.UseVisualStyleBackColor = false;
      //
      // lblAngleStart
      //
      this.lblAngleStart.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblAngleStart.AutoSize = true;
      this.lblAngleStart.Location = new System.Drawing.Point(3, 83);
      this.lblAngleStart.Name = "lblAngleStart";
      this.lblAngleStart.Size = new System.Drawing.Size(69, 13);
      this.lblAngleStart.TabIndex = 8;
      this.lblAngleStart.Text = "~Angle Start:";
      //
      // numAngleStart
      //
      this.mElectricProvider.SetElectric(this.numAngleStart, true);
      this.numAngleStart.HideSpinnersWhenReadOnly = true;
      this.numAngleStart.Location = new System.Drawing.Point(84, 80);
      this.numAngleStart.Margin = new System.Windows.Forms.Padding(0);
      this.numAngleStart.Name = "numAngleStart";
      this.mPropertyProvider.SetPath(this.numAngleStart, "AngleStart");
      this.numAngleStart.Size = new System.Drawing.Size(95, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numAngleStart, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
      this.numAngleStart.TabIndex = 9;
      this.numAngleStart.Value = 1D;
      //
      // btnAngleSpan
      //
      this.btnAngleSpan.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnAngleSpan.Location = new System.Drawing.Point(181, 100);
      this.btnAngleSpan.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
      this.btnAngleSpan.Name = "btnAngleSpan";
      this.btnAngleSpan.Size = new System.Drawing.Size(28, 20);
      this.btnAngleSpan.TabIndex = 13;
      this.btnAngleSpan.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this.btnAngleSpan.UseCompatibleTextRendering = true;
      this.btnAngleSpan.UseVisualStyleBackColor = false;
      //
      // lblAngleSpan
      //
      this.lblAngleSpan.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblAngleSpan.AutoSize = true;
      this.lblAngleSpan.Location = new System.Drawing.Point(3, 103);
      this.lblAngleSpan.Name = "lblAngleSpan";
      this.lblAngleSpan.Size = new System.Drawing.Size(72, 13);
      this.lblAngleSpan.TabIndex = 11;
      this.lblAngleSpan.Text = "~Angle Span:";
      //
      // numAngleSpan
      //
      this.mElectricProvider.SetElectric(this.numAngleSpan, true);
      this.numAngleSpan.HideSpinnersWhenReadOnly = true;
      this.numAngleSpan.Location = new System.Drawing.Point(84, 100);
      this.numAngleSpan.Margin = new System.Windows.Forms.Padding(0);
      this.numAngleSpan.Name = "numAngleSpan";
      this.mPropertyProvider.SetPath(this.numAngleSpan, "AngleSpan");
      this.numAngleSpan.Size = new System.Drawing.Size(95, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numAngleSpan, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
      this.numAngleSpan.TabIndex = 12;
      this.numAngleSpan.Value = 1D;
      //
      // lblRadialScale
      //
      this.lblRadialScale.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblRadialScale.AutoSize = true;
      this.lblRadialScale.Location = new System.Drawing.Point(3, 63);
      this.lblRadialScale.Name = "lblRadialScale";
      this.lblRadialScale.Size = new System.Drawing.Size(77, 13);
      this.lblRadialScale.TabIndex = 6;
      this.lblRadialScale.Text = "~Radial Scale:";
      //
      // numRadialScale
      //
      this.mElectricProvider.SetElectric(this.numRadialScale, true);
      this.numRadialScale.HideSpinnersWhenReadOnly = true;
      this.numRadialScale.Increment = 0.1D;
      this.numRadialScale.Location = new System.Drawing.Point(84, 60);
      this.numRadialScale.Margin = new System.Windows.Forms.Padding(0);
      this.numRadialScale.Minimum = 0D;
      this.numRadialScale.MinimumInclusive = false;
      this.numRadialScale.Name = "numRadialScale";
      this.mPropertyProvider.SetPath(this.numRadialScale, "RadialScale");
      this.numRadialScale.Size = new System.Drawing.Size(95, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numRadialScale, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
      this.numRadialScale.TabIndex = 7;
      this.numRadialScale.Value = 1D;
      //
      // tlpCircularASectionEdit
      //
      this.tlpCircularASectionEdit.ColumnCount = 3;
      this.tlpCircularASectionEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
      this.tlpCircularASectionEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 95F));
      this.tlpCircularASectionEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 31F));
      this.tlpCircularASectionEdit.Controls.Add(this.numCenterY, 1, 1);
      this.tlpCircularASectionEdit.Controls.Add(this.numRadius, 1, 2);
      this.tlpCircularASectionEdit.Controls.Add(this.lblAngleSpan, 0, 5);
      this.tlpCircularASectionEdit.Controls.Add(this.lblRadialScale, 0, 3);
      this.tlpCircularASectionEdit.Controls.Add(this.lblAngleStart, 0, 4);
      this.tlpCircularASectionEdit.Controls.Add(this.numRadialScale, 1, 3);
      this.tlpCircularASectionEdit.Controls.Add(this.btnAngleSpan, 2, 5);
      this.tlpCircularASectionEdit.Controls.Add(this.numAngleStart, 1, 4);
      this.tlpCircularASectionEdit.Controls.Add(this.numAngleSpan, 1, 5);
      this.tlpCircularASectionEdit.Controls.Add(this.lblRadius, 0, 2);
      this.tlpCircularASectionEdit.Controls.Add(this.btnAngleStart, 2, 4);
      this.tlpCircularASectionEdit.Controls.Add(this.numCenterX, 1, 0);
      this.tlpCircularASectionEdit.Controls.Add(this.lblCenterY, 0, 1);
      this.tlpCircularASectionEdit.Controls.Add(this.btnFitInImage, 1, 6);
      this.tlpCircularASectionEdit.Controls.Add(this.lblCenterX, 0, 0);
      this.tlpCircularASectionEdit.Location = new System.Drawing.Point(0, 34);
      this.tlpCircularASectionEdit.Margin = new System.Windows.Forms.Padding(0);
      this.tlpCircularASectionEdit.Name = "tlpCircularASectionEdit";
      this.tlpCircularASectionEdit.RowCount = 7;
      this.tlpCircularASectionEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tlpCircularASectionEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tlpCircularASectionEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tlpCircularASectionEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tlpCircularASectionEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tlpCircularASectionEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tlpCircularASectionEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
      this.tlpCircularASectionEdit.Size = new System.Drawing.Size(210, 145);
      this.tlpCircularASectionEdit.TabIndex = 1;

      //
      // tlpCircularASectionEdit.Controls children.
      //
      // Reordered child controls to obtain more usable tab order
      tlpCircularASectionEdit.Controls.SetChildIndex(this.lblCenterX, 0);
      tlpCircularASectionEdit.Controls.SetChildIndex(this.btnFitInImage, 0);
      tlpCircularASectionEdit.Controls.SetChildIndex(this.lblCenterY, 0);
      tlpCircularASectionEdit.Controls.SetChildIndex(this.numCenterX, 0);
      tlpCircularASectionEdit.Controls.SetChildIndex(this.btnAngleStart, 0);
      tlpCircularASectionEdit.Controls.SetChildIndex(this.lblRadius, 0);
      tlpCircularASectionEdit.Controls.SetChildIndex(this.numAngleSpan, 0);
      tlpCircularASectionEdit.Controls.SetChildIndex(this.numAngleStart, 0);
      tlpCircularASectionEdit.Controls.SetChildIndex(this.btnAngleSpan, 0);
      tlpCircularASectionEdit.Controls.SetChildIndex(this.numRadialScale, 0);
      tlpCircularASectionEdit.Controls.SetChildIndex(this.lblAngleStart, 0);
      tlpCircularASectionEdit.Controls.SetChildIndex(this.lblRadialScale, 0);
      tlpCircularASectionEdit.Controls.SetChildIndex(this.lblAngleSpan, 0);
      tlpCircularASectionEdit.Controls.SetChildIndex(this.numRadius, 0);
      tlpCircularASectionEdit.Controls.SetChildIndex(this.numCenterY, 0);
      //
      // CogCircularAnnulusSectionEditV2
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tlpCircularASectionEdit);
      this.Controls.Add(this.ctrlSelectedSpaceNameEditV2);
      this.Name = "CogCircularAnnulusSectionEditV2";
      this.Size = new System.Drawing.Size(215, 182);
      this.tlpCircularASectionEdit.ResumeLayout(false);
      this.tlpCircularASectionEdit.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Cached copy of Subject.Interactive; false locks all fields whenever a subject is set.
    /// </summary>
    private bool mInteractive;
    /// <summary>
    /// Cached copy of Subject.GraphicDOFEnable, tested bitwise in SetupEnablement to decide which
    /// field groups stay editable.
    /// </summary>
    private Cognex.VisionPro.CogCircularAnnulusSectionDOFConstants mGraphicDOFEnable;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private CogNumericUpDown numRadialScale;
    private System.Windows.Forms.Label lblRadialScale;
    private CogNumericUpDown numAngleSpan;
    private System.Windows.Forms.Label lblAngleSpan;
    private CogDegRadButton btnAngleSpan;
    private CogNumericUpDown numAngleStart;
    private System.Windows.Forms.Label lblAngleStart;
    private CogDegRadButton btnAngleStart;
    private CogNumericUpDown numRadius;
    private System.Windows.Forms.Label lblRadius;
    private CogNumericUpDown numCenterY;
    private System.Windows.Forms.Label lblCenterY;
    private CogNumericUpDown numCenterX;
    private System.Windows.Forms.Label lblCenterX;
    private CogSelectedSpaceNameEditV2 ctrlSelectedSpaceNameEditV2;
    /// <summary>
    /// Holds every label, field and button except the name control; SetupLayout moves it to sit
    /// directly below that control or at the top.
    /// </summary>
    private TableLayoutPanel tlpCircularASectionEdit;
  }
}
