using Telerik.WinControls.UI;
using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.Controls.Display.Internal
{
    partial class EthernetIPSettingsControl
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EthernetIPSettingsControl));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.chkEnableUserDataBypass = new Cognex.InSight.Controls.UI.CheckBox();
            this.chkEIPPnG5604Mode = new Cognex.InSight.Controls.UI.CheckBox();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableUserDataBypass)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEIPPnG5604Mode)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.chkEnableUserDataBypass, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkEIPPnG5604Mode, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // chkEnableUserDataBypass
            // 
            resources.ApplyResources(this.chkEnableUserDataBypass, "chkEnableUserDataBypass");
            this.chkEnableUserDataBypass.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkEnableUserDataBypass.Name = "chkEnableUserDataBypass";
            // 
            // chkEIPPnG5604Mode
            // 
            resources.ApplyResources(this.chkEIPPnG5604Mode, "chkEIPPnG5604Mode");
            this.chkEIPPnG5604Mode.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkEIPPnG5604Mode.Name = "chkEIPPnG5604Mode";
            this.chkEIPPnG5604Mode.CheckedChanged += new System.EventHandler(this.chkEIPPnG5604Mode_CheckedChanged);
            // 
            // EthernetIPSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "EthernetIPSettingsControl";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableUserDataBypass)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEIPPnG5604Mode)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CheckBox chkEnableUserDataBypass;
        private CheckBox chkEIPPnG5604Mode;
    }
}
