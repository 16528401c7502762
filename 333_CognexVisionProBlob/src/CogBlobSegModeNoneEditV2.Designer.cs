namespace Cognex.VisionPro.Blob
{
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using Cognex.VisionPro;

    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Blob.Implementation.Resources;



    /// <summary>
    /// Summary description for CogBlobSegModeNoneEditV2.
    /// </summary>
    public class CogBlobSegModeNoneEditV2 : Cognex.VisionPro.Blob.CogBlobSegModeEditBaseV2
    {
      
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label numScalingValueLbl;
        private CogNumericUpDown numScalingValue;

        /// <summary>
        /// constructor
        /// </summary>
        public CogBlobSegModeNoneEditV2()
            : this(false, false)
        {
           
        }

        /// <summary>
        /// constructor
        /// </summary>
        public CogBlobSegModeNoneEditV2(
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

            numScalingValueLbl.Text = CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RknumScalingValueLbl");

            mToolTips.SetToolTip(numScalingValueLbl, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RknumScalingValueToolTip"));
            mToolTips.SetToolTip(numScalingValue, CogLocalizer.GetString(typeof(CogBlobControlsResourceKeys), "RknumScalingValueToolTip"));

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
            this.numScalingValueLbl = new System.Windows.Forms.Label();
            this.numScalingValue = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.SuspendLayout();
            // 
            // numScalingValueLbl
            // 
            this.numScalingValueLbl.AutoSize = true;
            this.numScalingValueLbl.Location = new System.Drawing.Point(13, 6);
            this.numScalingValueLbl.Name = "numScalingValueLbl";
            this.numScalingValueLbl.Size = new System.Drawing.Size(82, 13);
            this.numScalingValueLbl.TabIndex = 22;
            this.numScalingValueLbl.Text = "~Scaling Value:";
            // 
            // numScalingValue
            // 
            this.mElectricProvider.SetElectric(this.numScalingValue, true);
            this.numScalingValue.Location = new System.Drawing.Point(177, 4);
            this.numScalingValue.Maximum = 255D;
            this.numScalingValue.Minimum = 1D;
            this.numScalingValue.Name = "numScalingValue";
            this.mPropertyProvider.SetPath(this.numScalingValue, "ScalingValue");
            this.numScalingValue.Size = new System.Drawing.Size(48, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numScalingValue, CogSubjectInUseModeConstants.RunTimeChangeable);
            this.numScalingValue.TabIndex = 21;
            this.numScalingValue.Value = 1D;
            // 
            // CogBlobSegModeNoneEditV2
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.numScalingValueLbl);
            this.Controls.Add(this.numScalingValue);
            this.Name = "CogBlobSegModeNoneEditV2";
            this.Size = new System.Drawing.Size(267, 139);
            this.ResumeLayout(false);
            this.PerformLayout();

        } // end of InitializeComponent

    } // end of CogBlobSegModeNoneEditV2

} // end of namespace
