/*
 * Supplies an editing control for a two-image min/max tool, built on CogIPTwoImageEditBaseV2. The
 * constructor builds a group with two radio buttons, each bound through mPropertyProvider to
 * "RunParams.Operation", and then replaces their placeholder texts with localized strings. The
 * base class reads the tool's images and regions through the overridden properties and sends
 * alignment back through SetImageAAlignment and SetImageBAlignment. All of these go through
 * Subject, so they return null or do nothing while no tool is attached.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.ImageProcessing;
using Cognex.VisionPro.ImageProcessing.Implementation;
using Cognex.VisionPro.ImageProcessing.Implementation.Resources;

namespace Cognex.VisionPro.ImageProcessing
{
    [ToolboxBitmap(typeof(Cognex.VisionPro.ImageProcessing.CogIPTwoImageMinMaxEditV2))]
    [ToolboxItem(true)]
    public class CogIPTwoImageMinMaxEditV2 : CogIPTwoImageEditBaseV2
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.GroupBox grpOperation;

        private System.Windows.Forms.RadioButton radOperation1;

        private System.Windows.Forms.RadioButton radOperation;

        public CogIPTwoImageMinMaxEditV2()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // This must run after InitializeComponent, because the group and radio buttons it
            // labels are created there, and it overwrites the designer's placeholder texts.
            LocalizeStrings();
        }

        /// <summary>
        /// Gets or sets the ICogTool that this instance uses to setup and run.
        /// </summary>
        [ Browsable( false ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public new CogIPTwoImageMinMaxTool Subject
        {
            get
            {
                // The as cast yields null both when no tool is set and when the base holds a tool
                // of another type, and every member below treats that null as no tool.
                return GetSubject() as CogIPTwoImageMinMaxTool;
            }
            set
            {
                // The setter makes no type check of its own and passes the value straight to the
                // base's SetSubject.
                base.SetSubject( value );
            }
        }
        protected override void SetImageAAlignment(double x, double y)
        {
            AssertSafe();

            // Each read of RunParams resolves Subject again, and when there is no tool the
            // coordinates are dropped without error.
            if (RunParams != null)
            {
                RunParams.ImageAAlignmentX = x;
                RunParams.ImageAAlignmentY = y;
            }
        }

        protected override void SetImageBAlignment(double x, double y)
        {
            AssertSafe();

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
            base.ShowBrowsigatorHelp( "CogIPTwoImageMinMaxEditV2", CogLocalizer.GetString( typeof( CogControlsResourceKeys ), "RkBrowsigatorCogIPTwoImageMinMaxEditV2" ), @"ControlReference.chm", @"Cognex.IPTwoImageMinMax.html" );
        }
        #endregion

         /// <summary>
        /// This helper method intializes the user interface elements and
        /// tooltips with localized strings.
        /// </summary>
        private void LocalizeStrings()
        {
            this.grpOperation.Text = LocalizeString("RkIPOneImage1144");
            this.radOperation.Text = LocalizeString("RkIPTwoImageMinMax1008");
            this.radOperation1.Text = LocalizeString("RkIPTwoImageMinMax1010");
            this.mToolTips.SetToolTip(this.grpOperation, LocalizeString("RkIPTwoImageMinMax1007"));
            this.mToolTips.SetToolTip(this.radOperation, LocalizeString("RkIPTwoImageMinMax1009"));
            this.mToolTips.SetToolTip(this.radOperation1, LocalizeString("RkIPTwoImageMinMax1011"));
        }

        /// <summary>
        /// The tool's run parameters are fetched fresh on every read, and the property returns null
        /// with no tool attached. The alignment setters write through it, and the designer binding
        /// paths for both radio buttons begin with RunParams.
        /// </summary>
        private CogIPTwoImageMinMax RunParams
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
            // Managed components are released only on an explicit Dispose, and the base Dispose is
            // called in either case.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogIPTwoImageMinMaxEditV2));
            this.grpOperation = new System.Windows.Forms.GroupBox();
            this.radOperation1 = new System.Windows.Forms.RadioButton();
            this.radOperation = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tpgSettings.SuspendLayout();
            this.grpOperation.SuspendLayout();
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
            this.tpgSettings.Controls.Add(this.grpOperation);
            this.tpgSettings.Size = new System.Drawing.Size(481, 359);
            // 
            // grpOperation
            // 
            this.grpOperation.Controls.Add(this.radOperation1);
            this.grpOperation.Controls.Add(this.radOperation);
            this.grpOperation.Location = new System.Drawing.Point(8, 10);
            this.grpOperation.Name = "grpOperation";
            this.grpOperation.Size = new System.Drawing.Size(209, 73);
            this.grpOperation.TabIndex = 0;
            this.grpOperation.TabStop = false;
            this.grpOperation.Text = "~Operation";
            // 
            // radOperation1
            // 
            this.radOperation1.AutoSize = true;
            this.mElectricProvider.SetElectric(this.radOperation1, true);
            this.mElectricProvider.SetElectricIconHidden(this.radOperation1, true);
            this.radOperation1.Location = new System.Drawing.Point(16, 46);
            this.radOperation1.Name = "radOperation1";
            this.mPropertyProvider.SetPath(this.radOperation1, "RunParams.Operation");
            this.radOperation1.Size = new System.Drawing.Size(52, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radOperation1, Cognex.VisionPro.CogSubjectInUseModeConstants.PropertyMustNotChange);
            this.radOperation1.TabIndex = 0;
            this.radOperation1.Text = "~Max";
            this.radOperation1.UseVisualStyleBackColor = true;
            this.mPropertyProvider.SetValue(this.radOperation1, 1);
            // 
            // radOperation
            // 
            this.radOperation.AutoSize = true;
            this.mElectricProvider.SetElectric(this.radOperation, true);
            this.radOperation.Location = new System.Drawing.Point(16, 22);
            this.radOperation.Name = "radOperation";
            this.mPropertyProvider.SetPath(this.radOperation, "RunParams.Operation");
            this.radOperation.Size = new System.Drawing.Size(49, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radOperation, Cognex.VisionPro.CogSubjectInUseModeConstants.PropertyMustNotChange);
            this.radOperation.TabIndex = 0;
            this.radOperation.Text = "~Min";
            this.radOperation.UseVisualStyleBackColor = true;
            // 
            // CogIPTwoImageMinMaxEditV2
            // 
            this.Name = "CogIPTwoImageMinMaxEditV2";
            ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tpgSettings.ResumeLayout(false);
            this.grpOperation.ResumeLayout(false);
            this.grpOperation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
