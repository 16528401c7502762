/*
 * Adds minimum and maximum length up-down controls to the ID editor's base panel. Each is bound
 * through the property provider to the subject's LengthMin or LengthMax path, so no value handlers
 * are needed here. The constructor narrows both controls to one caller-supplied allowed range.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.ID.Implementation.Internal
{
    public class CogIDWithLengthRangeEditBase : CogIDEditBase
    {
        private System.ComponentModel.IContainer components;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numMaxLength;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numMinLength;
        private System.Windows.Forms.Label lblMaxLength;
        private System.Windows.Forms.Label lblMinLength;
        private System.Windows.Forms.Panel pnlLengthRange;

        #region Initialization

        public CogIDWithLengthRangeEditBase() : this(false, false) { }
        /// <summary>
        /// Supplies the default allowed length range of 1 to 80.
        /// </summary>
        public CogIDWithLengthRangeEditBase(bool subjectInUse, bool enableDelegateQueuing)
            : this(subjectInUse, enableDelegateQueuing, 1D, 80D) { }
        public CogIDWithLengthRangeEditBase(bool subjectInUse, bool enableDelegateQueuing, double rangeMin, double rangeMax)
            : base(false, enableDelegateQueuing)
        {
            this.InitializeComponent();

            // Both controls share the same bounds, overriding the 1 and 80 set in
            // InitializeComponent; this only happens after the controls exist.
            this.numMinLength.Minimum = rangeMin;
            this.numMaxLength.Minimum = rangeMin;
            this.numMinLength.Maximum = rangeMax;
            this.numMaxLength.Maximum = rangeMax;

            this.LocalizeStrings();

            // Assigned only after the controls are built, since the base constructor always
            // receives false.
            this.SubjectInUse = subjectInUse;
        }

        #endregion

        #region Private Helper Functions

        /// <summary>
        /// Replaces the placeholder label text and gives each label and its up-down control the
        /// same tooltip.
        /// </summary>
        private void LocalizeStrings()
        {
            this.lblMinLength.Text = CogIDEditBase.LocalizeString("RkMinLength");
            this.lblMaxLength.Text = CogIDEditBase.LocalizeString("RkMaxLength");

            this.mToolTips.SetToolTip(this.lblMinLength, CogIDEditBase.LocalizeString("RkMinLengthTip"));
            this.mToolTips.SetToolTip(this.numMinLength, CogIDEditBase.LocalizeString("RkMinLengthTip"));
            this.mToolTips.SetToolTip(this.lblMaxLength, CogIDEditBase.LocalizeString("RkMaxLengthTip"));
            this.mToolTips.SetToolTip(this.numMaxLength, CogIDEditBase.LocalizeString("RkMaxLengthTip"));

        }

        #endregion

        #region Windows Form Designer

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Disposes the container only on explicit disposal, then passes on to the base.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.numMaxLength = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numMinLength = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblMaxLength = new System.Windows.Forms.Label();
            this.lblMinLength = new System.Windows.Forms.Label();
            this.pnlLengthRange = new System.Windows.Forms.Panel();
            this.pnlBasePanel.SuspendLayout();
            this.pnlLengthRange.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBasePanel
            // 
            this.pnlBasePanel.Controls.Add(this.pnlLengthRange);
            this.pnlBasePanel.Size = new System.Drawing.Size(322, 267);
            // 
            // numMaxLength
            // 
            this.mElectricProvider.SetElectric(this.numMaxLength, true);
            this.numMaxLength.Location = new System.Drawing.Point(150, 22);
            this.numMaxLength.Maximum = 80D;
            this.numMaxLength.Minimum = 1D;
            this.numMaxLength.Name = "numMaxLength";
            this.mPropertyProvider.SetPath(this.numMaxLength, "LengthMax");
            this.numMaxLength.Size = new System.Drawing.Size(40, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numMaxLength, Cognex.VisionPro.CogSubjectInUseModeConstants.Updated);
            this.numMaxLength.TabIndex = 12;
            this.numMaxLength.Value = 1D;
            // 
            // numMinLength
            // 
            this.mElectricProvider.SetElectric(this.numMinLength, true);
            this.numMinLength.Location = new System.Drawing.Point(150, 0);
            this.numMinLength.Maximum = 80D;
            this.numMinLength.Minimum = 1D;
            this.numMinLength.Name = "numMinLength";
            this.mPropertyProvider.SetPath(this.numMinLength, "LengthMin");
            this.numMinLength.Size = new System.Drawing.Size(40, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numMinLength, Cognex.VisionPro.CogSubjectInUseModeConstants.Updated);
            this.numMinLength.TabIndex = 11;
            this.numMinLength.Value = 1D;
            // 
            // lblMaxLength
            // 
            this.lblMaxLength.AutoSize = true;
            this.lblMaxLength.Location = new System.Drawing.Point(0, 27);
            this.lblMaxLength.Name = "lblMaxLength";
            this.lblMaxLength.Size = new System.Drawing.Size(97, 13);
            this.lblMaxLength.TabIndex = 10;
            this.lblMaxLength.Text = "~Maximum Length:";
            // 
            // lblMinLength
            // 
            this.lblMinLength.AutoSize = true;
            this.lblMinLength.Location = new System.Drawing.Point(0, 5);
            this.lblMinLength.Name = "lblMinLength";
            this.lblMinLength.Size = new System.Drawing.Size(94, 13);
            this.lblMinLength.TabIndex = 9;
            this.lblMinLength.Text = "~Minimum Length:";
            // 
            // pnlLengthRange
            // 
            this.pnlLengthRange.Controls.Add(this.numMaxLength);
            this.pnlLengthRange.Controls.Add(this.numMinLength);
            this.pnlLengthRange.Controls.Add(this.lblMinLength);
            this.pnlLengthRange.Controls.Add(this.lblMaxLength);
            this.pnlLengthRange.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLengthRange.Location = new System.Drawing.Point(9, 0);
            this.pnlLengthRange.Name = "pnlLengthRange";
            this.pnlLengthRange.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.pnlLengthRange.Size = new System.Drawing.Size(313, 48);
            this.pnlLengthRange.TabIndex = 13;
            // 
            // CogIDWithLengthRangeEditBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CogIDWithLengthRangeEditBase";
            this.Size = new System.Drawing.Size(322, 267);
            this.pnlBasePanel.ResumeLayout(false);
            this.pnlLengthRange.ResumeLayout(false);
            this.pnlLengthRange.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion
		#endregion
	}
}
