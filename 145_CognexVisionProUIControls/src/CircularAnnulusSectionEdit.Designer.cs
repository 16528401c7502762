namespace Cognex.VisionProUI.Controls
{
    public partial class CircularAnnulusSectionEdit
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numRadialScale;
        private System.Windows.Forms.Label lblRadialScale;
        private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numAngleSpan;
        private System.Windows.Forms.Label lblAngleSpan;
        private Cognex.VisionProUI.Controls.Implementation.DegRadButton btnAngleSpan;
        private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numAngleStart;
        private System.Windows.Forms.Label lblAngleStart;
        private Cognex.VisionProUI.Controls.Implementation.DegRadButton btnAngleStart;
        private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numRadius;
        private System.Windows.Forms.Label lblRadius;
        private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numCenterY;
        private System.Windows.Forms.Label lblCenterY;
        private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numCenterX;
        private System.Windows.Forms.Label lblCenterX;
        private Cognex.VisionProUI.Controls.SelectedSpaceNameEdit ctrlSelectedSpaceNameEdit;
        private System.Windows.Forms.TableLayoutPanel tlpCircularASectionEdit;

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
            this.ctrlSelectedSpaceNameEdit = new Cognex.VisionProUI.Controls.SelectedSpaceNameEdit();
            this.lblCenterX = new System.Windows.Forms.Label();
            this.numCenterX = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this.lblCenterY = new System.Windows.Forms.Label();
            this.numCenterY = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this.lblRadius = new System.Windows.Forms.Label();
            this.numRadius = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this.btnAngleStart = new Cognex.VisionProUI.Controls.Implementation.DegRadButton();
            this.lblAngleStart = new System.Windows.Forms.Label();
            this.numAngleStart = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this.btnAngleSpan = new Cognex.VisionProUI.Controls.Implementation.DegRadButton();
            this.lblAngleSpan = new System.Windows.Forms.Label();
            this.numAngleSpan = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this.lblRadialScale = new System.Windows.Forms.Label();
            this.numRadialScale = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this.tlpCircularASectionEdit = new System.Windows.Forms.TableLayoutPanel();
            this.tlpCircularASectionEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // BtnFitInImage
            // 
            this.BtnFitInImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.MElectricProvider.SetElectric(this.BtnFitInImage, true);
            this.BtnFitInImage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BtnFitInImage.Location = new System.Drawing.Point(84, 124);
            this.BtnFitInImage.Size = new System.Drawing.Size(95, 21);
            this.BtnFitInImage.TabIndex = 14;
            this.BtnFitInImage.UseCompatibleTextRendering = true;
            this.BtnFitInImage.UseVisualStyleBackColor = false;
            // 
            // ctrlSelectedSpaceNameEdit
            // 
            this.ctrlSelectedSpaceNameEdit.Location = new System.Drawing.Point(0, 0);
            this.ctrlSelectedSpaceNameEdit.Name = "ctrlSelectedSpaceNameEdit";
            this.ctrlSelectedSpaceNameEdit.ReadOnly = false;
            this.ctrlSelectedSpaceNameEdit.Size = new System.Drawing.Size(210, 34);
            this.ctrlSelectedSpaceNameEdit.TabIndex = 0;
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
            this.MElectricProvider.SetElectric(this.numCenterX, true);
            this.numCenterX.HideSpinnersWhenReadOnly = true;
            this.numCenterX.Location = new System.Drawing.Point(84, 0);
            this.numCenterX.Margin = new System.Windows.Forms.Padding(0);
            this.numCenterX.Name = "numCenterX";
            this.mPropertyProvider.SetPath(this.numCenterX, "CenterX");
            this.numCenterX.Size = new System.Drawing.Size(95, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numCenterX, SubjectInUseModeConstants.Queue);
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
            this.MElectricProvider.SetElectric(this.numCenterY, true);
            this.numCenterY.HideSpinnersWhenReadOnly = true;
            this.numCenterY.Location = new System.Drawing.Point(84, 20);
            this.numCenterY.Margin = new System.Windows.Forms.Padding(0);
            this.numCenterY.Name = "numCenterY";
            this.mPropertyProvider.SetPath(this.numCenterY, "CenterY");
            this.numCenterY.Size = new System.Drawing.Size(95, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numCenterY, SubjectInUseModeConstants.Queue);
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
            this.MElectricProvider.SetElectric(this.numRadius, true);
            this.numRadius.HideSpinnersWhenReadOnly = true;
            this.numRadius.Location = new System.Drawing.Point(84, 40);
            this.numRadius.Margin = new System.Windows.Forms.Padding(0);
            this.numRadius.Minimum = 0;
            this.numRadius.MinimumInclusive = false;
            this.numRadius.Name = "numRadius";
            this.mPropertyProvider.SetPath(this.numRadius, "Radius");
            this.numRadius.Size = new System.Drawing.Size(95, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numRadius, SubjectInUseModeConstants.Queue);
            this.numRadius.TabIndex = 5;
            this.numRadius.Value = 1;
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
            this.MElectricProvider.SetElectric(this.numAngleStart, true);
            this.numAngleStart.HideSpinnersWhenReadOnly = true;
            this.numAngleStart.Location = new System.Drawing.Point(84, 80);
            this.numAngleStart.Margin = new System.Windows.Forms.Padding(0);
            this.numAngleStart.Name = "numAngleStart";
            this.mPropertyProvider.SetPath(this.numAngleStart, "AngleStart");
            this.numAngleStart.Size = new System.Drawing.Size(95, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numAngleStart, SubjectInUseModeConstants.Queue);
            this.numAngleStart.TabIndex = 9;
            this.numAngleStart.Value = 1;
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
            this.MElectricProvider.SetElectric(this.numAngleSpan, true);
            this.numAngleSpan.HideSpinnersWhenReadOnly = true;
            this.numAngleSpan.Location = new System.Drawing.Point(84, 100);
            this.numAngleSpan.Margin = new System.Windows.Forms.Padding(0);
            this.numAngleSpan.Name = "numAngleSpan";
            this.mPropertyProvider.SetPath(this.numAngleSpan, "AngleSpan");
            this.numAngleSpan.Size = new System.Drawing.Size(95, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numAngleSpan, SubjectInUseModeConstants.Queue);
            this.numAngleSpan.TabIndex = 12;
            this.numAngleSpan.Value = 1;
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
            this.MElectricProvider.SetElectric(this.numRadialScale, true);
            this.numRadialScale.HideSpinnersWhenReadOnly = true;
            this.numRadialScale.Increment = 0.1D;
            this.numRadialScale.Location = new System.Drawing.Point(84, 60);
            this.numRadialScale.Margin = new System.Windows.Forms.Padding(0);
            this.numRadialScale.Minimum = 0;
            this.numRadialScale.MinimumInclusive = false;
            this.numRadialScale.Name = "numRadialScale";
            this.mPropertyProvider.SetPath(this.numRadialScale, "RadialScale");
            this.numRadialScale.Size = new System.Drawing.Size(95, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numRadialScale, SubjectInUseModeConstants.Queue);
            this.numRadialScale.TabIndex = 7;
            this.numRadialScale.Value = 1;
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
            this.tlpCircularASectionEdit.Controls.Add(this.BtnFitInImage, 1, 6);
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
            this.tlpCircularASectionEdit.Controls.SetChildIndex(this.lblCenterX, 0);
            this.tlpCircularASectionEdit.Controls.SetChildIndex(this.BtnFitInImage, 0);
            this.tlpCircularASectionEdit.Controls.SetChildIndex(this.lblCenterY, 0);
            this.tlpCircularASectionEdit.Controls.SetChildIndex(this.numCenterX, 0);
            this.tlpCircularASectionEdit.Controls.SetChildIndex(this.btnAngleStart, 0);
            this.tlpCircularASectionEdit.Controls.SetChildIndex(this.lblRadius, 0);
            this.tlpCircularASectionEdit.Controls.SetChildIndex(this.numAngleSpan, 0);
            this.tlpCircularASectionEdit.Controls.SetChildIndex(this.numAngleStart, 0);
            this.tlpCircularASectionEdit.Controls.SetChildIndex(this.btnAngleSpan, 0);
            this.tlpCircularASectionEdit.Controls.SetChildIndex(this.numRadialScale, 0);
            this.tlpCircularASectionEdit.Controls.SetChildIndex(this.lblAngleStart, 0);
            this.tlpCircularASectionEdit.Controls.SetChildIndex(this.lblRadialScale, 0);
            this.tlpCircularASectionEdit.Controls.SetChildIndex(this.lblAngleSpan, 0);
            this.tlpCircularASectionEdit.Controls.SetChildIndex(this.numRadius, 0);
            this.tlpCircularASectionEdit.Controls.SetChildIndex(this.numCenterY, 0);
            // 
            // CircularAnnulusSectionEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpCircularASectionEdit);
            this.Controls.Add(this.ctrlSelectedSpaceNameEdit);
            this.Name = "CircularAnnulusSectionEdit";
            this.Size = new System.Drawing.Size(215, 182);
            this.tlpCircularASectionEdit.ResumeLayout(false);
            this.tlpCircularASectionEdit.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
