namespace Cognex.VisionPro.LineMax.Implementation.Internal
{
    partial class CogLineMaxResultEditV2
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._maxErrorCaption = new System.Windows.Forms.Label();
            this._rmsErrorCaption = new System.Windows.Forms.Label();
            this._numInliersCaption = new System.Windows.Forms.Label();
            this._coverageCaption = new System.Windows.Forms.Label();
            this._polarityCaption = new System.Windows.Forms.Label();
            this._intensityCaption = new System.Windows.Forms.Label();
            this._contrastCaption = new System.Windows.Forms.Label();
            this._normalizedContrastCaption = new System.Windows.Forms.Label();
            this._polarityControl = new System.Windows.Forms.TextBox();
            this._numInliersControl = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this._coverageControl = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this._intensityControl = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this._contrastControl = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this._normalizedContrastControl = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this._rmsErrorControl = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this._maxErrorControl = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this._lineSegmentResultGroup = new System.Windows.Forms.GroupBox();
            this._lineSegmentResultTable = new System.Windows.Forms.TableLayoutPanel();
            this._lineSegmentControl = new Cognex.VisionPro.CogLineSegmentEditV2();
            this._normalAngleCaption = new System.Windows.Forms.Label();
            this._normalAngleControl = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this._normalAngleUnits = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this._lineSegmentResultGroup.SuspendLayout();
            this._lineSegmentResultTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this._maxErrorCaption, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this._rmsErrorCaption, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this._numInliersCaption, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this._coverageCaption, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this._polarityCaption, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this._intensityCaption, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this._contrastCaption, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this._normalizedContrastCaption, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this._polarityControl, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this._numInliersControl, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this._coverageControl, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this._intensityControl, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this._contrastControl, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this._normalizedContrastControl, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this._rmsErrorControl, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this._maxErrorControl, 1, 8);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(236, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 9;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(217, 208);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // _maxErrorCaption
            // 
            this._maxErrorCaption.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._maxErrorCaption.AutoSize = true;
            this._maxErrorCaption.Location = new System.Drawing.Point(3, 187);
            this._maxErrorCaption.Name = "_maxErrorCaption";
            this._maxErrorCaption.Size = new System.Drawing.Size(71, 15);
            this._maxErrorCaption.TabIndex = 28;
            this._maxErrorCaption.Text = "~Max Error:";
            // 
            // _rmsErrorCaption
            // 
            this._rmsErrorCaption.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._rmsErrorCaption.AutoSize = true;
            this._rmsErrorCaption.Location = new System.Drawing.Point(3, 161);
            this._rmsErrorCaption.Name = "_rmsErrorCaption";
            this._rmsErrorCaption.Size = new System.Drawing.Size(75, 15);
            this._rmsErrorCaption.TabIndex = 27;
            this._rmsErrorCaption.Text = "~RMS Error:";
            // 
            // _numInliersCaption
            // 
            this._numInliersCaption.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._numInliersCaption.AutoSize = true;
            this._numInliersCaption.Location = new System.Drawing.Point(3, 5);
            this._numInliersCaption.Name = "_numInliersCaption";
            this._numInliersCaption.Size = new System.Drawing.Size(80, 15);
            this._numInliersCaption.TabIndex = 20;
            this._numInliersCaption.Text = "~Num Inliers:";
            // 
            // _coverageCaption
            // 
            this._coverageCaption.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._coverageCaption.AutoSize = true;
            this._coverageCaption.Location = new System.Drawing.Point(3, 31);
            this._coverageCaption.Name = "_coverageCaption";
            this._coverageCaption.Size = new System.Drawing.Size(69, 15);
            this._coverageCaption.TabIndex = 23;
            this._coverageCaption.Text = "~Coverage:";
            // 
            // _polarityCaption
            // 
            this._polarityCaption.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._polarityCaption.AutoSize = true;
            this._polarityCaption.Location = new System.Drawing.Point(3, 57);
            this._polarityCaption.Name = "_polarityCaption";
            this._polarityCaption.Size = new System.Drawing.Size(57, 15);
            this._polarityCaption.TabIndex = 22;
            this._polarityCaption.Text = "~Polarity:";
            // 
            // _intensityCaption
            // 
            this._intensityCaption.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._intensityCaption.AutoSize = true;
            this._intensityCaption.Location = new System.Drawing.Point(3, 83);
            this._intensityCaption.Name = "_intensityCaption";
            this._intensityCaption.Size = new System.Drawing.Size(61, 15);
            this._intensityCaption.TabIndex = 24;
            this._intensityCaption.Text = "~Intensity:";
            // 
            // _contrastCaption
            // 
            this._contrastCaption.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._contrastCaption.AutoSize = true;
            this._contrastCaption.Location = new System.Drawing.Point(3, 109);
            this._contrastCaption.Name = "_contrastCaption";
            this._contrastCaption.Size = new System.Drawing.Size(62, 15);
            this._contrastCaption.TabIndex = 25;
            this._contrastCaption.Text = "~Contrast:";
            // 
            // _normalizedContrastCaption
            // 
            this._normalizedContrastCaption.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._normalizedContrastCaption.AutoSize = true;
            this._normalizedContrastCaption.Location = new System.Drawing.Point(3, 135);
            this._normalizedContrastCaption.Name = "_normalizedContrastCaption";
            this._normalizedContrastCaption.Size = new System.Drawing.Size(129, 15);
            this._normalizedContrastCaption.TabIndex = 26;
            this._normalizedContrastCaption.Text = "~Normalized Contrast:";
            // 
            // _polarityControl
            // 
            this._polarityControl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._polarityControl.Location = new System.Drawing.Point(138, 55);
            this._polarityControl.Name = "_polarityControl";
            this._polarityControl.ReadOnly = true;
            this._polarityControl.Size = new System.Drawing.Size(76, 20);
            this._polarityControl.TabIndex = 21;
            // 
            // _numInliersControl
            // 
            this._numInliersControl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._numInliersControl.HideSpinnersWhenReadOnly = true;
            this._numInliersControl.Location = new System.Drawing.Point(138, 3);
            this._numInliersControl.Minimum = 0;
            this._numInliersControl.Name = "_numInliersControl";
            this._numInliersControl.ReadOnly = true;
            this._numInliersControl.Size = new System.Drawing.Size(76, 20);
            this._numInliersControl.TabIndex = 29;
            this._numInliersControl.Value = 1;
            // 
            // _coverageControl
            // 
            this._coverageControl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._coverageControl.HideSpinnersWhenReadOnly = true;
            this._coverageControl.Location = new System.Drawing.Point(138, 29);
            this._coverageControl.Minimum = 0;
            this._coverageControl.Name = "_coverageControl";
            this._coverageControl.ReadOnly = true;
            this._coverageControl.Size = new System.Drawing.Size(76, 20);
            this._coverageControl.TabIndex = 30;
            this._coverageControl.Value = 1;
            // 
            // _intensityControl
            // 
            this._intensityControl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._intensityControl.HideSpinnersWhenReadOnly = true;
            this._intensityControl.Location = new System.Drawing.Point(138, 81);
            this._intensityControl.Minimum = 0;
            this._intensityControl.Name = "_intensityControl";
            this._intensityControl.ReadOnly = true;
            this._intensityControl.Size = new System.Drawing.Size(76, 20);
            this._intensityControl.TabIndex = 31;
            this._intensityControl.Value = 1;
            // 
            // _contrastControl
            // 
            this._contrastControl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._contrastControl.HideSpinnersWhenReadOnly = true;
            this._contrastControl.Location = new System.Drawing.Point(138, 107);
            this._contrastControl.Minimum = 0;
            this._contrastControl.Name = "_contrastControl";
            this._contrastControl.ReadOnly = true;
            this._contrastControl.Size = new System.Drawing.Size(76, 20);
            this._contrastControl.TabIndex = 32;
            this._contrastControl.Value = 1;
            // 
            // _normalizedContrastControl
            // 
            this._normalizedContrastControl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._normalizedContrastControl.HideSpinnersWhenReadOnly = true;
            this._normalizedContrastControl.Location = new System.Drawing.Point(138, 133);
            this._normalizedContrastControl.Minimum = 0;
            this._normalizedContrastControl.Name = "_normalizedContrastControl";
            this._normalizedContrastControl.ReadOnly = true;
            this._normalizedContrastControl.Size = new System.Drawing.Size(76, 20);
            this._normalizedContrastControl.TabIndex = 33;
            this._normalizedContrastControl.Value = 1;
            // 
            // _rmsErrorControl
            // 
            this._rmsErrorControl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._rmsErrorControl.HideSpinnersWhenReadOnly = true;
            this._rmsErrorControl.Location = new System.Drawing.Point(138, 159);
            this._rmsErrorControl.Minimum = 0;
            this._rmsErrorControl.Name = "_rmsErrorControl";
            this._rmsErrorControl.ReadOnly = true;
            this._rmsErrorControl.Size = new System.Drawing.Size(76, 20);
            this._rmsErrorControl.TabIndex = 34;
            this._rmsErrorControl.Value = 1;
            // 
            // _maxErrorControl
            // 
            this._maxErrorControl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._maxErrorControl.HideSpinnersWhenReadOnly = true;
            this._maxErrorControl.Location = new System.Drawing.Point(138, 185);
            this._maxErrorControl.Minimum = 0;
            this._maxErrorControl.Name = "_maxErrorControl";
            this._maxErrorControl.ReadOnly = true;
            this._maxErrorControl.Size = new System.Drawing.Size(76, 20);
            this._maxErrorControl.TabIndex = 35;
            this._maxErrorControl.Value = 1;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this._lineSegmentResultGroup);
            this.flowLayoutPanel1.Controls.Add(this.tableLayoutPanel1);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(543, 232);
            this.flowLayoutPanel1.TabIndex = 5;
            // 
            // _lineSegmentResultGroup
            // 
            this._lineSegmentResultGroup.AutoSize = true;
            this._lineSegmentResultGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._lineSegmentResultGroup.Controls.Add(this._lineSegmentResultTable);
            this._lineSegmentResultGroup.Location = new System.Drawing.Point(3, 3);
            this._lineSegmentResultGroup.Name = "_lineSegmentResultGroup";
            this._lineSegmentResultGroup.Size = new System.Drawing.Size(227, 226);
            this._lineSegmentResultGroup.TabIndex = 4;
            this._lineSegmentResultGroup.TabStop = false;
            this._lineSegmentResultGroup.Text = "~ Line Segment ";
            // 
            // _lineSegmentResultTable
            // 
            this._lineSegmentResultTable.AutoSize = true;
            this._lineSegmentResultTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._lineSegmentResultTable.ColumnCount = 5;
            this._lineSegmentResultTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._lineSegmentResultTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._lineSegmentResultTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._lineSegmentResultTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._lineSegmentResultTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._lineSegmentResultTable.Controls.Add(this._lineSegmentControl, 1, 1);
            this._lineSegmentResultTable.Controls.Add(this._normalAngleCaption, 1, 2);
            this._lineSegmentResultTable.Controls.Add(this._normalAngleControl, 2, 2);
            this._lineSegmentResultTable.Controls.Add(this._normalAngleUnits, 3, 2);
            this._lineSegmentResultTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lineSegmentResultTable.Location = new System.Drawing.Point(3, 16);
            this._lineSegmentResultTable.Name = "_lineSegmentResultTable";
            this._lineSegmentResultTable.RowCount = 4;
            this._lineSegmentResultTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._lineSegmentResultTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._lineSegmentResultTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._lineSegmentResultTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._lineSegmentResultTable.Size = new System.Drawing.Size(221, 207);
            this._lineSegmentResultTable.TabIndex = 1;
            // 
            // _lineSegmentControl
            // 
            this._lineSegmentControl.AutoSize = true;
            this._lineSegmentControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._lineSegmentResultTable.SetColumnSpan(this._lineSegmentControl, 3);
            this._lineSegmentControl.Dock = System.Windows.Forms.DockStyle.Top;
            this._lineSegmentControl.HideFitInImage = true;
            this._lineSegmentControl.HideSelectedSpaceName = false;
            this._lineSegmentControl.Location = new System.Drawing.Point(3, 3);
            this._lineSegmentControl.Name = "_lineSegmentControl";
            this._lineSegmentControl.ReadOnly = true;
            this._lineSegmentControl.Size = new System.Drawing.Size(215, 175);
            this._lineSegmentControl.TabIndex = 0;
            // 
            // _normalAngleCaption
            // 
            this._normalAngleCaption.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._normalAngleCaption.AutoSize = true;
            this._normalAngleCaption.Location = new System.Drawing.Point(3, 186);
            this._normalAngleCaption.Name = "_normalAngleCaption";
            this._normalAngleCaption.Size = new System.Drawing.Size(92, 15);
            this._normalAngleCaption.TabIndex = 1;
            this._normalAngleCaption.Text = "~Normal Angle:";
            // 
            // _normalAngleControl
            // 
            this._normalAngleControl.HideSpinnersWhenReadOnly = true;
            this._normalAngleControl.Location = new System.Drawing.Point(101, 184);
            this._normalAngleControl.Minimum = -180;
            this._normalAngleControl.Name = "_normalAngleControl";
            this._normalAngleControl.ReadOnly = true;
            this._normalAngleControl.Size = new System.Drawing.Size(76, 20);
            this._normalAngleControl.TabIndex = 18;
            this._normalAngleControl.Value = 1;
            // 
            // _normalAngleUnits
            // 
            this._normalAngleUnits.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._normalAngleUnits.Location = new System.Drawing.Point(182, 183);
            this._normalAngleUnits.Margin = new System.Windows.Forms.Padding(2);
            this._normalAngleUnits.Name = "_normalAngleUnits";
            this._normalAngleUnits.NumericControl = this._normalAngleControl;
            this._normalAngleUnits.Size = new System.Drawing.Size(28, 20);
            this._normalAngleUnits.TabIndex = 19;
            this._normalAngleUnits.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this._normalAngleUnits.UseCompatibleTextRendering = true;
            this._normalAngleUnits.UseVisualStyleBackColor = false;
            // 
            // CogLineMaxResultEditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "CogLineMaxResultEditV2";
            this.Size = new System.Drawing.Size(543, 425);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this._lineSegmentResultGroup.ResumeLayout(false);
            this._lineSegmentResultGroup.PerformLayout();
            this._lineSegmentResultTable.ResumeLayout(false);
            this._lineSegmentResultTable.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TextBox _polarityControl;
        private System.Windows.Forms.Label _numInliersCaption;
        private System.Windows.Forms.Label _maxErrorCaption;
        private System.Windows.Forms.Label _rmsErrorCaption;
        private System.Windows.Forms.Label _coverageCaption;
        private System.Windows.Forms.Label _polarityCaption;
        private System.Windows.Forms.Label _intensityCaption;
        private System.Windows.Forms.Label _contrastCaption;
        private System.Windows.Forms.Label _normalizedContrastCaption;
        private Cognex.VisionPro.Implementation.CogNumericUpDown _numInliersControl;
        private Cognex.VisionPro.Implementation.CogNumericUpDown _coverageControl;
        private Cognex.VisionPro.Implementation.CogNumericUpDown _intensityControl;
        private Cognex.VisionPro.Implementation.CogNumericUpDown _contrastControl;
        private Cognex.VisionPro.Implementation.CogNumericUpDown _normalizedContrastControl;
        private Cognex.VisionPro.Implementation.CogNumericUpDown _rmsErrorControl;
        private Cognex.VisionPro.Implementation.CogNumericUpDown _maxErrorControl;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.GroupBox _lineSegmentResultGroup;
        private System.Windows.Forms.TableLayoutPanel _lineSegmentResultTable;
        private Cognex.VisionPro.Implementation.CogNumericUpDown _normalAngleControl;
        private CogLineSegmentEditV2 _lineSegmentControl;
        private System.Windows.Forms.Label _normalAngleCaption;
        private VisionPro.Implementation.CogDegRadButton _normalAngleUnits;

    }
}
