namespace Cognex.Explorer
{
    partial class NetworkGridView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NetworkGridView));
            this.gridDevices = new NetworkGrid();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new Cognex.Controls.Label();
            this.txtFilter = new Telerik.WinControls.UI.RadAutoCompleteBox();
            this.btnApply = new Cognex.InSight.Controls.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridDevices)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDevices.MasterTemplate)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnApply)).BeginInit();
            this.SuspendLayout();
            // 
            // gridDevices
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.gridDevices, 3);
            resources.ApplyResources(this.gridDevices, "gridDevices");
            // 
            // gridDevices.MasterTemplate
            // 
            this.gridDevices.MasterTemplate.AllowCellContextMenu = false;
            this.gridDevices.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.gridDevices.Name = "gridDevices";
            this.gridDevices.ShowNoDataText = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.gridDevices, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtFilter, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnApply, 2, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // txtFilter
            // 
            resources.ApplyResources(this.txtFilter, "txtFilter");
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.TextBlockFormatting += new Telerik.WinControls.UI.TextBlockFormattingEventHandler(this.txtFilter_TextBlockFormatting);
            this.txtFilter.TextChanged += new System.EventHandler(this.txtFilter_TextChanged);
            this.txtFilter.LostFocus += new System.EventHandler(this.txtFilter_LostFocus);
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            // 
            // 
            // 
            this.btnApply.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // NetworkGridView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "NetworkGridView";
            ((System.ComponentModel.ISupportInitialize)(this.gridDevices.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDevices)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnApply)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private NetworkGrid gridDevices;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Cognex.Controls.Label label1;
        private Telerik.WinControls.UI.RadAutoCompleteBox txtFilter;
        private Cognex.InSight.Controls.UI.Button btnApply;

    }
}
