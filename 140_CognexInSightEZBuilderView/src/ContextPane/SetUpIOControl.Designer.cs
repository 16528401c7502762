namespace Cognex.InSight.EZBuilderView.ContextPane
{
    partial class SetUpIOControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Cognex.Controls.GroupBox grpModule;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private EasyIoModuleDisplayControl ioModuleCtrl;
        private Cognex.InSight.Controls.UI.CheckBox chkDeEnergizeOutputsWhileOffline;
        private Cognex.Controls.GroupBox grpOutputs;
        private BaseSetUpIOControl ctrlSetupIO;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetUpIOControl));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.grpModule = new Cognex.Controls.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.ioModuleCtrl = new EasyIoModuleDisplayControl();
            this.chkDeEnergizeOutputsWhileOffline = new Cognex.InSight.Controls.UI.CheckBox();
            this.grpOutputs = new Cognex.Controls.GroupBox();
            this.ctrlSetupIO = new BaseSetUpIOControl();
            this.tableLayoutPanel1.SuspendLayout();
            this.grpModule.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDeEnergizeOutputsWhileOffline)).BeginInit();
            this.grpOutputs.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.grpModule, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.grpOutputs, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // grpModule
            // 
            this.grpModule.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.grpModule, "grpModule");
            this.grpModule.Name = "grpModule";
            this.grpModule.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.ioModuleCtrl, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.chkDeEnergizeOutputsWhileOffline, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // ioModuleCtrl
            // 
            this.ioModuleCtrl.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.ioModuleCtrl, "ioModuleCtrl");
            this.ioModuleCtrl.Name = "ioModuleCtrl";
            // 
            // chkDeEnergizeOutputsWhileOffline
            // 
            resources.ApplyResources(this.chkDeEnergizeOutputsWhileOffline, "chkDeEnergizeOutputsWhileOffline");
            this.chkDeEnergizeOutputsWhileOffline.Name = "chkDeEnergizeOutputsWhileOffline";
            // 
            // grpOutputs
            // 
            this.grpOutputs.Controls.Add(this.ctrlSetupIO);
            resources.ApplyResources(this.grpOutputs, "grpOutputs");
            this.grpOutputs.Name = "grpOutputs";
            this.grpOutputs.TabStop = false;
            // 
            // ctrlSetupIO
            // 
            resources.ApplyResources(this.ctrlSetupIO, "ctrlSetupIO");
            this.ctrlSetupIO.Name = "ctrlSetupIO";
            // 
            // SetUpIOControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SetUpIOControl";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.grpModule.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDeEnergizeOutputsWhileOffline)).EndInit();
            this.grpOutputs.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
