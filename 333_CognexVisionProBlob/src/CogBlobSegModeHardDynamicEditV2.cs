/*
 * Edits the parameters of the hard dynamic threshold segmentation mode: a polarity combo box and
 * two percentage fields (0 to 100) for the low and high tails. Each field is bound by property
 * path to the subject's Polarity, TailLow or TailHigh value. The container control creates this
 * control when the subject's mode is HardDynamicThreshold and then hands it the subject.
 */
namespace Cognex.VisionPro.Blob {
	using System.Collections;
	using System.Drawing;
	using System.Windows.Forms;
	using Cognex.VisionPro.Blob.Implementation.Resources;
	using Cognex.VisionPro.Implementation;

	/// <summary>
	/// This control allows you to edit the parameters
	/// for CogBlobSegModeHardDynamic
	/// </summary>
	public class CogBlobSegModeHardDynamicEditV2 : CogBlobSegModeEditBaseV2 {
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Low tail field, limited to 0 through 100 and bound to the TailLow path; label1 beside it
		/// shows the percent sign.
		/// </summary>
		private CogNumericUpDown numTailLow;
		private CogNumericUpDown numTailHigh;
		/// <summary>
		/// Bound to the Polarity path; its Tag receives the polarity-to-text table built in
		/// LocalizeGUI.
		/// </summary>
		private System.Windows.Forms.ComboBox cboPolarity;
		private System.Windows.Forms.Label cboPolarityLbl;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label numTailLowLbl;
		private System.Windows.Forms.Label numTailHighLbl;

		/// <summary>
		/// Initializes a new instance of the <see cref="CogBlobSegModeHardDynamicEditV2"/> class.
		/// </summary>
		public CogBlobSegModeHardDynamicEditV2() : this(false, false) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="CogBlobSegModeHardDynamicEditV2"/> class.
		/// </summary>
		/// <param name="subjectInUse">Specify true to direct the control to modify its subject directly
		/// rather than working on a copy.</param>
		/// <param name="enableDelegateQueuing"></param>
		public CogBlobSegModeHardDynamicEditV2(bool subjectInUse, bool enableDelegateQueuing)
			: base(false, enableDelegateQueuing) {
			// Must run first, because LocalizeGUI dereferences the controls created here.
			InitializeComponent();
			LocalizeGUI();

			// The base always receives false, so the caller's flag takes effect only here, after
			// every field already has its property path.
			this.SubjectInUse = subjectInUse;
		}

		/// <summary>
		/// Localize the GUI strings.
		/// </summary>
		private void LocalizeGUI() {
			// build up a localized combo box item list for cboPolarity
			Hashtable table = new Hashtable();
			// Only DarkBlobs and LightBlobs receive display strings in this table.
			table.Add(CogBlobSegmentationPolarityConstants.DarkBlobs, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkSegmentationPolarityDarkBlobs"));
			table.Add(CogBlobSegmentationPolarityConstants.LightBlobs, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkSegmentationPolarityLightBlobs"));
			this.cboPolarity.Tag = table;

			// set the Tooltip strings
			this.mToolTips.SetToolTip(this.cboPolarityLbl, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkcboPolarityToolTip"));
			this.mToolTips.SetToolTip(this.cboPolarity, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkcboPolarityToolTip"));
			this.mToolTips.SetToolTip(this.numTailLowLbl, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RknumTailLowToolTip"));
			this.mToolTips.SetToolTip(this.numTailLow, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RknumTailLowToolTip"));
			this.mToolTips.SetToolTip(this.numTailHighLbl, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RknumTailHighToolTip"));
			this.mToolTips.SetToolTip(this.numTailHigh, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RknumTailHighToolTip"));

			// set the other strings
			this.cboPolarityLbl.Text = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkcboPolarityLbl");
			this.numTailLowLbl.Text = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RknumTailLowLbl");
			this.numTailHighLbl.Text = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RknumTailHighLbl");
		}

		/// <summary>
		/// Release control resources
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			// Child components are released only on an explicit Dispose and not during
			// finalization; base.Dispose runs in either case.
			if (disposing) {
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// Each editable field is marked electric, given a subject property path and put in
		/// Register subject-in-use mode; the labels get none of these.
		/// </summary>
		private void InitializeComponent() {
			this.numTailLow = new CogNumericUpDown();
			this.numTailHigh = new CogNumericUpDown();
			this.cboPolarity = new System.Windows.Forms.ComboBox();
			this.cboPolarityLbl = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.numTailLowLbl = new System.Windows.Forms.Label();
			this.numTailHighLbl = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// numTailLow
			// 
			mElectricProvider.SetElectric(this.numTailLow, true);
			this.numTailLow.Location = new System.Drawing.Point(177, 47);
			this.numTailLow.Maximum = 100;
			this.numTailLow.Minimum = 0;
			this.numTailLow.Name = "numTailLow";
			mPropertyProvider.SetPath(this.numTailLow, "TailLow");
			this.numTailLow.Size = new System.Drawing.Size(48, 20);
			mPropertyProvider.SetSubjectInUseMode(this.numTailLow, CogSubjectInUseModeConstants.Register);
			this.numTailLow.TabIndex = 1;
			// 
			// numTailHigh
			// 
			mElectricProvider.SetElectric(this.numTailHigh, true);
			this.numTailHigh.Location = new System.Drawing.Point(177, 73);
			this.numTailHigh.Maximum = 100;
			this.numTailHigh.Minimum = 0;
			this.numTailHigh.Name = "numTailHigh";
			mPropertyProvider.SetPath(this.numTailHigh, "TailHigh");
			this.numTailHigh.Size = new System.Drawing.Size(48, 20);
			mPropertyProvider.SetSubjectInUseMode(this.numTailHigh, CogSubjectInUseModeConstants.Register);
			this.numTailHigh.TabIndex = 2;
			// 
			// cboPolarity
			// 
			mElectricProvider.SetElectric(this.cboPolarity, true);
			this.cboPolarity.FormattingEnabled = true;
			this.cboPolarity.Location = new System.Drawing.Point(16, 20);
			this.cboPolarity.Name = "cboPolarity";
			mPropertyProvider.SetPath(this.cboPolarity, "Polarity");
			this.cboPolarity.Size = new System.Drawing.Size(209, 21);
			mPropertyProvider.SetSubjectInUseMode(this.cboPolarity, CogSubjectInUseModeConstants.Register);
			this.cboPolarity.TabIndex = 0;
			// 
			// cboPolarityLbl
			// 
			this.cboPolarityLbl.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.cboPolarityLbl.Location = new System.Drawing.Point(13, 6);
			this.cboPolarityLbl.Name = "cboPolarityLbl";
			this.cboPolarityLbl.Size = new System.Drawing.Size(212, 13);
			this.cboPolarityLbl.TabIndex = 3;
			this.cboPolarityLbl.Text = "~Polarity:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(224, 51);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(15, 13);
			this.label1.TabIndex = 4;
			this.label1.Text = "%";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(224, 77);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(15, 13);
			this.label2.TabIndex = 5;
			this.label2.Text = "%";
			// 
			// numTailLowLbl
			// 
			this.numTailLowLbl.AutoSize = true;
			this.numTailLowLbl.Location = new System.Drawing.Point(13, 51);
			this.numTailLowLbl.Name = "numTailLowLbl";
			this.numTailLowLbl.Size = new System.Drawing.Size(57, 13);
			this.numTailLowLbl.TabIndex = 6;
			this.numTailLowLbl.Text = "~Low Tail:";
			// 
			// numTailHighLbl
			// 
			this.numTailHighLbl.AutoSize = true;
			this.numTailHighLbl.Location = new System.Drawing.Point(13, 77);
			this.numTailHighLbl.Name = "numTailHighLbl";
			this.numTailHighLbl.Size = new System.Drawing.Size(59, 13);
			this.numTailHighLbl.TabIndex = 7;
			this.numTailHighLbl.Text = "~High Tail:";
			// 
			// CogBlobSegModeHardDynamicEditV2
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.numTailHighLbl);
			this.Controls.Add(this.numTailLowLbl);
			this.Controls.Add(this.cboPolarityLbl);
			this.Controls.Add(this.cboPolarity);
			this.Controls.Add(this.numTailHigh);
			this.Controls.Add(this.numTailLow);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Name = "CogBlobSegModeHardDynamicEditV2";
			this.Size = new System.Drawing.Size(243, 188);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

	}
}
