/*
 * Extends the length-range-and-checksum editor with one check box, docked at the top of the base
 * panel, that the property provider binds to the subject's TransmitStartStop path. The constructor
 * builds the controls, swaps the placeholder caption for localized text, and only then applies the
 * caller's SubjectInUse value.
 */
#region Using directives

using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionPro;

#endregion

namespace Cognex.VisionPro.Barcode.Implementation.Internal
{
    public class CogBarcodeParamsCodabarEditV2 : Cognex.VisionPro.Barcode.Implementation.Internal.CogBarcodeParamsWithLengthRangeAndChecksumEditBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Check box that the property provider keeps in step with TransmitStartStop.
        /// LocalizeStrings replaces its designer caption.
        /// </summary>
        private CheckBox chkTransmitStartStop;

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
            this.mPropertyProvider.SetSubjectInUseMode(this.chkTransmitStartStop, Cognex.VisionPro.CogSubjectInUseModeConstants.EnabledByDelegateQueuing);
            this.chkTransmitStartStop.TabIndex = 14;
            this.chkTransmitStartStop.Text = "~Transmit Start/Stop";
            this.chkTransmitStartStop.UseVisualStyleBackColor = true;
            // 
            // CogBarcodeParamsCodabarEditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CogBarcodeParamsCodabarEditV2";
            this.pnlBasePanel.ResumeLayout(false);
            this.pnlBasePanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion


        public CogBarcodeParamsCodabarEditV2()
            : this(false, false) { }

        /// <summary>
        /// The base is always built with SubjectInUse false. The requested value is assigned at the
        /// end, once the added check box exists.
        /// </summary>
        public CogBarcodeParamsCodabarEditV2(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing)
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Localize the strings in the user interface
            LocalizeStrings();

            this.SubjectInUse = subjectInUse;
        }

        /// <summary>
        /// Method to localize the strings
        /// </summary>
        private void LocalizeStrings()
        {
            // Overwrites the "~" placeholder caption set in InitializeComponent, so this must run
            // after that method.
            chkTransmitStartStop.Text = CogBarcodeParamsEditBase.LocalizeString("Rk1145");
            mToolTips.SetToolTip(chkTransmitStartStop, CogBarcodeParamsEditBase.LocalizeString("Rk1146"));
        }
    }
}
