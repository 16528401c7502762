using System.Windows.Forms;
using Cognex.VisionProUI.Controls.Implementation;

namespace Cognex.VisionProUI.Controls
{
    /// <summary>
    /// The Cognex.VisionProUI.Controls.FitEllipseEdit allows you to modify the run
    /// parameters of a <see cref="MivaNix.Geometry.FitEllipseTool"/>, run it, and monitor the results.
    /// </summary>
    partial class FitEllipseEdit
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox grpRotationConstraint;
        private System.Windows.Forms.CheckBox chkRotationConstraint;
        private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numRotationConstraint;
        private System.Windows.Forms.Label lblRotationConstraint;
        private DegRadButton btnRotationConstraint;
        private FitEllipseResultEdit ctrlFitEllipseResultEdit;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FitEllipseEdit));
            this.grpRotationConstraint = new System.Windows.Forms.GroupBox();
            this.btnRotationConstraint = new DegRadButton();
            this.numRotationConstraint = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this.lblRotationConstraint = new System.Windows.Forms.Label();
            this.chkRotationConstraint = new System.Windows.Forms.CheckBox();
            this.ctrlFitEllipseResultEdit = new FitEllipseResultEdit();
            this.pnlConstraint.SuspendLayout();
            this.tpgResults.SuspendLayout();
            this.pnlSettingsStackPanel.SuspendLayout();
            this.TabControl.SuspendLayout();
            TpgSettings.SuspendLayout();
            this.grpRotationConstraint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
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
            // TabControl
            // 
            this.TabControl.Size = new System.Drawing.Size(489, 359);
            // 
            // TpgSettings
            // 
            TpgSettings.Size = new System.Drawing.Size(481, 333);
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
            MElectricProvider.SetElectric(this.numRotationConstraint, true);
            this.numRotationConstraint.Location = new System.Drawing.Point(100, 21);
            this.numRotationConstraint.Name = "numRotationConstraint";
            this.mPropertyProvider.SetPath(this.numRotationConstraint, "RunParams.RotationConstraint");
            this.numRotationConstraint.Size = new System.Drawing.Size(89, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numRotationConstraint, SubjectInUseModeConstants.Queue);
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
            MElectricProvider.SetElectric(this.chkRotationConstraint, true);
            this.chkRotationConstraint.Location = new System.Drawing.Point(12, -1);
            this.chkRotationConstraint.Name = "chkRotationConstraint";
            this.mPropertyProvider.SetPath(this.chkRotationConstraint, "RunParams.RotationConstraintEnabled");
            this.chkRotationConstraint.Size = new System.Drawing.Size(122, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkRotationConstraint, SubjectInUseModeConstants.Queue);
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
            // FitEllipseEdit
            // 
            this.Name = "FitEllipseEdit";
            this.pnlConstraint.ResumeLayout(false);
            this.tpgResults.ResumeLayout(false);
            this.pnlSettingsStackPanel.ResumeLayout(false);
            this.pnlSettingsStackPanel.PerformLayout();
            this.TabControl.ResumeLayout(false);
            TpgSettings.ResumeLayout(false);
            this.grpRotationConstraint.ResumeLayout(false);
            this.grpRotationConstraint.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
