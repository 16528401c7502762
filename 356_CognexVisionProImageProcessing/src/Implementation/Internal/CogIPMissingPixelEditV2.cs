/*
 * Builds a panel of four labeled inputs for a CogIPOneImageMissingPixel subject. Each input is
 * given the property path of the matching subject property: Direction, ValueComputation,
 * GlobalValueMode or FixedGlobalValue. The constructor first builds the controls, then replaces
 * the designer's placeholder texts with localized strings and tooltips, and only then applies the
 * subject-in-use flag. SetupEnablement works out which inputs are enabled from the current
 * subject, and each of the four base notifications overridden here calls it once the base handling
 * has run.
 */
using System.ComponentModel;
using Cognex.VisionPro;
using Cognex.VisionPro.ImageProcessing;
using Cognex.VisionPro.ImageProcessing.Implementation.Resources;
using System.Windows.Forms;
namespace Cognex.VisionPro.ImageProcessing.Implementation.Internal
{
    [ToolboxItem(false)]
    public class CogIPMissingPixelEditV2 : CogEditControlBaseV2
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblDirection;
        private System.Windows.Forms.ComboBox cboDirection;
        private System.Windows.Forms.Label lblValueComputation;
        private System.Windows.Forms.ComboBox cboValueComputation;
        private System.Windows.Forms.Label lblGlobalValueMode;
        private System.Windows.Forms.ComboBox cboGlobalValueMode;
        private System.Windows.Forms.Label lblFixedGlobalValue;
        private System.Windows.Forms.NumericUpDown numFixedGlobalValue;
        /// <summary>
        /// 	simple constructor, creates the control
        /// </summary>
        public CogIPMissingPixelEditV2() : this(false, false) { }
        /// <summary>
        /// 	extended constructor, creates the control
        /// </summary>
        public CogIPMissingPixelEditV2(bool subjectInUse, bool enableDelegateQueuing) :
            base(false, enableDelegateQueuing)
        {
            // Must run first, because LocalizeStrings and SetupEnablement read the control fields
            // created here, which are null until then.
            InitializeComponent();
            LocalizeStrings();
            // Set only after the controls exist; the base constructor is always given false for
            // this flag.
            SubjectInUse = subjectInUse;
        }
        private static string LocalizeString(string key)
        {
            // Every key is looked up against the CogControlsResourceKeys resource type.
            return CogLocalizer.GetString(typeof(CogControlsResourceKeys), key);
        }
        private void SetToolTip(Control ctrl, string key)
        {
            mToolTips.SetToolTip(ctrl, LocalizeString(key));
        }
        /// <summary>
        /// Overwrites the "~"-prefixed placeholder texts set in InitializeComponent, so it must run
        /// after it; each label shares its tooltip key with its input, so hovering either one shows
        /// the same text.
        /// </summary>
        private void LocalizeStrings()
        {
            lblDirection.Text = LocalizeString("RkMissingPixelDirection");
            lblValueComputation.Text = LocalizeString("RkMissingPixelValueComputation");
            lblGlobalValueMode.Text = LocalizeString("RkMissingPixelGlobalValueMode");
            lblFixedGlobalValue.Text = LocalizeString("RkMissingPixelFixedGlobalValue");
            SetToolTip(lblDirection, "RkMissingPixelDirectionTip");
            SetToolTip(cboDirection, "RkMissingPixelDirectionTip");
            SetToolTip(lblValueComputation, "RkMissingPixelValueComputationTip");
            SetToolTip(cboValueComputation, "RkMissingPixelValueComputationTip");
            SetToolTip(lblGlobalValueMode, "RkMissingPixelGlobalValueModeTip");
            SetToolTip(cboGlobalValueMode, "RkMissingPixelGlobalValueModeTip");
            SetToolTip(lblFixedGlobalValue, "RkMissingPixelFixedGlobalValueTip");
            SetToolTip(numFixedGlobalValue, "RkMissingPixelFixedGlobalValueTip");
        }
        private void SetupEnablement()
        {
            // The "as" cast gives null both when there is no subject and when the subject is of
            // another type, and either case disables all four inputs.
            CogIPOneImageMissingPixel subject = GetSubject() as CogIPOneImageMissingPixel;
            bool haveSubject = subject != null;
            // With no subject this stays false, and the direction box is disabled along with the
            // other three inputs.
            bool valComputationConstant = false;
            if (haveSubject && subject.ValueComputation == CogIPOneImageMissingPixelValueComputationConstants.Constant)
                valComputationConstant = true;
            // Direction does not apply to the Constant computation, so it is also disabled in that
            // mode.
            cboDirection.Enabled = haveSubject && !valComputationConstant;
            // Example: a subject whose ValueComputation is Constant leaves this box and the next
            // two enabled while the direction box is disabled.
            cboValueComputation.Enabled = haveSubject;
            cboGlobalValueMode.Enabled = haveSubject;
            numFixedGlobalValue.Enabled = haveSubject;
        }
        protected override void InitializeFromSubject()
        {
            // The base handling runs first here and in the three overrides below, so the
            // enablement set by SetupEnablement is the last applied.
            base.InitializeFromSubject();
            SetupEnablement();
        }
        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();
            SetupEnablement();
        }
        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);
            SetupEnablement();
        }
        protected override void EnableDelegateQueuingChanged()
        {
            base.EnableDelegateQueuingChanged();
            SetupEnablement();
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
        /// Layout stays suspended, and the numeric box's initialization is deferred, until every
        /// property is set; the box's maximum, built from the decimal parts {65535,0,0,0} with
        /// scale 0, gives it a range of 0 to 65535.
        /// </summary>
        private void InitializeComponent()
        {
            // Needed for Designer support - do not modify
            this.lblDirection = new System.Windows.Forms.Label();
            this.cboDirection = new System.Windows.Forms.ComboBox();
            this.lblValueComputation = new System.Windows.Forms.Label();
            this.cboValueComputation = new System.Windows.Forms.ComboBox();
            this.lblGlobalValueMode = new System.Windows.Forms.Label();
            this.cboGlobalValueMode = new System.Windows.Forms.ComboBox();
            this.lblFixedGlobalValue = new System.Windows.Forms.Label();
            this.numFixedGlobalValue = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numFixedGlobalValue)).BeginInit();
            this.SuspendLayout();
            this.lblDirection.AutoSize = true;
            this.lblDirection.Location = new System.Drawing.Point(253, 11);
            this.lblDirection.Name = "lblDirection";
            this.lblDirection.Size = new System.Drawing.Size(59, 13);
            this.lblDirection.TabIndex = 0;
            this.lblDirection.Text = "~Direction:";
            this.mElectricProvider.SetElectric(this.cboDirection, true);
            this.cboDirection.FormattingEnabled = true;
            this.cboDirection.Location = new System.Drawing.Point(256, 27);
            this.cboDirection.Name = "cboDirection";
            this.mPropertyProvider.SetPath(this.cboDirection, "Direction");
            this.cboDirection.Size = new System.Drawing.Size(178, 21);
            this.mPropertyProvider.SetSubjectInUseMode(this.cboDirection, CogSubjectInUseModeConstants.RunTimePropertyValidAtDesignTime);
            this.cboDirection.TabIndex = 1;
            this.lblValueComputation.AutoSize = true;
            this.lblValueComputation.Location = new System.Drawing.Point(18, 11);
            this.lblValueComputation.Name = "lblValueComputation";
            this.lblValueComputation.Size = new System.Drawing.Size(106, 13);
            this.lblValueComputation.TabIndex = 2;
            this.lblValueComputation.Text = "~Value Computation:";
            this.mElectricProvider.SetElectric(this.cboValueComputation, true);
            this.cboValueComputation.FormattingEnabled = true;
            this.cboValueComputation.Location = new System.Drawing.Point(21, 27);
            this.cboValueComputation.Name = "cboValueComputation";
            this.mPropertyProvider.SetPath(this.cboValueComputation, "ValueComputation");
            this.cboValueComputation.Size = new System.Drawing.Size(178, 21);
            this.mPropertyProvider.SetSubjectInUseMode(this.cboValueComputation, CogSubjectInUseModeConstants.RunTimePropertyValidAtDesignTime);
            this.cboValueComputation.TabIndex = 3;
            this.lblGlobalValueMode.AutoSize = true;
            this.lblGlobalValueMode.Location = new System.Drawing.Point(15, 67);
            this.lblGlobalValueMode.Name = "lblGlobalValueMode";
            this.lblGlobalValueMode.Size = new System.Drawing.Size(107, 13);
            this.lblGlobalValueMode.TabIndex = 4;
            this.lblGlobalValueMode.Text = "~Global Value Mode:";
            this.mElectricProvider.SetElectric(this.cboGlobalValueMode, true);
            this.cboGlobalValueMode.FormattingEnabled = true;
            this.cboGlobalValueMode.Location = new System.Drawing.Point(21, 83);
            this.cboGlobalValueMode.Name = "cboGlobalValueMode";
            this.mPropertyProvider.SetPath(this.cboGlobalValueMode, "GlobalValueMode");
            this.cboGlobalValueMode.Size = new System.Drawing.Size(178, 21);
            this.mPropertyProvider.SetSubjectInUseMode(this.cboGlobalValueMode, CogSubjectInUseModeConstants.RunTimePropertyValidAtDesignTime);
            this.cboGlobalValueMode.TabIndex = 5;
            this.lblFixedGlobalValue.AutoSize = true;
            this.lblFixedGlobalValue.Location = new System.Drawing.Point(18, 119);
            this.lblFixedGlobalValue.Name = "lblFixedGlobalValue";
            this.lblFixedGlobalValue.Size = new System.Drawing.Size(105, 13);
            this.lblFixedGlobalValue.TabIndex = 6;
            this.lblFixedGlobalValue.Text = "~Fixed Global Value:";
            this.mElectricProvider.SetElectric(this.numFixedGlobalValue, true);
            this.mElectricProvider.SetElectricIconAlignment(this.numFixedGlobalValue, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.numFixedGlobalValue.Location = new System.Drawing.Point(24, 135);
            this.numFixedGlobalValue.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numFixedGlobalValue.Name = "numFixedGlobalValue";
            this.mPropertyProvider.SetPath(this.numFixedGlobalValue, "FixedGlobalValue");
            this.numFixedGlobalValue.Size = new System.Drawing.Size(175, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numFixedGlobalValue, CogSubjectInUseModeConstants.RunTimePropertyValidAtDesignTime);
            this.numFixedGlobalValue.TabIndex = 7;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.numFixedGlobalValue);
            this.Controls.Add(this.lblFixedGlobalValue);
            this.Controls.Add(this.cboGlobalValueMode);
            this.Controls.Add(this.lblGlobalValueMode);
            this.Controls.Add(this.cboValueComputation);
            this.Controls.Add(this.lblValueComputation);
            this.Controls.Add(this.cboDirection);
            this.Controls.Add(this.lblDirection);
            this.Name = "CogIPMissingPixelEditV2";
            this.Size = new System.Drawing.Size(472, 184);
            ((System.ComponentModel.ISupportInitialize)(this.numFixedGlobalValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
