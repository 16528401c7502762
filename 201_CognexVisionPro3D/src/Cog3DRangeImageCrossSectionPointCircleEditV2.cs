#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro3D;
using Cognex.VisionPro.Implementation.Internal;

using Cognex.VisionPro3D.Controls.Resources;
using Cognex.VisionPro.Internal;

namespace Cognex.VisionPro3D
{
  /// <summary>
  /// Edit control for a cross section point circle operator.
  /// </summary>
  [ToolboxItem(false)]
  public class Cog3DRangeImageCrossSectionPointCircleEditV2 : CogEditControlBaseV2
  {
    #region private fields
    /// <summary>
    /// A list of gates that are used to allow and deny the propagation of
    /// changed events.
    /// </summary>
    private readonly List<ICogGate> mGates = new List<ICogGate>();
    #endregion

    #region public members
    /// <summary>
    /// Create an edit control for a range image cross section point circle operator.  The control
    /// has no subject assigned to it.
    /// </summary>
    public Cog3DRangeImageCrossSectionPointCircleEditV2() : this(false, false) { }

    /// <summary>
    /// Create an edit control for a range image cross section point circle operator.  The control
    /// has no subject assigned to it.
    /// </summary>
    /// <param name="subjectInUse">When true and you change a value in the glass, the value is always set in the subject
    /// object.  When false, the value is not immediately set. This allows you to change many
    /// values in the subject in a single operation.</param>
    /// <param name="enableDelegateQueuing">Reserved for internal use. Pass false.</param>
    public Cog3DRangeImageCrossSectionPointCircleEditV2(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing)
    {
      // The designer layout is built first so that LocalizeStrings can overwrite the placeholder
      // texts of controls that already exist.
      InitializeComponent();
      LocalizeStrings();

      // SubjectInUse is set last, after the base was given false, so the caller's choice applies
      // only once the controls are built.
      SubjectInUse = subjectInUse;
    }

    /// <summary>
    /// Set/Get the internal point circle operator.  The internal subject is set to null by
    /// default.
    /// </summary>
    [Browsable(false)]
    public new Cog3DRangeImageCrossSectionPointCircle Subject
    {
      get
      {
        // The cast throws InvalidCastException if the base holds a subject of another type; a null
        // subject comes back as null.
        return (Cog3DRangeImageCrossSectionPointCircle)base.GetSubject();
      }
      set
      {
        base.SetSubject(value);
      }
    }

    /// <summary>
    /// Override InitializeFromSubject to allow the control to initialize itself.
    /// </summary>
    protected override void InitializeFromSubject()
    {
      // always call the base class
      base.InitializeFromSubject();

      // Exit if subject is null
      if (Subject == null)
        return;

      // update all controls to be in sync with the subject
      updateComboBoxContent();
    }

    // Override SubjectValuesChanged so the edit control updates the visible values when
    // the subject has been changed.
    protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
    {
      base.SubjectValuesChanged(sender, e);

      // Unlike InitializeFromSubject, this path has no null check, so it relies on the base
      // raising it only while a subject is assigned.
      updateComboBoxContent();
    }
    #endregion

    #region private members
    private ICogGate CreateGate(params string[] path)
    {
      // A gate binds to the current Subject, so it is created only after AssertSafe passes.
      AssertSafe();
      ICogGate gate = new CogGate(this, Subject, path);
      // Each gate is kept in mGates so it stays reachable for as long as the control lives.
      mGates.Add(gate);
      return gate;
    }

    /// <summary>
    /// Update the display of the combo box to reflect the current state of the 
    /// subject.
    /// </summary>
    private void updateComboBoxContent()
    {
      // Clearing first means every refresh rebuilds the list from scratch, so removed or renamed
      // circle operators disappear.
      cboCircle.Items.Clear();

      // A null result is treated the same as an empty list.
      ArrayList list = Subject.GetNamesOfOperatorsByType(Cog3DRangeImageCrossSectionOutputTypeConstants.CircleGauge);

      if (list != null)
      {
        for (int i = 0; i < list.Count; i++)
        {
          // This operator's own name is left out, so a point cannot be tied to itself.
          if (list[i].ToString() != Subject.Name)
            cboCircle.Items.Add(list[i]);
        }
      }

      // With a DropDownList box, text that matches no item leaves nothing selected, so a missing
      // or empty Circle name shows as blank.
      cboCircle.Text = Subject.Circle;
    }

    private void cboPointOperators1_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The comparison prevents a redundant set, which would raise a change event and rebuild the
      // list again while it is being handled.
      if (Subject != null && Subject.Circle != cboCircle.Text)
        Subject.Circle = cboCircle.Text;
    }

    /// <summary>
    /// Localize the control's strings.  This function also sets the strings for tool tips.
    /// </summary>
    private void LocalizeStrings()
    {
      // These overwrite the placeholder texts set by the designer.
      lblMin.Text = LocalizeString(Cog3DResourceKeys.RkTolMin);
      lblMax.Text = LocalizeString(Cog3DResourceKeys.RkTolMax);
      chkXEnable.Text = LocalizeString(Cog3DResourceKeys.RkTolX);
      chkYEnable.Text = LocalizeString(Cog3DResourceKeys.RkTolY);
      grpTolerances.Text = LocalizeString(Cog3DResourceKeys.RkTolerances);

      SetToolTip(lblMin, Cog3DResourceKeys.RkTolMinTT);
      SetToolTip(numXMin, Cog3DResourceKeys.RkTolMinTT);
      SetToolTip(numYMin, Cog3DResourceKeys.RkTolMinTT);
      SetToolTip(lblMax, Cog3DResourceKeys.RkTolMaxTT);
      SetToolTip(numXMax, Cog3DResourceKeys.RkTolMaxTT);
      SetToolTip(numYMax, Cog3DResourceKeys.RkTolMaxTT);
      SetToolTip(chkXEnable, Cog3DResourceKeys.RkTolXTT);
      SetToolTip(chkYEnable, Cog3DResourceKeys.RkTolYTT);
      SetToolTip(grpTolerances, Cog3DResourceKeys.RkTolerancesTT);

      lblCircle.Text = LocalizeString(Cog3DResourceKeys.RkCircle);
      SetToolTip(lblCircle, Cog3DResourceKeys.RkCircleTT);
      SetToolTip(cboCircle, Cog3DResourceKeys.RkCircleTT);
    }

    /// <summary>
    /// A simple wrapper round the localize string function.
    /// </summary>
    /// <param name="key">The key string to localize.</param>
    /// <returns>The localized version of the given string.</returns>
    private static String LocalizeString(String key)
    {
      // All lookups use the Cog3DResourceKeys resource set, so every key passed in must belong to
      // it.
      return CogLocalizer.GetString(typeof(Cog3DResourceKeys), key);
    }

    /// <summary>
    /// A simple wrapper to localize the string and set the tool tip text.
    /// </summary>
    /// <param name="ctl">The control that is the rool tip target.</param>
    /// <param name="rkey">The resource key representing the text for the tool tip.</param>
    private void SetToolTip(Control ctl, String rkey)
    {
      // mToolTips is inherited from the base, so this must run only after the base constructor.
      mToolTips.SetToolTip(ctl, LocalizeString(rkey));
    }
    #endregion

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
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
      this.cboCircle = new System.Windows.Forms.ComboBox();
      this.lblCircle = new System.Windows.Forms.Label();
      this.numYMax = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.numYMin = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.numXMax = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.numXMin = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.chkYEnable = new System.Windows.Forms.CheckBox();
      this.chkXEnable = new System.Windows.Forms.CheckBox();
      this.lblMax = new System.Windows.Forms.Label();
      this.lblMin = new System.Windows.Forms.Label();
      this.grpTolerances = new System.Windows.Forms.GroupBox();
      this.grpTolerances.SuspendLayout();
      this.SuspendLayout();
      // 
      // cboCircle
      // 
      this.cboCircle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboCircle.FormattingEnabled = true;
      this.cboCircle.Location = new System.Drawing.Point(12, 21);
      this.cboCircle.Name = "cboCircle";
      this.cboCircle.Size = new System.Drawing.Size(195, 21);
      this.cboCircle.TabIndex = 13;
      this.cboCircle.SelectedIndexChanged += new System.EventHandler(this.cboPointOperators1_SelectedIndexChanged);
      // 
      // lblCircle
      // 
      this.lblCircle.AutoSize = true;
      this.lblCircle.Location = new System.Drawing.Point(9, 4);
      this.lblCircle.Name = "lblCircle";
      this.lblCircle.Size = new System.Drawing.Size(118, 13);
      this.lblCircle.TabIndex = 14;
      this.lblCircle.Text = "~Circle Operator Name:";
      // 
      // numYMax
      // 
      this.mElectricProvider.SetElectric(this.numYMax, true);
      this.numYMax.Location = new System.Drawing.Point(150, 47);
      this.numYMax.Name = "numYMax";
      this.mPropertyProvider.SetPath(this.numYMax, "YTolerance.Max");
      this.numYMax.Size = new System.Drawing.Size(62, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numYMax, Cognex.VisionPro.CogSubjectInUseModeConstants.ShouldHaveSubject);
      this.numYMax.TabIndex = 43;
      // 
      // numYMin
      // 
      this.mElectricProvider.SetElectric(this.numYMin, true);
      this.numYMin.Location = new System.Drawing.Point(72, 47);
      this.numYMin.Name = "numYMin";
      this.mPropertyProvider.SetPath(this.numYMin, "YTolerance.Min");
      this.numYMin.Size = new System.Drawing.Size(62, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numYMin, Cognex.VisionPro.CogSubjectInUseModeConstants.ShouldHaveSubject);
      this.numYMin.TabIndex = 42;
      // 
      // numXMax
      // 
      this.mElectricProvider.SetElectric(this.numXMax, true);
      this.numXMax.Location = new System.Drawing.Point(150, 27);
      this.numXMax.Name = "numXMax";
      this.mPropertyProvider.SetPath(this.numXMax, "XTolerance.Max");
      this.numXMax.Size = new System.Drawing.Size(62, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numXMax, Cognex.VisionPro.CogSubjectInUseModeConstants.ShouldHaveSubject);
      this.numXMax.TabIndex = 41;
      // 
      // numXMin
      // 
      this.mElectricProvider.SetElectric(this.numXMin, true);
      this.numXMin.Location = new System.Drawing.Point(72, 27);
      this.numXMin.Name = "numXMin";
      this.mPropertyProvider.SetPath(this.numXMin, "XTolerance.Min");
      this.numXMin.Size = new System.Drawing.Size(62, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numXMin, Cognex.VisionPro.CogSubjectInUseModeConstants.ShouldHaveSubject);
      this.numXMin.TabIndex = 40;
      // 
      // chkYEnable
      // 
      this.chkYEnable.AutoSize = true;
      this.mElectricProvider.SetElectric(this.chkYEnable, true);
      this.chkYEnable.Location = new System.Drawing.Point(7, 47);
      this.chkYEnable.Name = "chkYEnable";
      this.mPropertyProvider.SetPath(this.chkYEnable, "YTolerance.Enabled");
      this.chkYEnable.Size = new System.Drawing.Size(40, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkYEnable, Cognex.VisionPro.CogSubjectInUseModeConstants.ShouldHaveSubject);
      this.chkYEnable.TabIndex = 39;
      this.chkYEnable.Text = "~Y";
      this.chkYEnable.UseVisualStyleBackColor = true;
      // 
      // chkXEnable
      // 
      this.chkXEnable.AutoSize = true;
      this.mElectricProvider.SetElectric(this.chkXEnable, true);
      this.chkXEnable.Location = new System.Drawing.Point(7, 27);
      this.chkXEnable.Name = "chkXEnable";
      this.mPropertyProvider.SetPath(this.chkXEnable, "XTolerance.Enabled");
      this.chkXEnable.Size = new System.Drawing.Size(40, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkXEnable, Cognex.VisionPro.CogSubjectInUseModeConstants.ShouldHaveSubject);
      this.chkXEnable.TabIndex = 38;
      this.chkXEnable.Text = "~X";
      this.chkXEnable.UseVisualStyleBackColor = true;
      // 
      // lblMax
      // 
      this.lblMax.AutoSize = true;
      this.lblMax.Location = new System.Drawing.Point(150, 11);
      this.lblMax.Name = "lblMax";
      this.lblMax.Size = new System.Drawing.Size(34, 13);
      this.lblMax.TabIndex = 37;
      this.lblMax.Text = "~Max";
      // 
      // lblMin
      // 
      this.lblMin.AutoSize = true;
      this.lblMin.Location = new System.Drawing.Point(75, 11);
      this.lblMin.Name = "lblMin";
      this.lblMin.Size = new System.Drawing.Size(31, 13);
      this.lblMin.TabIndex = 36;
      this.lblMin.Text = "~Min";
      // 
      // grpTolerances
      // 
      this.grpTolerances.Controls.Add(this.lblMax);
      this.grpTolerances.Controls.Add(this.numYMax);
      this.grpTolerances.Controls.Add(this.numYMin);
      this.grpTolerances.Controls.Add(this.lblMin);
      this.grpTolerances.Controls.Add(this.chkXEnable);
      this.grpTolerances.Controls.Add(this.chkYEnable);
      this.grpTolerances.Controls.Add(this.numXMax);
      this.grpTolerances.Controls.Add(this.numXMin);
      this.grpTolerances.Location = new System.Drawing.Point(12, 79);
      this.grpTolerances.Name = "grpTolerances";
      this.grpTolerances.Size = new System.Drawing.Size(221, 78);
      this.grpTolerances.TabIndex = 44;
      this.grpTolerances.TabStop = false;
      this.grpTolerances.Text = "~Tolerances";
      // 
      // Cog3DRangeImageCrossSectionPointCircleEditV2
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.grpTolerances);
      this.Controls.Add(this.lblCircle);
      this.Controls.Add(this.cboCircle);
      this.Name = "Cog3DRangeImageCrossSectionPointCircleEditV2";
      this.Size = new System.Drawing.Size(472, 277);
      this.grpTolerances.ResumeLayout(false);
      this.grpTolerances.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    #region Component Designer generated code
    private IContainer components;
    private ComboBox cboCircle;
    private Label lblCircle;
    private CogNumericUpDown numYMax;
    private CogNumericUpDown numYMin;
    private CogNumericUpDown numXMax;
    private CogNumericUpDown numXMin;
    private CheckBox chkYEnable;
    private CheckBox chkXEnable;
    private Label lblMax;
    private Label lblMin;
    private GroupBox grpTolerances;
    #endregion
  }
}
#pragma warning restore 1591
