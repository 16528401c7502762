namespace Cognex.InSight.Controls.Display.Protocols
{
    partial class MCProtocolScannerSettingsDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MCProtocolScannerSettingsDialog));
            this.CtrlMCScannerSettings = new MCProtocolScannerSettingsControl();
            this.pnlOkCancel = new Cognex.InSight.Controls.Edit.OkCancelPanel();
            this.tabSettings = new System.Windows.Forms.TabControl();
            this.tpSettings = new System.Windows.Forms.TabPage();
            this.tpDeviceAddressing = new System.Windows.Forms.TabPage();
            this.mcProtocolScannerDeviceControl1 = new MCProtocolScannerDeviceControl();
            this.tabSettings.SuspendLayout();
            this.tpSettings.SuspendLayout();
            this.tpDeviceAddressing.SuspendLayout();
            this.SuspendLayout();
            // 
            // CtrlMCScannerSettings
            // 
            resources.ApplyResources(this.CtrlMCScannerSettings, "CtrlMCScannerSettings");
            this.CtrlMCScannerSettings.Name = "CtrlMCScannerSettings";
            // 
            // pnlOkCancel
            // 
            this.pnlOkCancel.CancelEnabled = true;
            this.pnlOkCancel.CancelVisible = true;
            resources.ApplyResources(this.pnlOkCancel, "pnlOkCancel");
            this.pnlOkCancel.Name = "pnlOkCancel";
            this.pnlOkCancel.OkEnabled = true;
            this.pnlOkCancel.OkVisible = true;
            // 
            // tabSettings
            // 
            this.tabSettings.Controls.Add(this.tpSettings);
            this.tabSettings.Controls.Add(this.tpDeviceAddressing);
            resources.ApplyResources(this.tabSettings, "tabSettings");
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.SelectedIndex = 0;
            // 
            // tpSettings
            // 
            this.tpSettings.Controls.Add(this.CtrlMCScannerSettings);
            resources.ApplyResources(this.tpSettings, "tpSettings");
            this.tpSettings.Name = "tpSettings";
            // 
            // tpDeviceAddressing
            // 
            this.tpDeviceAddressing.Controls.Add(this.mcProtocolScannerDeviceControl1);
            resources.ApplyResources(this.tpDeviceAddressing, "tpDeviceAddressing");
            this.tpDeviceAddressing.Name = "tpDeviceAddressing";
            // 
            // mcProtocolScannerDeviceControl1
            // 
            resources.ApplyResources(this.mcProtocolScannerDeviceControl1, "mcProtocolScannerDeviceControl1");
            this.mcProtocolScannerDeviceControl1.InSight = null;
            this.mcProtocolScannerDeviceControl1.Name = "mcProtocolScannerDeviceControl1";
            this.mcProtocolScannerDeviceControl1.Settings = null;
            // 
            // MCProtocolScannerSettingsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabSettings);
            this.Controls.Add(this.pnlOkCancel);
            this.MaximizeBox = false;
            this.Name = "MCProtocolScannerSettingsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.tabSettings.ResumeLayout(false);
            this.tpSettings.ResumeLayout(false);
            this.tpDeviceAddressing.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private MCProtocolScannerSettingsControl CtrlMCScannerSettings;
        private Cognex.InSight.Controls.Edit.OkCancelPanel pnlOkCancel;
        private System.Windows.Forms.TabControl tabSettings;
        private System.Windows.Forms.TabPage tpSettings;
        private System.Windows.Forms.TabPage tpDeviceAddressing;
        private MCProtocolScannerDeviceControl mcProtocolScannerDeviceControl1;
    }
}
