using System.Windows.Forms;
using System.Drawing;
using Telerik.WinControls.UI;
using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.Controls.Display.Internal
{
    partial class ModbusTcpSettingsControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModbusTcpSettingsControl));
            this.tpnlModbus = new System.Windows.Forms.TableLayoutPanel();
            this.chkEnableUserDataBypass = new Cognex.InSight.Controls.UI.CheckBox();
            this.lblModbusMaxConnections = new System.Windows.Forms.Label();
            this.updModbusMaxConnections = new Cognex.InSight.Controls.UI.NumericEdit();
            this.lblModbusIdleTimeout = new System.Windows.Forms.Label();
            this.updModbusIdleTimeout = new Cognex.InSight.Controls.UI.NumericEdit();
            this.tpnlModbus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableUserDataBypass)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updModbusMaxConnections)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updModbusIdleTimeout)).BeginInit();
            this.SuspendLayout();
            // 
            // tpnlModbus
            // 
            resources.ApplyResources(this.tpnlModbus, "tpnlModbus");
            this.tpnlModbus.Controls.Add(this.chkEnableUserDataBypass, 0, 2);
            this.tpnlModbus.Controls.Add(this.lblModbusMaxConnections, 0, 0);
            this.tpnlModbus.Controls.Add(this.updModbusMaxConnections, 1, 0);
            this.tpnlModbus.Controls.Add(this.lblModbusIdleTimeout, 0, 1);
            this.tpnlModbus.Controls.Add(this.updModbusIdleTimeout, 1, 1);
            this.tpnlModbus.Name = "tpnlModbus";
            this.tpnlModbus.SetColumnSpan(this.chkEnableUserDataBypass, 2);
            // 
            // chkEnableUserDataBypass
            // 
            resources.ApplyResources(this.chkEnableUserDataBypass, "chkEnableUserDataBypass");
            this.chkEnableUserDataBypass.Name = "chkEnableUserDataBypass";
            // 
            // lblModbusMaxConnections
            // 
            resources.ApplyResources(this.lblModbusMaxConnections, "lblModbusMaxConnections");
            this.lblModbusMaxConnections.Name = "lblModbusMaxConnections";
            // 
            // updModbusMaxConnections
            // 
            resources.ApplyResources(this.updModbusMaxConnections, "updModbusMaxConnections");
            this.updModbusMaxConnections.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.updModbusMaxConnections.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.updModbusMaxConnections.Name = "updModbusMaxConnections";
            // 
            // 
            // 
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
            this.updModbusMaxConnections.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // lblModbusIdleTimeout
            // 
            resources.ApplyResources(this.lblModbusIdleTimeout, "lblModbusIdleTimeout");
            this.lblModbusIdleTimeout.Name = "lblModbusIdleTimeout";
            // 
            // updModbusIdleTimeout
            // 
            resources.ApplyResources(this.updModbusIdleTimeout, "updModbusIdleTimeout");
            this.updModbusIdleTimeout.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.updModbusIdleTimeout.Name = "updModbusIdleTimeout";
            // 
            // 
            // 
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
            this.updModbusIdleTimeout.Value = new decimal(new int[] {
            120,
            0,
            0,
            0});
            // 
            // ModbusTcpSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tpnlModbus);
            this.Name = "ModbusTcpSettingsControl";
            this.tpnlModbus.ResumeLayout(false);
            this.tpnlModbus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableUserDataBypass)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updModbusMaxConnections)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updModbusIdleTimeout)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tpnlModbus;
        private System.Windows.Forms.Label lblModbusMaxConnections;
        private Cognex.InSight.Controls.UI.NumericEdit updModbusMaxConnections;
        private System.Windows.Forms.Label lblModbusIdleTimeout;
        private Cognex.InSight.Controls.UI.NumericEdit updModbusIdleTimeout;
        private Cognex.InSight.Controls.UI.CheckBox chkEnableUserDataBypass;
    }
}
