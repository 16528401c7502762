using System;

using Cognex.InSight.Controls.UI;

using Resources = Cognex.InSight.Controls.Display.Resources.InSightDisplay;
using LocalizedStrings = Cognex.Telvaren.Controls.Properties.Resources;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.CalibrateGrid
{
  partial class CalibrationPrintDialog
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    private Cognex.InSight.Controls.UI.Button btnPrint;
    private Cognex.InSight.Controls.UI.Button btnPageSetup;
    private System.Windows.Forms.PrintPreviewControl printPreviewControl1;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    private OkayCancelPanel pnlOkCancel;

    #region Windows Form Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalibrationPrintDialog));
      this.btnPrint = new Cognex.InSight.Controls.UI.Button();
      this.btnPageSetup = new Cognex.InSight.Controls.UI.Button();
      this.printPreviewControl1 = new System.Windows.Forms.PrintPreviewControl();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
      this.pnlOkCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
      ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnPageSetup)).BeginInit();
      this.tableLayoutPanel1.SuspendLayout();
      this.tableLayoutPanel2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // btnPrint
      // 
      resources.ApplyResources(this.btnPrint, "btnPrint");
      this.btnPrint.Name = "btnPrint";
      this.btnPrint.RootElement.MinSize = new System.Drawing.Size(74, 24);
      this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
      // 
      // btnPageSetup
      // 
      resources.ApplyResources(this.btnPageSetup, "btnPageSetup");
      this.btnPageSetup.Name = "btnPageSetup";
      this.btnPageSetup.RootElement.MinSize = new System.Drawing.Size(74, 24);
      this.btnPageSetup.Click += new System.EventHandler(this.btnPageSetup_Click);
      // 
      // printPreviewControl1
      // 
      this.printPreviewControl1.AutoZoom = false;
      resources.ApplyResources(this.printPreviewControl1, "printPreviewControl1");
      this.printPreviewControl1.Name = "printPreviewControl1";
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.printPreviewControl1, 0, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // tableLayoutPanel2
      // 
      resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
      this.tableLayoutPanel2.Controls.Add(this.btnPageSetup, 1, 0);
      this.tableLayoutPanel2.Controls.Add(this.btnPrint, 2, 0);
      this.tableLayoutPanel2.Controls.Add(this.pnlOkCancel, 3, 0);
      this.tableLayoutPanel2.Name = "tableLayoutPanel2";
      // 
      // pnlOkCancel
      // 
      resources.ApplyResources(this.pnlOkCancel, "pnlOkCancel");
      this.pnlOkCancel.Mode = Cognex.InSight.Controls.UI.OkayCancelPanel.PanelMode.Close;
      this.pnlOkCancel.Name = "pnlOkCancel";
      this.pnlOkCancel.OkayErrorProviderMessage = "";
      this.pnlOkCancel.OkayVisible = false;
      this.pnlOkCancel.OkayWarningProviderMessage = "";
      this.pnlOkCancel.OkEnabled = true;
      this.pnlOkCancel.OkErrorProviderMessage = "";
      this.pnlOkCancel.OkVisible = false;
      this.pnlOkCancel.ShowCancelAsClose = true;
      // 
      // CalibrationPrintDialog
      // 
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.tableLayoutPanel1);
      this.Name = "CalibrationPrintDialog";
      this.RootElement.ApplyShapeToControl = true;
      ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnPageSetup)).EndInit();
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel2.ResumeLayout(false);
      this.tableLayoutPanel2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion
  }
}
