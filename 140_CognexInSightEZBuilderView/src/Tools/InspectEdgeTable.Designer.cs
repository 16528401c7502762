namespace Cognex.InSight.EZBuilderView.Tools
{
    public partial class InspectEdgeTable
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private Cognex.InSight.Controls.UI.RadioButton radioWorldUnits;
        private Cognex.InSight.Controls.UI.RadioButton radioPixels;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Cognex.InSight.Controls.UI.GridView listView1;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InspectEdgeTable));
            this.radioWorldUnits = new Cognex.InSight.Controls.UI.RadioButton();
            this.radioPixels = new Cognex.InSight.Controls.UI.RadioButton();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.listView1 = new Cognex.InSight.Controls.UI.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.radioWorldUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioPixels)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listView1.MasterTemplate)).BeginInit();
            this.SuspendLayout();
            // 
            // radioWorldUnits
            // 
            resources.ApplyResources(this.radioWorldUnits, "radioWorldUnits");
            this.radioWorldUnits.Checked = true;
            this.radioWorldUnits.Name = "radioWorldUnits";
            this.radioWorldUnits.TabStop = true;
            this.radioWorldUnits.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.radioWorldUnits.CheckedChanged += new System.EventHandler(this.SelectedUnitsChanged);
            // 
            // radioPixels
            // 
            resources.ApplyResources(this.radioPixels, "radioPixels");
            this.radioPixels.Checked = false;
            this.radioPixels.Name = "radioPixels";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.radioPixels, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.radioWorldUnits, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.listView1, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // listView1
            // 
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.MasterTemplate.AllowCellContextMenu = false;
            this.listView1.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.listView1.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.listView1.MasterTemplate.EnableSorting = false;
            this.listView1.Name = "listView1";
            this.listView1.ShowCellToolTips = false;
            this.listView1.ShowNoDataText = false;
            // 
            // InspectEdgeTable
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "InspectEdgeTable";
            ((System.ComponentModel.ISupportInitialize)(this.radioWorldUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioPixels)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listView1.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listView1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
