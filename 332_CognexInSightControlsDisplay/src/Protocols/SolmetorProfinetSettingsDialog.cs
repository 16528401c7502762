/*
 * Wraps a Profinet settings control in a fixed-border dialog with an OK/Cancel panel beneath it.
 * The InSight and Settings properties pass straight through to the embedded control, so the dialog
 * holds no copy of either. The control reports whether its data is valid through CanAcceptChanged,
 * which drives the OK button's enabled state, and pressing OK hands the commit to the control's
 * OnOK.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.InSight.Controls.Edit;
using Cognex.InSight.Controls.Resources;
using Cognex.InSight.Controls.UI;


namespace Cognex.InSight.Controls.Display.Protocols
{
	public class SolmetorProfinetSettingsDialog : Dialog
	{
		/// <summary>
		/// Creates a new SolmetorProfinetSettingsDialog.
		/// </summary>
		public SolmetorProfinetSettingsDialog()
		{
			InitializeComponent();

			// Subscribed after InitializeComponent because ctrlProfinetSettings only exists once
			// that call has created it.
			ctrlProfinetSettings.CanAcceptChanged += ctrlProfinetSettings_CanAcceptChanged;
		}

		/// <summary>
		/// Gets the SOLMETOR In-Sight for the dialog.
		/// </summary>
		public SolmetorInSight InSight
		{
			get
			{
				return ctrlProfinetSettings.InSight;
			}
			set
			{
				ctrlProfinetSettings.InSight = value;
			}
		}

		/// <summary>
		/// Gets the Profinet settings that will be edited by the dialog.
		/// </summary>
		public SolmetorProfinetSettings Settings
		{
			get
			{
				return ctrlProfinetSettings.Settings;
			}
			set
			{
				ctrlProfinetSettings.Settings = value;
			}
		}

		/// <summary>
		/// Take the appropriate action when the Okay button is pressed.
		/// </summary>
		/// <param name="e"></param>
		protected override void HandleOkayPressed(CancelEventArgs e)
		{
			// The event args are left untouched here, so this method itself never cancels the
			// close.
			ctrlProfinetSettings.OnOK();
		}

		private void ctrlProfinetSettings_CanAcceptChanged(object sender, ControlDataValidEventArgs e)
		{
			// Each validity report overwrites the OK state, so the button always reflects the
			// control's latest report.
			pnlOkCancel.OkayEnabled = e.ControlDataIsValid;
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
	    {
	        if (disposing && (components != null))
	        {
	            components.Dispose();
	        }
	        base.Dispose(disposing);
	    }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolmetorProfinetSettingsDialog));
            this.pnlOkCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            this.ctrlProfinetSettings = new Cognex.InSight.Controls.Display.Protocols.SolmetorProfinetSettingsControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.pnlOkCancel, "pnlOkCancel");
            this.pnlOkCancel.Name = "pnlOkCancel";
            this.pnlOkCancel.OkayErrorProviderMessage = "";
            this.pnlOkCancel.OkEnabled = true;
            this.pnlOkCancel.OkErrorProviderMessage = "";
            this.pnlOkCancel.OkVisible = true;
            this.pnlOkCancel.ShowCancelAsClose = false;
            resources.ApplyResources(this.ctrlProfinetSettings, "ctrlProfinetSettings");
            this.ctrlProfinetSettings.Name = "ctrlProfinetSettings";
            this.ctrlProfinetSettings.StationName = "";
            this.ctrlProfinetSettings.StationNameEnabled = false;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.pnlOkCancel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.ctrlProfinetSettings, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SolmetorProfinetSettingsDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #region Controls

        private System.ComponentModel.IContainer components;
        private OkayCancelPanel pnlOkCancel;
        private SolmetorProfinetSettingsControl ctrlProfinetSettings;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        #endregion Controls

    }
}
