namespace Cognex.VisionPro.Blob
{
    using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using Cognex.VisionPro;
using Cognex.VisionPro.Blob.Implementation.Resources;
using Cognex.VisionPro.Implementation;



    /// <summary>
    /// Summary description for CogBlobSegModeSoftFixedEditV2.
    /// </summary>
    public class CogBlobSegModeSoftFixedEditV2 : Cognex.VisionPro.Blob.CogBlobSegModeEditBaseV2
    {
        private IContainer components = null;
        private Label numSoftnessLbl;
        private Label numSoftFixedThresholdHighLbl;
        private CogNumericUpDown numSoftness;
        private CogNumericUpDown numSoftFixedThresholdHigh;
        private Label numSoftFixedThresholdLowLbl;
        private Label cboPolarityLbl;
        private CogNumericUpDown numSoftFixedThresholdLow;
        private ComboBox cboPolarity;

        /// <summary>
		/// constructor
		/// </summary>
		public CogBlobSegModeSoftFixedEditV2()
            : this(false, false)
            {

            }

            /// <summary>
            /// constructor
            /// </summary>
            public CogBlobSegModeSoftFixedEditV2(
                bool subjectInUse,
                bool enableDelegateQueuing)
                : base(false, enableDelegateQueuing)
            {

                // This call is required by the Windows.Forms Designer.
                InitializeComponent();

                // Localize GUI
                this.LocalizeGUI();

                // this line must come after InitializeComponent and LocalizeGUI
                this.SubjectInUse = subjectInUse;

            } // end of constructor

            // localize GUI
            private void LocalizeGUI()
            {

            Hashtable comboxItems = new Hashtable();
            comboxItems.Add(CogBlobSegmentationPolarityConstants.DarkBlobs,
                CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkSegmentationPolarityDarkBlobs"));
            comboxItems.Add(CogBlobSegmentationPolarityConstants.LightBlobs,
                CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkSegmentationPolarityLightBlobs"));

            this.cboPolarity.Tag = comboxItems;

            this.mToolTips.SetToolTip(this.cboPolarityLbl, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkcboPolarityToolTip"));
            this.mToolTips.SetToolTip(this.cboPolarity, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkcboPolarityToolTip"));
            this.mToolTips.SetToolTip(this.numSoftFixedThresholdLowLbl, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RknumSoftFixedThresholdLowToolTip"));
            this.mToolTips.SetToolTip(this.numSoftFixedThresholdLow, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RknumSoftFixedThresholdLowToolTip"));
            this.mToolTips.SetToolTip(this.numSoftFixedThresholdHighLbl, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RknumSoftFixedThresholdHighToolTip"));
            this.mToolTips.SetToolTip(this.numSoftFixedThresholdHigh, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RknumSoftFixedThresholdHighToolTip"));
            this.mToolTips.SetToolTip(this.numSoftnessLbl, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RknumSoftnessToolTip"));
            this.mToolTips.SetToolTip(this.numSoftness, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RknumSoftnessToolTip"));

            this.cboPolarityLbl.Text = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkcboPolarityLbl");
            this.numSoftFixedThresholdLowLbl.Text = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RknumSoftFixedThresholdLowLbl");
            this.numSoftFixedThresholdHighLbl.Text = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RknumSoftFixedThresholdHighLbl");
            this.numSoftnessLbl.Text = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RkSoftnesLbl");

            } // end of LocalizeGUI

            /// <summary>
            /// Dispose of any resources that this object is using.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }



            private void InitializeComponent()
        {
            this.numSoftnessLbl = new System.Windows.Forms.Label();
            this.numSoftFixedThresholdHighLbl = new System.Windows.Forms.Label();
            this.numSoftness = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numSoftFixedThresholdHigh = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numSoftFixedThresholdLowLbl = new System.Windows.Forms.Label();
            this.cboPolarityLbl = new System.Windows.Forms.Label();
            this.numSoftFixedThresholdLow = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.cboPolarity = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // numSoftnessLbl
            // 
            this.numSoftnessLbl.AutoSize = true;
            this.numSoftnessLbl.Location = new System.Drawing.Point(13, 101);
            this.numSoftnessLbl.Name = "numSoftnessLbl";
            this.numSoftnessLbl.Size = new System.Drawing.Size(58, 13);
            this.numSoftnessLbl.TabIndex = 30;
            this.numSoftnessLbl.Text = "~Softness:";
            // 
            // numSoftFixedThresholdHighLbl
            // 
            this.numSoftFixedThresholdHighLbl.AutoSize = true;
            this.numSoftFixedThresholdHighLbl.Location = new System.Drawing.Point(13, 75);
            this.numSoftFixedThresholdHighLbl.Name = "numSoftFixedThresholdHighLbl";
            this.numSoftFixedThresholdHighLbl.Size = new System.Drawing.Size(89, 13);
            this.numSoftFixedThresholdHighLbl.TabIndex = 29;
            this.numSoftFixedThresholdHighLbl.Text = "~High Threshold:";
            // 
            // numSoftness
            // 
            this.mElectricProvider.SetElectric(this.numSoftness, true);
            this.numSoftness.Location = new System.Drawing.Point(177, 99);
            this.numSoftness.Maximum = 254D;
            this.numSoftness.Minimum = 0D;
            this.numSoftness.Name = "numSoftness";
            this.mPropertyProvider.SetPath(this.numSoftness, "Softness");
            this.numSoftness.Size = new System.Drawing.Size(48, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numSoftness, CogSubjectInUseModeConstants.RunTimeChangeable);
            this.numSoftness.TabIndex = 3;
            // 
            // numSoftFixedThresholdHigh
            // 
            this.mElectricProvider.SetElectric(this.numSoftFixedThresholdHigh, true);
            this.numSoftFixedThresholdHigh.Location = new System.Drawing.Point(145, 73);
            this.numSoftFixedThresholdHigh.Maximum = 65535D;
            this.numSoftFixedThresholdHigh.Minimum = 1D;
            this.numSoftFixedThresholdHigh.Name = "numSoftFixedThresholdHigh";
            this.mPropertyProvider.SetPath(this.numSoftFixedThresholdHigh, "SoftFixedThresholdHigh");
            this.numSoftFixedThresholdHigh.Size = new System.Drawing.Size(80, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numSoftFixedThresholdHigh, CogSubjectInUseModeConstants.RunTimeChangeable);
            this.numSoftFixedThresholdHigh.TabIndex = 2;
            this.numSoftFixedThresholdHigh.Value = 1D;
            // 
            // numSoftFixedThresholdLowLbl
            // 
            this.numSoftFixedThresholdLowLbl.AutoSize = true;
            this.numSoftFixedThresholdLowLbl.Location = new System.Drawing.Point(13, 49);
            this.numSoftFixedThresholdLowLbl.Name = "numSoftFixedThresholdLowLbl";
            this.numSoftFixedThresholdLowLbl.Size = new System.Drawing.Size(87, 13);
            this.numSoftFixedThresholdLowLbl.TabIndex = 24;
            this.numSoftFixedThresholdLowLbl.Text = "~Low Threshold:";
            // 
            // cboPolarityLbl
            // 
            this.cboPolarityLbl.AutoSize = true;
            this.cboPolarityLbl.Location = new System.Drawing.Point(13, 6);
            this.cboPolarityLbl.Name = "cboPolarityLbl";
            this.cboPolarityLbl.Size = new System.Drawing.Size(51, 13);
            this.cboPolarityLbl.TabIndex = 23;
            this.cboPolarityLbl.Text = "~Polarity:";
            // 
            // numSoftFixedThresholdLow
            // 
            this.mElectricProvider.SetElectric(this.numSoftFixedThresholdLow, true);
            this.numSoftFixedThresholdLow.Location = new System.Drawing.Point(145, 47);
            this.numSoftFixedThresholdLow.Maximum = 65534D;
            this.numSoftFixedThresholdLow.Minimum = 0D;
            this.numSoftFixedThresholdLow.Name = "numSoftFixedThresholdLow";
            this.mPropertyProvider.SetPath(this.numSoftFixedThresholdLow, "SoftFixedThresholdLow");
            this.numSoftFixedThresholdLow.Size = new System.Drawing.Size(80, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numSoftFixedThresholdLow, CogSubjectInUseModeConstants.RunTimeChangeable);
            this.numSoftFixedThresholdLow.TabIndex = 1;
            // 
            // cboPolarity
            // 
            this.mElectricProvider.SetElectric(this.cboPolarity, true);
            this.cboPolarity.FormattingEnabled = true;
            this.cboPolarity.Location = new System.Drawing.Point(16, 20);
            this.cboPolarity.Name = "cboPolarity";
            this.mPropertyProvider.SetPath(this.cboPolarity, "Polarity");
            this.cboPolarity.Size = new System.Drawing.Size(209, 21);
            this.mPropertyProvider.SetSubjectInUseMode(this.cboPolarity, CogSubjectInUseModeConstants.RunTimeChangeable);
            this.cboPolarity.TabIndex = 0;
            // 
            // CogBlobSegModeSoftFixedEditV2
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.numSoftnessLbl);
            this.Controls.Add(this.numSoftFixedThresholdHighLbl);
            this.Controls.Add(this.numSoftness);
            this.Controls.Add(this.numSoftFixedThresholdHigh);
            this.Controls.Add(this.numSoftFixedThresholdLowLbl);
            this.Controls.Add(this.numSoftFixedThresholdLow);
            this.Controls.Add(this.cboPolarity);
            this.Controls.Add(this.cboPolarityLbl);
            this.Name = "CogBlobSegModeSoftFixedEditV2";
            this.Size = new System.Drawing.Size(284, 178);
            this.ResumeLayout(false);
            this.PerformLayout();

        } // end of InitializeComponent

    } // end of CogBlobSegModeSoftFixedEditV2

} // end of namespace
