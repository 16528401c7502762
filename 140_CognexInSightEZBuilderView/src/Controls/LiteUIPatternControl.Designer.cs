using System.Text;
using System.Windows.Forms;
using Cognex.Explorer;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;

namespace Cognex.InSight.EZBuilderView.Controls
{
    public partial class LiteUIPatternControl : UserControl
    {
        private System.ComponentModel.IContainer components;

        private TableLayoutPanel tlpMain;
        private TableLayoutPanel tlpPassFailParameters;
        private TableLayoutPanel tlpPassFail;
        private PictureBox pbPassFail;
        private TableLayoutPanel tlpInvert;
        private EZLabel lblExecutionTime;
        private SolmetorFloatDisplayControl fdcExecutionTime;
        private TableLayoutPanel tlpToolParameters;
        private EZLabel lblToolName;
        private SolmetorEditToolNameControl txtToolName;
        private EZLabel lblEnabled;
        private SolmetorComboBoxControl cboEnabled;
        private EZLabel lblDescription;
        private SolmetorEditStringControl txtDescription;
        private SolmetorLiteInvertControl btnInvert;
        private EZLabel lblPassFail;
        private SolmetorLitePatternResultAndThresholdTrackBarControl trbPartFindingMeter;
        private SolmetorLitePatternRotationToleranceControl trbAngleTolerance;
        private SolmetorLitePatternScaleToleranceControl btnScaleTolerance;
        private EZLabel lblFixture;
        private SolmetorLiteFixtureControl btnFixture;
        private EZLabel lblRotationTolerance;
        private EZLabel lblPartFindingMeter;
        private SolmetorLitePatternTimeoutControl ctlTimeout;
        private SolmetorComboBoxControl cboTrainInput;
        private EZLabel lblTrainInput;
        private Cognex.InSight.Controls.UI.ErrorProvider errorProvider;
        private EZLabel ezLabel1;
        private SolmetorCheckBoxControl chkIncludeInJobPass;
        private EZLabel lblImageInput;
        private ImageDropdownControl cboImageInput;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(LiteUIPatternControl));
            this.tlpMain = new TableLayoutPanel();
            this.tlpPassFailParameters = new TableLayoutPanel();
            this.tlpPassFail = new TableLayoutPanel();
            this.pbPassFail = new PictureBox();
            this.tlpInvert = new TableLayoutPanel();
            this.tlpToolParameters = new TableLayoutPanel();
            this.errorProvider = new Cognex.InSight.Controls.UI.ErrorProvider(this.components);
            this.lblPassFail = new EZLabel();
            this.lblRotationTolerance = new EZLabel();
            this.trbAngleTolerance = new SolmetorLitePatternRotationToleranceControl();
            this.lblPartFindingMeter = new EZLabel();
            this.trbPartFindingMeter = new SolmetorLitePatternResultAndThresholdTrackBarControl();
            this.btnInvert = new SolmetorLiteInvertControl();
            this.btnScaleTolerance = new SolmetorLitePatternScaleToleranceControl();
            this.ctlTimeout = new SolmetorLitePatternTimeoutControl();
            this.lblExecutionTime = new EZLabel();
            this.fdcExecutionTime = new SolmetorFloatDisplayControl();
            this.lblImageInput = new EZLabel();
            this.chkIncludeInJobPass = new SolmetorCheckBoxControl();
            this.ezLabel1 = new EZLabel();
            this.cboTrainInput = new SolmetorComboBoxControl();
            this.lblTrainInput = new EZLabel();
            this.lblToolName = new EZLabel();
            this.txtToolName = new SolmetorEditToolNameControl();
            this.lblEnabled = new EZLabel();
            this.cboEnabled = new SolmetorComboBoxControl();
            this.lblDescription = new EZLabel();
            this.txtDescription = new SolmetorEditStringControl();
            this.lblFixture = new EZLabel();
            this.btnFixture = new SolmetorLiteFixtureControl();
            this.cboImageInput = new ImageDropdownControl();
            this.tlpMain.SuspendLayout();
            this.tlpPassFailParameters.SuspendLayout();
            this.tlpPassFail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPassFail)).BeginInit();
            this.tlpInvert.SuspendLayout();
            this.tlpToolParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboImageInput)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            resources.ApplyResources(this.tlpMain, "tlpMain");
            this.tlpMain.Controls.Add(this.tlpPassFailParameters, 0, 0);
            this.tlpMain.Controls.Add(this.tlpToolParameters, 4, 0);
            this.tlpMain.Name = "tlpMain";
            // 
            // tlpPassFailParameters
            // 
            resources.ApplyResources(this.tlpPassFailParameters, "tlpPassFailParameters");
            this.tlpPassFailParameters.Controls.Add(this.tlpPassFail, 0, 0);
            this.tlpPassFailParameters.Controls.Add(this.lblRotationTolerance, 0, 1);
            this.tlpPassFailParameters.Controls.Add(this.trbAngleTolerance, 0, 2);
            this.tlpPassFailParameters.Controls.Add(this.lblPartFindingMeter, 0, 3);
            this.tlpPassFailParameters.Controls.Add(this.trbPartFindingMeter, 0, 4);
            this.tlpPassFailParameters.Controls.Add(this.tlpInvert, 0, 5);
            this.tlpPassFailParameters.Name = "tlpPassFailParameters";
            // 
            // tlpPassFail
            // 
            resources.ApplyResources(this.tlpPassFail, "tlpPassFail");
            this.tlpPassFail.Controls.Add(this.pbPassFail, 0, 0);
            this.tlpPassFail.Controls.Add(this.lblPassFail, 1, 0);
            this.tlpPassFail.Name = "tlpPassFail";
            // 
            // pbPassFail
            // 
            resources.ApplyResources(this.pbPassFail, "pbPassFail");
            this.pbPassFail.Name = "pbPassFail";
            this.pbPassFail.TabStop = false;
            // 
            // tlpInvert
            // 
            resources.ApplyResources(this.tlpInvert, "tlpInvert");
            this.tlpInvert.Controls.Add(this.btnInvert, 0, 0);
            this.tlpInvert.Controls.Add(this.btnScaleTolerance, 1, 0);
            this.tlpInvert.Controls.Add(this.ctlTimeout, 2, 0);
            this.tlpInvert.Controls.Add(this.lblExecutionTime, 3, 0);
            this.tlpInvert.Controls.Add(this.fdcExecutionTime, 4, 0);
            this.tlpInvert.Name = "tlpInvert";
            // 
            // tlpToolParameters
            // 
            resources.ApplyResources(this.tlpToolParameters, "tlpToolParameters");
            this.tlpToolParameters.Controls.Add(this.lblImageInput, 0, 1);
            this.tlpToolParameters.Controls.Add(this.chkIncludeInJobPass, 1, 2);
            this.tlpToolParameters.Controls.Add(this.ezLabel1, 0, 2);
            this.tlpToolParameters.Controls.Add(this.cboTrainInput, 1, 5);
            this.tlpToolParameters.Controls.Add(this.lblTrainInput, 0, 5);
            this.tlpToolParameters.Controls.Add(this.lblToolName, 0, 0);
            this.tlpToolParameters.Controls.Add(this.txtToolName, 1, 0);
            this.tlpToolParameters.Controls.Add(this.lblEnabled, 0, 3);
            this.tlpToolParameters.Controls.Add(this.cboEnabled, 1, 3);
            this.tlpToolParameters.Controls.Add(this.lblDescription, 0, 6);
            this.tlpToolParameters.Controls.Add(this.txtDescription, 1, 6);
            this.tlpToolParameters.Controls.Add(this.lblFixture, 0, 4);
            this.tlpToolParameters.Controls.Add(this.btnFixture, 1, 4);
            this.tlpToolParameters.Controls.Add(cboImageInput, 1, 1);
            this.tlpToolParameters.Name = "tlpToolParameters";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            resources.ApplyResources(this.lblPassFail, "lblPassFail");
            this.lblPassFail.Name = "lblPassFail";
            this.lblPassFail.TabStop = false;
            resources.ApplyResources(this.lblRotationTolerance, "lblRotationTolerance");
            this.lblRotationTolerance.Name = "lblRotationTolerance";
            this.lblRotationTolerance.TabStop = false;
            // 
            // trbAngleTolerance
            // 
            resources.ApplyResources(this.trbAngleTolerance, "trbAngleTolerance");
            this.trbAngleTolerance.Name = "trbAngleTolerance";
            this.trbAngleTolerance.TabStop = false;
            resources.ApplyResources(this.lblPartFindingMeter, "lblPartFindingMeter");
            this.lblPartFindingMeter.Name = "lblPartFindingMeter";
            this.lblPartFindingMeter.TabStop = false;
            // 
            // trbPartFindingMeter
            // 
            resources.ApplyResources(this.trbPartFindingMeter, "trbPartFindingMeter");
            this.trbPartFindingMeter.ForceDisabled = false;
            this.trbPartFindingMeter.Name = "trbPartFindingMeter";
            this.trbPartFindingMeter.TabStop = false;
            this.trbPartFindingMeter.UseInvertCell = false;
            // 
            // btnInvert
            // 
            resources.ApplyResources(this.btnInvert, "btnInvert");
            this.btnInvert.ForceDisabled = false;
            this.btnInvert.Name = "btnInvert";
            // 
            // btnScaleTolerance
            // 
            resources.ApplyResources(this.btnScaleTolerance, "btnScaleTolerance");
            this.btnScaleTolerance.ForceDisabled = false;
            this.btnScaleTolerance.Name = "btnScaleTolerance";
            // 
            // ctlTimeout
            // 
            resources.ApplyResources(this.ctlTimeout, "ctlTimeout");
            this.ctlTimeout.Name = "ctlTimeout";
            resources.ApplyResources(this.lblExecutionTime, "lblExecutionTime");
            this.lblExecutionTime.Name = "lblExecutionTime";
            this.lblExecutionTime.TabStop = false;
            resources.ApplyResources(this.fdcExecutionTime, "fdcExecutionTime");
            this.fdcExecutionTime.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.fdcExecutionTime.ForceDisabled = false;
            this.fdcExecutionTime.Name = "fdcExecutionTime";
            this.fdcExecutionTime.TabStop = false;
            this.lblImageInput.AllowDrop = true;
            resources.ApplyResources(this.lblImageInput, "lblImageInput");
            this.lblImageInput.Name = "lblImageInput";
            this.lblImageInput.TabStop = false;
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
            // cboTrainInput
            // 
            resources.ApplyResources(this.cboTrainInput, "cboTrainInput");
            this.cboTrainInput.ForceDisabled = false;
            this.cboTrainInput.Name = "cboTrainInput";
            resources.ApplyResources(this.lblTrainInput, "lblTrainInput");
            this.lblTrainInput.Name = "lblTrainInput";
            this.lblTrainInput.TabStop = false;
            resources.ApplyResources(this.lblToolName, "lblToolName");
            this.lblToolName.Name = "lblToolName";
            this.lblToolName.TabStop = false;
            // 
            // txtToolName
            // 
            resources.ApplyResources(this.txtToolName, "txtToolName");
            this.txtToolName.Name = "txtToolName";
            resources.ApplyResources(this.lblEnabled, "lblEnabled");
            this.lblEnabled.Name = "lblEnabled";
            this.lblEnabled.TabStop = false;
            // 
            // cboEnabled
            // 
            resources.ApplyResources(this.cboEnabled, "cboEnabled");
            this.cboEnabled.ForceDisabled = false;
            this.cboEnabled.Name = "cboEnabled";
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.TabStop = false;
            // 
            // txtDescription
            // 
            this.txtDescription.AcceptsReturn = true;
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.ForceDisabled = false;
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            resources.ApplyResources(this.lblFixture, "lblFixture");
            this.lblFixture.Name = "lblFixture";
            this.lblFixture.TabStop = false;
            // 
            // btnFixture
            // 
            resources.ApplyResources(this.btnFixture, "btnFixture");
            this.btnFixture.Name = "btnFixture";
            // 
            // cboImageInput
            // 
            resources.ApplyResources(this.cboImageInput, "cboImageInput");
            this.cboImageInput.DropDownSizingMode = ((Telerik.WinControls.UI.SizingMode)((Telerik.WinControls.UI.SizingMode.RightBottom | Telerik.WinControls.UI.SizingMode.UpDown)));
            this.cboImageInput.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboImageInput.Name = "cboImageInput";
            this.cboImageInput.RootElement.AccessibleDescription = resources.GetString("cboImageInput.RootElement.AccessibleDescription");
            this.cboImageInput.RootElement.AccessibleName = resources.GetString("cboImageInput.RootElement.AccessibleName");
            this.cboImageInput.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cboImageInput.RootElement.Alignment")));
            this.cboImageInput.RootElement.AngleTransform = ((float)(resources.GetObject("cboImageInput.RootElement.AngleTransform")));
            this.cboImageInput.RootElement.FlipText = ((bool)(resources.GetObject("cboImageInput.RootElement.FlipText")));
            this.cboImageInput.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cboImageInput.RootElement.Margin")));
            this.cboImageInput.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboImageInput.RootElement.Text = resources.GetString("cboImageInput.RootElement.Text");
            this.cboImageInput.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cboImageInput.RootElement.TextOrientation")));
            this.cboImageInput.SelectedTextValue = null;
            this.cboImageInput.SuspendSelectionEvents = false;
            // 
            // LiteUIPatternControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDark;
            this.Controls.Add(this.tlpMain);
            this.Name = "LiteUIPatternControl";
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.tlpPassFailParameters.ResumeLayout(false);
            this.tlpPassFailParameters.PerformLayout();
            this.tlpPassFail.ResumeLayout(false);
            this.tlpPassFail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPassFail)).EndInit();
            this.tlpInvert.ResumeLayout(false);
            this.tlpInvert.PerformLayout();
            this.tlpToolParameters.ResumeLayout(false);
            this.tlpToolParameters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboImageInput)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
