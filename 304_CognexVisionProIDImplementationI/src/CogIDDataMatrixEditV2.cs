/*
 * A Windows Forms editor built on the base ID editor that adds two check boxes inside a group box,
 * plus a label and a drop-down list. The property provider binds them to the subject properties
 * IgnorePolarity, FlexibleGridSize and ProcessControlMetrics. The group box itself is not bound
 * and only holds the two check boxes. The constructor builds the controls, localizes their text
 * and tool tips, and then applies the subject-in-use flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.ID;
using Cognex.VisionPro.ID.Implementation.Resources;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.ID.Implementation.Internal
{
    public class CogIDDataMatrixEditV2 : CogIDEditBase
    {
        #region Private data members
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.CheckBox chkFlexibleGridSize;
        private System.Windows.Forms.CheckBox chkIgnorePolarity;
        private System.Windows.Forms.GroupBox grpTrainParams;
        private System.Windows.Forms.Label lblProcessControlMetrics;
        private System.Windows.Forms.ComboBox cboProcessControlMetrics;

        #endregion

        #region Interface
        public CogIDDataMatrixEditV2() : this(false, false)
        {
        }

        public CogIDDataMatrixEditV2(Boolean subjectInUse, Boolean enableDelegateQueuing) : base(false, enableDelegateQueuing)
        {
            InitializeComponent();
            LocalizeStrings();
            SubjectInUse = subjectInUse;
        }

        private void LocalizeStrings()
        {
            chkIgnorePolarity.Text = LocalizeString(CogIDControlsResourceKeys.RkIgnorePolarity);
            chkFlexibleGridSize.Text = LocalizeString(CogIDControlsResourceKeys.RkFlexibleGridSize);
            // The key is passed as a literal rather than through the CogIDControlsResourceKeys
            // field of the same text, so a change to either must be mirrored in the other.
            grpTrainParams.Text = LocalizeString("RkOverrideTrainedParams");
            lblProcessControlMetrics.Text = LocalizeString(CogIDControlsResourceKeys.RkProcessControlMetrics);

            mToolTips.SetToolTip(chkIgnorePolarity, LocalizeString(CogIDControlsResourceKeys.RkIgnorePolarityTip));
            mToolTips.SetToolTip(chkFlexibleGridSize, LocalizeString(CogIDControlsResourceKeys.RkFlexibleGridSizeTip));
            // The label and the combo box share one tip key, so hovering over either shows the
            // same text.
            mToolTips.SetToolTip(lblProcessControlMetrics, LocalizeString(CogIDControlsResourceKeys.RkProcessControlMetricsTip));
            mToolTips.SetToolTip(cboProcessControlMetrics, LocalizeString(CogIDControlsResourceKeys.RkProcessControlMetricsTip));
        }

        /// <summary>
        /// Both overrides only call the base, so loading from the subject and reacting to its
        /// changes behave exactly as in CogIDEditBase.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
        }
        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);
        }
        #endregion

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        private void InitializeComponent()
        {
            this.chkIgnorePolarity = new System.Windows.Forms.CheckBox();
            this.chkFlexibleGridSize = new System.Windows.Forms.CheckBox();
            this.grpTrainParams = new System.Windows.Forms.GroupBox();
            this.lblProcessControlMetrics = new System.Windows.Forms.Label();
            this.cboProcessControlMetrics = new System.Windows.Forms.ComboBox();
            this.pnlBasePanel.SuspendLayout();
            this.grpTrainParams.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBasePanel
            // 
            this.pnlBasePanel.Controls.Add(this.cboProcessControlMetrics);
            this.pnlBasePanel.Controls.Add(this.lblProcessControlMetrics);
            this.pnlBasePanel.Controls.Add(this.grpTrainParams);
            this.pnlBasePanel.Size = new System.Drawing.Size(322, 267);
            // 
            // chkIgnorePolarity
            // 
            this.chkIgnorePolarity.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkIgnorePolarity, true);
            this.chkIgnorePolarity.Location = new System.Drawing.Point(19, 19);
            this.chkIgnorePolarity.Name = "chkIgnorePolarity";
            this.mPropertyProvider.SetPath(this.chkIgnorePolarity, "IgnorePolarity");
            this.chkIgnorePolarity.Size = new System.Drawing.Size(100, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkIgnorePolarity, CogSubjectInUseModeConstants.Mutable);
            this.chkIgnorePolarity.TabIndex = 4;
            this.chkIgnorePolarity.Text = "~Ignore Polarity";
            this.chkIgnorePolarity.UseVisualStyleBackColor = true;
            // 
            // chkFlexibleGridSize
            // 
            this.chkFlexibleGridSize.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkFlexibleGridSize, true);
            this.chkFlexibleGridSize.Location = new System.Drawing.Point(19, 42);
            this.chkFlexibleGridSize.Name = "chkFlexibleGridSize";
            this.mPropertyProvider.SetPath(this.chkFlexibleGridSize, "FlexibleGridSize");
            this.chkFlexibleGridSize.Size = new System.Drawing.Size(113, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkFlexibleGridSize, CogSubjectInUseModeConstants.Mutable);
            this.chkFlexibleGridSize.TabIndex = 5;
            this.chkFlexibleGridSize.Text = "~Flexible Grid Size";
            this.chkFlexibleGridSize.UseVisualStyleBackColor = true;
            // 
            // grpTrainParams
            // 
            this.grpTrainParams.Controls.Add(this.chkIgnorePolarity);
            this.grpTrainParams.Controls.Add(this.chkFlexibleGridSize);
            this.grpTrainParams.Location = new System.Drawing.Point(12, 3);
            this.grpTrainParams.Name = "grpTrainParams";
            this.grpTrainParams.Size = new System.Drawing.Size(223, 75);
            this.grpTrainParams.TabIndex = 6;
            this.grpTrainParams.TabStop = false;
            this.grpTrainParams.Text = "~Override Trained Params";
            // 
            // lblProcessControlMetrics
            // 
            this.lblProcessControlMetrics.Location = new System.Drawing.Point(9, 90);
            this.lblProcessControlMetrics.Name = "lblProcessControlMetrics";
            this.lblProcessControlMetrics.Size = new System.Drawing.Size(135, 15);
            this.lblProcessControlMetrics.TabIndex = 7;
            this.lblProcessControlMetrics.Text = "~Process Control Metrics:";
            // 
            // cboProcessControlMetrics
            // 
            this.cboProcessControlMetrics.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mElectricProvider.SetElectric(this.cboProcessControlMetrics, true);
            this.cboProcessControlMetrics.FormattingEnabled = true;
            this.cboProcessControlMetrics.Location = new System.Drawing.Point(150, 87);
            this.cboProcessControlMetrics.Name = "cboProcessControlMetrics";
            this.mPropertyProvider.SetPath(this.cboProcessControlMetrics, "ProcessControlMetrics");
            this.cboProcessControlMetrics.Size = new System.Drawing.Size(85, 21);
            this.mPropertyProvider.SetSubjectInUseMode(this.cboProcessControlMetrics, CogSubjectInUseModeConstants.Mutable);
            this.cboProcessControlMetrics.TabIndex = 8;
            // 
            // CogIDDataMatrixEditV2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "CogIDDataMatrixEditV2";
            this.Size = new System.Drawing.Size(322, 267);
            this.pnlBasePanel.ResumeLayout(false);
            this.grpTrainParams.ResumeLayout(false);
            this.grpTrainParams.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
