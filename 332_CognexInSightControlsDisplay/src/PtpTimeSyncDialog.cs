/*
 * Shows a PtpTimeSyncControl in a fixed dialog with only an OK button, because the cancel button
 * is hidden and disabled.
 */
using System.Drawing;
using System.Windows.Forms;

using Cognex.InSight.Controls.Edit;
using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.Controls.Display {
  public class PtpTimeSyncDialog : Form {

    private System.ComponentModel.IContainer components = null;
    private PtpTimeSyncControl timeSyncControl;
    private Cognex.InSight.Controls.UI.OkayCancelPanel pnlOkCancel;

    public PtpTimeSyncDialog(PtpTimeSyncController controller) {
      this.InitializeComponent();
      // Runs after InitializeComponent, which sets Controller to null, so the passed controller is
      // kept.
      this.timeSyncControl.Controller = controller;
    }

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PtpTimeSyncDialog));
      this.timeSyncControl = new PtpTimeSyncControl();
      this.pnlOkCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
      this.SuspendLayout();
      // 
      // timeSyncControl
      // 
      this.timeSyncControl.Controller = null;
      resources.ApplyResources(this.timeSyncControl, "timeSyncControl");
      this.timeSyncControl.Name = "timeSyncControl";
      this.timeSyncControl.PtpTimeSyncEnabled = false;
      // 
      // pnlOkCancel
      // 
      this.pnlOkCancel.CancelEnabled = false;
      this.pnlOkCancel.CancelVisible = false;
      resources.ApplyResources(this.pnlOkCancel, "pnlOkCancel");
      this.pnlOkCancel.Name = "pnlOkCancel";
      this.pnlOkCancel.OkEnabled = true;
      this.pnlOkCancel.OkVisible = true;
      // 
      // PtpTimeSyncDialog
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.pnlOkCancel);
      this.Controls.Add(this.timeSyncControl);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "PtpTimeSyncDialog";
      this.ResumeLayout(false);
    }
    #endregion
  }
}
