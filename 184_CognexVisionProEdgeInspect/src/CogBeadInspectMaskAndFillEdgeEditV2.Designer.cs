using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.EdgeInspect
{
    public partial class CogBeadInspectMaskAndFillEdgeEditV2 : CogEditControlBaseV2
    {
        #region Designer
        private System.ComponentModel.IContainer components;
        private GroupBox mMaskAndFillEdgeGroup;
        private RadioButton mMaskRadioButton;
        private RadioButton mRightFillEdgeRadioButton;
        private GroupBox mSetIndexRangeGroup;
        private Label mIndexRangeValueLabel;
        private Label mLastIndexLabel;
        private Label mFirstIndexLabel;
        private Button mSetIndexRangeButton;
        private ComboBox mRangeValueComboBox;
        private CogNumericUpDown mLastIndexNumericUpDown;
        private CogNumericUpDown mFirstIndexNumericUpDown;
        private RadioButton mLeftFillEdgeRadioButton;
        private CogBeadInspectMaskAndFillEdgeGridEditV2 mMaskAndFillEdgeGridEdit;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mMaskAndFillEdgeGroup = new System.Windows.Forms.GroupBox();
            this.mMaskAndFillEdgeGridEdit = new Cognex.VisionPro.EdgeInspect.CogBeadInspectMaskAndFillEdgeGridEditV2();
            this.mMaskRadioButton = new System.Windows.Forms.RadioButton();
            this.mRightFillEdgeRadioButton = new System.Windows.Forms.RadioButton();
            this.mSetIndexRangeGroup = new System.Windows.Forms.GroupBox();
            this.mIndexRangeValueLabel = new System.Windows.Forms.Label();
            this.mLastIndexLabel = new System.Windows.Forms.Label();
            this.mFirstIndexLabel = new System.Windows.Forms.Label();
            this.mSetIndexRangeButton = new System.Windows.Forms.Button();
            this.mRangeValueComboBox = new System.Windows.Forms.ComboBox();
            this.mLastIndexNumericUpDown = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.mFirstIndexNumericUpDown = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.mLeftFillEdgeRadioButton = new System.Windows.Forms.RadioButton();
            this.mMaskAndFillEdgeGroup.SuspendLayout();
            this.mSetIndexRangeGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // mMaskAndFillEdgeGroup
            // 
            this.mMaskAndFillEdgeGroup.Controls.Add(this.mMaskAndFillEdgeGridEdit);
            this.mMaskAndFillEdgeGroup.Controls.Add(this.mMaskRadioButton);
            this.mMaskAndFillEdgeGroup.Controls.Add(this.mRightFillEdgeRadioButton);
            this.mMaskAndFillEdgeGroup.Controls.Add(this.mSetIndexRangeGroup);
            this.mMaskAndFillEdgeGroup.Controls.Add(this.mLeftFillEdgeRadioButton);
            this.mMaskAndFillEdgeGroup.Location = new System.Drawing.Point(0, 0);
            this.mMaskAndFillEdgeGroup.Name = "mMaskAndFillEdgeGroup";
            this.mMaskAndFillEdgeGroup.Size = new System.Drawing.Size(475, 229);
            this.mMaskAndFillEdgeGroup.TabIndex = 55;
            this.mMaskAndFillEdgeGroup.TabStop = false;
            this.mMaskAndFillEdgeGroup.Text = "~Mask and Fill Edge Index Ranges:";
            // 
            // mMaskAndFillEdgeGridEdit
            // 
            this.mMaskAndFillEdgeGridEdit.Location = new System.Drawing.Point(7, 36);
            this.mMaskAndFillEdgeGridEdit.Name = "mMaskAndFillEdgeGridEdit";
            this.mMaskAndFillEdgeGridEdit.Size = new System.Drawing.Size(291, 190);
            this.mMaskAndFillEdgeGridEdit.TabIndex = 54;
            // 
            // mMaskRadioButton
            // 
            this.mMaskRadioButton.Location = new System.Drawing.Point(7, 18);
            this.mMaskRadioButton.Name = "mMaskRadioButton";
            this.mMaskRadioButton.Size = new System.Drawing.Size(78, 17);
            this.mMaskRadioButton.TabIndex = 51;
            this.mMaskRadioButton.TabStop = true;
            this.mMaskRadioButton.Text = "~Mask";
            this.mMaskRadioButton.UseVisualStyleBackColor = true;
            this.mMaskRadioButton.CheckedChanged += new System.EventHandler(this.MaskRadioButton_CheckedChanged);
            // 
            // mRightFillEdgeRadioButton
            // 
            this.mRightFillEdgeRadioButton.Location = new System.Drawing.Point(203, 18);
            this.mRightFillEdgeRadioButton.Name = "mRightFillEdgeRadioButton";
            this.mRightFillEdgeRadioButton.Size = new System.Drawing.Size(225, 17);
            this.mRightFillEdgeRadioButton.TabIndex = 53;
            this.mRightFillEdgeRadioButton.TabStop = true;
            this.mRightFillEdgeRadioButton.Text = "~Right Fill Edges";
            this.mRightFillEdgeRadioButton.UseVisualStyleBackColor = true;
            this.mRightFillEdgeRadioButton.CheckedChanged += new System.EventHandler(this.RightFillEdgeRadioButton_CheckedChanged);
            // 
            // mSetIndexRangeGroup
            // 
            this.mSetIndexRangeGroup.Controls.Add(this.mIndexRangeValueLabel);
            this.mSetIndexRangeGroup.Controls.Add(this.mLastIndexLabel);
            this.mSetIndexRangeGroup.Controls.Add(this.mFirstIndexLabel);
            this.mSetIndexRangeGroup.Controls.Add(this.mSetIndexRangeButton);
            this.mSetIndexRangeGroup.Controls.Add(this.mRangeValueComboBox);
            this.mSetIndexRangeGroup.Controls.Add(this.mLastIndexNumericUpDown);
            this.mSetIndexRangeGroup.Controls.Add(this.mFirstIndexNumericUpDown);
            this.mSetIndexRangeGroup.Location = new System.Drawing.Point(308, 39);
            this.mSetIndexRangeGroup.Name = "mSetIndexRangeGroup";
            this.mSetIndexRangeGroup.Size = new System.Drawing.Size(157, 120);
            this.mSetIndexRangeGroup.TabIndex = 49;
            this.mSetIndexRangeGroup.TabStop = false;
            this.mSetIndexRangeGroup.Text = "~Set Index Range";
            // 
            // mIndexRangeValueLabel
            // 
            this.mIndexRangeValueLabel.Location = new System.Drawing.Point(1, 62);
            this.mIndexRangeValueLabel.Name = "mIndexRangeValueLabel";
            this.mIndexRangeValueLabel.Size = new System.Drawing.Size(78, 13);
            this.mIndexRangeValueLabel.TabIndex = 42;
            this.mIndexRangeValueLabel.Text = "~Value:";
            this.mIndexRangeValueLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // mLastIndexLabel
            // 
            this.mLastIndexLabel.Location = new System.Drawing.Point(1, 42);
            this.mLastIndexLabel.Name = "mLastIndexLabel";
            this.mLastIndexLabel.Size = new System.Drawing.Size(78, 13);
            this.mLastIndexLabel.TabIndex = 41;
            this.mLastIndexLabel.Text = "~Last:";
            this.mLastIndexLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // mFirstIndexLabel
            // 
            this.mFirstIndexLabel.Location = new System.Drawing.Point(1, 22);
            this.mFirstIndexLabel.Name = "mFirstIndexLabel";
            this.mFirstIndexLabel.Size = new System.Drawing.Size(78, 13);
            this.mFirstIndexLabel.TabIndex = 40;
            this.mFirstIndexLabel.Text = "~First:";
            this.mFirstIndexLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // mSetIndexRangeButton
            // 
            this.mSetIndexRangeButton.Location = new System.Drawing.Point(43, 90);
            this.mSetIndexRangeButton.Name = "mSetIndexRangeButton";
            this.mSetIndexRangeButton.Size = new System.Drawing.Size(108, 23);
            this.mSetIndexRangeButton.TabIndex = 44;
            this.mSetIndexRangeButton.Text = "~Set Index Range";
            this.mSetIndexRangeButton.UseVisualStyleBackColor = true;
            this.mSetIndexRangeButton.Click += new System.EventHandler(this.SetIndexRangeButton_Click);
            // 
            // mRangeValueComboBox
            // 
            this.mRangeValueComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mRangeValueComboBox.FormattingEnabled = true;
            this.mRangeValueComboBox.Items.AddRange(new object[] {
                    "True",
                    "False"});
            this.mRangeValueComboBox.Location = new System.Drawing.Point(83, 57);
            this.mRangeValueComboBox.Name = "mRangeValueComboBox";
            this.mRangeValueComboBox.Size = new System.Drawing.Size(68, 21);
            this.mRangeValueComboBox.TabIndex = 43;
            this.mRangeValueComboBox.SelectedIndexChanged += new System.EventHandler(this.mRangeValueComboBox_SelectedIndexChanged);
            // 
            // mLastIndexNumericUpDown
            // 
            this.mLastIndexNumericUpDown.FormatString = "f0";
            this.mLastIndexNumericUpDown.IncrementModeStrict = true;
            this.mLastIndexNumericUpDown.Location = new System.Drawing.Point(83, 37);
            this.mLastIndexNumericUpDown.Maximum = 10000000D;
            this.mLastIndexNumericUpDown.Minimum = 0D;
            this.mLastIndexNumericUpDown.Name = "mLastIndexNumericUpDown";
            this.mLastIndexNumericUpDown.Size = new System.Drawing.Size(68, 20);
            this.mLastIndexNumericUpDown.TabIndex = 42;
            this.mLastIndexNumericUpDown.ValueChanged += new System.EventHandler(this.LastIndexNumericUpDown_ValueChanged);
            // 
            // mFirstIndexNumericUpDown
            // 
            this.mFirstIndexNumericUpDown.FormatString = "f0";
            this.mFirstIndexNumericUpDown.IncrementModeStrict = true;
            this.mFirstIndexNumericUpDown.Location = new System.Drawing.Point(83, 17);
            this.mFirstIndexNumericUpDown.Maximum = 10000000D;
            this.mFirstIndexNumericUpDown.Minimum = 0D;
            this.mFirstIndexNumericUpDown.Name = "mFirstIndexNumericUpDown";
            this.mFirstIndexNumericUpDown.Size = new System.Drawing.Size(68, 20);
            this.mFirstIndexNumericUpDown.TabIndex = 41;
            this.mFirstIndexNumericUpDown.ValueChanged += new System.EventHandler(this.FirstIndexNumericUpDown_ValueChanged);
            // 
            // mLeftFillEdgeRadioButton
            // 
            this.mLeftFillEdgeRadioButton.Location = new System.Drawing.Point(85, 18);
            this.mLeftFillEdgeRadioButton.Name = "mLeftFillEdgeRadioButton";
            this.mLeftFillEdgeRadioButton.Size = new System.Drawing.Size(118, 17);
            this.mLeftFillEdgeRadioButton.TabIndex = 52;
            this.mLeftFillEdgeRadioButton.TabStop = true;
            this.mLeftFillEdgeRadioButton.Text = "~Left Fill Edges";
            this.mLeftFillEdgeRadioButton.UseVisualStyleBackColor = true;
            this.mLeftFillEdgeRadioButton.CheckedChanged += new System.EventHandler(this.LeftFillEdgeRadioButton_CheckedChanged);
            // 
            // CogBeadInspectMaskAndFillEdgeEditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mMaskAndFillEdgeGroup);
            this.Name = "CogBeadInspectMaskAndFillEdgeEditV2";
            this.Size = new System.Drawing.Size(475, 231);
            this.mMaskAndFillEdgeGroup.ResumeLayout(false);
            this.mSetIndexRangeGroup.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
