namespace Cognex.InSight.EZBuilderView.Protocols
{
  partial class MCProtocolScannerDiagnosticsControl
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MCProtocolScannerDiagnosticsControl));
      this.lblMaxScanTime = new Cognex.InSight.Controls.UI.Label();
      this.txtMaxScanTime = new Cognex.InSight.Controls.UI.TextBox();
      this.txtLastScanTime = new Cognex.InSight.Controls.UI.TextBox();
      this.lblLastScanTime = new Cognex.InSight.Controls.UI.Label();
      this.txtConnectionAttempts = new Cognex.InSight.Controls.UI.TextBox();
      this.lblConnectionAttempts = new Cognex.InSight.Controls.UI.Label();
      this.txtWriteRequests = new Cognex.InSight.Controls.UI.TextBox();
      this.lblWriteRequests = new Cognex.InSight.Controls.UI.Label();
      this.txtWriteErrors = new Cognex.InSight.Controls.UI.TextBox();
      this.lblWriteErrors = new Cognex.InSight.Controls.UI.Label();
      this.txtReadRequests = new Cognex.InSight.Controls.UI.TextBox();
      this.lblReadRequests = new Cognex.InSight.Controls.UI.Label();
      this.txtReadErrors = new Cognex.InSight.Controls.UI.TextBox();
      this.lblReadErrors = new Cognex.InSight.Controls.UI.Label();
      this.txtInputErrors = new Cognex.InSight.Controls.UI.TextBox();
      this.lblInputErrors = new Cognex.InSight.Controls.UI.Label();
      this.btnReset = new Cognex.InSight.Controls.UI.Button();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
      ((System.ComponentModel.ISupportInitialize)(this.lblMaxScanTime)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtMaxScanTime)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtLastScanTime)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblLastScanTime)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtConnectionAttempts)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblConnectionAttempts)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtWriteRequests)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblWriteRequests)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtWriteErrors)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblWriteErrors)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtReadRequests)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblReadRequests)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtReadErrors)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblReadErrors)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtInputErrors)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblInputErrors)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnReset)).BeginInit();
      this.tableLayoutPanel1.SuspendLayout();
      this.tableLayoutPanel2.SuspendLayout();
      this.SuspendLayout();
      // 
      // lblMaxScanTime
      // 
      resources.ApplyResources(this.lblMaxScanTime, "lblMaxScanTime");
      this.lblMaxScanTime.BackColor = System.Drawing.Color.Transparent;
      this.lblMaxScanTime.Name = "lblMaxScanTime";
      // 
      // txtMaxScanTime
      // 
      resources.ApplyResources(this.txtMaxScanTime, "txtMaxScanTime");
      this.txtMaxScanTime.Name = "txtMaxScanTime";
      this.txtMaxScanTime.ReadOnly = true;
      this.txtMaxScanTime.TabStop = false;
      // 
      // txtLastScanTime
      // 
      resources.ApplyResources(this.txtLastScanTime, "txtLastScanTime");
      this.txtLastScanTime.Name = "txtLastScanTime";
      this.txtLastScanTime.ReadOnly = true;
      this.txtLastScanTime.TabStop = false;
      // 
      // lblLastScanTime
      // 
      resources.ApplyResources(this.lblLastScanTime, "lblLastScanTime");
      this.lblLastScanTime.BackColor = System.Drawing.Color.Transparent;
      this.lblLastScanTime.Name = "lblLastScanTime";
      // 
      // txtConnectionAttempts
      // 
      resources.ApplyResources(this.txtConnectionAttempts, "txtConnectionAttempts");
      this.txtConnectionAttempts.Name = "txtConnectionAttempts";
      this.txtConnectionAttempts.ReadOnly = true;
      this.txtConnectionAttempts.TabStop = false;
      // 
      // lblConnectionAttempts
      // 
      resources.ApplyResources(this.lblConnectionAttempts, "lblConnectionAttempts");
      this.lblConnectionAttempts.BackColor = System.Drawing.Color.Transparent;
      this.lblConnectionAttempts.Name = "lblConnectionAttempts";
      // 
      // txtWriteRequests
      // 
      resources.ApplyResources(this.txtWriteRequests, "txtWriteRequests");
      this.txtWriteRequests.Name = "txtWriteRequests";
      this.txtWriteRequests.ReadOnly = true;
      this.txtWriteRequests.TabStop = false;
      // 
      // lblWriteRequests
      // 
      resources.ApplyResources(this.lblWriteRequests, "lblWriteRequests");
      this.lblWriteRequests.BackColor = System.Drawing.Color.Transparent;
      this.lblWriteRequests.Name = "lblWriteRequests";
      // 
      // txtWriteErrors
      // 
      resources.ApplyResources(this.txtWriteErrors, "txtWriteErrors");
      this.txtWriteErrors.Name = "txtWriteErrors";
      this.txtWriteErrors.ReadOnly = true;
      this.txtWriteErrors.TabStop = false;
      // 
      // lblWriteErrors
      // 
      resources.ApplyResources(this.lblWriteErrors, "lblWriteErrors");
      this.lblWriteErrors.BackColor = System.Drawing.Color.Transparent;
      this.lblWriteErrors.Name = "lblWriteErrors";
      // 
      // txtReadRequests
      // 
      resources.ApplyResources(this.txtReadRequests, "txtReadRequests");
      this.txtReadRequests.Name = "txtReadRequests";
      this.txtReadRequests.ReadOnly = true;
      this.txtReadRequests.TabStop = false;
      // 
      // lblReadRequests
      // 
      resources.ApplyResources(this.lblReadRequests, "lblReadRequests");
      this.lblReadRequests.BackColor = System.Drawing.Color.Transparent;
      this.lblReadRequests.Name = "lblReadRequests";
      // 
      // txtReadErrors
      // 
      resources.ApplyResources(this.txtReadErrors, "txtReadErrors");
      this.txtReadErrors.Name = "txtReadErrors";
      this.txtReadErrors.ReadOnly = true;
      this.txtReadErrors.TabStop = false;
      // 
      // lblReadErrors
      // 
      resources.ApplyResources(this.lblReadErrors, "lblReadErrors");
      this.lblReadErrors.BackColor = System.Drawing.Color.Transparent;
      this.lblReadErrors.Name = "lblReadErrors";
      // 
      // txtInputErrors
      // 
      resources.ApplyResources(this.txtInputErrors, "txtInputErrors");
      this.txtInputErrors.Name = "txtInputErrors";
      this.txtInputErrors.ReadOnly = true;
      this.txtInputErrors.TabStop = false;
      // 
      // lblInputErrors
      // 
      resources.ApplyResources(this.lblInputErrors, "lblInputErrors");
      this.lblInputErrors.BackColor = System.Drawing.Color.Transparent;
      this.lblInputErrors.Name = "lblInputErrors";
      // 
      // btnReset
      // 
      this.btnReset.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources(this.btnReset, "btnReset");
      this.btnReset.Name = "btnReset";
      this.btnReset.RootElement.MinSize = new System.Drawing.Size(74, 24);
      this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.btnReset, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // tableLayoutPanel2
      // 
      resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
      this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel2, 2);
      this.tableLayoutPanel2.Controls.Add(this.lblMaxScanTime, 0, 0);
      this.tableLayoutPanel2.Controls.Add(this.txtInputErrors, 4, 3);
      this.tableLayoutPanel2.Controls.Add(this.txtMaxScanTime, 1, 0);
      this.tableLayoutPanel2.Controls.Add(this.lblInputErrors, 3, 3);
      this.tableLayoutPanel2.Controls.Add(this.lblLastScanTime, 0, 1);
      this.tableLayoutPanel2.Controls.Add(this.txtReadErrors, 4, 2);
      this.tableLayoutPanel2.Controls.Add(this.txtLastScanTime, 1, 1);
      this.tableLayoutPanel2.Controls.Add(this.lblReadErrors, 3, 2);
      this.tableLayoutPanel2.Controls.Add(this.lblConnectionAttempts, 0, 2);
      this.tableLayoutPanel2.Controls.Add(this.txtReadRequests, 4, 1);
      this.tableLayoutPanel2.Controls.Add(this.txtConnectionAttempts, 1, 2);
      this.tableLayoutPanel2.Controls.Add(this.lblReadRequests, 3, 1);
      this.tableLayoutPanel2.Controls.Add(this.lblWriteRequests, 0, 3);
      this.tableLayoutPanel2.Controls.Add(this.txtWriteErrors, 4, 0);
      this.tableLayoutPanel2.Controls.Add(this.txtWriteRequests, 1, 3);
      this.tableLayoutPanel2.Controls.Add(this.lblWriteErrors, 3, 0);
      this.tableLayoutPanel2.Name = "tableLayoutPanel2";
      // 
      // MCProtocolScannerDiagnosticsControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tableLayoutPanel1);
      this.Name = "MCProtocolScannerDiagnosticsControl";
      ((System.ComponentModel.ISupportInitialize)(this.lblMaxScanTime)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtMaxScanTime)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtLastScanTime)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblLastScanTime)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtConnectionAttempts)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblConnectionAttempts)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtWriteRequests)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblWriteRequests)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtWriteErrors)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblWriteErrors)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtReadRequests)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblReadRequests)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtReadErrors)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblReadErrors)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtInputErrors)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lblInputErrors)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnReset)).EndInit();
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.tableLayoutPanel2.ResumeLayout(false);
      this.tableLayoutPanel2.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    private Cognex.InSight.Controls.UI.Label lblMaxScanTime;
    private Cognex.InSight.Controls.UI.Label lblLastScanTime;
    private Cognex.InSight.Controls.UI.Label lblConnectionAttempts;
    private Cognex.InSight.Controls.UI.Label lblWriteRequests;
    private Cognex.InSight.Controls.UI.Label lblWriteErrors;
    private Cognex.InSight.Controls.UI.Label lblReadRequests;
    private Cognex.InSight.Controls.UI.Label lblReadErrors;
    private Cognex.InSight.Controls.UI.Label lblInputErrors;
    private Cognex.InSight.Controls.UI.TextBox txtMaxScanTime;
    private Cognex.InSight.Controls.UI.TextBox txtLastScanTime;
    private Cognex.InSight.Controls.UI.TextBox txtConnectionAttempts;
    private Cognex.InSight.Controls.UI.TextBox txtWriteRequests;
    private Cognex.InSight.Controls.UI.TextBox txtWriteErrors;
    private Cognex.InSight.Controls.UI.TextBox txtReadRequests;
    private Cognex.InSight.Controls.UI.TextBox txtReadErrors;
    private Cognex.InSight.Controls.UI.TextBox txtInputErrors;
    private Cognex.InSight.Controls.UI.Button btnReset;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
  }
}
