/*
 * Provides the I2Of5 editor on top of the shared length-range and checksum editor. Its constructor
 * creates three checksum radio buttons, spaced 23 pixels apart vertically, and then applies
 * subjectInUse. No localization step runs here, so the buttons keep their designer text.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Cognex.VisionPro.Barcode.Implementation.Internal
{
	public class CogBarcodeParamsI2Of5EditV2 : CogBarcodeParamsWithLengthRangeAndChecksumEditBase
	{
		private IContainer components = null;
		private RadioButton radChecksumVerifyAndTransmit;
		private RadioButton radChecksumVerify;
		private RadioButton radChecksumNone;

		protected override void Dispose(bool disposing)
		{
			// Clean up any resources being used.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		void InitializeComponent()
		{
			this.radChecksumVerifyAndTransmit = new System.Windows.Forms.RadioButton();
			this.radChecksumVerify = new System.Windows.Forms.RadioButton();
			this.radChecksumNone = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// radChecksumVerifyAndTransmit
			// 
			this.radChecksumVerifyAndTransmit.AutoSize = true;
			this.radChecksumVerifyAndTransmit.Location = new System.Drawing.Point(14, 69);
			this.radChecksumVerifyAndTransmit.Name = "radChecksumVerifyAndTransmit";
			this.radChecksumVerifyAndTransmit.Size = new System.Drawing.Size(122, 17);
			this.radChecksumVerifyAndTransmit.TabIndex = 2;
			this.radChecksumVerifyAndTransmit.TabStop = true;
			this.radChecksumVerifyAndTransmit.Text = "~Verify and Transmit";
			this.radChecksumVerifyAndTransmit.UseVisualStyleBackColor = true;
			// 
			// radChecksumVerify
			// 
			this.radChecksumVerify.AutoSize = true;
			this.radChecksumVerify.Location = new System.Drawing.Point(14, 46);
			this.radChecksumVerify.Name = "radChecksumVerify";
			this.radChecksumVerify.Size = new System.Drawing.Size(58, 17);
			this.radChecksumVerify.TabIndex = 1;
			this.radChecksumVerify.TabStop = true;
			this.radChecksumVerify.Text = "~Verify";
			this.radChecksumVerify.UseVisualStyleBackColor = true;
			// 
			// radChecksumNone
			// 
			this.radChecksumNone.AutoSize = true;
			this.radChecksumNone.Location = new System.Drawing.Point(14, 23);
			this.radChecksumNone.Name = "radChecksumNone";
			this.radChecksumNone.Size = new System.Drawing.Size(58, 17);
			this.radChecksumNone.TabIndex = 0;
			this.radChecksumNone.TabStop = true;
			this.radChecksumNone.Text = "~None";
			this.radChecksumNone.UseVisualStyleBackColor = true;
			// 
			// CogBarcodeParamsI2Of5EditV2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "CogBarcodeParamsI2Of5EditV2";
			this.Size = new System.Drawing.Size(277, 191);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		public CogBarcodeParamsI2Of5EditV2()
			: this(false, false)
		{
		}

		public CogBarcodeParamsI2Of5EditV2(bool subjectInUse, bool enableDelegateQueuing)
			: base(false, enableDelegateQueuing)
		{
			InitializeComponent();

			SubjectInUse = subjectInUse;
		}
	}
}
