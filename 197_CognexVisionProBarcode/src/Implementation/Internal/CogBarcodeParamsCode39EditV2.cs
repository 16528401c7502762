/*
 * Adds a Full ASCII Mode check box to the shared length-range and checksum editor, bound through
 * the property provider to the FullASCIIMode property. The constructor builds the controls first,
 * then replaces the designer placeholder text with localized strings, and applies subjectInUse
 * last.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Resources = Cognex.VisionPro.Barcode.Controls.Resources;

namespace Cognex.VisionPro.Barcode.Implementation.Internal
{
	public class CogBarcodeParamsCode39EditV2 : CogBarcodeParamsWithLengthRangeAndChecksumEditBase
	{
		private IContainer components = null;
		private CheckBox chkFullASCIIMode;

		public CogBarcodeParamsCode39EditV2()
			: this(false, false)
		{
		}

		public CogBarcodeParamsCode39EditV2(bool subjectInUse, bool enableDelegateQueuing)
			: base(false, enableDelegateQueuing)
		{
			InitializeComponent();

			LocalizeStrings();

			SubjectInUse = subjectInUse;
		}

		void LocalizeStrings()
		{
			this.chkFullASCIIMode.Text = LocalizeString(Resources.CogResourceKeys.Rk1068);
			this.mToolTips.SetToolTip(chkFullASCIIMode, LocalizeString(Resources.CogResourceKeys.Rk1069));
		}

		protected override void Dispose(bool disposing)
		{
			// Clean up any resources being used.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// SetChildIndex with 0 makes the check box the last top-docked control to be laid out, so
		/// it sits below the base panel's other top-docked controls.
		/// </summary>
		void InitializeComponent()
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
			mElectricProvider.SetElectric(this.chkFullASCIIMode, true);
			this.chkFullASCIIMode.Location = new System.Drawing.Point(9, 136);
			this.chkFullASCIIMode.Name = "chkFullASCIIMode";
			mPropertyProvider.SetPath(this.chkFullASCIIMode, "FullASCIIMode");
			this.chkFullASCIIMode.Size = new System.Drawing.Size(313, 17);
			mPropertyProvider.SetSubjectInUseMode(this.chkFullASCIIMode, Cognex.VisionPro.CogSubjectInUseModeConstants.IndirectlyUse);
			this.chkFullASCIIMode.TabIndex = 10;
			this.chkFullASCIIMode.Text = "~Full ASCII Mode";
			this.chkFullASCIIMode.UseVisualStyleBackColor = true;
			// 
			// CogBarcodeParamsCode39EditV2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "CogBarcodeParamsCode39EditV2";
			this.pnlBasePanel.ResumeLayout(false);
			this.pnlBasePanel.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
