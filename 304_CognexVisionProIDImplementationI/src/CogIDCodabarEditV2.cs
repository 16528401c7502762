/*
 * A Windows Forms editor panel that adds one check box to the controls inherited from the
 * length-range-and-checksum base editor, bound through the property provider to the subject's
 * TransmitStartStop property. Construction builds the controls, then replaces their designer text
 * with localized strings and a tool tip, and only after both steps applies the caller's
 * subject-in-use flag.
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
    public class CogIDCodabarEditV2 : CogIDWithLengthRangeAndChecksumEditBase
    {
        #region Private data members
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Added at child index 0 of the inherited panel and docked to the top. WinForms docks in
        /// reverse z-order, so this box takes its top slot after the panel's other docked siblings.
        /// </summary>
        private System.Windows.Forms.CheckBox chkTransmitStartStop;

        #endregion

        #region Interface
        public CogIDCodabarEditV2() : this(false, false)
        {
        }

        /// <summary>
        /// The base is always built with subject-in-use off; the requested value is set last, once
        /// the check box exists and is registered with the property provider.
        /// </summary>
        public CogIDCodabarEditV2(Boolean subjectInUse, Boolean enableDelegateQueuing) : base(false, enableDelegateQueuing)
        {
            InitializeComponent();
            LocalizeStrings();
            SubjectInUse = subjectInUse;
        }

        void LocalizeStrings()
        {
            this.chkTransmitStartStop.Text = LocalizeString(CogIDControlsResourceKeys.RkTransmitStartStop);

            mToolTips.SetToolTip(chkTransmitStartStop, LocalizeString(CogIDControlsResourceKeys.RkTransmitStartStopTip));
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkTransmitStartStop = new System.Windows.Forms.CheckBox();
            this.pnlBasePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBasePanel
            // 
            this.pnlBasePanel.Controls.Add(this.chkTransmitStartStop);
            this.pnlBasePanel.Controls.SetChildIndex(this.chkTransmitStartStop, 0);
            // 
            // chkTransmitStartStop
            // 
            this.chkTransmitStartStop.AutoSize = true;
            this.chkTransmitStartStop.Dock = System.Windows.Forms.DockStyle.Top;
            this.mElectricProvider.SetElectric(this.chkTransmitStartStop, true);
            this.chkTransmitStartStop.Location = new System.Drawing.Point(9, 136);
            this.chkTransmitStartStop.Name = "chkTransmitStartStop";
            this.mPropertyProvider.SetPath(this.chkTransmitStartStop, "TransmitStartStop");
            this.chkTransmitStartStop.Size = new System.Drawing.Size(313, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkTransmitStartStop, CogSubjectInUseModeConstants.Mutable);
            this.chkTransmitStartStop.TabIndex = 14;
            this.chkTransmitStartStop.Text = "~Transmit Start/Stop";
            this.chkTransmitStartStop.UseVisualStyleBackColor = true;
            // 
            // CogIDCodabarEditV2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "CogIDCodabarEditV2";
            this.pnlBasePanel.ResumeLayout(false);
            this.pnlBasePanel.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
