namespace Cognex.VisionPro3D
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "The complexity of the class is due to a good feature set where all the assembly classes work together")]
    public partial class Cog3DRangeImageCrossSectionExtractLineSegmentEditV2 : Cognex.VisionPro.CogEditControlBaseV2
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.cogRegionCtrl.Image = null;

                foreach (Cognex.VisionPro.Implementation.Internal.ICogGate gate in mGates)
                {
                    gate.Dispose();
                }

                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnAddRegion = new System.Windows.Forms.Button();
            this.cboRegion = new System.Windows.Forms.ComboBox();
            this.lblRegionIndex = new System.Windows.Forms.Label();
            this.btnDeleteRegion = new System.Windows.Forms.Button();
            this.cogRegionCtrl = new Cognex.VisionPro.CogRegionEditV2();
            this.chkAngleEnable = new System.Windows.Forms.CheckBox();
            this.numAngleMin = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numAngleMax = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblMin = new System.Windows.Forms.Label();
            this.lblMax = new System.Windows.Forms.Label();
            this.btnAngleMin = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this.btnAngleMax = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this.chkRMSEnable = new System.Windows.Forms.CheckBox();
            this.chkStartXEnable = new System.Windows.Forms.CheckBox();
            this.chkStartYEnable = new System.Windows.Forms.CheckBox();
            this.chkEndXEnable = new System.Windows.Forms.CheckBox();
            this.chkEndYEnable = new System.Windows.Forms.CheckBox();
            this.numRMSMin = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numRMSMax = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numStartXMin = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numStartXMax = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numStartYMin = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numStartYMax = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numEndXMin = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numEndXMax = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numEndYMin = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numEndYMax = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.grpTolerances = new System.Windows.Forms.GroupBox();
            this.grpRegions = new System.Windows.Forms.GroupBox();
            this.grpTolerances.SuspendLayout();
            this.grpRegions.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAddRegion
            // 
            this.btnAddRegion.Location = new System.Drawing.Point(153, 13);
            this.btnAddRegion.Name = "btnAddRegion";
            this.btnAddRegion.Size = new System.Drawing.Size(60, 23);
            this.btnAddRegion.TabIndex = 10;
            this.btnAddRegion.Text = "~Add";
            this.btnAddRegion.UseVisualStyleBackColor = true;
            this.btnAddRegion.Click += new System.EventHandler(this.btnAddRegion_Click);
            // 
            // cboRegion
            // 
            this.cboRegion.FormattingEnabled = true;
            this.cboRegion.Location = new System.Drawing.Point(70, 38);
            this.cboRegion.Name = "cboRegion";
            this.cboRegion.Size = new System.Drawing.Size(62, 21);
            this.cboRegion.TabIndex = 11;
            this.cboRegion.SelectedIndexChanged += new System.EventHandler(this.cboRegion_SelectedIndexChanged);
            // 
            // lblRegionIndex
            // 
            this.lblRegionIndex.AutoSize = true;
            this.lblRegionIndex.Location = new System.Drawing.Point(6, 42);
            this.lblRegionIndex.Name = "lblRegionIndex";
            this.lblRegionIndex.Size = new System.Drawing.Size(43, 13);
            this.lblRegionIndex.TabIndex = 12;
            this.lblRegionIndex.Text = "~Index:";
            // 
            // btnDeleteRegion
            // 
            this.btnDeleteRegion.Location = new System.Drawing.Point(153, 37);
            this.btnDeleteRegion.Name = "btnDeleteRegion";
            this.btnDeleteRegion.Size = new System.Drawing.Size(60, 23);
            this.btnDeleteRegion.TabIndex = 13;
            this.btnDeleteRegion.Text = "~Delete";
            this.btnDeleteRegion.UseVisualStyleBackColor = true;
            this.btnDeleteRegion.Click += new System.EventHandler(this.btnDeleteRegion_Click);
            // 
            // cogRegionCtrl
            // 
            this.cogRegionCtrl.AllowedShapes = (Cognex.VisionPro.CogRegionEditAllowedShapeConstants)(Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Rectangle);
            this.cogRegionCtrl.Location = new System.Drawing.Point(231, 3);
            this.cogRegionCtrl.MaximumSize = new System.Drawing.Size(224, 268);
            this.cogRegionCtrl.MinimumSize = new System.Drawing.Size(224, 268);
            this.cogRegionCtrl.Name = "cogRegionCtrl";
            this.cogRegionCtrl.Size = new System.Drawing.Size(224, 268);
            this.cogRegionCtrl.TabIndex = 14;
            // 
            // chkAngleEnable
            // 
            this.chkAngleEnable.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkAngleEnable, true);
            this.chkAngleEnable.Location = new System.Drawing.Point(9, 131);
            this.chkAngleEnable.Name = "chkAngleEnable";
            this.mPropertyProvider.SetPath(this.chkAngleEnable, "AngleTolerance.Enabled");
            this.chkAngleEnable.Size = new System.Drawing.Size(60, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkAngleEnable, Cognex.VisionPro.CogSubjectInUseModeConstants.EditRight);
            this.chkAngleEnable.TabIndex = 17;
            this.chkAngleEnable.Text = "~Angle";
            this.chkAngleEnable.UseVisualStyleBackColor = true;
            this.mElectricProvider.SetElectric(this.numAngleMin, true);
            this.numAngleMin.Location = new System.Drawing.Point(81, 131);
            this.numAngleMin.Name = "numAngleMin";
            this.mPropertyProvider.SetPath(this.numAngleMin, "AngleTolerance.Min");
            this.numAngleMin.Size = new System.Drawing.Size(62, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numAngleMin, Cognex.VisionPro.CogSubjectInUseModeConstants.EditRight);
            this.numAngleMin.TabIndex = 18;
            this.mElectricProvider.SetElectric(this.numAngleMax, true);
            this.numAngleMax.Location = new System.Drawing.Point(153, 131);
            this.numAngleMax.Name = "numAngleMax";
            this.mPropertyProvider.SetPath(this.numAngleMax, "AngleTolerance.Max");
            this.numAngleMax.Size = new System.Drawing.Size(62, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numAngleMax, Cognex.VisionPro.CogSubjectInUseModeConstants.EditRight);
            this.numAngleMax.TabIndex = 19;
            // 
            // lblMin
            // 
            this.lblMin.AutoSize = true;
            this.lblMin.Location = new System.Drawing.Point(81, 11);
            this.lblMin.Name = "lblMin";
            this.lblMin.Size = new System.Drawing.Size(31, 13);
            this.lblMin.TabIndex = 20;
            this.lblMin.Text = "~Min";
            // 
            // lblMax
            // 
            this.lblMax.AutoSize = true;
            this.lblMax.Location = new System.Drawing.Point(150, 11);
            this.lblMax.Name = "lblMax";
            this.lblMax.Size = new System.Drawing.Size(34, 13);
            this.lblMax.TabIndex = 21;
            this.lblMax.Text = "~Max";
            // 
            // btnAngleMin
            // 
            this.btnAngleMin.Location = new System.Drawing.Point(75, 153);
            this.btnAngleMin.Name = "btnAngleMin";
            this.btnAngleMin.Size = new System.Drawing.Size(37, 23);
            this.btnAngleMin.TabIndex = 22;
            this.btnAngleMin.UseVisualStyleBackColor = true;
            // 
            // btnAngleMax
            // 
            this.btnAngleMax.Location = new System.Drawing.Point(153, 153);
            this.btnAngleMax.Name = "btnAngleMax";
            this.btnAngleMax.Size = new System.Drawing.Size(37, 23);
            this.btnAngleMax.TabIndex = 23;
            this.btnAngleMax.UseVisualStyleBackColor = true;
            // 
            // chkRMSEnable
            // 
            this.chkRMSEnable.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkRMSEnable, true);
            this.chkRMSEnable.Location = new System.Drawing.Point(9, 26);
            this.chkRMSEnable.Name = "chkRMSEnable";
            this.mPropertyProvider.SetPath(this.chkRMSEnable, "RMSTolerance.Enabled");
            this.chkRMSEnable.Size = new System.Drawing.Size(57, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkRMSEnable, Cognex.VisionPro.CogSubjectInUseModeConstants.EditRight);
            this.chkRMSEnable.TabIndex = 24;
            this.chkRMSEnable.Text = "~RMS";
            this.chkRMSEnable.UseVisualStyleBackColor = true;
            // 
            // chkStartXEnable
            // 
            this.chkStartXEnable.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkStartXEnable, true);
            this.chkStartXEnable.Location = new System.Drawing.Point(9, 47);
            this.chkStartXEnable.Name = "chkStartXEnable";
            this.mPropertyProvider.SetPath(this.chkStartXEnable, "StartXTolerance.Enabled");
            this.chkStartXEnable.Size = new System.Drawing.Size(62, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkStartXEnable, Cognex.VisionPro.CogSubjectInUseModeConstants.EditRight);
            this.chkStartXEnable.TabIndex = 25;
            this.chkStartXEnable.Text = "~StartX";
            this.chkStartXEnable.UseVisualStyleBackColor = true;
            // 
            // chkStartYEnable
            // 
            this.chkStartYEnable.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkStartYEnable, true);
            this.chkStartYEnable.Location = new System.Drawing.Point(9, 68);
            this.chkStartYEnable.Name = "chkStartYEnable";
            this.mPropertyProvider.SetPath(this.chkStartYEnable, "StartYTolerance.Enabled");
            this.chkStartYEnable.Size = new System.Drawing.Size(62, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkStartYEnable, Cognex.VisionPro.CogSubjectInUseModeConstants.EditRight);
            this.chkStartYEnable.TabIndex = 26;
            this.chkStartYEnable.Text = "~StartY";
            this.chkStartYEnable.UseVisualStyleBackColor = true;
            // 
            // chkEndXEnable
            // 
            this.chkEndXEnable.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkEndXEnable, true);
            this.chkEndXEnable.Location = new System.Drawing.Point(9, 89);
            this.chkEndXEnable.Name = "chkEndXEnable";
            this.mPropertyProvider.SetPath(this.chkEndXEnable, "EndXTolerance.Enabled");
            this.chkEndXEnable.Size = new System.Drawing.Size(59, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkEndXEnable, Cognex.VisionPro.CogSubjectInUseModeConstants.EditRight);
            this.chkEndXEnable.TabIndex = 27;
            this.chkEndXEnable.Text = "~EndX";
            this.chkEndXEnable.UseVisualStyleBackColor = true;
            // 
            // chkEndYEnable
            // 
            this.chkEndYEnable.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkEndYEnable, true);
            this.chkEndYEnable.Location = new System.Drawing.Point(9, 110);
            this.chkEndYEnable.Name = "chkEndYEnable";
            this.mPropertyProvider.SetPath(this.chkEndYEnable, "EndYTolerance.Enabled");
            this.chkEndYEnable.Size = new System.Drawing.Size(59, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkEndYEnable, Cognex.VisionPro.CogSubjectInUseModeConstants.EditRight);
            this.chkEndYEnable.TabIndex = 28;
            this.chkEndYEnable.Text = "~EndY";
            this.chkEndYEnable.UseVisualStyleBackColor = true;
            // 
            // numRMSMin
            // 
            this.mElectricProvider.SetElectric(this.numRMSMin, true);
            this.numRMSMin.Location = new System.Drawing.Point(81, 26);
            this.numRMSMin.Name = "numRMSMin";
            this.mPropertyProvider.SetPath(this.numRMSMin, "RMSTolerance.Min");
            this.numRMSMin.Size = new System.Drawing.Size(62, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numRMSMin, Cognex.VisionPro.CogSubjectInUseModeConstants.EditRight);
            this.numRMSMin.TabIndex = 29;
            // 
            // numRMSMax
            // 
            this.mElectricProvider.SetElectric(this.numRMSMax, true);
            this.numRMSMax.Location = new System.Drawing.Point(153, 26);
            this.numRMSMax.Name = "numRMSMax";
            this.mPropertyProvider.SetPath(this.numRMSMax, "RMSTolerance.Max");
            this.numRMSMax.Size = new System.Drawing.Size(62, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numRMSMax, Cognex.VisionPro.CogSubjectInUseModeConstants.EditRight);
            this.numRMSMax.TabIndex = 30;
            // 
            // numStartXMin
            // 
            this.mElectricProvider.SetElectric(this.numStartXMin, true);
            this.numStartXMin.Location = new System.Drawing.Point(81, 47);
            this.numStartXMin.Name = "numStartXMin";
            this.mPropertyProvider.SetPath(this.numStartXMin, "StartXTolerance.Min");
            this.numStartXMin.Size = new System.Drawing.Size(62, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numStartXMin, Cognex.VisionPro.CogSubjectInUseModeConstants.EditRight);
            this.numStartXMin.TabIndex = 31;
            // 
            // numStartXMax
            // 
            this.mElectricProvider.SetElectric(this.numStartXMax, true);
            this.numStartXMax.Location = new System.Drawing.Point(153, 47);
            this.numStartXMax.Name = "numStartXMax";
            this.mPropertyProvider.SetPath(this.numStartXMax, "StartXTolerance.Max");
            this.numStartXMax.Size = new System.Drawing.Size(62, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numStartXMax, Cognex.VisionPro.CogSubjectInUseModeConstants.EditRight);
            this.numStartXMax.TabIndex = 32;
            // 
            // numStartYMin
            // 
            this.mElectricProvider.SetElectric(this.numStartYMin, true);
            this.numStartYMin.Location = new System.Drawing.Point(81, 68);
            this.numStartYMin.Name = "numStartYMin";
            this.mPropertyProvider.SetPath(this.numStartYMin, "StartYTolerance.Min");
            this.numStartYMin.Size = new System.Drawing.Size(62, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numStartYMin, Cognex.VisionPro.CogSubjectInUseModeConstants.EditRight);
            this.numStartYMin.TabIndex = 33;
            // 
            // numStartYMax
            // 
            this.mElectricProvider.SetElectric(this.numStartYMax, true);
            this.numStartYMax.Location = new System.Drawing.Point(153, 68);
            this.numStartYMax.Name = "numStartYMax";
            this.mPropertyProvider.SetPath(this.numStartYMax, "StartYTolerance.Max");
            this.numStartYMax.Size = new System.Drawing.Size(62, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numStartYMax, Cognex.VisionPro.CogSubjectInUseModeConstants.EditRight);
            this.numStartYMax.TabIndex = 34;
            // 
            // numEndXMin
            // 
            this.mElectricProvider.SetElectric(this.numEndXMin, true);
            this.numEndXMin.Location = new System.Drawing.Point(81, 89);
            this.numEndXMin.Name = "numEndXMin";
            this.mPropertyProvider.SetPath(this.numEndXMin, "EndXTolerance.Min");
            this.numEndXMin.Size = new System.Drawing.Size(62, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numEndXMin, Cognex.VisionPro.CogSubjectInUseModeConstants.EditRight);
            this.numEndXMin.TabIndex = 35;
            // 
            // numEndXMax
            // 
            this.mElectricProvider.SetElectric(this.numEndXMax, true);
            this.numEndXMax.Location = new System.Drawing.Point(153, 89);
            this.numEndXMax.Name = "numEndXMax";
            this.mPropertyProvider.SetPath(this.numEndXMax, "EndXTolerance.Max");
            this.numEndXMax.Size = new System.Drawing.Size(62, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numEndXMax, Cognex.VisionPro.CogSubjectInUseModeConstants.EditRight);
            this.numEndXMax.TabIndex = 36;
            // 
            // numEndYMin
            // 
            this.mElectricProvider.SetElectric(this.numEndYMin, true);
            this.numEndYMin.Location = new System.Drawing.Point(81, 110);
            this.numEndYMin.Name = "numEndYMin";
            this.mPropertyProvider.SetPath(this.numEndYMin, "EndYTolerance.Min");
            this.numEndYMin.Size = new System.Drawing.Size(62, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numEndYMin, Cognex.VisionPro.CogSubjectInUseModeConstants.EditRight);
            this.numEndYMin.TabIndex = 37;
            // 
            // numEndYMax
            // 
            this.mElectricProvider.SetElectric(this.numEndYMax, true);
            this.numEndYMax.Location = new System.Drawing.Point(153, 110);
            this.numEndYMax.Name = "numEndYMax";
            this.mPropertyProvider.SetPath(this.numEndYMax, "EndYTolerance.Max");
            this.numEndYMax.Size = new System.Drawing.Size(62, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numEndYMax, Cognex.VisionPro.CogSubjectInUseModeConstants.EditRight);
            this.numEndYMax.TabIndex = 38;
            // 
            // grpTolerances
            // 
            this.grpTolerances.Controls.Add(this.lblMin);
            this.grpTolerances.Controls.Add(this.numEndYMax);
            this.grpTolerances.Controls.Add(this.lblMax);
            this.grpTolerances.Controls.Add(this.chkAngleEnable);
            this.grpTolerances.Controls.Add(this.numEndYMin);
            this.grpTolerances.Controls.Add(this.chkEndYEnable);
            this.grpTolerances.Controls.Add(this.numEndXMax);
            this.grpTolerances.Controls.Add(this.numAngleMin);
            this.grpTolerances.Controls.Add(this.numEndXMin);
            this.grpTolerances.Controls.Add(this.btnAngleMax);
            this.grpTolerances.Controls.Add(this.btnAngleMin);
            this.grpTolerances.Controls.Add(this.numStartYMax);
            this.grpTolerances.Controls.Add(this.numAngleMax);
            this.grpTolerances.Controls.Add(this.chkEndXEnable);
            this.grpTolerances.Controls.Add(this.numStartYMin);
            this.grpTolerances.Controls.Add(this.numStartXMax);
            this.grpTolerances.Controls.Add(this.chkRMSEnable);
            this.grpTolerances.Controls.Add(this.chkStartYEnable);
            this.grpTolerances.Controls.Add(this.numStartXMin);
            this.grpTolerances.Controls.Add(this.numRMSMin);
            this.grpTolerances.Controls.Add(this.numRMSMax);
            this.grpTolerances.Controls.Add(this.chkStartXEnable);
            this.grpTolerances.Location = new System.Drawing.Point(3, 3);
            this.grpTolerances.Name = "grpTolerances";
            this.grpTolerances.Size = new System.Drawing.Size(221, 182);
            this.grpTolerances.TabIndex = 39;
            this.grpTolerances.TabStop = false;
            this.grpTolerances.Text = "~Tolerances";
            // 
            // grpRegions
            // 
            this.grpRegions.Controls.Add(this.btnDeleteRegion);
            this.grpRegions.Controls.Add(this.lblRegionIndex);
            this.grpRegions.Controls.Add(this.btnAddRegion);
            this.grpRegions.Controls.Add(this.cboRegion);
            this.grpRegions.Location = new System.Drawing.Point(6, 205);
            this.grpRegions.Name = "grpRegions";
            this.grpRegions.Size = new System.Drawing.Size(219, 66);
            this.grpRegions.TabIndex = 40;
            this.grpRegions.TabStop = false;
            this.grpRegions.Text = "~Regions";
            // 
            // Cog3DRangeImageCrossSectionExtractLineSegmentEditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpRegions);
            this.Controls.Add(this.grpTolerances);
            this.Controls.Add(this.cogRegionCtrl);
            this.Name = "Cog3DRangeImageCrossSectionExtractLineSegmentEditV2";
            this.Size = new System.Drawing.Size(472, 277);
            this.Load += new System.EventHandler(this.Cog3DRangeImageCrossSectionExtractLineSegmentEditV2_Load);
            this.grpTolerances.ResumeLayout(false);
            this.grpTolerances.PerformLayout();
            this.grpRegions.ResumeLayout(false);
            this.grpRegions.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnAddRegion;
        private System.Windows.Forms.ComboBox cboRegion;
        private System.Windows.Forms.Label lblRegionIndex;
        private System.Windows.Forms.Button btnDeleteRegion;
        private Cognex.VisionPro.CogRegionEditV2 cogRegionCtrl;
        private System.Windows.Forms.CheckBox chkAngleEnable;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numAngleMin;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numAngleMax;
        private System.Windows.Forms.Label lblMin;
        private System.Windows.Forms.Label lblMax;
        private Cognex.VisionPro.Implementation.CogDegRadButton btnAngleMin;
        private Cognex.VisionPro.Implementation.CogDegRadButton btnAngleMax;
        private System.Windows.Forms.CheckBox chkRMSEnable;
        private System.Windows.Forms.CheckBox chkStartXEnable;
        private System.Windows.Forms.CheckBox chkStartYEnable;
        private System.Windows.Forms.CheckBox chkEndXEnable;
        private System.Windows.Forms.CheckBox chkEndYEnable;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numRMSMin;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numRMSMax;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numStartXMin;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numStartXMax;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numStartYMin;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numStartYMax;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numEndXMin;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numEndXMax;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numEndYMin;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numEndYMax;
        private System.Windows.Forms.GroupBox grpTolerances;
        private System.Windows.Forms.GroupBox grpRegions;
    }
}
