/*
 * Builds the editor panel for a multiply operation: a greyscale multiplier, three per-plane
 * multipliers and a two-button overflow mode. Each input is tied by property path to
 * ConstantValue, ConstantPlane0Value to ConstantPlane2Value, or OverflowMode on the subject. The
 * constructor builds the controls, replaces the "~" placeholder texts with localized strings and
 * tooltips, and then applies the subject-in-use flag. It has no enablement logic of its own, so
 * which inputs are enabled is left to the base class.
 */
using System.ComponentModel;
using Cognex.VisionPro;
using Cognex.VisionPro.ImageProcessing;
using Cognex.VisionPro.ImageProcessing.Implementation.Resources;
using System.Windows.Forms;
namespace Cognex.VisionPro.ImageProcessing.Implementation.Internal
{
    [ToolboxItem(false)]
    public class CogIPMultiplyEditV2 : CogEditControlBaseV2
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Edits the subject's ConstantValue and sits beside the greyscale multiplier label.
        /// </summary>
        private Cognex.VisionPro.Implementation.CogNumericUpDown numAddValue;
        private System.Windows.Forms.Label lblLeftAddValue;
        /// <summary>
        /// Both radio buttons carry the same OverflowMode path; in InitializeComponent only
        /// radOverflowMode is given an explicit value (Wrap), and this button has its electric icon
        /// hidden.
        /// </summary>
        private System.Windows.Forms.RadioButton radOverflowMode1;
        private System.Windows.Forms.RadioButton radOverflowMode;
        private System.Windows.Forms.GroupBox grpOverflowMode;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numPlane0Multiplier;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numPlane1Multiplier;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numPlane2Multiplier;
        private System.Windows.Forms.Label lblLeftPlane0Multiplier;
        private System.Windows.Forms.Label lblLeftPlane1Multiplier;
        private System.Windows.Forms.Label lblLeftPlane2Multiplier;
        /// <summary>
        /// 	simple constructor, creates the control
        /// </summary>
        public CogIPMultiplyEditV2() : this(false, false) { }
        /// <summary>
        /// 	extended constructor, creates the control
        /// </summary>
        public CogIPMultiplyEditV2(bool subjectInUse, bool enableDelegateQueuing) :
            base(false, enableDelegateQueuing)
        {
            // Must come before LocalizeStrings, which writes to the controls created here.
            InitializeComponent();
            LocalizeStrings();
            // Applied last, once the controls exist, because the base constructor is always given
            // false.
            SubjectInUse = subjectInUse;
        }
        private static string LocalizeString(string key)
        {
            return CogLocalizer.GetString(typeof(CogControlsResourceKeys), key);
        }
        private void SetToolTip(Control ctrl, string key)
        {
            mToolTips.SetToolTip(ctrl, LocalizeString(key));
        }
        /// <summary>
        /// Each numeric box shares its tooltip key with its label, while the group box and the two
        /// radio buttons each get their own key.
        /// </summary>
        private void LocalizeStrings()
        {
            grpOverflowMode.Text = LocalizeString("RkIPOneImage1097");
            radOverflowMode.Text = LocalizeString("RkIPOneImage1099");
            radOverflowMode1.Text = LocalizeString("RkIPOneImage1101");
            lblLeftAddValue.Text = LocalizeString("RkIPOneImage1013");
            lblLeftPlane0Multiplier.Text = LocalizeString("RkIPOneImageMultiplyConstantPlane0Label");
            lblLeftPlane1Multiplier.Text = LocalizeString("RkIPOneImageMultiplyConstantPlane1Label");
            lblLeftPlane2Multiplier.Text = LocalizeString("RkIPOneImageMultiplyConstantPlane2Label");
            SetToolTip(grpOverflowMode, "RkIPOneImage1098");
            SetToolTip(radOverflowMode, "RkIPOneImage1100");
            SetToolTip(radOverflowMode1, "RkIPOneImage1102");
            SetToolTip(lblLeftAddValue, "RkIPOneImage1000");
            SetToolTip(numAddValue, "RkIPOneImage1000");
            SetToolTip(lblLeftPlane0Multiplier, "RkIPOneImageMultiplyConstantPlane0Tip");
            SetToolTip(numPlane0Multiplier, "RkIPOneImageMultiplyConstantPlane0Tip");
            SetToolTip(lblLeftPlane1Multiplier, "RkIPOneImageMultiplyConstantPlane1Tip");
            SetToolTip(numPlane1Multiplier, "RkIPOneImageMultiplyConstantPlane1Tip");
            SetToolTip(lblLeftPlane2Multiplier, "RkIPOneImageMultiplyConstantPlane2Tip");
            SetToolTip(numPlane2Multiplier, "RkIPOneImageMultiplyConstantPlane2Tip");
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All four numeric boxes step by 0.1 from a minimum of 0.0; the group box's layout is
        /// suspended and resumed together with the panel's because it holds the radio buttons.
        /// </summary>
        private void InitializeComponent()
        {
            // Needed for Designer support - do not modify
            this.grpOverflowMode = new System.Windows.Forms.GroupBox();
            this.radOverflowMode1 = new System.Windows.Forms.RadioButton();
            this.radOverflowMode = new System.Windows.Forms.RadioButton();
            this.lblLeftAddValue = new System.Windows.Forms.Label();
            this.numAddValue = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numPlane0Multiplier = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numPlane1Multiplier = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numPlane2Multiplier = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblLeftPlane0Multiplier = new System.Windows.Forms.Label();
            this.lblLeftPlane1Multiplier = new System.Windows.Forms.Label();
            this.lblLeftPlane2Multiplier = new System.Windows.Forms.Label();
            this.grpOverflowMode.SuspendLayout();
            this.SuspendLayout();
            this.grpOverflowMode.Controls.Add(this.radOverflowMode1);
            this.grpOverflowMode.Controls.Add(this.radOverflowMode);
            this.grpOverflowMode.Location = new System.Drawing.Point(16, 110);
            this.grpOverflowMode.Name = "grpOverflowMode";
            this.grpOverflowMode.Size = new System.Drawing.Size(249, 65);
            this.grpOverflowMode.TabIndex = 1;
            this.grpOverflowMode.TabStop = false;
            this.grpOverflowMode.Text = "~Overflow Mode";
            this.radOverflowMode1.AutoSize = true;
            this.mElectricProvider.SetElectric(this.radOverflowMode1, true);
            this.mElectricProvider.SetElectricIconHidden(this.radOverflowMode1, true);
            this.radOverflowMode1.Location = new System.Drawing.Point(16, 38);
            this.radOverflowMode1.Name = "radOverflowMode1";
            this.mPropertyProvider.SetPath(this.radOverflowMode1, "OverflowMode");
            this.radOverflowMode1.Size = new System.Drawing.Size(61, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radOverflowMode1, CogSubjectInUseModeConstants.RunTimePropertyValidAtDesignTime);
            this.radOverflowMode1.TabIndex = 0;
            this.radOverflowMode1.Text = "~Clamp";
            this.radOverflowMode1.UseVisualStyleBackColor = true;
            this.radOverflowMode.AutoSize = true;
            this.mElectricProvider.SetElectric(this.radOverflowMode, true);
            this.radOverflowMode.Location = new System.Drawing.Point(16, 20);
            this.radOverflowMode.Name = "radOverflowMode";
            this.mPropertyProvider.SetPath(this.radOverflowMode, "OverflowMode");
            this.radOverflowMode.Size = new System.Drawing.Size(58, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radOverflowMode, CogSubjectInUseModeConstants.RunTimePropertyValidAtDesignTime);
            this.radOverflowMode.TabIndex = 0;
            this.radOverflowMode.Text = "~Wrap";
            this.radOverflowMode.UseVisualStyleBackColor = true;
            this.mPropertyProvider.SetValue(this.radOverflowMode, CogIPOneImageOverflowModeConstants.Wrap);
            this.lblLeftAddValue.AutoSize = true;
            this.lblLeftAddValue.Location = new System.Drawing.Point(16, 10);
            this.lblLeftAddValue.Name = "lblLeftAddValue";
            this.lblLeftAddValue.Size = new System.Drawing.Size(108, 13);
            this.lblLeftAddValue.TabIndex = 0;
            this.lblLeftAddValue.Text = "~Greyscale Multiplier:";
            this.mElectricProvider.SetElectric(this.numAddValue, true);
            this.numAddValue.Increment = 0.1;
            this.numAddValue.Location = new System.Drawing.Point(165, 8);
            this.numAddValue.Minimum = 0.0;
            this.numAddValue.Name = "numAddValue";
            this.mPropertyProvider.SetPath(this.numAddValue, "ConstantValue");
            this.numAddValue.Size = new System.Drawing.Size(100, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numAddValue, CogSubjectInUseModeConstants.RunTimePropertyValidAtDesignTime);
            this.numAddValue.TabIndex = 0;
            this.mElectricProvider.SetElectric(this.numPlane0Multiplier, true);
            this.numPlane0Multiplier.Increment = 0.1;
            this.numPlane0Multiplier.Location = new System.Drawing.Point(165, 34);
            this.numPlane0Multiplier.Minimum = 0.0;
            this.numPlane0Multiplier.Name = "numPlane0Multiplier";
            this.mPropertyProvider.SetPath(this.numPlane0Multiplier, "ConstantPlane0Value");
            this.numPlane0Multiplier.Size = new System.Drawing.Size(100, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numPlane0Multiplier, CogSubjectInUseModeConstants.RunTimePropertyValidAtDesignTime);
            this.numPlane0Multiplier.TabIndex = 2;
            this.mElectricProvider.SetElectric(this.numPlane1Multiplier, true);
            this.numPlane1Multiplier.Increment = 0.1;
            this.numPlane1Multiplier.Location = new System.Drawing.Point(165, 60);
            this.numPlane1Multiplier.Minimum = 0.0;
            this.numPlane1Multiplier.Name = "numPlane1Multiplier";
            this.mPropertyProvider.SetPath(this.numPlane1Multiplier, "ConstantPlane1Value");
            this.numPlane1Multiplier.Size = new System.Drawing.Size(100, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numPlane1Multiplier, CogSubjectInUseModeConstants.RunTimePropertyValidAtDesignTime);
            this.numPlane1Multiplier.TabIndex = 3;
            this.mElectricProvider.SetElectric(this.numPlane2Multiplier, true);
            this.numPlane2Multiplier.Increment = 0.1;
            this.numPlane2Multiplier.Location = new System.Drawing.Point(165, 86);
            this.numPlane2Multiplier.Minimum = 0.0;
            this.numPlane2Multiplier.Name = "numPlane2Multiplier";
            this.mPropertyProvider.SetPath(this.numPlane2Multiplier, "ConstantPlane2Value");
            this.numPlane2Multiplier.Size = new System.Drawing.Size(100, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numPlane2Multiplier, CogSubjectInUseModeConstants.RunTimePropertyValidAtDesignTime);
            this.numPlane2Multiplier.TabIndex = 4;
            this.lblLeftPlane0Multiplier.AutoSize = true;
            this.lblLeftPlane0Multiplier.Location = new System.Drawing.Point(16, 34);
            this.lblLeftPlane0Multiplier.Name = "lblLeftPlane0Multiplier";
            this.lblLeftPlane0Multiplier.Size = new System.Drawing.Size(97, 13);
            this.lblLeftPlane0Multiplier.TabIndex = 5;
            this.lblLeftPlane0Multiplier.Text = "~Plane 0 Multiplier:";
            this.lblLeftPlane1Multiplier.AutoSize = true;
            this.lblLeftPlane1Multiplier.Location = new System.Drawing.Point(16, 60);
            this.lblLeftPlane1Multiplier.Name = "lblLeftPlane1Multiplier";
            this.lblLeftPlane1Multiplier.Size = new System.Drawing.Size(97, 13);
            this.lblLeftPlane1Multiplier.TabIndex = 6;
            this.lblLeftPlane1Multiplier.Text = "~Plane 1 Multiplier:";
            this.lblLeftPlane2Multiplier.AutoSize = true;
            this.lblLeftPlane2Multiplier.Location = new System.Drawing.Point(16, 86);
            this.lblLeftPlane2Multiplier.Name = "lblLeftPlane2Multiplier";
            this.lblLeftPlane2Multiplier.Size = new System.Drawing.Size(97, 13);
            this.lblLeftPlane2Multiplier.TabIndex = 7;
            this.lblLeftPlane2Multiplier.Text = "~Plane 2 Multiplier:";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblLeftPlane2Multiplier);
            this.Controls.Add(this.lblLeftPlane1Multiplier);
            this.Controls.Add(this.lblLeftPlane0Multiplier);
            this.Controls.Add(this.numPlane2Multiplier);
            this.Controls.Add(this.numPlane1Multiplier);
            this.Controls.Add(this.numPlane0Multiplier);
            this.Controls.Add(this.lblLeftAddValue);
            this.Controls.Add(this.numAddValue);
            this.Controls.Add(this.grpOverflowMode);
            this.Name = "CogIPMultiplyEditV2";
            this.Size = new System.Drawing.Size(472, 184);
            this.grpOverflowMode.ResumeLayout(false);
            this.grpOverflowMode.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
