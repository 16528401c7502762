namespace Cognex.InSight.EZBuilderView.Controls
{
    partial class LiteUILogicControl
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LiteUILogicControl));
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.tlpPassFailParameters = new System.Windows.Forms.TableLayoutPanel();
            this.tlpInvert = new System.Windows.Forms.TableLayoutPanel();
            this.btnInvert = new SolmetorLiteInvertControl();
            this.lblExecutionTime = new EZLabel();
            this.ctlExecutionTime = new SolmetorFloatDisplayControl();
            this.ctlExpression = new Cognex.InSight.EZBuilderView.Tools.LogicToolControl();
            this.tlpPassFail = new System.Windows.Forms.TableLayoutPanel();
            this.picPassFail = new System.Windows.Forms.PictureBox();
            this.lblPassFail = new EZLabel();
            this.tlpToolParameters = new System.Windows.Forms.TableLayoutPanel();
            this.chkIncludeInJobPass = new SolmetorCheckBoxControl();
            this.ezLabel1 = new EZLabel();
            this.lblToolName = new EZLabel();
            this.txtName = new SolmetorEditToolNameControl();
            this.lblEnabled = new EZLabel();
            this.cboEnabled = new SolmetorComboBoxControl();
            this.lblDescription = new EZLabel();
            this.txtDescription = new SolmetorEditStringControl();
            this.cboImageInput = new SolmetorComboBoxControl();
            this.ezLabel2 = new EZLabel();
            this.tlpMain.SuspendLayout();
            this.tlpPassFailParameters.SuspendLayout();
            this.tlpInvert.SuspendLayout();
            this.tlpPassFail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPassFail)).BeginInit();
            this.tlpToolParameters.SuspendLayout();
            this.SuspendLayout();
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
            this.tlpPassFailParameters.Controls.Add(this.tlpInvert, 0, 2);
            this.tlpPassFailParameters.Controls.Add(this.ctlExpression, 0, 1);
            this.tlpPassFailParameters.Controls.Add(this.tlpPassFail, 0, 0);
            this.tlpPassFailParameters.Name = "tlpPassFailParameters";
            // 
            // tlpInvert
            // 
            resources.ApplyResources(this.tlpInvert, "tlpInvert");
            this.tlpInvert.Controls.Add(this.btnInvert, 0, 0);
            this.tlpInvert.Controls.Add(this.lblExecutionTime, 1, 0);
            this.tlpInvert.Controls.Add(this.ctlExecutionTime, 2, 0);
            this.tlpInvert.Name = "tlpInvert";
            // 
            // btnInvert
            // 
            resources.ApplyResources(this.btnInvert, "btnInvert");
            this.btnInvert.ForceDisabled = false;
            this.btnInvert.Name = "btnInvert";
            // 
            // lblExecutionTime
            // 
            resources.ApplyResources(this.lblExecutionTime, "lblExecutionTime");
            this.lblExecutionTime.Name = "lblExecutionTime";
            this.lblExecutionTime.TabStop = false;
            // 
            // ctlExecutionTime
            // 
            resources.ApplyResources(this.ctlExecutionTime, "ctlExecutionTime");
            this.ctlExecutionTime.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ctlExecutionTime.ForceDisabled = false;
            this.ctlExecutionTime.Name = "ctlExecutionTime";
            this.ctlExecutionTime.TabStop = false;
            // 
            // ctlExpression
            // 
            resources.ApplyResources(this.ctlExpression, "ctlExpression");
            this.ctlExpression.Name = "ctlExpression";
            // 
            // tlpPassFail
            // 
            resources.ApplyResources(this.tlpPassFail, "tlpPassFail");
            this.tlpPassFail.Controls.Add(this.picPassFail, 0, 0);
            this.tlpPassFail.Controls.Add(this.lblPassFail, 1, 0);
            this.tlpPassFail.Name = "tlpPassFail";
            // 
            // picPassFail
            // 
            resources.ApplyResources(this.picPassFail, "picPassFail");
            this.picPassFail.Name = "picPassFail";
            this.picPassFail.TabStop = false;
            // 
            // lblPassFail
            // 
            resources.ApplyResources(this.lblPassFail, "lblPassFail");
            this.lblPassFail.Name = "lblPassFail";
            this.lblPassFail.TabStop = false;
            // 
            // tlpToolParameters
            // 
            resources.ApplyResources(this.tlpToolParameters, "tlpToolParameters");
            this.tlpToolParameters.Controls.Add(this.ezLabel2, 0, 1);
            this.tlpToolParameters.Controls.Add(this.cboImageInput, 1, 1);
            this.tlpToolParameters.Controls.Add(this.chkIncludeInJobPass, 1, 2);
            this.tlpToolParameters.Controls.Add(this.ezLabel1, 0, 2);
            this.tlpToolParameters.Controls.Add(this.lblToolName, 0, 0);
            this.tlpToolParameters.Controls.Add(this.txtName, 1, 0);
            this.tlpToolParameters.Controls.Add(this.lblEnabled, 0, 3);
            this.tlpToolParameters.Controls.Add(this.cboEnabled, 1, 3);
            this.tlpToolParameters.Controls.Add(this.lblDescription, 0, 4);
            this.tlpToolParameters.Controls.Add(this.txtDescription, 1, 4);
            this.tlpToolParameters.Name = "tlpToolParameters";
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
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.TabStop = false;
            // 
            // txtDescription
            // 
            this.txtDescription.AcceptsReturn = false;
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.ForceDisabled = false;
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            // 
            // cboImageInput
            // 
            resources.ApplyResources(this.cboImageInput, "cboImageInput");
            this.cboImageInput.ForceDisabled = false;
            this.cboImageInput.Name = "cboImageInput";
            // 
            // ezLabel2
            // 
            resources.ApplyResources(this.ezLabel2, "ezLabel2");
            this.ezLabel2.Name = "ezLabel2";
            this.ezLabel2.TabStop = false;
            // 
            // LiteUILogicControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDark;
            this.Controls.Add(this.tlpMain);
            this.Name = "LiteUILogicControl";
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.tlpPassFailParameters.ResumeLayout(false);
            this.tlpPassFailParameters.PerformLayout();
            this.tlpInvert.ResumeLayout(false);
            this.tlpInvert.PerformLayout();
            this.tlpPassFail.ResumeLayout(false);
            this.tlpPassFail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPassFail)).EndInit();
            this.tlpToolParameters.ResumeLayout(false);
            this.tlpToolParameters.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.TableLayoutPanel tlpToolParameters;
        private EZLabel lblToolName;
        private SolmetorEditToolNameControl txtName;
        private EZLabel lblEnabled;
        private SolmetorComboBoxControl cboEnabled;
        private EZLabel lblDescription;
        private SolmetorEditStringControl txtDescription;
        private System.Windows.Forms.TableLayoutPanel tlpPassFailParameters;
        private System.Windows.Forms.TableLayoutPanel tlpPassFail;
        private System.Windows.Forms.PictureBox picPassFail;
        private EZLabel lblPassFail;
        private System.Windows.Forms.TableLayoutPanel tlpInvert;
        private SolmetorLiteInvertControl btnInvert;
        private EZLabel lblExecutionTime;
        private SolmetorFloatDisplayControl ctlExecutionTime;
        private Cognex.InSight.EZBuilderView.Tools.LogicToolControl ctlExpression;
        private EZLabel ezLabel1;
        private SolmetorCheckBoxControl chkIncludeInJobPass;
        private EZLabel ezLabel2;
        private SolmetorComboBoxControl cboImageInput;
    }
}
