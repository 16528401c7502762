namespace Cognex.InSight.Controls.Display.Network
{
    partial class IPsecRuleListControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IPsecRuleListControl));
            this.btnAdd = new Cognex.InSight.Controls.UI.Button();
            this.btnEdit = new Cognex.InSight.Controls.UI.Button();
            this.btnDelete = new Cognex.InSight.Controls.UI.Button();
            this.btnDelAll = new Cognex.InSight.Controls.UI.Button();
            this.btnDown = new Cognex.InSight.Controls.UI.Button();
            this.btnUp = new Cognex.InSight.Controls.UI.Button();
            this.lstIPsecRules = new Cognex.InSight.Controls.UI.GridView();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlControl = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstIPsecRules)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstIPsecRules.MasterTemplate)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnAdd.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnAdd.RootElement.Padding")));
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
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
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnDelAll
            // 
            resources.ApplyResources(this.btnDelAll, "btnDelAll");
            this.btnDelAll.Name = "btnDelAll";
            this.btnDelAll.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnDelAll.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnDelAll.RootElement.Padding")));
            this.btnDelAll.Click += new System.EventHandler(this.btnDelAll_Click);
            // 
            // btnDown
            // 
            resources.ApplyResources(this.btnDown, "btnDown");
            this.btnDown.Name = "btnDown";
            this.btnDown.RootElement.MinSize = new System.Drawing.Size(24, 24);
            this.btnDown.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnDown.RootElement.Padding")));
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            resources.ApplyResources(this.btnUp, "btnUp");
            this.btnUp.Name = "btnUp";
            this.btnUp.RootElement.MinSize = new System.Drawing.Size(24, 24);
            this.btnUp.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnUp.RootElement.Padding")));
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // lstIPsecRules
            // 
            resources.ApplyResources(this.lstIPsecRules, "lstIPsecRules");
            this.lstIPsecRules.MasterTemplate.AllowCellContextMenu = false;
            this.lstIPsecRules.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.lstIPsecRules.Name = "lstIPsecRules";
            this.lstIPsecRules.ShowCellToolTips = false;
            this.lstIPsecRules.DoubleClick += new System.EventHandler(this.lstIPsecRules_DoubleClick);
            this.lstIPsecRules.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstIPsecRules_KeyDown);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.pnlControl, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lstIPsecRules, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // pnlControl
            // 
            resources.ApplyResources(this.pnlControl, "pnlControl");
            this.pnlControl.Controls.Add(this.btnDown, 0, 2);
            this.pnlControl.Controls.Add(this.btnDelAll, 2, 4);
            this.pnlControl.Controls.Add(this.btnUp, 0, 1);
            this.pnlControl.Controls.Add(this.btnAdd, 2, 1);
            this.pnlControl.Controls.Add(this.btnEdit, 2, 2);
            this.pnlControl.Controls.Add(this.btnDelete, 2, 3);
            this.pnlControl.Name = "pnlControl";
            // 
            // IPsecRuleListControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "IPsecRuleListControl";
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstIPsecRules.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstIPsecRules)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlControl.ResumeLayout(false);
            this.pnlControl.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private UI.Button btnAdd;
        private UI.Button btnEdit;
        private UI.Button btnDelete;
        private UI.Button btnDown;
        private UI.Button btnUp;
        private UI.GridView lstIPsecRules;
        private UI.Button btnDelAll;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel pnlControl;
    }
}
