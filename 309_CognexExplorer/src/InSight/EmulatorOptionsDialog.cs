/*
 * Hosts the emulator options editor in a fixed dialog and hands its logic to an
 * OptionsEmulationController, with the dialog serving as that controller's view for message boxes.
 * The constructor wires the edit control and the controller before the dialog is shown. The
 * controller initializes on load, and closing with OK runs the controller's check-then-apply
 * sequence.
 */
namespace Cognex.Explorer.InSight
{
  using Cognex.InSight.Controls.Internal;
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  using Cognex.Explorer;
  using Cognex.InSight.ExplorerPlugin.Resources;
  using Cognex.InSight.Controls.UI;

  public class EmulatorOptionsDialog : Dialog, IOptionsEmulationView
  {
    private readonly OptionsEmulationController mController;

    public EmulatorOptionsDialog(EmulatorOptionsValidationType validationType, ISolmetorExplorer explorer)
    {
      InitializeComponent();
      // The controller is created before the edit control's Initialize call because that call
      // receives it.
      mController = new OptionsEmulationController(this);
      ctrlEmulatorModeEdit.Initialize(mController);
      // Binds the panel's OkEnabled to the edit control's IsErrorFree, so the OK button's enabled
      // state follows that property.
      pnlOkCancel.DataBindings.Add("OkEnabled", ctrlEmulatorModeEdit, "IsErrorFree");
      mController.Explorer = explorer;
      mController.Options = InSightOptions.Options;
      mController.ValidationType = validationType;
    }

    SolmetorDialogResult IOptionsEmulationView.ShowMessageBox(
      string message,
      string caption,
      SolmetorMessageBoxButtons buttons,
      SolmetorMessageBoxIcons icon)
    {
      return SolmetorMessageBox.Show(this.ParentForm, message, caption, buttons, icon);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Label lblEmulatorModel;
    private TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.ErrorProvider mErrorProvider;
    private OkayCancelPanel pnlOkCancel;
    private EmulatorModeEditControl ctrlEmulatorModeEdit;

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

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      // Init runs here, after the base load, so it sees the Explorer, Options and ValidationType
      // set in the constructor.
      mController.Init();
    }
    protected override void OnClosing(CancelEventArgs e)
    {
      // Cancel or any other result closes the dialog without applying.
      if (DialogResult == DialogResult.OK)
      {
        // BeforeApply can set e.Cancel to keep the dialog open, and Apply is then skipped.
        mController.BeforeApply(e);
        if (!e.Cancel)
        {
          // Both buttons are disabled and repainted at once, so the panel shows its disabled state
          // while Apply runs on this thread.
          pnlOkCancel.CancelEnabled = false;
          pnlOkCancel.OkayEnabled = false;
          pnlOkCancel.Refresh();

          try
          {
            Cursor = Cursors.WaitCursor;
            mController.Apply();
          }
          finally
          {
            // The finally block restores the cursor even if Apply throws.
            Cursor = Cursors.Default;
          }
        }
      }

      base.OnClosing(e);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      var resource = new ComponentResourceManager(typeof(EmulatorOptionsDialog));
      this.lblEmulatorModel = new System.Windows.Forms.Label();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.pnlOkCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
      this.ctrlEmulatorModeEdit = new Cognex.Explorer.InSight.EmulatorModeEditControl();
      this.mErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
      this.tableLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mErrorProvider)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // lblEmulatorModel
      // 
      resource.ApplyResources(this.lblEmulatorModel, "lblEmulatorModel");
      this.lblEmulatorModel.Name = "lblEmulatorModel";
      // 
      // tableLayoutPanel1
      // 
      resource.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.lblEmulatorModel, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.pnlOkCancel, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.ctrlEmulatorModeEdit, 1, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.SetColumnSpan(this.pnlOkCancel, 2);
      // 
      // pnlOkCancel
      // 
      resource.ApplyResources(this.pnlOkCancel, "pnlOkCancel");
      this.pnlOkCancel.Name = "pnlOkCancel";
      this.pnlOkCancel.OkayErrorProviderMessage = "";
      this.pnlOkCancel.OkayWarningProviderMessage = "";
      this.pnlOkCancel.OkErrorProviderMessage = "";
      // 
      // ctrlEmulatorModeEdit
      // 
      resource.ApplyResources(this.ctrlEmulatorModeEdit, "ctrlEmulatorModeEdit");
      this.ctrlEmulatorModeEdit.Name = "ctrlEmulatorModeEdit";
      // 
      // mErrorProvider
      // 
      this.mErrorProvider.ContainerControl = this;
      resource.ApplyResources(this.mErrorProvider, "mErrorProvider");
      // 
      // EmulatorOptionsDialog
      // 
      resource.ApplyResources(this, "$this");
      this.Controls.Add(this.tableLayoutPanel1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "EmulatorOptionsDialog";
      this.RootElement.AccessibleDescription = resource.GetString("EmulatorOptionsDialog.RootElement.AccessibleDescription");
      this.RootElement.AccessibleName = resource.GetString("EmulatorOptionsDialog.RootElement.AccessibleName");
      this.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resource.GetObject("EmulatorOptionsDialog.RootElement.Alignment")));
      this.RootElement.AngleTransform = ((float)(resource.GetObject("EmulatorOptionsDialog.RootElement.AngleTransform")));
      this.RootElement.ApplyShapeToControl = true;
      this.RootElement.FlipText = ((bool)(resource.GetObject("EmulatorOptionsDialog.RootElement.FlipText")));
      this.RootElement.Margin = ((System.Windows.Forms.Padding)(resource.GetObject("EmulatorOptionsDialog.RootElement.Margin")));
      this.RootElement.Text = resource.GetString("EmulatorOptionsDialog.RootElement.Text");
      this.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resource.GetObject("EmulatorOptionsDialog.RootElement.TextOrientation")));
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mErrorProvider)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion
  }
}
