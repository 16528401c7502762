/*
 * Adds a minimum and a maximum length spinner to the barcode parameter edit base, bound by path to
 * the subject's LengthMin and LengthMax and marked electric. The constructors chain down to one
 * that takes the allowed range, defaulting to 1 through 80, applies it to both spinners after the
 * designer layout is built, then loads localized text and finally sets SubjectInUse.
 */
using System.Windows.Forms;

using Cognex.VisionPro.Barcode;
using Cognex.VisionPro.Controls.Internal;
using Cognex.VisionPro.Barcode.Implementation;

namespace Cognex.VisionPro.Barcode.Implementation.Internal
{
    /// <summary>
    /// Provides a simple interface for derived classes to implement support for length ranges.
    /// </summary>
    /// <seealso cref="CogControlV2"/>
    public class CogBarcodeParamsWithLengthRangeEditBase : CogBarcodeParamsEditBase
    {
        #region InternalCode
        //
        // Constructors

        public CogBarcodeParamsWithLengthRangeEditBase() : this( false, false )
        {
        }

        /// <summary>
        /// Supplies the default range of 1 to 80, the same bounds the designer gives the spinners.
        /// </summary>
        public CogBarcodeParamsWithLengthRangeEditBase( bool subjectInUse, bool enableDelegateQueuing ) : this( subjectInUse, enableDelegateQueuing, 1, 80 )
        {
        }

        /// <summary>
        /// As in the other edit controls, the base is built with subjectInUse false and the real
        /// value is set after all controls are ready.
        /// </summary>
        public CogBarcodeParamsWithLengthRangeEditBase( bool subjectInUse, bool enableDelegateQueuing, double rangeMin, double rangeMax ) : 
            base( false, enableDelegateQueuing )
        {
            // this call to InitializeComponents can't be removed.  It causes the event handlers
            // in derived classes to be invoked
            InitializeComponent();

            // Both spinners share one range, so a minimum and a maximum entered at the range ends
            // stay within the same bounds, for example 1 and 80 with the defaults.
            this.numMinLength.Minimum = rangeMin;
            this.numMaxLength.Minimum = rangeMin;
            this.numMinLength.Maximum = rangeMax;
            this.numMaxLength.Maximum = rangeMax;

            // Runs after the controls exist because it writes their Text and tooltips.
            LocalizeStrings();

            // init subject in use value will set the control's range if we are subject in
            // use
            this.SubjectInUse = subjectInUse;
        }
        
        // Private methods

        private void LocalizeStrings()
        {
            // Each label and its spinner receive the same tooltip key, so hovering over either
            // shows the same help.
            lblMinLength.Text = CogBarcodeParamsEditBase.LocalizeString( "Rk1064" );
            lblMaxLength.Text = CogBarcodeParamsEditBase.LocalizeString( "Rk1066" );
            mToolTips.SetToolTip( lblMinLength, CogBarcodeParamsEditBase.LocalizeString( "Rk1065" ) );
            mToolTips.SetToolTip( numMinLength, CogBarcodeParamsEditBase.LocalizeString( "Rk1065" ) );
            mToolTips.SetToolTip( lblMaxLength, CogBarcodeParamsEditBase.LocalizeString( "Rk1067" ) );
            mToolTips.SetToolTip( numMaxLength, CogBarcodeParamsEditBase.LocalizeString( "Rk1067" ) );
        }
        
        #endregion

        #region DesignerGeneratedCode
        // Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Disposes designer components only when called explicitly, then always hands off to
            // the base.
            if( disposing )
            {
                if (components != null)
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
        private void InitializeComponent()
        {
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
            this.pnlBasePanel.Controls.Add( this.pnlLengthRange );
            this.pnlBasePanel.Size = new System.Drawing.Size( 322, 267 );
            // 
            // numMaxLength
            // 
            this.mElectricProvider.SetElectric( this.numMaxLength, true );
            this.numMaxLength.Location = new System.Drawing.Point( 150, 22 );
            this.numMaxLength.Maximum = 80;
            this.numMaxLength.Minimum = 1;
            this.numMaxLength.Name = "numMaxLength";
            this.mPropertyProvider.SetPath( this.numMaxLength, "LengthMax" );
            this.numMaxLength.Size = new System.Drawing.Size( 40, 20 );
            this.mPropertyProvider.SetSubjectInUseMode( this.numMaxLength, Cognex.VisionPro.CogSubjectInUseModeConstants.OnFailStop );
            this.numMaxLength.TabIndex = 12;
            this.numMaxLength.Value = 1;
            // 
            // numMinLength
            // 
            this.mElectricProvider.SetElectric( this.numMinLength, true );
            this.numMinLength.Location = new System.Drawing.Point( 150, 0 );
            this.numMinLength.Maximum = 80;
            this.numMinLength.Minimum = 1;
            this.numMinLength.Name = "numMinLength";
            this.mPropertyProvider.SetPath( this.numMinLength, "LengthMin" );
            this.numMinLength.Size = new System.Drawing.Size( 40, 20 );
            this.mPropertyProvider.SetSubjectInUseMode( this.numMinLength, Cognex.VisionPro.CogSubjectInUseModeConstants.OnFailStop );
            this.numMinLength.TabIndex = 11;
            this.numMinLength.Value = 1;
            // 
            // lblMaxLength
            // 
            this.lblMaxLength.AutoSize = true;
            this.lblMaxLength.Location = new System.Drawing.Point( 0, 27 );
            this.lblMaxLength.Name = "lblMaxLength";
            this.lblMaxLength.Size = new System.Drawing.Size( 97, 13 );
            this.lblMaxLength.TabIndex = 10;
            this.lblMaxLength.Text = "~Maximum Length:";
            // 
            // lblMinLength
            // 
            this.lblMinLength.AutoSize = true;
            this.lblMinLength.Location = new System.Drawing.Point( 0, 5 );
            this.lblMinLength.Name = "lblMinLength";
            this.lblMinLength.Size = new System.Drawing.Size( 94, 13 );
            this.lblMinLength.TabIndex = 9;
            this.lblMinLength.Text = "~Minimum Length:";
            // 
            // pnlLengthRange
            // 
            this.pnlLengthRange.Controls.Add( this.numMaxLength );
            this.pnlLengthRange.Controls.Add( this.numMinLength );
            this.pnlLengthRange.Controls.Add( this.lblMinLength );
            this.pnlLengthRange.Controls.Add( this.lblMaxLength );
            this.pnlLengthRange.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLengthRange.Location = new System.Drawing.Point( 9, 0 );
            this.pnlLengthRange.Name = "pnlLengthRange";
            this.pnlLengthRange.Padding = new System.Windows.Forms.Padding( 0, 0, 3, 0 );
            this.pnlLengthRange.Size = new System.Drawing.Size( 313, 48 );
            this.pnlLengthRange.TabIndex = 13;
            // 
            // CogBarcodeParamsWithLengthRangeEditBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CogBarcodeParamsWithLengthRangeEditBase";
            this.Size = new System.Drawing.Size( 322, 267 );
            this.pnlBasePanel.ResumeLayout( false );
            this.pnlLengthRange.ResumeLayout( false );
            this.pnlLengthRange.PerformLayout();
            this.ResumeLayout( false );

        }
        #endregion

        // Fields
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Designer-created controls; the two spinners get their range from the constructor, not
        /// just from the designer values.
        /// </summary>
        private Cognex.VisionPro.Implementation.CogNumericUpDown numMaxLength;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numMinLength;
        private System.Windows.Forms.Label lblMaxLength;
        private System.Windows.Forms.Label lblMinLength;
        private System.Windows.Forms.Panel pnlLengthRange;
        #endregion
    }
}
