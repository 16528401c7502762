namespace Cognex.InSight.EZBuilderView.Tools
{
	partial class SecondaryTable
	{
		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SecondaryTable));
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.listView1 = new Cognex.InSight.Controls.UI.GridView();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.listView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.listView1.MasterTemplate)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.listView1, 0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// listView1
			// 
			resources.ApplyResources(this.listView1, "listView1");
			this.listView1.Name = "listView1";
			// 
			// SecondaryTable
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "SecondaryTable";
			this.tableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.listView1.MasterTemplate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.listView1)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private Cognex.InSight.Controls.UI.GridView listView1;
	}
}
