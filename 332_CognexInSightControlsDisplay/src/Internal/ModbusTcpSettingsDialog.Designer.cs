namespace Cognex.InSight.Controls.Display.Internal
{
    partial class ModbusTcpSettingsDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModbusTcpSettingsDialog));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.modbusTcpSettingsControl = new Cognex.InSight.Controls.Display.Internal.ModbusTcpSettingsControl();
            this.okayCancelPanel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.modbusTcpSettingsControl, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.okayCancelPanel, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // modbusTcpSettingsControl
            // 
            resources.ApplyResources(this.modbusTcpSettingsControl, "modbusTcpSettingsControl");
            this.modbusTcpSettingsControl.Name = "modbusTcpSettingsControl";
            // 
            // okayCancelPanel
            // 
            resources.ApplyResources(this.okayCancelPanel, "okayCancelPanel");
            this.okayCancelPanel.Name = "okayCancelPanel";
            this.okayCancelPanel.OkayErrorProviderMessage = "";
            this.okayCancelPanel.OkayWarningProviderMessage = "";
            this.okayCancelPanel.OkErrorProviderMessage = "";
            // 
            // ModbusTcpSettingsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModbusTcpSettingsDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ModbusTcpSettingsControl modbusTcpSettingsControl;
        private Cognex.InSight.Controls.UI.OkayCancelPanel okayCancelPanel;
    }
}
