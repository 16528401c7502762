/*
 * Edits a cross-section nearest-point operator that names one point operator and one line segment
 * operator and chooses a nearest type, with X and Y tolerances. The point combo is filled from the
 * subject's Point-type operator names and the line segment combo from its LineSegment-type names.
 * Both lists are rebuilt on every subject value change, and a changed selection is pushed back to
 * Point or LineSegment. The nearest-type combo and the tolerance fields have no handlers here; the
 * designer setup gives each one a subject path, such as NearestType or YTolerance.Max, through the
 * property provider. Localized texts and tooltips replace the designer placeholders before
 * SubjectInUse is set.
 */
namespace Cognex.VisionPro3D
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  using Cognex.VisionPro;

  /// <summary>
  /// Edit control for Cog3DRangeImageCrossSectionNearestPoint.
  /// </summary>
  [ToolboxItem(false)]
  public class Cog3DRangeImageCrossSectionNearestPointEditV2 : CogEditControlBaseV2
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ComboBox cboPoint;
    private Label lblPoint;
    private Label lblLineSegment;
    private ComboBox cboLineSegment;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numYMax;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numYMin;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numXMax;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numXMin;
    private CheckBox chkYEnable;
    private CheckBox chkXEnable;
    private Label lblMax;
    private Label lblMin;
    private GroupBox grpTolerances;
    /// <summary>
    /// Given the subject path NearestType in InitializeComponent; this class never fills or reads
    /// its items itself.
    /// </summary>
    private ComboBox cboNearestType;
    private Label lblNearestType;

    /// <summary>
    /// Holds each gate made by CreateGate; entries are added and never removed in this class.
    /// </summary>
    private readonly List<Cognex.VisionPro.Implementation.Internal.ICogGate> mGates = new List<Cognex.VisionPro.Implementation.Internal.ICogGate>();

    /// <summary>
    /// 
    /// </summary>
    public Cog3DRangeImageCrossSectionNearestPointEditV2() :
         this(subjectInUse: false, enableDelegateQueuing: false)
    {
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="subjectInUse"></param>
    /// <param name="enableDelegateQueuing"></param>
    public Cog3DRangeImageCrossSectionNearestPointEditV2(bool subjectInUse, bool enableDelegateQueuing) :
      base(subjectInUse: false, enableDelegateQueuing)
    {
      // This call is required by the Windows.Forms Designer.
      this.InitializeComponent();

      // Localize strings that cannot be targeted by binding and that have meaning outside the context
      // of the property being edited.
      LocalizeStrings();

      // The base constructor always receives false, and the requested value takes effect only
      // after the controls are built and localized.
      this.SubjectInUse = subjectInUse;
    }

    private Cognex.VisionPro.Implementation.Internal.ICogGate CreateGate(params string[] path)
    {
      AssertSafe();
      // Builds the gate over the current Subject and the given property path, then records it in
      // mGates before returning it.
      Cognex.VisionPro.Implementation.Internal.ICogGate gate = new Cognex.VisionPro.Implementation.Internal.CogGate(this, this.Subject, path);
      mGates.Add(gate);
      return gate;
    }

    /// <summary>
    /// 
    /// </summary>
    public new Cog3DRangeImageCrossSectionNearestPoint Subject
    {
      get
      {
        // The explicit cast throws InvalidCastException if the base holds another subject type,
        // while null comes back as null.
        return (Cog3DRangeImageCrossSectionNearestPoint)base.GetSubject();
      }
      set
      {
        base.SetSubject(value);
      }
    }

    ///<summary>
    /// Initialize the edit control from the subject 
    ///<seealso cref="Cognex.VisionPro.CogEditControlBaseV2.SetSubject"/>
    /// </summary>
    protected override void InitializeFromSubject()
    {
      base.InitializeFromSubject();
      // With no subject the combo boxes keep whatever items they already had.
      if (Subject != null)
      {
        updateComboBoxContent();
      }
    }

    ///<summary>
    /// Refreshes the operator name lists when the subject's values change
    ///<seealso cref="Cognex.VisionPro.CogEditControlBaseV2.SetSubject"/>
    ///</summary>
    protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
    {
      base.SubjectValuesChanged(sender, e);
      // Every reported subject change refills both lists, so new or renamed operators of either
      // type appear here.
      updateComboBoxContent();
    }

    private void updateComboBoxContent()
    {
      cboPoint.Items.Clear();
      cboLineSegment.Items.Clear();

      // Range Image Cross Section Point Operators only, using a curated Types enum.
      ArrayList nameList = Subject.GetNamesOfOperatorsByType(Cog3DRangeImageCrossSectionOutputTypeConstants.Point);
      // A null list leaves the point combo empty, but the line segment lookup below still runs.
      if (nameList != null)
      {
        for (int i = 0; i < nameList.Count; i++)
        {
          // Leaves out the subject's own name so it cannot reference itself; with point names P1,
          // P2 and Near and Subject.Name equal to Near, cboPoint gets P1 and P2. The comparison is
          // ordinal and case-sensitive.
          if (nameList[i].ToString() != Subject.Name)
          {
            cboPoint.Items.Add(nameList[i]);
          }

        }
      }

      // Range Image Cross Section LineSegment Operators only, using a curated Types enum.
      nameList = Subject.GetNamesOfOperatorsByType(Cog3DRangeImageCrossSectionOutputTypeConstants.LineSegment);
      // The same variable now holds the LineSegment-type names, so this list is independent of the
      // point list above.
      if (nameList != null)
      {
        for (int i = 0; i < nameList.Count; i++)
        {
          if (nameList[i].ToString() != Subject.Name)
          {
            cboLineSegment.Items.Add(nameList[i]);
          }

        }
      }


      // Set after both lists are filled, so a stored name is shown even when it is not among the
      // listed items.
      cboPoint.Text = Subject.Point;
      cboLineSegment.Text = Subject.LineSegment;
    }

    private void cboPointOperators1_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // Writing only on a difference stops a refresh that sets Text and raises this event from
      // pushing the same name back.
      if (Subject.Point != cboPoint.Text)
      {
        Subject.Point = cboPoint.Text;
      }
    }

    /// <summary>
    /// Wired to cboLineSegment in InitializeComponent, so it updates LineSegment, again only when
    /// the text differs.
    /// </summary>
    private void cboPointOperators2_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      if (Subject.LineSegment != cboLineSegment.Text)
      {
        Subject.LineSegment = cboLineSegment.Text;
      }
    }

    #region Implementation

    private void LocalizeStrings()
    {
      // Localize the tolerances group
      lblMin.Text = LocalizeString("RkTolMin");
      lblMax.Text = LocalizeString("RkTolMax");
      chkXEnable.Text = LocalizeString("RkTolX");
      chkYEnable.Text = LocalizeString("RkTolY");
      grpTolerances.Text = LocalizeString("RkTolerances");

      SetToolTip(lblMin, "RkTolMinTT");
      SetToolTip(numXMin, "RkTolMinTT");
      SetToolTip(numYMin, "RkTolMinTT");
      SetToolTip(lblMax, "RkTolMaxTT");
      SetToolTip(numXMax, "RkTolMaxTT");
      SetToolTip(numYMax, "RkTolMaxTT");
      SetToolTip(chkXEnable, "RkTolXTT");
      SetToolTip(chkYEnable, "RkTolYTT");
      SetToolTip(grpTolerances, "RkTolerancesTT");


      // Localize the name group
      lblPoint.Text = LocalizeString("RkPoint");
      lblLineSegment.Text = LocalizeString("RkLineSegment");
      // The nearest-type label gets localized text and a tooltip in the same way as the operator
      // name labels.
      lblNearestType.Text = LocalizeString("RkNearestType");

      SetToolTip(lblPoint, "RkPointTT");
      SetToolTip(cboPoint, "RkPointTT");
      SetToolTip(lblLineSegment, "RkLineSegmentTT");
      SetToolTip(cboLineSegment, "RkLineSegmentTT");
      SetToolTip(lblNearestType, "RkNearestTypeTT");
      SetToolTip(cboNearestType, "RkNearestTypeTT");
    }

    private static string LocalizeString(string key)
    {
      return CogLocalizer.GetString(typeof(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys), key);
    }

    private void SetToolTip(System.Windows.Forms.Control ctl, string rkey)
    {
      // Resolves the key through LocalizeString and attaches the text to the control with the
      // shared mToolTips.
      mToolTips.SetToolTip(ctl, LocalizeString(rkey));
    }

    #endregion

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // The designer container is released only on an explicit dispose, and base disposal always
      // runs afterwards.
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
      cboPoint = new ComboBox();
      lblPoint = new Label();
      lblLineSegment = new Label();
      cboLineSegment = new ComboBox();
      numYMax = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      numYMin = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      numXMax = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      numXMin = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      chkYEnable = new CheckBox();
      chkXEnable = new CheckBox();
      lblMax = new Label();
      lblMin = new Label();
      grpTolerances = new GroupBox();
      cboNearestType = new ComboBox();
      lblNearestType = new Label();
      grpTolerances.SuspendLayout();
      this.SuspendLayout();
      // 
      // cboPoint
      // 
      cboPoint.FormattingEnabled = true;
      cboPoint.Location = new Point(12, 20);
      cboPoint.Name = "cboPoint";
      cboPoint.Size = new Size(195, 21);
      cboPoint.TabIndex = 13;
      cboPoint.SelectedIndexChanged += new EventHandler(this.cboPointOperators1_SelectedIndexChanged);
      // 
      // lblPoint
      // 
      lblPoint.AutoSize = true;
      lblPoint.Location = new Point(9, 4);
      lblPoint.Name = "lblPoint";
      lblPoint.Size = new Size(116, 13);
      lblPoint.TabIndex = 14;
      lblPoint.Text = "~Point Operator Name:";
      // 
      // lblLineSegment
      // 
      lblLineSegment.AutoSize = true;
      lblLineSegment.Location = new Point(261, 4);
      lblLineSegment.Name = "lblLineSegment";
      lblLineSegment.Size = new Size(154, 13);
      lblLineSegment.TabIndex = 15;
      lblLineSegment.Text = "~LineSegment Operator Name:";
      // 
      // cboLineSegment
      // 
      cboLineSegment.FormattingEnabled = true;
      cboLineSegment.Location = new Point(264, 20);
      cboLineSegment.Name = "cboLineSegment";
      cboLineSegment.Size = new Size(195, 21);
      cboLineSegment.TabIndex = 16;
      cboLineSegment.SelectedIndexChanged += new EventHandler(this.cboPointOperators2_SelectedIndexChanged);
      // 
      // numYMax
      // 
      this.mElectricProvider.SetElectric(this.numYMax, true);
      this.numYMax.Location = new System.Drawing.Point(150, 47);
      this.numYMax.Name = "numYMax";
      this.mPropertyProvider.SetPath(this.numYMax, "YTolerance.Max");
      this.numYMax.Size = new System.Drawing.Size(62, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numYMax, ((Cognex.VisionPro.CogSubjectInUseModeConstants)(Cognex.VisionPro.CogSubjectInUseModeConstants.Check)));
      this.numYMax.TabIndex = 43;
      // 
      // numYMin
      // 
      this.mElectricProvider.SetElectric(this.numYMin, true);
      this.numYMin.Location = new System.Drawing.Point(72, 47);
      this.numYMin.Name = "numYMin";
      this.mPropertyProvider.SetPath(this.numYMin, "YTolerance.Min");
      this.numYMin.Size = new System.Drawing.Size(62, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numYMin, ((Cognex.VisionPro.CogSubjectInUseModeConstants)(Cognex.VisionPro.CogSubjectInUseModeConstants.Check)));
      this.numYMin.TabIndex = 42;
      // 
      // numXMax
      // 
      this.mElectricProvider.SetElectric(this.numXMax, true);
      this.numXMax.Location = new System.Drawing.Point(150, 27);
      this.numXMax.Name = "numXMax";
      this.mPropertyProvider.SetPath(this.numXMax, "XTolerance.Max");
      this.numXMax.Size = new System.Drawing.Size(62, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numXMax, ((Cognex.VisionPro.CogSubjectInUseModeConstants)(Cognex.VisionPro.CogSubjectInUseModeConstants.Check)));
      this.numXMax.TabIndex = 41;
      // 
      // numXMin
      // 
      this.mElectricProvider.SetElectric(this.numXMin, true);
      this.numXMin.Location = new System.Drawing.Point(72, 27);
      this.numXMin.Name = "numXMin";
      this.mPropertyProvider.SetPath(this.numXMin, "XTolerance.Min");
      this.numXMin.Size = new System.Drawing.Size(62, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numXMin, ((Cognex.VisionPro.CogSubjectInUseModeConstants)(Cognex.VisionPro.CogSubjectInUseModeConstants.Check)));
      this.numXMin.TabIndex = 40;
      // 
      // chkYEnable
      // 
      chkYEnable.AutoSize = true;
      this.mElectricProvider.SetElectric(this.chkYEnable, true);
      this.chkYEnable.Location = new System.Drawing.Point(7, 47);
      this.chkYEnable.Name = "chkYEnable";
      this.mPropertyProvider.SetPath(this.chkYEnable, "YTolerance.Enabled");
      this.chkYEnable.Size = new System.Drawing.Size(40, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkYEnable, ((Cognex.VisionPro.CogSubjectInUseModeConstants)(Cognex.VisionPro.CogSubjectInUseModeConstants.Check)));
      this.chkYEnable.TabIndex = 39;
      this.chkYEnable.Text = "~Y";
      this.chkYEnable.UseVisualStyleBackColor = true;
      // 
      // chkXEnable
      // 
      chkXEnable.AutoSize = true;
      this.mElectricProvider.SetElectric(this.chkXEnable, true);
      this.chkXEnable.Location = new System.Drawing.Point(7, 27);
      this.chkXEnable.Name = "chkXEnable";
      this.mPropertyProvider.SetPath(this.chkXEnable, "XTolerance.Enabled");
      this.chkXEnable.Size = new System.Drawing.Size(40, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkXEnable, ((Cognex.VisionPro.CogSubjectInUseModeConstants)(Cognex.VisionPro.CogSubjectInUseModeConstants.Check)));
      this.chkXEnable.TabIndex = 38;
      this.chkXEnable.Text = "~X";
      this.chkXEnable.UseVisualStyleBackColor = true;
      // 
      // lblMax
      // 
      lblMax.AutoSize = true;
      lblMax.Location = new Point(150, 11);
      lblMax.Name = "lblMax";
      lblMax.Size = new Size(34, 13);
      lblMax.TabIndex = 37;
      lblMax.Text = "~Max";
      // 
      // lblMin
      // 
      lblMin.AutoSize = true;
      lblMin.Location = new Point(75, 11);
      lblMin.Name = "lblMin";
      lblMin.Size = new Size(31, 13);
      lblMin.TabIndex = 36;
      lblMin.Text = "~Min";
      // 
      // grpTolerances
      // 
      grpTolerances.Controls.Add(lblMax);
      grpTolerances.Controls.Add(this.numYMax);
      grpTolerances.Controls.Add(this.numYMin);
      grpTolerances.Controls.Add(lblMin);
      grpTolerances.Controls.Add(this.chkXEnable);
      grpTolerances.Controls.Add(this.chkYEnable);
      grpTolerances.Controls.Add(this.numXMax);
      grpTolerances.Controls.Add(this.numXMin);
      grpTolerances.Location = new Point(12, 120);
      grpTolerances.Name = "grpTolerances";
      grpTolerances.Size = new Size(221, 78);
      grpTolerances.TabIndex = 44;
      grpTolerances.TabStop = false;
      grpTolerances.Text = "~Tolerances";
      // 
      // cboNearestType
      // 
      this.mElectricProvider.SetElectric(this.cboNearestType, true);
      cboNearestType.FormattingEnabled = true;
      cboNearestType.Location = new System.Drawing.Point(12, 73);
      cboNearestType.Name = "cboNearestType";
      this.mPropertyProvider.SetPath(this.cboNearestType, "NearestType");
      cboNearestType.Size = new System.Drawing.Size(195, 21);
      this.mPropertyProvider.SetSubjectInUseMode(this.cboNearestType, ((Cognex.VisionPro.CogSubjectInUseModeConstants)(Cognex.VisionPro.CogSubjectInUseModeConstants.Check)));
      cboNearestType.TabIndex = 48;
      // 
      // lblNearestType
      // 
      lblNearestType.AutoSize = true;
      lblNearestType.Location = new System.Drawing.Point(9, 57);
      lblNearestType.Name = "lblNearestType";
      lblNearestType.Size = new System.Drawing.Size(81, 13);
      lblNearestType.TabIndex = 47;
      lblNearestType.Text = "~Nearest Type:";
      // 
      // Cog3DRangeImageCrossSectionNearestPointEditV2
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(cboNearestType);
      this.Controls.Add(lblNearestType);
      this.Controls.Add(grpTolerances);
      this.Controls.Add(cboLineSegment);
      this.Controls.Add(lblLineSegment);
      this.Controls.Add(lblPoint);
      this.Controls.Add(cboPoint);
      this.Name = "Cog3DRangeImageCrossSectionNearestPointEditV2";
      this.Size = new System.Drawing.Size(472, 277);
      grpTolerances.ResumeLayout(false);
      grpTolerances.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

  }
}
