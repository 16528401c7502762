/*
 * Extends the length-range editor with one check box, docked at the top of the base panel, that
 * the property provider binds to the subject's TransmitCheckChar path. The base receives the
 * queuing flag plus the values 5.0 and 12.0. The check box is created and localized before the
 * caller's SubjectInUse value is applied.
 */
#region Using directives

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro;

#endregion


namespace Cognex.VisionPro.Barcode.Implementation.Internal
{
    public class CogBarcodeParamsPostnetEditV2 : Cognex.VisionPro.Barcode.Implementation.Internal.CogBarcodeParamsWithLengthRangeEditBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// On/off control for transmitting the check character. No verify-only option is offered
        /// here.
        /// </summary>
        private CheckBox chkTransmitChecksum;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkTransmitChecksum = new System.Windows.Forms.CheckBox();
            this.pnlBasePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBasePanel
            // 
            this.pnlBasePanel.Controls.Add(this.chkTransmitChecksum);
            this.pnlBasePanel.Controls.SetChildIndex(this.chkTransmitChecksum, 0);
            // 
            // chkTransmitChecksum
            // 
            this.chkTransmitChecksum.AutoSize = true;
            this.chkTransmitChecksum.Dock = System.Windows.Forms.DockStyle.Top;
            this.mElectricProvider.SetElectric(this.chkTransmitChecksum, true);
            this.chkTransmitChecksum.Location = new System.Drawing.Point(9, 48);
            this.chkTransmitChecksum.Name = "chkTransmitChecksum";
            this.mPropertyProvider.SetPath(this.chkTransmitChecksum, "TransmitCheckChar");
            this.chkTransmitChecksum.Size = new System.Drawing.Size(313, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkTransmitChecksum, Cognex.VisionPro.CogSubjectInUseModeConstants.EnabledByDelegateQueuing);
            this.chkTransmitChecksum.TabIndex = 13;
            this.chkTransmitChecksum.Text = "~Transmit Checksum Character";
            this.chkTransmitChecksum.UseVisualStyleBackColor = true;
            // 
            // CogBarcodeParamsPostnetEditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CogBarcodeParamsPostnetEditV2";
            this.pnlBasePanel.ResumeLayout(false);
            this.pnlBasePanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        public CogBarcodeParamsPostnetEditV2()
            : this(false, false) { }

        /// <summary>
        /// The base always starts with SubjectInUse false. The caller's value is set last, after
        /// the check box has been created.
        /// </summary>
        public CogBarcodeParamsPostnetEditV2(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing, 5.0, 12.0)
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Localize the strings in the user interface
            LocalizeStrings();

            this.SubjectInUse = subjectInUse;
        }

        private void LocalizeStrings()
        {
            // Must follow InitializeComponent, whose "~" placeholder caption this overwrites. The
            // tooltip is added here as well.
            chkTransmitChecksum.Text = CogBarcodeParamsEditBase.LocalizeString("Rk1104");
            mToolTips.SetToolTip(chkTransmitChecksum, CogBarcodeParamsEditBase.LocalizeString("Rk1105"));
        }
    }
}
