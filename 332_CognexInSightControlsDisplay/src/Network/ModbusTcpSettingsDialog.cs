/*
 * Shows a ModbusTcpSettingsControl above an OK/Cancel panel in a fixed-size dialog with no
 * maximize or minimize box, and hands the control the view model given to the constructor.
 * InitializeComponent builds the layout from the form's resources.
 */
using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.Controls.Display.Network
{
	/// <summary>
	/// Dialog for adjusting ModbusTcp settings 
	/// </summary>
	internal class ModbusTcpSettingsDialog : Dialog
	{
		#region Private Data Members

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ModbusTcpSettingsControl modbusTcpSettingsControl;
		private OkayCancelPanel okayCancelPanel;
		#endregion

		#region Constructor

        /// <summary>
        /// Method to initialize ModbusTcpSettingsDialog.
        /// </summary>
        /// <param name="settings">Method to initialize settings.</param>
        public ModbusTcpSettingsDialog(ModbusTcpSettingsViewModel settings)
		{
			// Must run first, since it creates modbusTcpSettingsControl; setting the view model
			// before it would hit a null field.
			this.InitializeComponent();
            // The caller's reference is passed on, so the caller and the control work on the same
            // view model object.
            modbusTcpSettingsControl.ViewModel = settings;
		}
		#endregion

		#region Protected Methods

        /// <summary>
        /// Method to Dispose the object. 
        /// </summary>
        /// <param name="disposing">Boolean value for disposing the object.</param>
        protected override void Dispose(bool disposing)
		{
			// Only on an explicit Dispose, not the finalizer path, and only when a container
			// exists.
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		#endregion

		#region Private Methods

        /// <summary>
        /// Method to initialize visual component.
        /// </summary>
        private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModbusTcpSettingsDialog));
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.modbusTcpSettingsControl = new ModbusTcpSettingsControl();
			this.okayCancelPanel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.modbusTcpSettingsControl, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.okayCancelPanel, 0, 1);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
            // modbusTcpSettingsControl
			// 
            resources.ApplyResources(this.modbusTcpSettingsControl, "modbusTcpSettingsControl");
            this.modbusTcpSettingsControl.Name = "modbusTcpSettingsControl";
			// 
			// okayCancelPanel
			// 
			resources.ApplyResources(this.okayCancelPanel, "okayCancelPanel");
			this.okayCancelPanel.Name = "okayCancelPanel";
			this.okayCancelPanel.OkayErrorProviderMessage = "";
			this.okayCancelPanel.OkayWarningProviderMessage = "";
			this.okayCancelPanel.OkErrorProviderMessage = "";
			// 
			// ModbusTcpSettingsDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
            this.Name = "ModbusTcpSettingsDialog";
            this.RootElement.ApplyShapeToControl = true;
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
