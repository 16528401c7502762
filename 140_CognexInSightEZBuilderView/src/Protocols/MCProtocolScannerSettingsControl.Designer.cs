namespace Cognex.InSight.EZBuilderView.Protocols
{
  partial class MCProtocolScannerSettingsControl
  {
    private System.ComponentModel.IContainer components = null;

    #region Component Designer generated code
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MCProtocolScannerSettingsControl));
      this.ctrlSettings = new Cognex.InSight.Controls.Display.Protocols.SolmetorMCProtocolScannerSettingsControl();
      this.SuspendLayout();
      //
      // ctrlSettings
      //
      this.ctrlSettings.ControllerTypeFilter = null;
      resources.ApplyResources(this.ctrlSettings, "ctrlSettings");
      this.ctrlSettings.Name = "ctrlSettings";
      //
      // MCProtocolScannerSettingsControl
      //
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.ctrlSettings);
      this.Name = "MCProtocolScannerSettingsControl";
      this.ResumeLayout(false);
    }
    #endregion

    private Cognex.InSight.Controls.Display.Protocols.SolmetorMCProtocolScannerSettingsControl ctrlSettings;
  }
}
