namespace Cognex.InSight.EZBuilderView.ContextPane
{
	partial class SetUpEasyViewControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetUpEasyViewControl));
			this.btnInsertLabel = new Cognex.InSight.Controls.UI.Button();
			this.btnClear = new Cognex.InSight.Controls.UI.Button();
			this.btnUp = new Cognex.InSight.Controls.UI.Button();
			this.btnDown = new Cognex.InSight.Controls.UI.Button();
			this.btnRemove = new Cognex.InSight.Controls.UI.Button();
			this.btnAdd = new Cognex.InSight.Controls.UI.Button();
			this.gridSelections = new Cognex.InSight.Controls.UI.GridView();
			this.grpSelections = new Cognex.InSight.Controls.UI.GroupBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.btnInsertLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnClear)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnUp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnRemove)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnAdd)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridSelections)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridSelections.MasterTemplate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpSelections)).BeginInit();
			this.grpSelections.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnInsertLabel
			// 
			this.btnInsertLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnInsertLabel, "btnInsertLabel");
			this.btnInsertLabel.Name = "btnInsertLabel";
			this.btnInsertLabel.RootElement.MinSize = new System.Drawing.Size(74, 24);
			this.btnInsertLabel.Click += new System.EventHandler(this.btnInsertLabel_Click);
			// 
			// btnClear
			// 
			this.btnClear.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnClear, "btnClear");
			this.btnClear.Name = "btnClear";
			this.btnClear.RootElement.MinSize = new System.Drawing.Size(74, 24);
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// btnUp
			// 
			this.btnUp.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnUp, "btnUp");
			this.btnUp.Name = "btnUp";
			this.btnUp.RootElement.MinSize = new System.Drawing.Size(74, 24);
			this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
			// 
			// btnDown
			// 
			this.btnDown.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnDown, "btnDown");
			this.btnDown.Name = "btnDown";
			this.btnDown.RootElement.MinSize = new System.Drawing.Size(74, 24);
			this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnRemove, "btnRemove");
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.RootElement.MinSize = new System.Drawing.Size(74, 24);
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnAdd, "btnAdd");
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.RootElement.MinSize = new System.Drawing.Size(74, 24);
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// gridSelections
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.gridSelections, 7);
			resources.ApplyResources(this.gridSelections, "gridSelections");
			this.gridSelections.MasterTemplate.AllowCellContextMenu = false;
			this.gridSelections.MasterTemplate.AllowColumnHeaderContextMenu = false;
			this.gridSelections.Name = "gridSelections";
			this.gridSelections.ShowCellToolTips = false;
			this.gridSelections.CellEditorInitialized += new Telerik.WinControls.UI.GridViewCellEventHandler(this.gridSelections_CellEditorInitialized);
			this.gridSelections.SelectionChanged += new System.EventHandler(this.gridSelections_SelectionChanged);
			this.gridSelections.CellValueChanged += new Telerik.WinControls.UI.GridViewCellEventHandler(this.gridSelections_CellValueChanged);
			this.gridSelections.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridSelections_KeyDown);
			// 
			// grpSelections
			// 
			this.grpSelections.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.grpSelections.Controls.Add(this.tableLayoutPanel1);
			resources.ApplyResources(this.grpSelections, "grpSelections");
			this.grpSelections.Name = "grpSelections";
			this.grpSelections.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("grpSelections.RootElement.Padding")));
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.btnInsertLabel, 4, 1);
			this.tableLayoutPanel1.Controls.Add(this.btnClear, 6, 1);
			this.tableLayoutPanel1.Controls.Add(this.gridSelections, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.btnAdd, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.btnRemove, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.btnDown, 3, 1);
			this.tableLayoutPanel1.Controls.Add(this.btnUp, 2, 1);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// SetUpEasyViewControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grpSelections);
			this.Name = "SetUpEasyViewControl";
			((System.ComponentModel.ISupportInitialize)(this.btnInsertLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnClear)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnUp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnRemove)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnAdd)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridSelections.MasterTemplate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridSelections)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpSelections)).EndInit();
			this.grpSelections.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private Cognex.InSight.Controls.UI.Button btnUp;
		private Cognex.InSight.Controls.UI.Button btnDown;
		private Cognex.InSight.Controls.UI.Button btnRemove;
		private Cognex.InSight.Controls.UI.Button btnAdd;
		private Cognex.InSight.Controls.UI.Button btnClear;
		private Cognex.InSight.Controls.UI.Button btnInsertLabel;
		private Cognex.InSight.Controls.UI.GroupBox grpSelections;
		private Cognex.InSight.Controls.UI.GridView gridSelections;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
	}
}
