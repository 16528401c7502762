/*
 * Provides a WinForms edit panel, hidden from the toolbox, for subsampling settings: two numeric
 * boxes bound by path to SampleX and SampleY, each with a minimum of 1, and a checkbox bound to
 * SpatialAverage. Bindings and subject-in-use behaviour are registered through the base class's
 * mPropertyProvider and mElectricProvider during InitializeComponent. The constructor then
 * replaces the designer's "~" placeholder texts and adds tooltips from localized resource keys,
 * and sets SubjectInUse last.
 */
#region Namespace Declarations

using Cognex.VisionPro.Implementation;
using System.ComponentModel;
using System.Windows.Forms;

#endregion
namespace Cognex.VisionPro.ImageProcessing.Implementation.Internal
{
    [ToolboxItem(false)]
    public class CogIPSubSamplerEditV2 : Cognex.VisionPro.CogEditControlBaseV2
    {
        #region Public Methods

        /// <summary>
        /// Delegates to the main constructor with subjectInUse and enableDelegateQueuing both
        /// false.
        /// </summary>
        public CogIPSubSamplerEditV2()
            : this(false, false)
        {          
        }

        /// <summary>
        /// The base always receives false as its first argument; subjectInUse is applied only after
        /// the controls and their text exist.
        /// </summary>
        public CogIPSubSamplerEditV2(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing)
        {
            // Must run before LocalizeStrings, which writes to the controls created here.
            InitializeComponent(); 
            LocalizeStrings();
            SubjectInUse = subjectInUse;
        }

        #region localization
        /// <summary>
        /// Resolves the key against the CogControlsResourceKeys resource type through CogLocalizer.
        /// </summary>
        private static string LocalizeString(string key)
        {
            return CogLocalizer.GetString(typeof(Resources.CogControlsResourceKeys), key);
        }

        private void SetToolTip(Control ctrl, string key)
        {
            this.mToolTips.SetToolTip(ctrl, LocalizeString(key));
        }


        private void LocalizeStrings()
        {
            chkUseSpatialAveraging.Text = LocalizeString("RkIPOneImage1093");
            grpSampling.Text = LocalizeString("RkIPOneImage1077");
            lblLeftSampleX.Text = LocalizeString("RkIPOneImage1073");
            lblLeftSampleY.Text = LocalizeString("RkIPOneImage1075");

            // Each numeric box uses the same tooltip key as its label, so both show identical
            // text.
            SetToolTip(grpSampling, "RkIPOneImage1096");
            SetToolTip(chkUseSpatialAveraging, "RkIPOneImage1094");
            SetToolTip(lblLeftSampleX, "RkIPOneImage1080");
            SetToolTip(numSampleX, "RkIPOneImage1080");
            SetToolTip(lblLeftSampleY, "RkIPOneImage1082");
            SetToolTip(numSampleY, "RkIPOneImage1082");
        }

        #endregion

        #endregion

        #region Private member variables

        // Required by the designer
        private System.ComponentModel.IContainer components = null;
        #endregion Private Member Variables

        #region Private Methods

        /// <summary>
        /// Releases the designer container only when disposing explicitly, then always defers to
        /// the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private CogNumericUpDown numSampleY;
        private System.Windows.Forms.Label lblLeftSampleY;
        private CogNumericUpDown numSampleX;
        private System.Windows.Forms.Label lblLeftSampleX;
        private System.Windows.Forms.GroupBox grpSampling;
        private System.Windows.Forms.CheckBox chkUseSpatialAveraging;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkUseSpatialAveraging = new System.Windows.Forms.CheckBox();
            this.grpSampling = new System.Windows.Forms.GroupBox();
            this.lblLeftSampleY = new System.Windows.Forms.Label();
            this.numSampleY = new CogNumericUpDown();
            this.lblLeftSampleX = new System.Windows.Forms.Label();
            this.numSampleX = new CogNumericUpDown();
            this.grpSampling.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkUseSpatialAveraging
            // 
            this.chkUseSpatialAveraging.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkUseSpatialAveraging, true);
            this.chkUseSpatialAveraging.Location = new System.Drawing.Point(15, 96);
            this.chkUseSpatialAveraging.Name = "chkUseSpatialAveraging";
            this.mPropertyProvider.SetPath(this.chkUseSpatialAveraging, "SpatialAverage");
            this.chkUseSpatialAveraging.Size = new System.Drawing.Size(138, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkUseSpatialAveraging, Cognex.VisionPro.CogSubjectInUseModeConstants.DynamicValue);
            this.chkUseSpatialAveraging.TabIndex = 0;
            this.chkUseSpatialAveraging.Text = "~Use Spatial Averaging";
            this.chkUseSpatialAveraging.UseVisualStyleBackColor = true;
            // 
            // grpSampling
            // 
            this.grpSampling.Controls.Add(this.lblLeftSampleY);
            this.grpSampling.Controls.Add(this.numSampleY);
            this.grpSampling.Controls.Add(this.lblLeftSampleX);
            this.grpSampling.Controls.Add(this.numSampleX);
            this.grpSampling.Location = new System.Drawing.Point(13, 8);
            this.grpSampling.Name = "grpSampling";
            this.grpSampling.Size = new System.Drawing.Size(257, 73);
            this.grpSampling.TabIndex = 0;
            this.grpSampling.TabStop = false;
            this.grpSampling.Text = "~Subsampling";
            // 
            // lblLeftSampleY
            // 
            this.lblLeftSampleY.AutoSize = true;
            this.lblLeftSampleY.Location = new System.Drawing.Point(35, 43);
            this.lblLeftSampleY.Name = "lblLeftSampleY";
            this.lblLeftSampleY.Size = new System.Drawing.Size(24, 13);
            this.lblLeftSampleY.TabIndex = 0;
            this.lblLeftSampleY.Text = "~Y:";
            // 
            // numSampleY
            // 
            this.mElectricProvider.SetElectric(this.numSampleY, true);
            this.numSampleY.Location = new System.Drawing.Point(71, 40);
            this.numSampleY.Minimum = 1D;
            this.numSampleY.Name = "numSampleY";
            this.mPropertyProvider.SetPath(this.numSampleY, "SampleY");
            this.numSampleY.Size = new System.Drawing.Size(91, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numSampleY, Cognex.VisionPro.CogSubjectInUseModeConstants.DynamicValue);
            this.numSampleY.TabIndex = 0;
            this.numSampleY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblLeftSampleX
            // 
            this.lblLeftSampleX.AutoSize = true;
            this.lblLeftSampleX.Location = new System.Drawing.Point(35, 19);
            this.lblLeftSampleX.Name = "lblLeftSampleX";
            this.lblLeftSampleX.Size = new System.Drawing.Size(24, 13);
            this.lblLeftSampleX.TabIndex = 0;
            this.lblLeftSampleX.Text = "~X:";
            // 
            // numSampleX
            // 
            this.mElectricProvider.SetElectric(this.numSampleX, true);
            this.numSampleX.Location = new System.Drawing.Point(71, 16);
            this.numSampleX.Minimum = 1D;
            this.numSampleX.Name = "numSampleX";
            this.mPropertyProvider.SetPath(this.numSampleX, "SampleX");
            this.numSampleX.Size = new System.Drawing.Size(91, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numSampleX, Cognex.VisionPro.CogSubjectInUseModeConstants.DynamicValue);
            this.numSampleX.TabIndex = 0;
            this.numSampleX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // CogIPSubSamplerEditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpSampling);
            this.Controls.Add(this.chkUseSpatialAveraging);
            this.Name = "CogIPSubSamplerEditV2";
            this.Size = new System.Drawing.Size(472, 184);
            this.grpSampling.ResumeLayout(false);
            this.grpSampling.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion // Component Designer generated code
        #endregion Private Methods
    }
}
