/*
 * Dialog that edits two synchronized-inspection settings in a sensor's system configuration. The
 * constructor reads both values through GetConfigInt into fields, and the Load handler then copies
 * those fields into the timeout box and checkbox. OnClosing writes the controls back to the sensor
 * only when the dialog closes with OK.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Display
{
  /// <summary>
  /// Synchronized Inspection Dialog box.
  /// </summary>
  public class SynchronizedInspectionParametersDialog : Cognex.InSight.Controls.UI.Dialog
  {
    private System.ComponentModel.IContainer components;
    private Cognex.InSight.Controls.UI.OkayCancelPanel pnlOkayCancel;
    private System.Windows.Forms.TableLayoutPanel tblLayout;
    private Cognex.InSight.Controls.UI.Label label1;
    private Cognex.InSight.Controls.UI.Label label2;
    private Cognex.InSight.Controls.UI.NumericEdit numTimeout;
    private Cognex.InSight.Controls.UI.CheckBox chkRestartOnCamera1;

    readonly SolmetorSensor mSensor;
    decimal mTimeout;
    bool mRestartOnCamera1;

    // hard-coded from CVSION-12245
    const string TimeoutId = "acq.collector.timeout";
    /// <summary>
    /// Both ids are passed as keys to the sensor's GetSystemConfig and SetSystemConfig.
    /// </summary>
    const string RestartId = "acq.collector.restartOnCamera1";

    /// <summary>
    /// Default constructor.
    /// </summary>
    public SynchronizedInspectionParametersDialog(SolmetorSensor sensor) : base()
    {
      InitializeComponent();
      mSensor = sensor;
      // The stored value is treated as milliseconds and shown divided by 1000, so 2500 appears as
      // 2.5.
      GetConfigInt(TimeoutId, (v) => { mTimeout = (decimal)(v / 1000.0); });
      GetConfigInt(RestartId,(v) => { mRestartOnCamera1 = (v != 0); });
    }

    /// <summary>
    /// Calls method only when the config string parses as an int; otherwise the field keeps its
    /// default of 0 or false.
    /// </summary>
    void GetConfigInt(string id, Action<int> method)
    {
      int v;
      string s = mSensor.GetSystemConfig(id);
      if (int.TryParse(s, out v))
        method(v);
    }


    protected override void OnClosing(CancelEventArgs e)
    {
      if (DialogResult == DialogResult.OK)
      {
        // Adding 0.5 before the int cast, which truncates, rounds to the nearest millisecond:
        // 2.5006 gives 2500.6 + 0.5 = 2501.1, which becomes 2501.
        int v = (int)((numTimeout.Value * 1000) + 0.5M);  // convert to ms
        mSensor.SetSystemConfig(TimeoutId, v.ToString());
        mSensor.SetSystemConfig(RestartId, chkRestartOnCamera1.Checked ? "1" : "0");
      }
      base.OnClosing(e);
    }

    private void SynchronizedInspectionParametersDialog_Load(object sender, EventArgs e)
    {
      numTimeout.Value = mTimeout;
      chkRestartOnCamera1.Checked = mRestartOnCamera1;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Three decimal places on numTimeout let the box hold whole milliseconds.
    /// </summary>
    private void InitializeComponent()
    {
      tblLayout = new System.Windows.Forms.TableLayoutPanel();
      label1 = new UI.Label();
      label2 = new UI.Label();
      numTimeout = new Cognex.InSight.Controls.UI.NumericEdit();
      chkRestartOnCamera1 = new Cognex.InSight.Controls.UI.CheckBox();
      pnlOkayCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
      this.tblLayout.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.label2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numTimeout)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkRestartOnCamera1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();

      this.tblLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.tblLayout.AutoSize = true;
      this.tblLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tblLayout.ColumnCount = 2;
      this.tblLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tblLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tblLayout.Controls.Add(this.label1, 0, 0);
      this.tblLayout.Controls.Add(this.label2, 0, 1);
      this.tblLayout.Controls.Add(this.numTimeout, 1, 0);
      this.tblLayout.Controls.Add(this.chkRestartOnCamera1, 1, 1);
      this.tblLayout.Location = new System.Drawing.Point(13, 13);
      this.tblLayout.Name = "tblLayout";
      this.tblLayout.RowCount = 2;
      this.tblLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tblLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tblLayout.Size = new System.Drawing.Size(308, 52);
      this.tblLayout.TabIndex = 1;

      // 
      // label1
      // 
      this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.label1.BackColor = System.Drawing.Color.Transparent;
      this.label1.Location = new System.Drawing.Point(0, 4);
      this.label1.Margin = new System.Windows.Forms.Padding(0);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(47, 18);
      this.label1.TabIndex = 0;
      this.label1.Text = "Timeout";
      this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.label1.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;

      // 
      // label2
      // 
      this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.label2.BackColor = System.Drawing.Color.Transparent;
      this.label2.Location = new System.Drawing.Point(0, 30);
      this.label2.Margin = new System.Windows.Forms.Padding(0);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(147, 18);
      this.label2.TabIndex = 1;
      this.label2.Text = "Restart on Camera 1 Trigger";
      this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.label2.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;

      this.numTimeout.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.numTimeout.DecimalPlaces = 3;
      this.numTimeout.Location = new System.Drawing.Point(157, 3);
      this.numTimeout.Name = "numTimeout";
      this.numTimeout.Size = new System.Drawing.Size(100, 20);
      this.numTimeout.TabIndex = 2;
      this.numTimeout.TabStop = false;

      // 
      // chkRestartOnCamera1
      // 
      this.chkRestartOnCamera1.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.chkRestartOnCamera1.Location = new System.Drawing.Point(157, 31);
      this.chkRestartOnCamera1.Name = "chkRestartOnCamera1";
      this.chkRestartOnCamera1.Size = new System.Drawing.Size(15, 15);
      this.chkRestartOnCamera1.TabIndex = 3;
      // 
      // pnlOkayCancel
      // 
      this.pnlOkayCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.pnlOkayCancel.Location = new System.Drawing.Point(120, 80);
      this.pnlOkayCancel.Name = "pnlOkayCancel";
      this.pnlOkayCancel.OkayErrorProviderMessage = "";
      this.pnlOkayCancel.OkayWarningProviderMessage = "";
      this.pnlOkayCancel.OkErrorProviderMessage = "";
      this.pnlOkayCancel.Size = new System.Drawing.Size(202, 30);
      this.pnlOkayCancel.TabIndex = 0;
      // 
      // SynchronizedInspectionParametersDialog
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(334, 122);
      this.Controls.Add(this.tblLayout);
      this.Controls.Add(this.pnlOkayCancel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.Name = "SynchronizedInspectionParametersDialog";
      this.RootElement.ApplyShapeToControl = true;
      this.Text = "Inspection Synchronizer ParametersDialog";
      this.Load += new System.EventHandler(this.SynchronizedInspectionParametersDialog_Load);
      this.tblLayout.ResumeLayout(false);
      this.tblLayout.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.label2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numTimeout)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkRestartOnCamera1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

  }
}
