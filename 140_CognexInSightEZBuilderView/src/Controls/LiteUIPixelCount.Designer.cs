using Cognex.InSight.EZBuilderView.Properties;

namespace Cognex.InSight.EZBuilderView.Controls
{
    partial class LiteUIPixelCount
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LiteUIPixelCount));
            this.tblSettings = new System.Windows.Forms.TableLayoutPanel();
            this.lblWhiteRange = new EZLabel();
            this.trbThreshold = new SolmetorLitePixelCountWhiteRangeTrackBarControl();
            this.trbPixelCount = new SolmetorLitePixelCountResultAndPassRangeTrackBarControl();
            this.btnPolarity = new SolmetorLitePixelCountPolarityControl();
            this.lblPixelCountMeterAndPassRange = new EZLabel();
            this.btnPixelSelectorAuto = new Cognex.Controls.Button();
            this.btnPassRangeAuto = new Cognex.Controls.Button();
            this.trackBarRange1 = new Telerik.WinControls.UI.TrackBarRange();
            this.default2 = new Telerik.WinControls.UI.TrackBarRange();
            this.picPassFail = new System.Windows.Forms.PictureBox();
            this.tlpToolParameters = new System.Windows.Forms.TableLayoutPanel();
            this.lblImageInput = new EZLabel();
            this.cboImageInput = new ImageDropdownControl();
            this.chkIncludeInJobPass = new SolmetorCheckBoxControl();
            this.ezLabel1 = new EZLabel();
            this.lblToolName = new EZLabel();
            this.txtName = new SolmetorEditToolNameControl();
            this.btnFixture = new SolmetorLiteFixtureControl();
            this.lblEnabled = new EZLabel();
            this.cboEnabled = new SolmetorComboBoxControl();
            this.txtDescription = new SolmetorEditStringControl();
            this.lblDescription = new EZLabel();
            this.lblFixture = new EZLabel();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.tlpPassFailParameters = new System.Windows.Forms.TableLayoutPanel();
            this.tlpPassFail = new System.Windows.Forms.TableLayoutPanel();
            this.lblPassFail = new EZLabel();
            this.tlpAutoRange = new System.Windows.Forms.TableLayoutPanel();
            this.btnInvert = new SolmetorLiteInvertControl();
            this.dispExecutionTime = new SolmetorFloatDisplayControl();
            this.lblExecutionTime = new EZLabel();
            this.btnShowDetails = new SolmetorLiteShowDetailsControl();
            this.tblSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPassFail)).BeginInit();
            this.tlpToolParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboImageInput)).BeginInit();
            this.tlpMain.SuspendLayout();
            this.tlpPassFailParameters.SuspendLayout();
            this.tlpPassFail.SuspendLayout();
            this.tlpAutoRange.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblSettings
            // 
            resources.ApplyResources(this.tblSettings, "tblSettings");
            this.tblSettings.Controls.Add(this.lblWhiteRange, 0, 0);
            this.tblSettings.Controls.Add(this.trbThreshold, 2, 1);
            this.tblSettings.Controls.Add(this.trbPixelCount, 2, 3);
            this.tblSettings.Controls.Add(this.btnPolarity, 4, 1);
            this.tblSettings.Controls.Add(this.lblPixelCountMeterAndPassRange, 0, 2);
            this.tblSettings.Controls.Add(this.btnPixelSelectorAuto, 0, 1);
            this.tblSettings.Controls.Add(this.btnPassRangeAuto, 0, 3);
            this.tblSettings.Name = "tblSettings";
            // 
            // lblWhiteRange
            // 
            this.tblSettings.SetColumnSpan(this.lblWhiteRange, 5);
            resources.ApplyResources(this.lblWhiteRange, "lblWhiteRange");
            this.lblWhiteRange.Name = "lblWhiteRange";
            this.lblWhiteRange.TabStop = false;
            // 
            // trbThreshold
            // 
            resources.ApplyResources(this.trbThreshold, "trbThreshold");
            this.trbThreshold.ForceDisabled = false;
            this.trbThreshold.Name = "trbThreshold";
            this.trbThreshold.TabStop = false;
            // 
            // trbPixelCount
            // 
            resources.ApplyResources(this.trbPixelCount, "trbPixelCount");
            this.tblSettings.SetColumnSpan(this.trbPixelCount, 3);
            this.trbPixelCount.ForceDisabled = false;
            this.trbPixelCount.Name = "trbPixelCount";
            this.trbPixelCount.TabStop = false;
            // 
            // btnPolarity
            // 
            this.btnPolarity.ForceDisabled = false;
            resources.ApplyResources(this.btnPolarity, "btnPolarity");
            this.btnPolarity.Name = "btnPolarity";
            // 
            // lblPixelCountMeterAndPassRange
            // 
            this.tblSettings.SetColumnSpan(this.lblPixelCountMeterAndPassRange, 5);
            resources.ApplyResources(this.lblPixelCountMeterAndPassRange, "lblPixelCountMeterAndPassRange");
            this.lblPixelCountMeterAndPassRange.Name = "lblPixelCountMeterAndPassRange";
            this.lblPixelCountMeterAndPassRange.TabStop = false;
            // 
            // btnPixelSelectorAuto
            // 
            resources.ApplyResources(this.btnPixelSelectorAuto, "btnPixelSelectorAuto");
            this.btnPixelSelectorAuto.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnPixelSelectorAuto.Name = "btnPixelSelectorAuto";
            this.btnPixelSelectorAuto.TextWrap = false;
            this.btnPixelSelectorAuto.UseVisualStyleBackColor = true;
            // 
            // btnPassRangeAuto
            // 
            resources.ApplyResources(this.btnPassRangeAuto, "btnPassRangeAuto");
            this.btnPassRangeAuto.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnPassRangeAuto.Name = "btnPassRangeAuto";
            this.btnPassRangeAuto.TextWrap = false;
            this.btnPassRangeAuto.UseVisualStyleBackColor = true;
            // 
            // trackBarRange1
            // 
            this.trackBarRange1.End = 120F;
            // 
            // default2
            // 
            this.default2.End = 128F;
            this.default2.Text = "default2";
            // 
            // picPassFail
            // 
            resources.ApplyResources(this.picPassFail, "picPassFail");
            this.picPassFail.Name = "picPassFail";
            this.picPassFail.TabStop = false;
            // 
            // tlpToolParameters
            // 
            resources.ApplyResources(this.tlpToolParameters, "tlpToolParameters");
            this.tlpToolParameters.Controls.Add(this.lblImageInput, 0, 1);
            this.tlpToolParameters.Controls.Add(this.cboImageInput, 1, 1);
            this.tlpToolParameters.Controls.Add(this.chkIncludeInJobPass, 1, 2);
            this.tlpToolParameters.Controls.Add(this.ezLabel1, 0, 2);
            this.tlpToolParameters.Controls.Add(this.lblToolName, 0, 0);
            this.tlpToolParameters.Controls.Add(this.txtName, 1, 0);
            this.tlpToolParameters.Controls.Add(this.btnFixture, 1, 4);
            this.tlpToolParameters.Controls.Add(this.lblEnabled, 0, 3);
            this.tlpToolParameters.Controls.Add(this.cboEnabled, 1, 3);
            this.tlpToolParameters.Controls.Add(this.txtDescription, 1, 5);
            this.tlpToolParameters.Controls.Add(this.lblDescription, 0, 5);
            this.tlpToolParameters.Controls.Add(this.lblFixture, 0, 4);
            this.tlpToolParameters.Name = "tlpToolParameters";
            // 
            // lblImageInput
            // 
            resources.ApplyResources(this.lblImageInput, "lblImageInput");
            this.lblImageInput.Name = "lblImageInput";
            this.lblImageInput.TabStop = false;
            // 
            // cboImageInput
            // 
            resources.ApplyResources(this.cboImageInput, "cboImageInput");
            this.cboImageInput.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboImageInput.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboImageInput.Name = "cboImageInput";
            this.cboImageInput.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboImageInput.SelectedTextValue = null;
            this.cboImageInput.SuspendSelectionEvents = false;
            // 
            // chkIncludeInJobPass
            // 
            resources.ApplyResources(this.chkIncludeInJobPass, "chkIncludeInJobPass");
            this.chkIncludeInJobPass.CheckBoxText = null;
            this.chkIncludeInJobPass.ForceDisabled = false;
            this.chkIncludeInJobPass.ListBoxText = null;
            this.chkIncludeInJobPass.ListBoxToolTip = null;
            this.chkIncludeInJobPass.Name = "chkIncludeInJobPass";
            this.chkIncludeInJobPass.UseCheckBoxText = false;
            // 
            // ezLabel1
            // 
            resources.ApplyResources(this.ezLabel1, "ezLabel1");
            this.ezLabel1.Name = "ezLabel1";
            this.ezLabel1.TabStop = false;
            // 
            // lblToolName
            // 
            resources.ApplyResources(this.lblToolName, "lblToolName");
            this.lblToolName.Name = "lblToolName";
            this.lblToolName.TabStop = false;
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // btnFixture
            // 
            resources.ApplyResources(this.btnFixture, "btnFixture");
            this.btnFixture.Name = "btnFixture";
            // 
            // lblEnabled
            // 
            resources.ApplyResources(this.lblEnabled, "lblEnabled");
            this.lblEnabled.Name = "lblEnabled";
            this.lblEnabled.TabStop = false;
            // 
            // cboEnabled
            // 
            resources.ApplyResources(this.cboEnabled, "cboEnabled");
            this.cboEnabled.ForceDisabled = false;
            this.cboEnabled.Name = "cboEnabled";
            // 
            // txtDescription
            // 
            this.txtDescription.AcceptsReturn = false;
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.ForceDisabled = false;
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.TabStop = false;
            // 
            // lblFixture
            // 
            resources.ApplyResources(this.lblFixture, "lblFixture");
            this.lblFixture.Name = "lblFixture";
            this.lblFixture.TabStop = false;
            // 
            // tlpMain
            // 
            resources.ApplyResources(this.tlpMain, "tlpMain");
            this.tlpMain.Controls.Add(this.tlpPassFailParameters, 0, 0);
            this.tlpMain.Controls.Add(this.tlpToolParameters, 2, 0);
            this.tlpMain.Name = "tlpMain";
            // 
            // tlpPassFailParameters
            // 
            resources.ApplyResources(this.tlpPassFailParameters, "tlpPassFailParameters");
            this.tlpPassFailParameters.Controls.Add(this.tlpPassFail, 0, 0);
            this.tlpPassFailParameters.Controls.Add(this.tblSettings, 0, 2);
            this.tlpPassFailParameters.Controls.Add(this.tlpAutoRange, 0, 3);
            this.tlpPassFailParameters.Name = "tlpPassFailParameters";
            // 
            // tlpPassFail
            // 
            resources.ApplyResources(this.tlpPassFail, "tlpPassFail");
            this.tlpPassFail.Controls.Add(this.picPassFail, 0, 0);
            this.tlpPassFail.Controls.Add(this.lblPassFail, 1, 0);
            this.tlpPassFail.Name = "tlpPassFail";
            // 
            // lblPassFail
            // 
            resources.ApplyResources(this.lblPassFail, "lblPassFail");
            this.lblPassFail.Name = "lblPassFail";
            this.lblPassFail.TabStop = false;
            // 
            // tlpAutoRange
            // 
            resources.ApplyResources(this.tlpAutoRange, "tlpAutoRange");
            this.tlpAutoRange.Controls.Add(this.btnInvert, 2, 0);
            this.tlpAutoRange.Controls.Add(this.dispExecutionTime, 5, 0);
            this.tlpAutoRange.Controls.Add(this.lblExecutionTime, 4, 0);
            this.tlpAutoRange.Controls.Add(this.btnShowDetails, 3, 0);
            this.tlpAutoRange.Name = "tlpAutoRange";
            // 
            // btnInvert
            // 
            resources.ApplyResources(this.btnInvert, "btnInvert");
            this.btnInvert.ForceDisabled = false;
            this.btnInvert.Name = "btnInvert";
            // 
            // dispExecutionTime
            // 
            resources.ApplyResources(this.dispExecutionTime, "dispExecutionTime");
            this.dispExecutionTime.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dispExecutionTime.ForceDisabled = false;
            this.dispExecutionTime.Name = "dispExecutionTime";
            this.dispExecutionTime.TabStop = false;
            // 
            // lblExecutionTime
            // 
            resources.ApplyResources(this.lblExecutionTime, "lblExecutionTime");
            this.lblExecutionTime.Name = "lblExecutionTime";
            this.lblExecutionTime.TabStop = false;
            // 
            // btnShowDetails
            // 
            this.btnShowDetails.ForceDisabled = false;
            resources.ApplyResources(this.btnShowDetails, "btnShowDetails");
            this.btnShowDetails.Name = "btnShowDetails";
            // 
            // LiteUIPixelCount
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDark;
            this.Controls.Add(this.tlpMain);
            this.Name = "LiteUIPixelCount";
            this.tblSettings.ResumeLayout(false);
            this.tblSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPassFail)).EndInit();
            this.tlpToolParameters.ResumeLayout(false);
            this.tlpToolParameters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboImageInput)).EndInit();
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.tlpPassFailParameters.ResumeLayout(false);
            this.tlpPassFailParameters.PerformLayout();
            this.tlpPassFail.ResumeLayout(false);
            this.tlpPassFail.PerformLayout();
            this.tlpAutoRange.ResumeLayout(false);
            this.tlpAutoRange.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private EZLabel lblToolName;
        private EZLabel lblEnabled;
        private EZLabel lblDescription;
        private EZLabel lblExecutionTime;
        private System.Windows.Forms.TableLayoutPanel tblSettings;
        private Telerik.WinControls.UI.TrackBarRange trackBarRange1;
        private Telerik.WinControls.UI.TrackBarRange default2;
        private EZLabel lblPassFail;
        private SolmetorEditToolNameControl txtName;
        private SolmetorFloatDisplayControl dispExecutionTime;
        private SolmetorComboBoxControl cboEnabled;
        private SolmetorEditStringControl txtDescription;
        private System.Windows.Forms.PictureBox picPassFail;
        private System.Windows.Forms.TableLayoutPanel tlpToolParameters;
        private SolmetorLiteInvertControl btnInvert;
        private SolmetorLiteFixtureControl btnFixture;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.TableLayoutPanel tlpPassFailParameters;
        private System.Windows.Forms.TableLayoutPanel tlpPassFail;
        private System.Windows.Forms.TableLayoutPanel tlpAutoRange;
        private SolmetorLitePixelCountResultAndPassRangeTrackBarControl trbPixelCount;
        private SolmetorLitePixelCountWhiteRangeTrackBarControl trbThreshold;
        private SolmetorLitePixelCountPolarityControl btnPolarity;
        private EZLabel lblFixture;
        private EZLabel lblWhiteRange;
        private EZLabel lblPixelCountMeterAndPassRange;
        private Cognex.Controls.Button btnPixelSelectorAuto;
        private Cognex.Controls.Button btnPassRangeAuto;
        private SolmetorLiteShowDetailsControl btnShowDetails;
        private EZLabel ezLabel1;
        private SolmetorCheckBoxControl chkIncludeInJobPass;
        private EZLabel lblImageInput;
        private ImageDropdownControl cboImageInput;
    }
}
