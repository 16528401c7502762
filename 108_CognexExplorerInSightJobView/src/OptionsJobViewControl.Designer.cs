namespace Cognex.Explorer.InSight.JobView
{
  partial class OptionsJobViewControl
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsJobViewControl));
      this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
      this.grpJobView = new Cognex.Controls.GroupBox();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.lblPercentSign = new System.Windows.Forms.Label();
      this.chkConfirmOnOfflineTransitions = new Cognex.InSight.Controls.UI.CheckBox();
      this.numDefaultTransparency = new Cognex.InSight.Controls.UI.NumericEdit();
      this.chkJobViewAsDefaultView = new Cognex.InSight.Controls.UI.CheckBox();
      this.lblDefaultTransparency = new System.Windows.Forms.Label();
      this.chkLockedConnections = new Cognex.InSight.Controls.UI.CheckBox();
      this.tableLayoutPanel2.SuspendLayout();
      this.grpJobView.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.chkConfirmOnOfflineTransitions)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numDefaultTransparency)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkJobViewAsDefaultView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkLockedConnections)).BeginInit();
      this.SuspendLayout();
      // 
      // tableLayoutPanel2
      // 
      resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
      this.tableLayoutPanel2.Controls.Add(this.grpJobView, 0, 0);
      this.tableLayoutPanel2.Name = "tableLayoutPanel2";
      // 
      // grpJobView
      // 
      this.grpJobView.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      resources.ApplyResources(this.grpJobView, "grpJobView");
      this.grpJobView.Controls.Add(this.tableLayoutPanel1);
      this.grpJobView.Name = "grpJobView";
      this.grpJobView.TabStop = false;
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.lblPercentSign, 3, 5);
      this.tableLayoutPanel1.Controls.Add(this.chkConfirmOnOfflineTransitions, 0, 3);
      this.tableLayoutPanel1.Controls.Add(this.numDefaultTransparency, 2, 5);
      this.tableLayoutPanel1.Controls.Add(this.chkJobViewAsDefaultView, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.lblDefaultTransparency, 0, 5);
      this.tableLayoutPanel1.Controls.Add(this.chkLockedConnections, 0, 2);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // lblPercentSign
      // 
      resources.ApplyResources(this.lblPercentSign, "lblPercentSign");
      this.lblPercentSign.Name = "lblPercentSign";
      // 
      // chkConfirmOnOfflineTransitions
      // 
      this.tableLayoutPanel1.SetColumnSpan(this.chkConfirmOnOfflineTransitions, 5);
      resources.ApplyResources(this.chkConfirmOnOfflineTransitions, "chkConfirmOnOfflineTransitions");
      this.chkConfirmOnOfflineTransitions.Name = "chkConfirmOnOfflineTransitions";
      this.chkConfirmOnOfflineTransitions.RootElement.AccessibleDescription = resources.GetString("chkConfirmOnOfflineTransitions.RootElement.AccessibleDescription");
      this.chkConfirmOnOfflineTransitions.RootElement.AccessibleName = resources.GetString("chkConfirmOnOfflineTransitions.RootElement.AccessibleName");
      this.chkConfirmOnOfflineTransitions.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("chkConfirmOnOfflineTransitions.RootElement.Alignment")));
      this.chkConfirmOnOfflineTransitions.RootElement.AngleTransform = ((float)(resources.GetObject("chkConfirmOnOfflineTransitions.RootElement.AngleTransform")));
      this.chkConfirmOnOfflineTransitions.RootElement.FlipText = ((bool)(resources.GetObject("chkConfirmOnOfflineTransitions.RootElement.FlipText")));
      this.chkConfirmOnOfflineTransitions.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chkConfirmOnOfflineTransitions.RootElement.Margin")));
      this.chkConfirmOnOfflineTransitions.RootElement.Text = resources.GetString("chkConfirmOnOfflineTransitions.RootElement.Text");
      this.chkConfirmOnOfflineTransitions.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("chkConfirmOnOfflineTransitions.RootElement.TextOrientation")));
      this.chkConfirmOnOfflineTransitions.CheckedChanged += new System.EventHandler(this.chkConfirmOnOfflineTransitions_CheckedChanged);
      // 
      // numDefaultTransparency
      // 
      resources.ApplyResources(this.numDefaultTransparency, "numDefaultTransparency");
      this.numDefaultTransparency.Name = "numDefaultTransparency";
      this.numDefaultTransparency.RootElement.AccessibleDescription = resources.GetString("numDefaultTransparency.RootElement.AccessibleDescription");
      this.numDefaultTransparency.RootElement.AccessibleName = resources.GetString("numDefaultTransparency.RootElement.AccessibleName");
      this.numDefaultTransparency.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("numDefaultTransparency.RootElement.Alignment")));
      this.numDefaultTransparency.RootElement.AngleTransform = ((float)(resources.GetObject("numDefaultTransparency.RootElement.AngleTransform")));
      this.numDefaultTransparency.RootElement.FlipText = ((bool)(resources.GetObject("numDefaultTransparency.RootElement.FlipText")));
      this.numDefaultTransparency.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("numDefaultTransparency.RootElement.Margin")));
      this.numDefaultTransparency.RootElement.MinSize = new System.Drawing.Size(56, 20);
      this.numDefaultTransparency.RootElement.Text = resources.GetString("numDefaultTransparency.RootElement.Text");
      this.numDefaultTransparency.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("numDefaultTransparency.RootElement.TextOrientation")));
      this.numDefaultTransparency.TabStop = false;
      // 
      // chkJobViewAsDefaultView
      // 
      this.tableLayoutPanel1.SetColumnSpan(this.chkJobViewAsDefaultView, 5);
      resources.ApplyResources(this.chkJobViewAsDefaultView, "chkJobViewAsDefaultView");
      this.chkJobViewAsDefaultView.Name = "chkJobViewAsDefaultView";
      this.chkJobViewAsDefaultView.RootElement.AccessibleDescription = resources.GetString("chkJobViewAsDefaultView.RootElement.AccessibleDescription");
      this.chkJobViewAsDefaultView.RootElement.AccessibleName = resources.GetString("chkJobViewAsDefaultView.RootElement.AccessibleName");
      this.chkJobViewAsDefaultView.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("chkJobViewAsDefaultView.RootElement.Alignment")));
      this.chkJobViewAsDefaultView.RootElement.AngleTransform = ((float)(resources.GetObject("chkJobViewAsDefaultView.RootElement.AngleTransform")));
      this.chkJobViewAsDefaultView.RootElement.FlipText = ((bool)(resources.GetObject("chkJobViewAsDefaultView.RootElement.FlipText")));
      this.chkJobViewAsDefaultView.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chkJobViewAsDefaultView.RootElement.Margin")));
      this.chkJobViewAsDefaultView.RootElement.Text = resources.GetString("chkJobViewAsDefaultView.RootElement.Text");
      this.chkJobViewAsDefaultView.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("chkJobViewAsDefaultView.RootElement.TextOrientation")));
      // 
      // lblDefaultTransparency
      // 
      resources.ApplyResources(this.lblDefaultTransparency, "lblDefaultTransparency");
      this.lblDefaultTransparency.Name = "lblDefaultTransparency";
      // 
      // chkLockedConnections
      // 
      this.tableLayoutPanel1.SetColumnSpan(this.chkLockedConnections, 5);
      resources.ApplyResources(this.chkLockedConnections, "chkLockedConnections");
      this.chkLockedConnections.Name = "chkLockedConnections";
      this.chkLockedConnections.RootElement.AccessibleDescription = resources.GetString("chkLockedConnections.RootElement.AccessibleDescription");
      this.chkLockedConnections.RootElement.AccessibleName = resources.GetString("chkLockedConnections.RootElement.AccessibleName");
      this.chkLockedConnections.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("chkLockedConnections.RootElement.Alignment")));
      this.chkLockedConnections.RootElement.AngleTransform = ((float)(resources.GetObject("chkLockedConnections.RootElement.AngleTransform")));
      this.chkLockedConnections.RootElement.FlipText = ((bool)(resources.GetObject("chkLockedConnections.RootElement.FlipText")));
      this.chkLockedConnections.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chkLockedConnections.RootElement.Margin")));
      this.chkLockedConnections.RootElement.Text = resources.GetString("chkLockedConnections.RootElement.Text");
      this.chkLockedConnections.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("chkLockedConnections.RootElement.TextOrientation")));
      this.chkLockedConnections.CheckedChanged += new System.EventHandler(this.chkLockedConnections_CheckedChanged);
      // 
      // OptionsJobViewControl
      // 
      this.Controls.Add(this.tableLayoutPanel2);
      this.Name = "OptionsJobViewControl";
      resources.ApplyResources(this, "$this");
      this.tableLayoutPanel2.ResumeLayout(false);
      this.tableLayoutPanel2.PerformLayout();
      this.grpJobView.ResumeLayout(false);
      this.grpJobView.PerformLayout();
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.chkConfirmOnOfflineTransitions)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numDefaultTransparency)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkJobViewAsDefaultView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkLockedConnections)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion

    private Cognex.InSight.Controls.UI.CheckBox chkLockedConnections;
    private Cognex.InSight.Controls.UI.NumericEdit numDefaultTransparency;
    private System.Windows.Forms.Label lblDefaultTransparency;
    private System.Windows.Forms.Label lblPercentSign;
    private Cognex.Controls.GroupBox grpJobView;
    private Cognex.InSight.Controls.UI.CheckBox chkConfirmOnOfflineTransitions;
    private Cognex.InSight.Controls.UI.CheckBox chkJobViewAsDefaultView;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
  }
}
