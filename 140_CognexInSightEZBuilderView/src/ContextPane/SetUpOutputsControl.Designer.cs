namespace Cognex.InSight.EZBuilderView.ContextPane
{
	partial class SetUpOutputsControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetUpOutputsControl));
			this.grpModule = new Cognex.InSight.Controls.UI.GroupBox();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.ioModuleCtrl = new EasyIoModuleDisplayControl();
			this.chkDeEnergizeOutputsWhileOffline = new Cognex.InSight.Controls.UI.CheckBox();
			this.baseSetUpOutputsControl1 = new BaseSetUpOutputsControl();
			this.grpOutputs = new Cognex.InSight.Controls.UI.GroupBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.grpModule)).BeginInit();
			this.grpModule.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkDeEnergizeOutputsWhileOffline)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpOutputs)).BeginInit();
			this.grpOutputs.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpModule
			// 
			this.grpModule.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.grpModule.Controls.Add(this.tableLayoutPanel2);
			resources.ApplyResources(this.grpModule, "grpModule");
			this.grpModule.Name = "grpModule";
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
			this.chkDeEnergizeOutputsWhileOffline.CheckedChanged += new System.EventHandler(this.chkDeEnergizeOutputsWhileOffline_CheckedChanged);
			// 
			// baseSetUpOutputsControl1
			// 
			this.baseSetUpOutputsControl1.DeEnergizeOutputsWhileOffline = false;
			resources.ApplyResources(this.baseSetUpOutputsControl1, "baseSetUpOutputsControl1");
			this.baseSetUpOutputsControl1.DynamicHelpTopic = "Outputs_Home.htm";
			this.baseSetUpOutputsControl1.Name = "baseSetUpOutputsControl1";
			this.baseSetUpOutputsControl1.SelectedToolGraphicsOnly = false;
			this.baseSetUpOutputsControl1.ShowImmediateFeedback = false;
			// 
			// grpOutputs
			// 
			this.grpOutputs.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.grpOutputs.Controls.Add(this.baseSetUpOutputsControl1);
			resources.ApplyResources(this.grpOutputs, "grpOutputs");
			this.grpOutputs.Name = "grpOutputs";
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.grpModule, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.grpOutputs, 1, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// SetUpOutputsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "SetUpOutputsControl";
			((System.ComponentModel.ISupportInitialize)(this.grpModule)).EndInit();
			this.grpModule.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkDeEnergizeOutputsWhileOffline)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpOutputs)).EndInit();
			this.grpOutputs.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private Cognex.InSight.Controls.UI.GroupBox grpModule;
		private Cognex.InSight.Controls.UI.GroupBox grpOutputs;
		private Cognex.InSight.Controls.UI.CheckBox chkDeEnergizeOutputsWhileOffline;
		private EasyIoModuleDisplayControl ioModuleCtrl;
		private BaseSetUpOutputsControl baseSetUpOutputsControl1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
	}
}
