namespace Cognex.InSight.Controls.Edit
{
	partial class AddEditHostDialog
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		private AddEditHostControl ctlAddEditHost;
		private System.Windows.Forms.TableLayoutPanel pnlLayout;
		private Cognex.InSight.Controls.UI.OkayCancelPanel pnlOkCancel;

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddEditHostDialog));
			this.pnlLayout = new System.Windows.Forms.TableLayoutPanel();
			this.pnlOkCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
			this.ctlAddEditHost = new Cognex.InSight.Controls.Edit.AddEditHostControl();
			this.pnlLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlLayout
			// 
			resources.ApplyResources(this.pnlLayout, "pnlLayout");
			this.pnlLayout.Controls.Add(this.ctlAddEditHost, 0, 0);
			this.pnlLayout.Controls.Add(this.pnlOkCancel, 0, 1);
			this.pnlLayout.Name = "pnlLayout";
			// 
			// pnlOkCancel
			// 
			resources.ApplyResources(this.pnlOkCancel, "pnlOkCancel");
			this.pnlOkCancel.Name = "pnlOkCancel";
			this.pnlOkCancel.OkayErrorProviderMessage = "";
			this.pnlOkCancel.OkayWarningProviderMessage = "";
			this.pnlOkCancel.OkErrorProviderMessage = "";
			// 
			// ctlAddEditHost
			// 
			this.ctlAddEditHost.AddMode = false;
			resources.ApplyResources(this.ctlAddEditHost, "ctlAddEditHost");
			this.ctlAddEditHost.HostTable = null;
			this.ctlAddEditHost.Name = "ctlAddEditHost";
			this.ctlAddEditHost.Subject = null;
			// 
			// AddEditHostDialog
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.pnlLayout);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddEditHostDialog";
			resources.ApplyResources(this.RootElement, "RootElement");
			this.RootElement.ApplyShapeToControl = true;
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.AddEditHostDialog_HelpRequested);
			this.pnlLayout.ResumeLayout(false);
			this.pnlLayout.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
