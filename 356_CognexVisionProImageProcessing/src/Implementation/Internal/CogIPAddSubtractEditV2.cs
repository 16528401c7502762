/*
 * Provides a Windows Forms editor panel for an add-or-subtract-constant image operation. It has
 * one numeric field for a greyscale constant, three for per-plane constants, and a pair of radio
 * buttons choosing how overflow is handled. The designer code binds each control to a subject
 * property path through the inherited property provider, so values move between the controls and
 * the edited object without handwritten event code. The constructor builds the controls, replaces
 * their placeholder "~" texts with localized strings and tooltips, and then applies the
 * subject-in-use flag.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.ImageProcessing;
using Cognex.VisionPro.ImageProcessing.Implementation;
using Cognex.VisionPro.ImageProcessing.RunTimeLib;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.ImageProcessing.Implementation.Resources;

#pragma warning disable 1591

namespace Cognex.VisionPro.ImageProcessing.Implementation.Internal
{
    [ToolboxItem(false)]
    public class CogIPAddSubtractEditV2 : CogEditControlBaseV2
    {
        private System.ComponentModel.IContainer components;
        private CogNumericUpDown numAddValue;
        private System.Windows.Forms.Label lblLeftAddValue;
        private System.Windows.Forms.RadioButton radOverflowMode1;
        /// <summary>
        /// Both overflow radio buttons are bound to the same "OverflowMode" path, and this one is
        /// also given the value 1 for the provider.
        /// </summary>
        private System.Windows.Forms.RadioButton radOverflowMode;
        private System.Windows.Forms.GroupBox grpOverflowMode;
        private CogNumericUpDown numAddPlane0Value;
        private CogNumericUpDown numAddPlane1Value;
        private CogNumericUpDown numAddPlane2Value;
        private System.Windows.Forms.Label lblLeftAddPlane0Value;
        private System.Windows.Forms.Label lblLeftAddPlane1Value;
        private System.Windows.Forms.Label lblLeftAddPlane2Value;

        public CogIPAddSubtractEditV2()
            : this(false, false)
        {
        }

        /// <summary>
        /// The base always receives false for subject-in-use, and the requested value is assigned
        /// only at the end, once the controls exist and are localized.
        /// </summary>
        public CogIPAddSubtractEditV2(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing)
        {
            // This call is required by the designer.
            InitializeComponent();
            // Must follow InitializeComponent, because the controls it touches are created there
            // and their designer placeholder texts would otherwise stay visible.
            LocalizeStrings();
            this.SubjectInUse = subjectInUse;
        }

        static private string LocalizeString(string key)
        {
            // Every key is looked up in the CogControlsResourceKeys resource table.
            return CogLocalizer.GetString(typeof(CogControlsResourceKeys), key);
        }

        private void SetToolTip(System.Windows.Forms.Control ctrl, string key)
        {
            // mToolTips comes from the base class and receives the localized text for the control.
            this.mToolTips.SetToolTip(ctrl, LocalizeString(key));
        }

        private void LocalizeStrings()
        {
            grpOverflowMode.Text = LocalizeString("RkIPOneImage1097");
            this.radOverflowMode.Text = LocalizeString("RkIPOneImage1099");
            this.radOverflowMode1.Text = LocalizeString("RkIPOneImage1101");
            this.lblLeftAddValue.Text = LocalizeString("RkIPOneImage1103");
            this.lblLeftAddPlane0Value.Text = LocalizeString("RkIPOneImageAddSubtractConstantPlane0Label");
            this.lblLeftAddPlane1Value.Text = LocalizeString("RkIPOneImageAddSubtractConstantPlane1Label");
            this.lblLeftAddPlane2Value.Text = LocalizeString("RkIPOneImageAddSubtractConstantPlane2Label");

            SetToolTip(grpOverflowMode, "RkIPOneImage1098");
            SetToolTip(radOverflowMode, "RkIPOneImage1100");
            SetToolTip(radOverflowMode1, "RkIPOneImage1102");
            SetToolTip(lblLeftAddValue, "RkIPOneImage1104");
            // The label and its numeric field share one key, so hovering over either shows the
            // same tip.
            SetToolTip(numAddValue, "RkIPOneImage1104");
            SetToolTip(this.numAddPlane0Value, "RkIPOneImageAddSubtractConstantPlane0Tip");
            SetToolTip(this.lblLeftAddPlane0Value, "RkIPOneImageAddSubtractConstantPlane0Tip");
            SetToolTip(this.numAddPlane1Value, "RkIPOneImageAddSubtractConstantPlane1Tip");
            SetToolTip(this.lblLeftAddPlane1Value, "RkIPOneImageAddSubtractConstantPlane1Tip");
            SetToolTip(this.numAddPlane2Value, "RkIPOneImageAddSubtractConstantPlane2Tip");
            SetToolTip(this.lblLeftAddPlane2Value, "RkIPOneImageAddSubtractConstantPlane2Tip");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The container may be null, so it is checked before disposal.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Base disposal runs whether or not managed resources are being released.
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpOverflowMode = new System.Windows.Forms.GroupBox();
            this.radOverflowMode1 = new System.Windows.Forms.RadioButton();
            this.radOverflowMode = new System.Windows.Forms.RadioButton();
            this.lblLeftAddValue = new System.Windows.Forms.Label();
            this.numAddValue = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numAddPlane0Value = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numAddPlane1Value = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numAddPlane2Value = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblLeftAddPlane0Value = new System.Windows.Forms.Label();
            this.lblLeftAddPlane1Value = new System.Windows.Forms.Label();
            this.lblLeftAddPlane2Value = new System.Windows.Forms.Label();
            this.grpOverflowMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpOverflowMode
            // 
            this.grpOverflowMode.Controls.Add(this.radOverflowMode1);
            this.grpOverflowMode.Controls.Add(this.radOverflowMode);
            this.grpOverflowMode.Location = new System.Drawing.Point(8, 110);
            this.grpOverflowMode.Name = "grpOverflowMode";
            this.grpOverflowMode.Size = new System.Drawing.Size(249, 65);
            this.grpOverflowMode.TabIndex = 1;
            this.grpOverflowMode.TabStop = false;
            this.grpOverflowMode.Text = "~Overflow Mode";
            // 
            // radOverflowMode1
            // 
            this.radOverflowMode1.AutoSize = true;
            this.mElectricProvider.SetElectric(this.radOverflowMode1, true);
            this.mElectricProvider.SetElectricIconHidden(this.radOverflowMode1, true);
            this.radOverflowMode1.Location = new System.Drawing.Point(16, 40);
            this.radOverflowMode1.Name = "radOverflowMode1";
            this.mPropertyProvider.SetPath(this.radOverflowMode1, "OverflowMode");
            this.radOverflowMode1.Size = new System.Drawing.Size(61, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radOverflowMode1, Cognex.VisionPro.CogSubjectInUseModeConstants.AlwaysEnabled);
            this.radOverflowMode1.TabIndex = 0;
            this.radOverflowMode1.Text = "~Clamp";
            this.radOverflowMode1.UseVisualStyleBackColor = true;
            // 
            // radOverflowMode
            // 
            this.radOverflowMode.AutoSize = true;
            this.mElectricProvider.SetElectric(this.radOverflowMode, true);
            this.radOverflowMode.Location = new System.Drawing.Point(16, 22);
            this.radOverflowMode.Name = "radOverflowMode";
            this.mPropertyProvider.SetPath(this.radOverflowMode, "OverflowMode");
            this.mPropertyProvider.SetValue(this.radOverflowMode, 1);
            this.radOverflowMode.Size = new System.Drawing.Size(58, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radOverflowMode, Cognex.VisionPro.CogSubjectInUseModeConstants.AlwaysEnabled);
            this.radOverflowMode.TabIndex = 0;
            this.radOverflowMode.Text = "~Wrap";
            this.radOverflowMode.UseVisualStyleBackColor = true;
            // 
            // lblLeftAddValue
            // 
            this.lblLeftAddValue.AutoSize = true;
            this.lblLeftAddValue.Location = new System.Drawing.Point(16, 8);
            this.lblLeftAddValue.Name = "lblLeftAddValue";
            this.lblLeftAddValue.Size = new System.Drawing.Size(132, 13);
            this.lblLeftAddValue.TabIndex = 0;
            this.lblLeftAddValue.Text = "~Greyscale Value To Add:";
            // 
            // numAddValue
            // 
            this.mElectricProvider.SetElectric(this.numAddValue, true);
            this.numAddValue.Location = new System.Drawing.Point(167, 8);
            this.numAddValue.Name = "numAddValue";
            this.mPropertyProvider.SetPath(this.numAddValue, "ConstantValue");
            this.numAddValue.Size = new System.Drawing.Size(94, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numAddValue, Cognex.VisionPro.CogSubjectInUseModeConstants.AlwaysEnabled);
            this.numAddValue.TabIndex = 0;
            // 
            // numAddPlane0Value
            // 
            this.mElectricProvider.SetElectric(this.numAddPlane0Value, true);
            this.numAddPlane0Value.Location = new System.Drawing.Point(167, 34);
            this.numAddPlane0Value.Name = "numAddPlane0Value";
            this.mPropertyProvider.SetPath(this.numAddPlane0Value, "ConstantPlane0Value");
            this.numAddPlane0Value.Size = new System.Drawing.Size(94, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numAddPlane0Value, Cognex.VisionPro.CogSubjectInUseModeConstants.AlwaysEnabled);
            this.numAddPlane0Value.TabIndex = 2;
            // 
            // numAddPlane1Value
            // 
            this.mElectricProvider.SetElectric(this.numAddPlane1Value, true);
            this.numAddPlane1Value.Location = new System.Drawing.Point(167, 60);
            this.numAddPlane1Value.Name = "numAddPlane1Value";
            this.mPropertyProvider.SetPath(this.numAddPlane1Value, "ConstantPlane1Value");
            this.numAddPlane1Value.Size = new System.Drawing.Size(94, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numAddPlane1Value, Cognex.VisionPro.CogSubjectInUseModeConstants.AlwaysEnabled);
            this.numAddPlane1Value.TabIndex = 3;
            // 
            // numAddPlane2Value
            // 
            this.mElectricProvider.SetElectric(this.numAddPlane2Value, true);
            this.numAddPlane2Value.Location = new System.Drawing.Point(167, 86);
            this.numAddPlane2Value.Name = "numAddPlane2Value";
            this.mPropertyProvider.SetPath(this.numAddPlane2Value, "ConstantPlane2Value");
            this.numAddPlane2Value.Size = new System.Drawing.Size(94, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numAddPlane2Value, Cognex.VisionPro.CogSubjectInUseModeConstants.AlwaysEnabled);
            this.numAddPlane2Value.TabIndex = 4;
            // 
            // lblLeftAddPlane0Value
            // 
            this.lblLeftAddPlane0Value.AutoSize = true;
            this.lblLeftAddPlane0Value.Location = new System.Drawing.Point(16, 34);
            this.lblLeftAddPlane0Value.Name = "lblLeftAddPlane0Value";
            this.lblLeftAddPlane0Value.Size = new System.Drawing.Size(121, 13);
            this.lblLeftAddPlane0Value.TabIndex = 5;
            this.lblLeftAddPlane0Value.Text = "~Plane 0 Value To Add:";
            // 
            // lblLeftAddPlane1Value
            // 
            this.lblLeftAddPlane1Value.AutoSize = true;
            this.lblLeftAddPlane1Value.Location = new System.Drawing.Point(16, 60);
            this.lblLeftAddPlane1Value.Name = "lblLeftAddPlane1Value";
            this.lblLeftAddPlane1Value.Size = new System.Drawing.Size(121, 13);
            this.lblLeftAddPlane1Value.TabIndex = 6;
            this.lblLeftAddPlane1Value.Text = "~Plane 1 Value To Add:";
            // 
            // lblLeftAddPlane2Value
            // 
            this.lblLeftAddPlane2Value.AutoSize = true;
            this.lblLeftAddPlane2Value.Location = new System.Drawing.Point(16, 86);
            this.lblLeftAddPlane2Value.Name = "lblLeftAddPlane2Value";
            this.lblLeftAddPlane2Value.Size = new System.Drawing.Size(121, 13);
            this.lblLeftAddPlane2Value.TabIndex = 7;
            this.lblLeftAddPlane2Value.Text = "~Plane 2 Value To Add:";
            // 
            // CogIPAddSubtractEditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblLeftAddPlane2Value);
            this.Controls.Add(this.lblLeftAddPlane1Value);
            this.Controls.Add(this.lblLeftAddPlane0Value);
            this.Controls.Add(this.numAddPlane2Value);
            this.Controls.Add(this.numAddPlane1Value);
            this.Controls.Add(this.numAddPlane0Value);
            this.Controls.Add(this.lblLeftAddValue);
            this.Controls.Add(this.numAddValue);
            this.Controls.Add(this.grpOverflowMode);
            this.Name = "CogIPAddSubtractEditV2";
            this.Size = new System.Drawing.Size(472, 184);
            this.grpOverflowMode.ResumeLayout(false);
            this.grpOverflowMode.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}

#pragma warning restore 1591
