/*
 * Edits the parameters of the hard fixed threshold segmentation mode: a polarity combo box and one
 * threshold field, bound by property path to the subject's Polarity and HardFixedThreshold values.
 * The container control creates this control when the subject's mode is HardFixedThreshold. The
 * constructor builds the controls, localizes their text and tooltips, and only then applies the
 * subject-in-use flag.
 */
namespace Cognex.VisionPro.Blob {
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using Cognex.VisionPro.Implementation;
	using Cognex.VisionPro.Blob.Implementation.Resources;

	/// <summary>
	/// This control allows you to edit the parameters
	/// for CogBlobSegModeHardFixed
	/// </summary>
	public class CogBlobSegModeHardFixedEditV2 : CogBlobSegModeEditBaseV2 {
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ComboBox cboPolarity;
		/// <summary>
		/// Threshold field accepting 0 through 65535 and bound to the HardFixedThreshold path.
		/// </summary>
		private CogNumericUpDown numHardFixedThreshold;
		private System.Windows.Forms.Label cboPolarityLbl;
		private System.Windows.Forms.Label numHardFixedThresholdLbl;

		/// <summary>
		/// Initializes a new instance of the <see cref="CogBlobSegModeHardFixedEditV2"/> class.
		/// </summary>
		public CogBlobSegModeHardFixedEditV2() : this(false, false) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="CogBlobSegModeHardFixedEditV2"/> class.
		/// </summary>
		/// <param name="subjectInUse">Specify true to direct the control to modify its subject directly
		/// rather than working on a copy.</param>
		/// <param name="enableDelegateQueuing"></param>
		public CogBlobSegModeHardFixedEditV2(bool subjectInUse, bool enableDelegateQueuing)
			: base(false, enableDelegateQueuing) {
			// Must precede LocalizeGUI, which sets text and tooltips on the controls created here.
			InitializeComponent();
			LocalizeGUI();

			// The base always receives false, so the caller's flag is applied here, once the
			// bindings exist.
			this.SubjectInUse = subjectInUse;
		}

		/// <summary>
		/// Localize the GUI strings.
		/// </summary>
		private void LocalizeGUI() {
			// build up a localized combo box item list for cboPolarity
			Hashtable table = new Hashtable();
			table.Add(CogBlobSegmentationPolarityConstants.DarkBlobs, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkSegmentationPolarityDarkBlobs"));
			table.Add(CogBlobSegmentationPolarityConstants.LightBlobs, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkSegmentationPolarityLightBlobs"));
			// Maps each of the two polarity constants to its localized display string.
			this.cboPolarity.Tag = table;

			// set the tooltip strings
			this.mToolTips.SetToolTip(this.cboPolarityLbl, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkcboPolarityToolTip"));
			this.mToolTips.SetToolTip(this.cboPolarity, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkcboPolarityToolTip"));
			this.mToolTips.SetToolTip(this.numHardFixedThresholdLbl, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RknumHardFixedThresholdToolTip"));
			this.mToolTips.SetToolTip(this.numHardFixedThreshold, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RknumHardFixedThresholdToolTip"));

			// set other strings
			this.cboPolarityLbl.Text = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkcboPolarityLbl");
			// Replaces the designer's placeholder label text, which begins with a tilde.
			this.numHardFixedThresholdLbl.Text = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RknumHardFixedThresholdLbl");
		}

		/// <summary>
		/// Release control resources
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// Both editable fields are marked electric, bound to a subject path and set to Register
		/// subject-in-use mode; the two labels are not bound.
		/// </summary>
		private void InitializeComponent() {
			this.cboPolarity = new System.Windows.Forms.ComboBox();
			this.numHardFixedThreshold = new CogNumericUpDown();
			this.cboPolarityLbl = new System.Windows.Forms.Label();
			this.numHardFixedThresholdLbl = new System.Windows.Forms.Label();
			this.SuspendLayout();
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
			// numHardFixedThreshold
			// 
			mElectricProvider.SetElectric(this.numHardFixedThreshold, true);
			this.numHardFixedThreshold.Location = new System.Drawing.Point(145, 47);
			this.numHardFixedThreshold.Maximum = 65535;
			this.numHardFixedThreshold.Minimum = 0;
			this.numHardFixedThreshold.Name = "numHardFixedThreshold";
			mPropertyProvider.SetPath(this.numHardFixedThreshold, "HardFixedThreshold");
			this.numHardFixedThreshold.Size = new System.Drawing.Size(80, 20);
			mPropertyProvider.SetSubjectInUseMode(this.numHardFixedThreshold, CogSubjectInUseModeConstants.Register);
			this.numHardFixedThreshold.TabIndex = 1;
			// 
			// cboPolarityLbl
			// 
			this.cboPolarityLbl.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.cboPolarityLbl.Location = new System.Drawing.Point(13, 6);
			this.cboPolarityLbl.Name = "cboPolarityLbl";
			this.cboPolarityLbl.Size = new System.Drawing.Size(212, 13);
			this.cboPolarityLbl.TabIndex = 2;
			this.cboPolarityLbl.Text = "~Polarity:";
			// 
			// numHardFixedThresholdLbl
			// 
			this.numHardFixedThresholdLbl.AutoSize = true;
			this.numHardFixedThresholdLbl.Location = new System.Drawing.Point(13, 49);
			this.numHardFixedThresholdLbl.Name = "numHardFixedThresholdLbl";
			this.numHardFixedThresholdLbl.Size = new System.Drawing.Size(64, 13);
			this.numHardFixedThresholdLbl.TabIndex = 3;
			this.numHardFixedThresholdLbl.Text = "~Threshold:";
			// 
			// CogBlobSegModeHardFixedEditV2
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.numHardFixedThresholdLbl);
			this.Controls.Add(this.cboPolarityLbl);
			this.Controls.Add(this.numHardFixedThreshold);
			this.Controls.Add(this.cboPolarity);
			this.Name = "CogBlobSegModeHardFixedEditV2";
			this.Size = new System.Drawing.Size(259, 168);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

	}
}
