namespace Cognex.InSight.Controls.Display.Internal {
  partial class SolmetorWizardMenuDialog {
    private System.ComponentModel.IContainer components;

    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolmetorWizardMenuDialog));
      this.lstDialogs = new System.Windows.Forms.ListBox();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.pnlOkayCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
      this.tableLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // lstDialogs
      // 
      resources.ApplyResources(this.lstDialogs, "lstDialogs");
      this.lstDialogs.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
      this.lstDialogs.Name = "lstDialogs";
      this.lstDialogs.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lstDialogs_DrawItem);
      this.lstDialogs.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.lstDialogs_MeasureItem);
      this.lstDialogs.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lstDialogs_KeyUp);
      this.lstDialogs.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstDialogs_MouseUp);
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.lstDialogs, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.pnlOkayCancel, 0, 1);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // pnlOkayCancel
      // 
      resources.ApplyResources(this.pnlOkayCancel, "pnlOkayCancel");
      this.pnlOkayCancel.Mode = Cognex.InSight.Controls.UI.OkayCancelPanel.PanelMode.Close;
      this.pnlOkayCancel.Name = "pnlOkayCancel";
      this.pnlOkayCancel.OkayErrorProviderMessage = "";
      this.pnlOkayCancel.OkayVisible = false;
      this.pnlOkayCancel.ShowCancelAsClose = true;
      // 
      // SolmetorWizardMenuDialog
      // 
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.tableLayoutPanel1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SolmetorWizardMenuDialog";
      this.RootElement.ApplyShapeToControl = true;
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SolmetorWizardMenuDialog_HelpRequested);
      this.tableLayoutPanel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);

    }

    private System.Windows.Forms.ListBox lstDialogs;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private UI.OkayCancelPanel pnlOkayCancel;
  }
}
