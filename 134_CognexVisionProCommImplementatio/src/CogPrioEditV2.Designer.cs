namespace Cognex.VisionPro.Comm.Implementation.Internal
{
	partial class CogPrioEditV2 : Cognex.VisionPro.CogEditControlBaseV2
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.CausesFfpGrid = new Cognex.VisionPro.Implementation.CogEditGrid();
			this.ResponsesLineGrid = new Cognex.VisionPro.Implementation.CogEditGrid();
			this.CausesLineGrid = new Cognex.VisionPro.Implementation.CogEditGrid();
			this.EventsGrid = new Cognex.VisionPro.Implementation.CogEditGrid();
			this.label5 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(465, 25);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(81, 13);
			this.label3.TabIndex = 14;
			this.label3.Text = "Line Transitions";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(435, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(110, 13);
			this.label2.TabIndex = 13;
			this.label2.Text = "Factory Floor Protocol";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(244, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(81, 13);
			this.label1.TabIndex = 12;
			this.label1.Text = "Line Transitions";
			// 
			// CausesFfpGrid
			// 
			this.CausesFfpGrid.AdditionMenu = null;
			this.CausesFfpGrid.ForceDisableAdd = false;
			this.CausesFfpGrid.ForceDisableDown = false;
			this.CausesFfpGrid.ForceDisableRemove = false;
			this.CausesFfpGrid.ForceDisableToolStrip = false;
			this.CausesFfpGrid.ForceDisableUp = false;
			this.CausesFfpGrid.ItemWrapper = null;
			this.CausesFfpGrid.Location = new System.Drawing.Point(342, 19);
			this.CausesFfpGrid.Name = "CausesFfpGrid";
			this.CausesFfpGrid.ShowElectricIndicators = true;
			this.CausesFfpGrid.SingleThreadedMode = false;
			this.CausesFfpGrid.Size = new System.Drawing.Size(264, 148);
			this.CausesFfpGrid.TabIndex = 10;
			this.CausesFfpGrid.ToolStripVisible = true;
			// 
			// ResponsesLineGrid
			// 
			this.ResponsesLineGrid.AdditionMenu = null;
			this.ResponsesLineGrid.ForceDisableAdd = false;
			this.ResponsesLineGrid.ForceDisableDown = false;
			this.ResponsesLineGrid.ForceDisableRemove = false;
			this.ResponsesLineGrid.ForceDisableToolStrip = false;
			this.ResponsesLineGrid.ForceDisableUp = false;
			this.ResponsesLineGrid.ItemWrapper = null;
			this.ResponsesLineGrid.Location = new System.Drawing.Point(6, 19);
			this.ResponsesLineGrid.Name = "ResponsesLineGrid";
			this.ResponsesLineGrid.ShowElectricIndicators = true;
			this.ResponsesLineGrid.SingleThreadedMode = false;
			this.ResponsesLineGrid.Size = new System.Drawing.Size(600, 165);
			this.ResponsesLineGrid.TabIndex = 11;
			this.ResponsesLineGrid.ToolStripVisible = true;
			// 
			// CausesLineGrid
			// 
			this.CausesLineGrid.AdditionMenu = null;
			this.CausesLineGrid.ForceDisableAdd = false;
			this.CausesLineGrid.ForceDisableDown = false;
			this.CausesLineGrid.ForceDisableRemove = false;
			this.CausesLineGrid.ForceDisableToolStrip = false;
			this.CausesLineGrid.ForceDisableUp = false;
			this.CausesLineGrid.ItemWrapper = null;
			this.CausesLineGrid.Location = new System.Drawing.Point(6, 19);
			this.CausesLineGrid.Name = "CausesLineGrid";
			this.CausesLineGrid.ShowElectricIndicators = true;
			this.CausesLineGrid.SingleThreadedMode = false;
			this.CausesLineGrid.Size = new System.Drawing.Size(330, 148);
			this.CausesLineGrid.TabIndex = 9;
			this.CausesLineGrid.ToolStripVisible = true;
			// 
			// EventsGrid
			// 
			this.EventsGrid.AdditionMenu = null;
			this.EventsGrid.ForceDisableAdd = false;
			this.EventsGrid.ForceDisableDown = false;
			this.EventsGrid.ForceDisableRemove = false;
			this.EventsGrid.ForceDisableToolStrip = false;
			this.EventsGrid.ForceDisableUp = false;
			this.EventsGrid.ItemWrapper = null;
			this.EventsGrid.Location = new System.Drawing.Point(13, 25);
			this.EventsGrid.Name = "EventsGrid";
			this.EventsGrid.ShowElectricIndicators = true;
			this.EventsGrid.SingleThreadedMode = false;
			this.EventsGrid.Size = new System.Drawing.Size(169, 387);
			this.EventsGrid.TabIndex = 8;
			this.EventsGrid.ToolStripVisible = true;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(10, 9);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(43, 13);
			this.label5.TabIndex = 16;
			this.label5.Text = "Events:";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.CausesFfpGrid);
			this.groupBox1.Controls.Add(this.CausesLineGrid);
			this.groupBox1.Location = new System.Drawing.Point(188, 25);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(612, 177);
			this.groupBox1.TabIndex = 17;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Event Causes";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.ResponsesLineGrid);
			this.groupBox2.Location = new System.Drawing.Point(188, 217);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(612, 195);
			this.groupBox2.TabIndex = 18;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Event Responses";
			// 
			// CogPrioEditV2
			// 
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.EventsGrid);
			this.Name = "CogPrioEditV2";
			this.Size = new System.Drawing.Size(835, 422);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private Cognex.VisionPro.Implementation.CogEditGrid CausesFfpGrid;
		private Cognex.VisionPro.Implementation.CogEditGrid ResponsesLineGrid;
		private Cognex.VisionPro.Implementation.CogEditGrid CausesLineGrid;
		private Cognex.VisionPro.Implementation.CogEditGrid EventsGrid;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
	}
}
