/*
 * A Windows Forms editor that adds one check box to the length-range-and-checksum base editor,
 * bound by the property provider to the subject's FullASCIIMode property. The constructor creates
 * the control, overwrites its designer text and tool tip with localized strings, then applies the
 * caller's subject-in-use flag.
 */
using System;
using Cognex.VisionPro;
using Cognex.VisionPro.ID;
using Cognex.VisionPro.ID.Implementation.Resources;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.ID.Implementation.Internal
{
    public class CogIDCode39EditV2 : CogIDWithLengthRangeAndChecksumEditBase
    {
        #region Private data members
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Docked to the top at child index 0 of the inherited panel, so under reverse z-order
        /// docking it is placed after the panel's other docked controls; its designer text is
        /// replaced at construction.
        /// </summary>
        private System.Windows.Forms.CheckBox chkFullASCIIMode;

        #endregion

        #region Interface
        public CogIDCode39EditV2() : this(false, false)
        {
        }

        public CogIDCode39EditV2(Boolean subjectInUse, Boolean enableDelegateQueuing) : base(false, enableDelegateQueuing)
        {
            InitializeComponent();
            LocalizeStrings();
            SubjectInUse = subjectInUse;
        }

        void LocalizeStrings()
        {
            this.chkFullASCIIMode.Text = LocalizeString(CogIDControlsResourceKeys.RkFullASCIIMode);

            mToolTips.SetToolTip(chkFullASCIIMode, LocalizeString(CogIDControlsResourceKeys.RkFullASCIIModeTip));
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
            this.chkFullASCIIMode = new System.Windows.Forms.CheckBox();
            this.pnlBasePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBasePanel
            // 
            this.pnlBasePanel.Controls.Add(this.chkFullASCIIMode);
            this.pnlBasePanel.Controls.SetChildIndex(this.chkFullASCIIMode, 0);
            // 
            // chkFullASCIIMode
            // 
            this.chkFullASCIIMode.AutoSize = true;
            this.chkFullASCIIMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.mElectricProvider.SetElectric(this.chkFullASCIIMode, true);
            this.chkFullASCIIMode.Location = new System.Drawing.Point(9, 136);
            this.chkFullASCIIMode.Name = "chkFullASCIIMode";
            this.mPropertyProvider.SetPath(this.chkFullASCIIMode, "FullASCIIMode");
            this.chkFullASCIIMode.Size = new System.Drawing.Size(313, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkFullASCIIMode, CogSubjectInUseModeConstants.Mutable);
            this.chkFullASCIIMode.TabIndex = 10;
            this.chkFullASCIIMode.Text = "~Full ASCII Mode";
            this.chkFullASCIIMode.UseVisualStyleBackColor = true;
            // 
            // CogIDCode39EditV2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "CogIDCode39EditV2";
            this.pnlBasePanel.ResumeLayout(false);
            this.pnlBasePanel.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
