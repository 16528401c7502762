namespace Cognex.Explorer
{
    using Cognex.InSight.Controls.UI;
    using Cognex.InSight.Explorer.Resources;

    partial class FirmwareUpdateSelectionDialog
	{
		private System.ComponentModel.Container components = null;
        private FirmwareUpdateSelectionControl ctlSensorSelect;
		private Label lblSelect;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private OkayCancelPanel pnlOkayCancel;

		#region Windows Designer
        
		private void InitializeComponent()
		{

			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FirmwareUpdateSelectionDialog));
            this.ctlSensorSelect = new Cognex.Explorer.FirmwareUpdateSelectionControl();
            this.lblSelect = new Cognex.InSight.Controls.UI.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlOkayCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            ((System.ComponentModel.ISupportInitialize)(this.lblSelect)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ctlSensorSelect
            // 
            resources.ApplyResources(this.ctlSensorSelect, "ctlSensorSelect");
            this.ctlSensorSelect.MultiSelect = true;
            this.ctlSensorSelect.Name = "ctlSensorSelect";
            this.ctlSensorSelect.SelectedSensorsChanged += new System.EventHandler(this.ctlSensorSelect_SelectedSensorsChanged);
            this.ctlSensorSelect.DoubleClick += new System.EventHandler(this.ctlSensorSelect_DoubleClick);
            // 
            // lblSelect
            // 
            resources.ApplyResources(this.lblSelect, "lblSelect");
            this.lblSelect.BackColor = System.Drawing.Color.Transparent;
            this.lblSelect.Name = "lblSelect";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.pnlOkayCancel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblSelect, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ctlSensorSelect, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // pnlOkayCancel
            // 
            resources.ApplyResources(this.pnlOkayCancel, "pnlOkayCancel");
            this.pnlOkayCancel.Name = "pnlOkayCancel";
            this.pnlOkayCancel.OkayErrorProviderMessage = "";
            this.pnlOkayCancel.OkayVisible = false;
            this.pnlOkayCancel.OkayWarningProviderMessage = "";
            this.pnlOkayCancel.OkEnabled = true;
            this.pnlOkayCancel.OkErrorProviderMessage = "";
            this.pnlOkayCancel.OkVisible = false;
            this.pnlOkayCancel.ExtraButtonClicked += new System.EventHandler(this.btnUpdate_Click);
            // 
            // FirmwareUpdateSelectionDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FirmwareUpdateSelectionDialog";
            this.RootElement.AccessibleDescription = resources.GetString("FirmwareUpdateSelectionDialog.RootElement.AccessibleDescription");
            this.RootElement.AccessibleName = resources.GetString("FirmwareUpdateSelectionDialog.RootElement.AccessibleName");
            this.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("FirmwareUpdateSelectionDialog.RootElement.Alignment")));
            this.RootElement.AngleTransform = ((float)(resources.GetObject("FirmwareUpdateSelectionDialog.RootElement.AngleTransform")));
            this.RootElement.ApplyShapeToControl = true;
            this.RootElement.FlipText = ((bool)(resources.GetObject("FirmwareUpdateSelectionDialog.RootElement.FlipText")));
            this.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("FirmwareUpdateSelectionDialog.RootElement.Margin")));
            this.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("FirmwareUpdateSelectionDialog.RootElement.Padding")));
            this.RootElement.Text = resources.GetString("FirmwareUpdateSelectionDialog.RootElement.Text");
            this.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("FirmwareUpdateSelectionDialog.RootElement.TextOrientation")));
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FirmwareUpdateSelectionDialog_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.lblSelect)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

		}

		protected override void Dispose(bool disposing)
		{
            if (disposing)
			{
                if (this.components != null)
				{
                    this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
