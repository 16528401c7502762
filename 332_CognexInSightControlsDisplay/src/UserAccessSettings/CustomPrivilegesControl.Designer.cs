namespace Cognex.InSight.Controls.Display.UserAccessSettings
{
    partial class CustomPrivilegesControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomPrivilegesControl));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblCurrentCustomPrivileges = new System.Windows.Forms.Label();
            this.txtFilter = new TextBoxEx();
            this.gridPrivileges = new System.Windows.Forms.DataGridView();
            this.btnAdd = new Cognex.InSight.Controls.UI.Button();
            this.btnEdit = new Cognex.InSight.Controls.UI.Button();
            this.btnRemove = new Cognex.InSight.Controls.UI.Button();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPrivileges)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemove)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblCurrentCustomPrivileges, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtFilter, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.gridPrivileges, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnAdd, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnEdit, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnRemove, 3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblCurrentCustomPrivileges
            // 
            resources.ApplyResources(this.lblCurrentCustomPrivileges, "lblCurrentCustomPrivileges");
            this.lblCurrentCustomPrivileges.Name = "lblCurrentCustomPrivileges";
            // 
            // txtFilter
            // 
            resources.ApplyResources(this.txtFilter, "txtFilter");
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.TextChanged += new System.EventHandler(this.txtFilter_TextChanged);
            // 
            // gridPrivileges
            // 
            this.gridPrivileges.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableLayoutPanel1.SetColumnSpan(this.gridPrivileges, 3);
            resources.ApplyResources(this.gridPrivileges, "gridPrivileges");
            this.gridPrivileges.Name = "gridPrivileges";
            this.tableLayoutPanel1.SetRowSpan(this.gridPrivileges, 4);
            this.gridPrivileges.SelectionChanged += new System.EventHandler(this.gridPrivileges_SelectionChanged);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // CustomPrivilegesControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "CustomPrivilegesControl";
            resources.ApplyResources(this, "$this");
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPrivileges)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemove)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblCurrentCustomPrivileges;
        private TextBoxEx txtFilter;
        private System.Windows.Forms.DataGridView gridPrivileges;
        private Cognex.InSight.Controls.UI.Button btnAdd;
        private Cognex.InSight.Controls.UI.Button btnEdit;
        private Cognex.InSight.Controls.UI.Button btnRemove;


    }
}
