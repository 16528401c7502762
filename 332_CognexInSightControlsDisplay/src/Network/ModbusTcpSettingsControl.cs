/*
 * A WinForms user control lays out two labelled numeric editors in a table, one for Modbus TCP
 * maximum connections and one for idle timeout. Assigning a view model binds each editor's value
 * and range to it, and ties the enabled state of all four controls to its Enabled flag.
 */
namespace Cognex.InSight.Controls.Display.Network {
	using System.ComponentModel;
	using System.Windows.Forms;
	using Cognex.Controls.DataBinding;
	using Cognex.InSight.Controls.UI;
	internal class ModbusTcpSettingsControl : UserControl {
		private ObjectBinder<ModbusTcpSettingsViewModel> mBinder;
		private ModbusTcpSettingsViewModel mViewModel;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel tpnlModbus;
		private System.Windows.Forms.Label lblModbusMaxConnections;
		private NumericEdit updModbusMaxConnections;
		private System.Windows.Forms.Label lblModbusIdleTimeout;
		private NumericEdit updModbusIdleTimeout;
		public ModbusTcpSettingsControl()
		{
			this.InitializeComponent();
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ModbusTcpSettingsViewModel ViewModel {
			get {
				return mViewModel;
			}
			set {
				// Old bindings are cleared first so a replaced view model stops driving these
				// controls; assigning null leaves them unbound.
				if (mBinder != null) {
					mBinder.ClearBindings();
					mBinder = null;
				}
				mViewModel = value;
				if (mViewModel != null) {
					mBinder = ObjectBinder.Create<ModbusTcpSettingsViewModel>(mViewModel);
					// Value and limits come from the view model once bound.
					mBinder.For(updModbusIdleTimeout)
						.BindValue(v => v.IdleTimeout)
						.BindRange(v => v.IdleTimeoutMin, v => v.IdleTimeoutMax)
						.BindEnabled(v => v.Enabled);
					mBinder.For(updModbusMaxConnections)
						.BindValue(v => v.MaxConnections)
						.BindRange(v => v.MaxConnectionsMin, v => v.MaxConnectionsMax)
						.BindEnabled(v => v.Enabled);
					mBinder.For(lblModbusIdleTimeout)
						.BindEnabled(v => v.Enabled);
					mBinder.For(lblModbusMaxConnections)
						.BindEnabled(v => v.Enabled);
				}
			}
		}
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Labels sit in column 0 and editors in column 1, with max connections on row 0 and idle
		/// timeout on row 1; the starting values 4 and 120 show until a view model is bound.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModbusTcpSettingsControl));
			this.tpnlModbus = new System.Windows.Forms.TableLayoutPanel();
			this.lblModbusMaxConnections = new System.Windows.Forms.Label();
			this.updModbusMaxConnections = new NumericEdit();
			this.lblModbusIdleTimeout = new System.Windows.Forms.Label();
			this.updModbusIdleTimeout = new NumericEdit();
			this.tpnlModbus.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.updModbusMaxConnections)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.updModbusIdleTimeout)).BeginInit();
			this.SuspendLayout();
			resources.ApplyResources(this.tpnlModbus, "tpnlModbus");
			this.tpnlModbus.Controls.Add(this.lblModbusMaxConnections, 0, 0);
			this.tpnlModbus.Controls.Add(this.updModbusMaxConnections, 1, 0);
			this.tpnlModbus.Controls.Add(this.lblModbusIdleTimeout, 0, 1);
			this.tpnlModbus.Controls.Add(this.updModbusIdleTimeout, 1, 1);
			this.tpnlModbus.Name = "tpnlModbus";
			resources.ApplyResources(this.lblModbusMaxConnections, "lblModbusMaxConnections");
			this.lblModbusMaxConnections.Name = "lblModbusMaxConnections";
			resources.ApplyResources(this.updModbusMaxConnections, "updModbusMaxConnections");
			this.updModbusMaxConnections.Maximum = new decimal(new int[] {6,0,0,0});
			this.updModbusMaxConnections.Minimum = new decimal(new int[] {1,0,0,0});
			this.updModbusMaxConnections.Name = "updModbusMaxConnections";
			this.updModbusMaxConnections.RootElement.AccessibleDescription = resources.GetString("updModbusMaxConnections.RootElement.AccessibleDescription");
			this.updModbusMaxConnections.RootElement.AccessibleName = resources.GetString("updModbusMaxConnections.RootElement.AccessibleName");
			this.updModbusMaxConnections.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("updModbusMaxConnections.RootElement.Alignment")));
			this.updModbusMaxConnections.RootElement.AngleTransform = ((float)(resources.GetObject("updModbusMaxConnections.RootElement.AngleTransform")));
			this.updModbusMaxConnections.RootElement.FlipText = ((bool)(resources.GetObject("updModbusMaxConnections.RootElement.FlipText")));
			this.updModbusMaxConnections.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("updModbusMaxConnections.RootElement.Margin")));
			this.updModbusMaxConnections.RootElement.StretchVertically = true;
			this.updModbusMaxConnections.RootElement.Text = resources.GetString("updModbusMaxConnections.RootElement.Text");
			this.updModbusMaxConnections.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("updModbusMaxConnections.RootElement.TextOrientation")));
			this.updModbusMaxConnections.TabStop = false;
			this.updModbusMaxConnections.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.updModbusMaxConnections.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.updModbusMaxConnections.Value = new decimal(new int[] {4,0,0,0});
			resources.ApplyResources(this.lblModbusIdleTimeout, "lblModbusIdleTimeout");
			this.lblModbusIdleTimeout.Name = "lblModbusIdleTimeout";
			resources.ApplyResources(this.updModbusIdleTimeout, "updModbusIdleTimeout");
			this.updModbusIdleTimeout.Maximum = new decimal(new int[] {3600,0,0,0});
			this.updModbusIdleTimeout.Name = "updModbusIdleTimeout";
			this.updModbusIdleTimeout.RootElement.AccessibleDescription = resources.GetString("updModbusIdleTimeout.RootElement.AccessibleDescription");
			this.updModbusIdleTimeout.RootElement.AccessibleName = resources.GetString("updModbusIdleTimeout.RootElement.AccessibleName");
			this.updModbusIdleTimeout.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("updModbusIdleTimeout.RootElement.Alignment")));
			this.updModbusIdleTimeout.RootElement.AngleTransform = ((float)(resources.GetObject("updModbusIdleTimeout.RootElement.AngleTransform")));
			this.updModbusIdleTimeout.RootElement.FlipText = ((bool)(resources.GetObject("updModbusIdleTimeout.RootElement.FlipText")));
			this.updModbusIdleTimeout.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("updModbusIdleTimeout.RootElement.Margin")));
			this.updModbusIdleTimeout.RootElement.StretchVertically = true;
			this.updModbusIdleTimeout.RootElement.Text = resources.GetString("updModbusIdleTimeout.RootElement.Text");
			this.updModbusIdleTimeout.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("updModbusIdleTimeout.RootElement.TextOrientation")));
			this.updModbusIdleTimeout.TabStop = false;
			this.updModbusIdleTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.updModbusIdleTimeout.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.updModbusIdleTimeout.Value = new decimal(new int[] {120,0,0,0});
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tpnlModbus);
			this.Name = "ModbusTcpSettingsControl";
			this.tpnlModbus.ResumeLayout(false);
			this.tpnlModbus.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.updModbusMaxConnections)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.updModbusIdleTimeout)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
