namespace Cognex.InSight.Controls.Display.Protocols
{
    partial class SolmetorProfinetSettingsControl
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolmetorProfinetSettingsControl));
            this.chkStationNameEnabled = new Cognex.InSight.Controls.UI.CheckBox();
            this.lblStationName = new System.Windows.Forms.Label();
            this.txtStationName = new System.Windows.Forms.TextBox();
            this.grpStationName = new Cognex.InSight.Controls.UI.GroupBox();
            this.errStationName = new System.Windows.Forms.ErrorProvider(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.chkStationNameEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpStationName)).BeginInit();
            this.grpStationName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errStationName)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkStationNameEnabled
            // 
            resources.ApplyResources(this.chkStationNameEnabled, "chkStationNameEnabled");
            this.tableLayoutPanel1.SetColumnSpan(this.chkStationNameEnabled, 4);
            this.chkStationNameEnabled.Name = "chkStationNameEnabled";
            this.chkStationNameEnabled.CheckedChanged += new System.EventHandler(this.chkStationNameEnabled_CheckedChanged);
            // 
            // lblStationName
            // 
            resources.ApplyResources(this.lblStationName, "lblStationName");
            this.lblStationName.Name = "lblStationName";
            // 
            // txtStationName
            // 
            resources.ApplyResources(this.txtStationName, "txtStationName");
            this.txtStationName.Name = "txtStationName";
            this.txtStationName.TextChanged += new System.EventHandler(this.txtStationName_TextChanged);
            // 
            // grpStationName
            // 
            this.grpStationName.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.grpStationName.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.grpStationName, "grpStationName");
            this.grpStationName.Name = "grpStationName";
            this.grpStationName.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("grpStationName.RootElement.Padding")));
            this.grpStationName.TabStop = false;
            // 
            // errStationName
            // 
            this.errStationName.ContainerControl = this;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.chkStationNameEnabled, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblStationName, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtStationName, 2, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // SolmetorProfinetSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpStationName);
            this.Name = "SolmetorProfinetSettingsControl";
            ((System.ComponentModel.ISupportInitialize)(this.chkStationNameEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpStationName)).EndInit();
            this.grpStationName.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errStationName)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private Cognex.InSight.Controls.UI.CheckBox chkStationNameEnabled;
        private System.Windows.Forms.Label lblStationName;
        private System.Windows.Forms.TextBox txtStationName;
        private Cognex.InSight.Controls.UI.GroupBox grpStationName;
        private System.Windows.Forms.ErrorProvider errStationName;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
