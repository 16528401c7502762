namespace Cognex.InSight.Controls.Display.Internal
{
    partial class EthernetIPSettingsDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EthernetIPSettingsDialog));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.okayCancelPanel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            this.eipSettingsControl = new Cognex.InSight.Controls.Display.Internal.EthernetIPSettingsControl();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.okayCancelPanel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.eipSettingsControl, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // okayCancelPanel
            // 
            resources.ApplyResources(this.okayCancelPanel, "okayCancelPanel");
            this.okayCancelPanel.Name = "okayCancelPanel";
            this.okayCancelPanel.OkayErrorProviderMessage = "";
            this.okayCancelPanel.OkayWarningProviderMessage = "";
            this.okayCancelPanel.OkErrorProviderMessage = "";
            // 
            // eipSettingsControl
            // 
            resources.ApplyResources(this.eipSettingsControl, "eipSettingsControl");
            this.eipSettingsControl.Name = "eipSettingsControl";
            // 
            // EthernetIPSettingsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EthernetIPSettingsDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Cognex.InSight.Controls.UI.OkayCancelPanel okayCancelPanel;
        private EthernetIPSettingsControl eipSettingsControl;
    }
}
