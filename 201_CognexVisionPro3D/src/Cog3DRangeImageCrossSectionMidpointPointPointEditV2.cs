/*
 * Edits a cross-section midpoint operator that takes two point operators by name, plus X and Y
 * tolerances. Both name combo boxes are filled from the subject's list of Point-type operator
 * names. They are rebuilt whenever the subject reports a value change, and a changed selection is
 * written back to Point1 or Point2. The tolerance check boxes and numeric fields have no handlers
 * here; the designer setup gives each one a subject path, such as XTolerance.Min, through the
 * property provider. Localized label and tooltip texts replace the designer placeholders before
 * SubjectInUse is applied.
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
  /// Edit control for Cog3DRangeImageCrossSectionMidpointPointPoint.
  /// </summary>
  [ToolboxItem(false)]
  public class Cog3DRangeImageCrossSectionMidpointPointPointEditV2 : CogEditControlBaseV2
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ComboBox cboPoint1;
    private Label lblPoint1;
    private Label lblPoint2;
    private ComboBox cboPoint2;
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
    /// Holds each gate made by CreateGate; entries are added and never removed in this class.
    /// </summary>
    private readonly List<Cognex.VisionPro.Implementation.Internal.ICogGate> mGates = new List<Cognex.VisionPro.Implementation.Internal.ICogGate>();

    /// <summary>
    /// 
    /// </summary>
    public Cog3DRangeImageCrossSectionMidpointPointPointEditV2() :
         this(subjectInUse: false, enableDelegateQueuing: false)
    {
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="subjectInUse"></param>
    /// <param name="enableDelegateQueuing"></param>
    public Cog3DRangeImageCrossSectionMidpointPointPointEditV2(bool subjectInUse, bool enableDelegateQueuing) :
      base(subjectInUse: false, enableDelegateQueuing)
    {
      // This call is required by the Windows.Forms Designer.
      this.InitializeComponent();

      // Localize strings that cannot be targeted by binding and that have meaning outside the context
      // of the property being edited.
      LocalizeStrings();

      // The base constructor always receives false, and the caller's value is applied only here,
      // after the controls exist and their texts are localized.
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
    public new Cog3DRangeImageCrossSectionMidpointPointPoint Subject
    {
      get
      {
        // The explicit cast throws InvalidCastException if the base holds a subject of another
        // type, while a null subject comes back as null.
        return (Cog3DRangeImageCrossSectionMidpointPointPoint)base.GetSubject();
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
      // Without a subject there are no operator names to list, so the combo boxes keep their
      // current items.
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
      // Any subject change rebuilds both lists, so point operators added or renamed elsewhere show
      // up here.
      updateComboBoxContent();
    }

    private void updateComboBoxContent()
    {
      // Clearing first stops the lists from collecting duplicates on each refresh.
      cboPoint1.Items.Clear();
      cboPoint2.Items.Clear();

      // Range Image Cross Section Point Operators only, using a curated Types enum.
      ArrayList nameList = Subject.GetNamesOfOperatorsByType(Cog3DRangeImageCrossSectionOutputTypeConstants.Point);
      if (nameList != null)
      {
        for (int i = 0; i < nameList.Count; i++)
        {
          // Skips the subject's own name so it cannot pick itself as an input; for names A, B and
          // Mid with Subject.Name equal to Mid, both lists get A and B. The string comparison is
          // ordinal and case-sensitive.
          if (nameList[i].ToString() != Subject.Name)
          {
            cboPoint1.Items.Add(nameList[i]);
            cboPoint2.Items.Add(nameList[i]);
          }

        }
      }

      // Text is set after the lists are filled, so a stored name still shows when it is not among
      // the listed operators.
      cboPoint1.Text = Subject.Point1;
      cboPoint2.Text = Subject.Point2;
    }

    private void cboPointOperators1_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // Writing only on a real difference means a refresh that sets Text and raises this event
      // does not push the same value back to the subject.
      if (Subject.Point1 != cboPoint1.Text)
      {
        Subject.Point1 = cboPoint1.Text;
      }
    }

    private void cboPointOperators2_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      if (Subject.Point2 != cboPoint2.Text)
      {
        Subject.Point2 = cboPoint2.Text;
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
      lblPoint1.Text = LocalizeString("RkPoint1");
      lblPoint2.Text = LocalizeString("RkPoint2");

      SetToolTip(lblPoint1, "RkPoint1TT");
      SetToolTip(cboPoint1, "RkPoint1TT");
      SetToolTip(lblPoint2, "RkPoint2TT");
      SetToolTip(cboPoint2, "RkPoint2TT");
    }

    private static string LocalizeString(string key)
    {
      return CogLocalizer.GetString(typeof(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys), key);
    }

    private void SetToolTip(System.Windows.Forms.Control ctl, string rkey)
    {
      mToolTips.SetToolTip(ctl, LocalizeString(rkey));
    }

    #endregion

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // The designer container is released only on an explicit dispose, and base disposal runs in
      // both cases.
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
      cboPoint1 = new ComboBox();
      lblPoint1 = new Label();
      lblPoint2 = new Label();
      cboPoint2 = new ComboBox();
      numYMax = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      numYMin = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      numXMax = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      numXMin = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      chkYEnable = new CheckBox();
      chkXEnable = new CheckBox();
      lblMax = new Label();
      lblMin = new Label();
      grpTolerances = new GroupBox();
      grpTolerances.SuspendLayout();
      this.SuspendLayout();
      // 
      // cboPoint1
      // 
      cboPoint1.FormattingEnabled = true;
      cboPoint1.Location = new Point(12, 20);
      cboPoint1.Name = "cboPoint1";
      cboPoint1.Size = new Size(195, 21);
      cboPoint1.TabIndex = 13;
      cboPoint1.SelectedIndexChanged += new EventHandler(this.cboPointOperators1_SelectedIndexChanged);
      // 
      // lblPoint1
      // 
      lblPoint1.AutoSize = true;
      lblPoint1.Location = new Point(9, 4);
      lblPoint1.Name = "lblPoint1";
      lblPoint1.Size = new Size(122, 13);
      lblPoint1.TabIndex = 14;
      lblPoint1.Text = "~Point1 Operator Name:";
      // 
      // lblPoint2
      // 
      lblPoint2.AutoSize = true;
      lblPoint2.Location = new Point(261, 4);
      lblPoint2.Name = "lblPoint2";
      lblPoint2.Size = new Size(122, 13);
      lblPoint2.TabIndex = 15;
      lblPoint2.Text = "~Point2 Operator Name:";
      // 
      // cboPoint2
      // 
      cboPoint2.FormattingEnabled = true;
      cboPoint2.Location = new Point(264, 20);
      cboPoint2.Name = "cboPoint2";
      cboPoint2.Size = new Size(195, 21);
      cboPoint2.TabIndex = 16;
      cboPoint2.SelectedIndexChanged += new EventHandler(this.cboPointOperators2_SelectedIndexChanged);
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
      grpTolerances.Location = new Point(12, 79);
      grpTolerances.Name = "grpTolerances";
      grpTolerances.Size = new Size(221, 78);
      grpTolerances.TabIndex = 44;
      grpTolerances.TabStop = false;
      grpTolerances.Text = "~Tolerances";
      // 
      // Cog3DRangeImageCrossSectionMidpointPointPointEditV2
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(grpTolerances);
      this.Controls.Add(cboPoint2);
      this.Controls.Add(lblPoint2);
      this.Controls.Add(lblPoint1);
      this.Controls.Add(cboPoint1);
      this.Name = "Cog3DRangeImageCrossSectionMidpointPointPointEditV2";
      this.Size = new System.Drawing.Size(472, 277);
      grpTolerances.ResumeLayout(false);
      grpTolerances.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

  }
}
