namespace Cognex.InSight.Controls.Edit
{
    partial class HostTableControl
    {
        private System.ComponentModel.IContainer components;
        private UI.NamedItemGridView gridHost;
        private UI.Button btnAdd;
        private UI.Button btnEdit;
        private UI.Button btnDelete;
        private UI.CheckBox chkFavorHostTableOverDns;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HostTableControl));
            this.gridHost = new UI.NamedItemGridView();
            this.btnAdd = new UI.Button();
            this.btnEdit = new UI.Button();
            this.btnDelete = new UI.Button();
            this.chkFavorHostTableOverDns = new UI.CheckBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.gridHost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridHost.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFavorHostTableOverDns)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridHost
            // 
            resources.ApplyResources(this.gridHost, "gridHost");
            this.gridHost.MasterTemplate.AllowAddNewRow = false;
            this.gridHost.MasterTemplate.AllowCellContextMenu = false;
            this.gridHost.MasterTemplate.AllowColumnChooser = false;
            this.gridHost.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.gridHost.MasterTemplate.AllowColumnReorder = false;
            this.gridHost.MasterTemplate.AllowDeleteRow = false;
            this.gridHost.MasterTemplate.AllowDragToGroup = false;
            this.gridHost.MasterTemplate.AllowEditRow = false;
            this.gridHost.MasterTemplate.AllowRowResize = false;
            this.gridHost.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.gridHost.MasterTemplate.MultiSelect = true;
            this.gridHost.MasterTemplate.ShowRowHeaderColumn = false;
            this.gridHost.Name = "gridHost";
            this.tableLayoutPanel1.SetRowSpan(this.gridHost, 4);
            this.gridHost.ShowCellToolTips = false;
            this.gridHost.ShowGroupPanel = false;
            this.gridHost.ShowNoDataText = false;
            this.gridHost.CellDoubleClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.gridHost_CellDoubleClick);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnAdd.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnAdd.RootElement.Padding")));
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnEdit.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnEdit.RootElement.Padding")));
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnDelete.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnDelete.RootElement.Padding")));
            // 
            // chkFavorHostTableOverDns
            // 
            resources.ApplyResources(this.chkFavorHostTableOverDns, "chkFavorHostTableOverDns");
            this.chkFavorHostTableOverDns.Name = "chkFavorHostTableOverDns";
            this.chkFavorHostTableOverDns.TextWrap = true;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnAdd, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkFavorHostTableOverDns, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnEdit, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.gridHost, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnDelete, 1, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // HostTableControl
            // 
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "HostTableControl";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.gridHost.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridHost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFavorHostTableOverDns)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
