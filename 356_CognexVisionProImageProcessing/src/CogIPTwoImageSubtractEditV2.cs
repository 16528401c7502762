/*
 * Supplies an editing control for a two-image subtract tool, built on CogIPTwoImageEditBaseV2.
 * InitializeComponent creates a group of four radio buttons, each bound through mPropertyProvider
 * to "RunParams.OverflowMode" with its own value. LocalizeStrings then replaces their placeholder
 * texts and adds tooltips. The base class gets images and regions through the overridden
 * properties and sends alignment back through the two alignment setters. Each of these resolves
 * the tool through Subject, so it returns null or does nothing while no tool is attached.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.ImageProcessing;
using Cognex.VisionPro.ImageProcessing.Implementation;
using Cognex.VisionPro.ImageProcessing.Implementation.Resources;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.ImageProcessing
{
    [ToolboxBitmap(typeof(Cognex.VisionPro.ImageProcessing.CogIPTwoImageSubtractEditV2))]
    [ToolboxItem(true)]
    public class CogIPTwoImageSubtractEditV2 : CogIPTwoImageEditBaseV2
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.GroupBox grpOverflowMode;

        private System.Windows.Forms.RadioButton radOverflowMode3;

        private System.Windows.Forms.RadioButton radOverflowMode2;

        private System.Windows.Forms.RadioButton radOverflowMode1;

        private System.Windows.Forms.RadioButton radOverflowMode;

        public CogIPTwoImageSubtractEditV2()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // This has to follow InitializeComponent, because the five controls it labels are only
            // created there.
            LocalizeStrings();
        }

        /// <summary>
        /// Gets or sets the ICogTool that this instance uses to setup and run.
        /// </summary>
        [ Browsable( false ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public new CogIPTwoImageSubtractTool Subject
        {
            get
            {
                // The as cast returns null when no tool is set or when the base holds a tool of
                // another type, and every member below treats that null as no tool.
                return GetSubject() as CogIPTwoImageSubtractTool;
            }
            set
            {
                // No type check is made here, and the value goes straight to the base's
                // SetSubject.
                SetSubject( value );
            }
        }

        /// <summary>
        /// Set ImageAlignment x,y for InputImageA input image
        /// </summary>
        /// <param name="x"> Sets the x-coordinate alignment in pixel units of input image A.</param>
        /// <param name="y"> Sets the y-coordinate alignment in pixel units of input image A.</param>
        protected override void SetImageAAlignment(double x, double y)
        {
            AssertSafe();

            // Each read of RunParams evaluates Subject again, and when it is null the coordinates
            // are dropped without error.
            if (RunParams != null)
            {
                RunParams.ImageAAlignmentX = x;
                RunParams.ImageAAlignmentY = y;
            }
        }

        /// <summary>
        /// Set ImageAlignment x,y for InputImageB input image
        /// </summary>
        /// <param name="x"> Sets the x-coordinate alignment in pixel units of input image B.</param>
        /// <param name="y"> Sets the y-coordinate alignment in pixel units of input image B.</param>
        protected override void SetImageBAlignment(double x, double y)
        {
            AssertSafe();

            // This mirrors the image A setter but writes the B coordinates, and with no tool
            // attached nothing is stored.
            if (RunParams != null)
            {
                RunParams.ImageBAlignmentX = x;
                RunParams.ImageBAlignmentY = y;
            }
        }

        #region Abstract CogIPTwoImageEditBase implementation

        protected override ICogImage InputImageA
        {
            get
            {
                AssertSafe();
                // This is null when no tool is attached, which the base receives as having no
                // image A.
                return (Subject == null) ? null : Subject.InputImageA;
            }
        }

        protected override ICogImage InputImageB
        {
            get
            {
                AssertSafe();
                return (Subject == null) ? null : Subject.InputImageB;
            }
        }

        protected override ICogRegion RegionA
        {
            get
            {
                AssertSafe();
                // Returns the tool's region for image A, or null when no tool is attached.
                return (Subject == null) ? null : Subject.RegionA;
            }
        }

        protected override ICogRegion RegionB
        {
            get
            {
                AssertSafe();
                return (Subject == null) ? null : Subject.RegionB;
            }
        }

        protected override void OnHelpClick()
        {
            // Opens the help topic for this control, passing its name, a localized title from
            // CogControlsResourceKeys, the help file and the page within it.
            base.ShowBrowsigatorHelp( "CogIPTwoImageSubtractEditV2", CogLocalizer.GetString( typeof( CogControlsResourceKeys ), "RkBrowsigatorCogIPTwoImageSubtractEditV2" ), @"ControlReference.chm", @"Cognex.IPTwoImageSubtract.html" );
        }
        #endregion

         /// <summary>
        /// This helper method intializes the user interface elements and
        /// tooltips with localized strings.
        /// </summary>
        private void LocalizeStrings()
        {
            // The keys mix RkIPOneImage, RkIPTwoImageAdd and RkIPTwoImageSubtract prefixes, and
            // only the absolute value label and its tooltip use subtract-specific keys.
            this.grpOverflowMode.Text = LocalizeString("RkIPOneImage1097");
            this.radOverflowMode.Text = LocalizeString("RkIPTwoImageAdd1008");//Bounded
            this.radOverflowMode1.Text = LocalizeString("RkIPOneImage1099");//Wrap
            this.radOverflowMode2.Text = LocalizeString("RkIPTwoImageAdd1012");//Shift
            this.radOverflowMode3.Text = LocalizeString("RkIPTwoImageSubtract1000");//AbsoluteValue
            // Tooltips go onto mToolTips, which this class does not create, so it must already
            // exist when the constructor calls this method.
            this.mToolTips.SetToolTip(this.grpOverflowMode, LocalizeString("RkIPOneImage1098"));
            this.mToolTips.SetToolTip(this.radOverflowMode, LocalizeString("RkIPTwoImageAdd1009"));
            this.mToolTips.SetToolTip(this.radOverflowMode1, LocalizeString("RkIPOneImage1100"));
            this.mToolTips.SetToolTip(this.radOverflowMode2, LocalizeString("RkIPTwoImageAdd1013"));
            this.mToolTips.SetToolTip(this.radOverflowMode3, LocalizeString("RkIPTwoImageSubtract1005"));
        }

        /// <summary>
        /// The run parameters are fetched anew from Subject on each read and are null with no tool
        /// attached. The designer binding paths for all four overflow buttons begin with RunParams.
        /// </summary>
        private CogIPTwoImageSubtract RunParams
        {
            get
            {
                AssertSafe();

                if (Subject == null)
                    return null;

                return (Subject.RunParams);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only when disposing is true, and the base Dispose is
            // called either way.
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
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogIPTwoImageSubtractEditV2));
            this.grpOverflowMode = new System.Windows.Forms.GroupBox();
            this.radOverflowMode3 = new System.Windows.Forms.RadioButton();
            this.radOverflowMode2 = new System.Windows.Forms.RadioButton();
            this.radOverflowMode1 = new System.Windows.Forms.RadioButton();
            this.radOverflowMode = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tpgSettings.SuspendLayout();
            this.grpOverflowMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tbrButtons
            // 
            this.tbrButtons.Size = new System.Drawing.Size(748, 28);
            // 
            // tabControl
            // 
            this.tabControl.Size = new System.Drawing.Size(489, 385);
            // 
            // tpgSettings
            // 
            this.tpgSettings.Controls.Add(this.grpOverflowMode);
            this.tpgSettings.Size = new System.Drawing.Size(481, 359);
            // 
            // grpOverflowMode
            // 
            this.grpOverflowMode.Controls.Add(this.radOverflowMode3);
            this.grpOverflowMode.Controls.Add(this.radOverflowMode2);
            this.grpOverflowMode.Controls.Add(this.radOverflowMode1);
            this.grpOverflowMode.Controls.Add(this.radOverflowMode);
            this.grpOverflowMode.Location = new System.Drawing.Point(8, 10);
            this.grpOverflowMode.Name = "grpOverflowMode";
            this.grpOverflowMode.Size = new System.Drawing.Size(209, 129);
            this.grpOverflowMode.TabIndex = 0;
            this.grpOverflowMode.TabStop = false;
            this.grpOverflowMode.Text = "~Overflow Mode";
            // 
            // radOverflowMode3
            // 
            this.radOverflowMode3.AutoSize = true;
            this.mElectricProvider.SetElectric(this.radOverflowMode3, true);
            this.mElectricProvider.SetElectricIconHidden(this.radOverflowMode3, true);
            this.radOverflowMode3.Location = new System.Drawing.Point(16, 96);
            this.radOverflowMode3.Name = "radOverflowMode3";
            this.mPropertyProvider.SetPath(this.radOverflowMode3, "RunParams.OverflowMode");
            this.radOverflowMode3.Size = new System.Drawing.Size(103, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radOverflowMode3, Cognex.VisionPro.CogSubjectInUseModeConstants.PropertyMustNotChange);
            this.radOverflowMode3.TabIndex = 0;
            this.radOverflowMode3.Text = "~Absolute Value";
            this.radOverflowMode3.UseVisualStyleBackColor = true;
            this.mPropertyProvider.SetValue(this.radOverflowMode3, 3);
            // 
            // radOverflowMode2
            // 
            this.radOverflowMode2.AutoSize = true;
            this.mElectricProvider.SetElectric(this.radOverflowMode2, true);
            this.mElectricProvider.SetElectricIconHidden(this.radOverflowMode2, true);
            this.radOverflowMode2.Location = new System.Drawing.Point(16, 72);
            this.radOverflowMode2.Name = "radOverflowMode2";
            this.mPropertyProvider.SetPath(this.radOverflowMode2, "RunParams.OverflowMode");
            this.radOverflowMode2.Size = new System.Drawing.Size(53, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radOverflowMode2, Cognex.VisionPro.CogSubjectInUseModeConstants.PropertyMustNotChange);
            this.radOverflowMode2.TabIndex = 0;
            this.radOverflowMode2.Text = "~Shift";
            this.radOverflowMode2.UseVisualStyleBackColor = true;
            this.mPropertyProvider.SetValue(this.radOverflowMode2, 2);
            // 
            // radOverflowMode1
            // 
            this.radOverflowMode1.AutoSize = true;
            this.mElectricProvider.SetElectric(this.radOverflowMode1, true);
            this.mElectricProvider.SetElectricIconHidden(this.radOverflowMode1, true);
            this.radOverflowMode1.Location = new System.Drawing.Point(16, 48);
            this.radOverflowMode1.Name = "radOverflowMode1";
            this.mPropertyProvider.SetPath(this.radOverflowMode1, "RunParams.OverflowMode");
            this.radOverflowMode1.Size = new System.Drawing.Size(58, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radOverflowMode1, Cognex.VisionPro.CogSubjectInUseModeConstants.PropertyMustNotChange);
            this.radOverflowMode1.TabIndex = 0;
            this.radOverflowMode1.Text = "~Wrap";
            this.radOverflowMode1.UseVisualStyleBackColor = true;
            this.mPropertyProvider.SetValue(this.radOverflowMode1, 1);
            // 
            // radOverflowMode
            // 
            this.radOverflowMode.AutoSize = true;
            this.mElectricProvider.SetElectric(this.radOverflowMode, true);
            this.radOverflowMode.Location = new System.Drawing.Point(16, 24);
            this.radOverflowMode.Name = "radOverflowMode";
            this.mPropertyProvider.SetPath(this.radOverflowMode, "RunParams.OverflowMode");
            this.radOverflowMode.Size = new System.Drawing.Size(75, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radOverflowMode, Cognex.VisionPro.CogSubjectInUseModeConstants.PropertyMustNotChange);
            this.radOverflowMode.TabIndex = 0;
            this.radOverflowMode.Text = "~Bounded";
            this.radOverflowMode.UseVisualStyleBackColor = true;
            // 
            // CogIPTwoImageSubtractEditV2
            // 
            this.Name = "CogIPTwoImageSubtractEditV2";
            ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tpgSettings.ResumeLayout(false);
            this.grpOverflowMode.ResumeLayout(false);
            this.grpOverflowMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
