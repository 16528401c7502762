namespace Cognex.InSight.EZBuilderView.Protocols
{
  partial class MCProtocolScannerDeviceControl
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MCProtocolScannerDeviceControl));
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
      this.lblConnectionStatus = new Cognex.InSight.Controls.UI.Label();
      this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
      this.btnReset = new Cognex.InSight.Controls.UI.Button();
      this.btnTestConnect = new Cognex.InSight.Controls.UI.Button();
      this.ctrlDevices = new Cognex.InSight.Controls.Display.Protocols.SolmetorMCProtocolScannerDeviceControl();
      this.tableLayoutPanel1.SuspendLayout();
      this.tableLayoutPanel2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.lblConnectionStatus)).BeginInit();
      this.tableLayoutPanel3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.btnReset)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnTestConnect)).BeginInit();
      this.SuspendLayout();
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 0);
      this.tableLayoutPanel1.Controls.Add(this.ctrlDevices, 0, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // tableLayoutPanel2
      // 
      resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
      this.tableLayoutPanel2.Controls.Add(this.lblConnectionStatus, 0, 0);
      this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 0, 1);
      this.tableLayoutPanel2.Name = "tableLayoutPanel2";
      // 
      // lblConnectionStatus
      // 
      resources.ApplyResources(this.lblConnectionStatus, "lblConnectionStatus");
      this.lblConnectionStatus.BackColor = System.Drawing.Color.Transparent;
      this.lblConnectionStatus.Name = "lblConnectionStatus";
      this.lblConnectionStatus.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // tableLayoutPanel3
      // 
      resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
      this.tableLayoutPanel3.Controls.Add(this.btnReset, 1, 0);
      this.tableLayoutPanel3.Controls.Add(this.btnTestConnect, 3, 0);
      this.tableLayoutPanel3.Name = "tableLayoutPanel3";
      // 
      // btnReset
      // 
      this.btnReset.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources(this.btnReset, "btnReset");
      this.btnReset.Name = "btnReset";
      this.btnReset.RootElement.MinSize = new System.Drawing.Size(74, 24);
      this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
      // 
      // btnTestConnect
      // 
      this.btnTestConnect.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources(this.btnTestConnect, "btnTestConnect");
      this.btnTestConnect.Name = "btnTestConnect";
      this.btnTestConnect.RootElement.MinSize = new System.Drawing.Size(74, 24);
      this.btnTestConnect.Click += new System.EventHandler(this.btnTestConnect_Click);
      // 
      // ctrlDevices
      // 
      this.ctrlDevices.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      resources.ApplyResources(this.ctrlDevices, "ctrlDevices");
      this.ctrlDevices.InSight = null;
      this.ctrlDevices.Name = "ctrlDevices";
      this.ctrlDevices.Settings = null;
      // 
      // MCProtocolScannerDeviceControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tableLayoutPanel1);
      this.Name = "MCProtocolScannerDeviceControl";
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.lblConnectionStatus)).EndInit();
      this.tableLayoutPanel3.ResumeLayout(false);
      this.tableLayoutPanel3.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.btnReset)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnTestConnect)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    private Cognex.InSight.Controls.UI.Label lblConnectionStatus;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
    private Cognex.InSight.Controls.UI.Button btnReset;
    private Cognex.InSight.Controls.UI.Button btnTestConnect;
    private SolmetorMCProtocolScannerDeviceControl ctrlDevices;
  }
}
