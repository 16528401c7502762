/*
 * Builds the editor panel for a pel-set operation: a drop-down tied to the subject's Operation and
 * a numeric box tied to its PelValue by property path. The constructor builds the controls,
 * replaces the placeholder texts with localized strings and shared tooltips, and then applies the
 * subject-in-use flag.
 */
using System.ComponentModel;
using Cognex.VisionPro;
using Cognex.VisionPro.ImageProcessing;
using Cognex.VisionPro.ImageProcessing.Implementation.Resources;
using System.Windows.Forms;
namespace Cognex.VisionPro.ImageProcessing.Implementation.Internal
{
    [ToolboxItem(false)]
    public class CogIPPelSetEditV2 : CogEditControlBaseV2
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblOperation;
        private System.Windows.Forms.ComboBox cboOperation;
        private System.Windows.Forms.Label lblPelValue;
        private System.Windows.Forms.NumericUpDown numPelValue;
        /// <summary>
        /// 	simple constructor, creates the control
        /// </summary>
        public CogIPPelSetEditV2() : this(false, false) { }
        /// <summary>
        /// 	extended constructor, creates the control
        /// </summary>
        public CogIPPelSetEditV2(bool subjectInUse, bool enableDelegateQueuing) :
            base(false, enableDelegateQueuing)
        {
            // Must come before LocalizeStrings, which writes to the controls created here.
            InitializeComponent();
            LocalizeStrings();
            // Applied last, because the base constructor is always given false.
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
        private void LocalizeStrings()
        {
            lblOperation.Text = LocalizeString("RkPelSetOperation");
            lblPelValue.Text = LocalizeString("RkPelSetPelValue");
            SetToolTip(lblOperation, "RkPelSetOperationTip");
            SetToolTip(cboOperation, "RkPelSetOperationTip");
            SetToolTip(lblPelValue, "RkPelSetPelValueTip");
            SetToolTip(numPelValue, "RkPelSetPelValueTip");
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
        /// BeginInit and EndInit hold back the value box's range handling until Maximum and its
        /// other properties are set; the box accepts 0 to 65535.
        /// </summary>
        private void InitializeComponent()
        {
            // Needed for Designer support - do not modify
            this.lblOperation = new System.Windows.Forms.Label();
            this.cboOperation = new System.Windows.Forms.ComboBox();
            this.lblPelValue = new System.Windows.Forms.Label();
            this.numPelValue = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numPelValue)).BeginInit();
            this.SuspendLayout();
            this.lblOperation.AutoSize = true;
            this.lblOperation.Location = new System.Drawing.Point(18, 7);
            this.lblOperation.Name = "lblOperation";
            this.lblOperation.Size = new System.Drawing.Size(63, 13);
            this.lblOperation.TabIndex = 0;
            this.lblOperation.Text = "~Operation:";
            this.mElectricProvider.SetElectric(this.cboOperation, true);
            this.cboOperation.FormattingEnabled = true;
            this.cboOperation.Location = new System.Drawing.Point(21, 23);
            this.cboOperation.Name = "cboOperation";
            this.mPropertyProvider.SetPath(this.cboOperation, "Operation");
            this.cboOperation.Size = new System.Drawing.Size(178, 21);
            this.mPropertyProvider.SetSubjectInUseMode(this.cboOperation, CogSubjectInUseModeConstants.RunTimePropertyValidAtDesignTime);
            this.cboOperation.TabIndex = 1;
            this.lblPelValue.AutoSize = true;
            this.lblPelValue.Location = new System.Drawing.Point(238, 7);
            this.lblPelValue.Name = "lbPelValue";
            this.lblPelValue.Size = new System.Drawing.Size(59, 13);
            this.lblPelValue.TabIndex = 6;
            this.lblPelValue.Text = "~PelValue:";
            this.mElectricProvider.SetElectric(this.numPelValue, true);
            this.mElectricProvider.SetElectricIconAlignment(this.numPelValue, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.numPelValue.Location = new System.Drawing.Point(244, 23);
            this.numPelValue.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numPelValue.Name = "numPelValue";
            this.mPropertyProvider.SetPath(this.numPelValue, "PelValue");
            this.numPelValue.Size = new System.Drawing.Size(175, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numPelValue, CogSubjectInUseModeConstants.RunTimePropertyValidAtDesignTime);
            this.numPelValue.TabIndex = 7;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.numPelValue);
            this.Controls.Add(this.lblPelValue);
            this.Controls.Add(this.cboOperation);
            this.Controls.Add(this.lblOperation);
            this.Name = "CogIPPelSetEditV2";
            this.Size = new System.Drawing.Size(472, 184);
            ((System.ComponentModel.ISupportInitialize)(this.numPelValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
