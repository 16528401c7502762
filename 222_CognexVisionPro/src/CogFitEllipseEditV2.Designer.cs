using System.Resources;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro.Implementation.Internal;
using System.ComponentModel;

namespace Cognex.VisionPro
{
  partial class CogFitEllipseEditV2
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (mUsedPointsSelectorBinding != null) 
          mUsedPointsSelectorBinding.Dispose();
        if (mIgnoredPointsSelectorBinding != null)
          mIgnoredPointsSelectorBinding.Dispose();

        if (InternalSubject != null)
          InternalSubject.Dispose();
        
        if (components != null) 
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogFitEllipseEditV2));
        this.grpRotationConstraint = new System.Windows.Forms.GroupBox();
        this.btnRotationConstraint = new CogDegRadButton();
        this.numRotationConstraint = new CogNumericUpDown();
        this.lblRotationConstraint = new System.Windows.Forms.Label();
        this.chkRotationConstraint = new System.Windows.Forms.CheckBox();
        this.ctrlFitEllipseResultEdit = new CogFitEllipseResultEditV2();
        this.pnlConstraint.SuspendLayout();
        this.tpgResults.SuspendLayout();
        this.pnlSettingsStackPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
        this.tabControl.SuspendLayout();
        this.tpgSettings.SuspendLayout();
        this.grpRotationConstraint.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
        this.SuspendLayout();
        // 
        // pnlConstraint
        // 
        this.pnlConstraint.Controls.Add(this.grpRotationConstraint);
        this.pnlConstraint.Size = new System.Drawing.Size(246, 56);
        // 
        // tpgResults
        // 
        this.tpgResults.Controls.Add(this.ctrlFitEllipseResultEdit);
        this.tpgResults.Size = new System.Drawing.Size(481, 331);
        // 
        // pnlNumPointsToIgnore
        // 
        this.pnlNumPointsToIgnore.Location = new System.Drawing.Point(0, 56);
        // 
        // tbrButtons
        // 
        this.tbrButtons.Size = new System.Drawing.Size(748, 28);
        // 
        // imlButtons
        // 
        this.imlButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlButtons.ImageStream")));
        this.imlButtons.Images.SetKeyName(0, "");
        this.imlButtons.Images.SetKeyName(1, "");
        this.imlButtons.Images.SetKeyName(2, "");
        this.imlButtons.Images.SetKeyName(3, "");
        this.imlButtons.Images.SetKeyName(4, "");
        this.imlButtons.Images.SetKeyName(5, "");
        this.imlButtons.Images.SetKeyName(6, "");
        this.imlButtons.Images.SetKeyName(7, "");
        this.imlButtons.Images.SetKeyName(8, "");
        this.imlButtons.Images.SetKeyName(9, "");
        this.imlButtons.Images.SetKeyName(10, "");
        // 
        // tabControl
        // 
        this.tabControl.Size = new System.Drawing.Size(489, 359);
        // 
        // tpgSettings
        // 
        this.tpgSettings.Size = new System.Drawing.Size(481, 333);
        // 
        // grpRotationConstraint
        // 
        this.grpRotationConstraint.Controls.Add(this.btnRotationConstraint);
        this.grpRotationConstraint.Controls.Add(this.numRotationConstraint);
        this.grpRotationConstraint.Controls.Add(this.lblRotationConstraint);
        this.grpRotationConstraint.Controls.Add(this.chkRotationConstraint);
        this.grpRotationConstraint.Location = new System.Drawing.Point(0, 0);
        this.grpRotationConstraint.Name = "grpRotationConstraint";
        this.grpRotationConstraint.Size = new System.Drawing.Size(241, 53);
        this.grpRotationConstraint.TabIndex = 0;
        this.grpRotationConstraint.TabStop = false;
        this.grpRotationConstraint.Text = "                                 ";
        // 
        // btnRotationConstraint
        // 
        this.btnRotationConstraint.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.btnRotationConstraint.Location = new System.Drawing.Point(195, 21);
        this.btnRotationConstraint.Name = "btnRotationConstraint";
        this.btnRotationConstraint.Size = new System.Drawing.Size(30, 20);
        this.btnRotationConstraint.TabIndex = 3;
        this.btnRotationConstraint.UseVisualStyleBackColor = true;
        // 
        // numRotationConstraint
        // 
        this.mElectricProvider.SetElectric(this.numRotationConstraint, true);
        this.numRotationConstraint.Location = new System.Drawing.Point(100, 21);
        this.numRotationConstraint.Name = "numRotationConstraint";
        this.mPropertyProvider.SetPath(this.numRotationConstraint, "RunParams.RotationConstraint");
        this.numRotationConstraint.Size = new System.Drawing.Size(89, 20);
        this.mPropertyProvider.SetSubjectInUseMode(this.numRotationConstraint, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
        this.numRotationConstraint.TabIndex = 2;
        // 
        // lblRotationConstraint
        // 
        this.lblRotationConstraint.AutoSize = true;
        this.lblRotationConstraint.Location = new System.Drawing.Point(20, 24);
        this.lblRotationConstraint.Name = "lblRotationConstraint";
        this.lblRotationConstraint.Size = new System.Drawing.Size(57, 13);
        this.lblRotationConstraint.TabIndex = 1;
        this.lblRotationConstraint.Text = "~Rotation:";
        // 
        // chkRotationConstraint
        // 
        this.chkRotationConstraint.AutoSize = true;
        this.chkRotationConstraint.BackColor = System.Drawing.SystemColors.Control;
        this.mElectricProvider.SetElectric(this.chkRotationConstraint, true);
        this.chkRotationConstraint.Location = new System.Drawing.Point(12, -1);
        this.chkRotationConstraint.Name = "chkRotationConstraint";
        this.mPropertyProvider.SetPath(this.chkRotationConstraint, "RunParams.RotationConstraintEnabled");
        this.chkRotationConstraint.Size = new System.Drawing.Size(122, 17);
        this.mPropertyProvider.SetSubjectInUseMode(this.chkRotationConstraint, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
        this.chkRotationConstraint.TabIndex = 0;
        this.chkRotationConstraint.Text = "~Constraint Enabled";
        this.chkRotationConstraint.UseVisualStyleBackColor = false;
        // 
        // ctrlFitEllipseResultEdit
        // 
        this.ctrlFitEllipseResultEdit.Location = new System.Drawing.Point(6, 8);
        this.ctrlFitEllipseResultEdit.Name = "ctrlFitEllipseResultEdit";
        this.ctrlFitEllipseResultEdit.Padding = new System.Windows.Forms.Padding(5);
        this.ctrlFitEllipseResultEdit.Size = new System.Drawing.Size(471, 298);
        this.ctrlFitEllipseResultEdit.Subject = null;
        this.ctrlFitEllipseResultEdit.TabIndex = 0;
        // 
        // CogFitEllipseEditV2
        // 
        this.Name = "CogFitEllipseEditV2";
        this.pnlConstraint.ResumeLayout(false);
        this.tpgResults.ResumeLayout(false);
        this.pnlSettingsStackPanel.ResumeLayout(false);
        this.pnlSettingsStackPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
        this.tabControl.ResumeLayout(false);
        this.tpgSettings.ResumeLayout(false);
        this.grpRotationConstraint.ResumeLayout(false);
        this.grpRotationConstraint.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    #endregion

    private System.Windows.Forms.GroupBox grpRotationConstraint;
    private System.Windows.Forms.CheckBox chkRotationConstraint;
    private CogNumericUpDown numRotationConstraint;
    private System.Windows.Forms.Label lblRotationConstraint;
    private CogDegRadButton btnRotationConstraint;
    private CogFitEllipseResultEditV2 ctrlFitEllipseResultEdit;
  }

  partial class CogFitEllipseResultEditV2
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();

      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.ctrlEllipse = new CogEllipseEditV2();
      this.grpShapeResult.SuspendLayout();
      this.SuspendLayout();
      // 
      // grpShapeResult
      // 
      this.grpShapeResult.AutoSize = false;
      this.grpShapeResult.Controls.Add(this.ctrlEllipse);
      this.grpShapeResult.Size = new System.Drawing.Size(241, 168);
      // 
      // ctrlEllipse
      // 
      this.ctrlEllipse.HideFitInImage = true;
      this.ctrlEllipse.HideSelectedSpaceName = false;
      this.ctrlEllipse.Location = new System.Drawing.Point(11, 19);
      this.ctrlEllipse.Name = "ctrlEllipse";
      this.ctrlEllipse.ReadOnly = true;
      this.ctrlEllipse.Size = new System.Drawing.Size(221, 143);
      this.ctrlEllipse.TabIndex = 0;
      // 
      // CogFitEllipseResultEditV2
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "CogFitEllipseResultEditV2";
      this.grpShapeResult.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    private CogEllipseEditV2 ctrlEllipse;
  }
}
