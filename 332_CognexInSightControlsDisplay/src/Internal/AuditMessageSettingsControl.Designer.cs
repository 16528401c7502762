namespace Cognex.InSight.Controls.Display.Internal
{
    using Cognex.InSight.Controls.UI;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    partial class AuditMessageSettingsControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AuditMessageSettingsControl));
            this.grpAuditMessage = new Cognex.InSight.Controls.UI.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.chkEnableAuditTrail = new Cognex.InSight.Controls.UI.CheckBox();
            this.tpnlAuditMessageSettings = new System.Windows.Forms.TableLayoutPanel();
            this.lblListenerIPAddress = new System.Windows.Forms.Label();
            this.grpMessageTypes = new Cognex.InSight.Controls.UI.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.chkEventsEnabled = new Cognex.InSight.Controls.UI.CheckBox();
            this.chkSystemChangesEnabled = new Cognex.InSight.Controls.UI.CheckBox();
            this.chkTagsEnabled = new Cognex.InSight.Controls.UI.CheckBox();
            this.updServerPort = new Cognex.InSight.Controls.UI.NumericEdit();
            this.tbServerIPAddress = new Cognex.InSight.Controls.UI.IPAddressEditBox();
            this.lblListenerPort = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.grpAuditMessage)).BeginInit();
            this.grpAuditMessage.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableAuditTrail)).BeginInit();
            this.tpnlAuditMessageSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpMessageTypes)).BeginInit();
            this.grpMessageTypes.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEventsEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSystemChangesEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTagsEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updServerPort)).BeginInit();
            this.SuspendLayout();
            // 
            // grpAuditMessage
            // 
            this.grpAuditMessage.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.grpAuditMessage.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.grpAuditMessage, "grpAuditMessage");
            this.grpAuditMessage.Name = "grpAuditMessage";
            this.grpAuditMessage.RootElement.AccessibleDescription = resources.GetString("grpAuditMessage.RootElement.AccessibleDescription");
            this.grpAuditMessage.RootElement.AccessibleName = resources.GetString("grpAuditMessage.RootElement.AccessibleName");
            this.grpAuditMessage.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("grpAuditMessage.RootElement.Alignment")));
            this.grpAuditMessage.RootElement.AngleTransform = ((float)(resources.GetObject("grpAuditMessage.RootElement.AngleTransform")));
            this.grpAuditMessage.RootElement.FlipText = ((bool)(resources.GetObject("grpAuditMessage.RootElement.FlipText")));
            this.grpAuditMessage.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("grpAuditMessage.RootElement.Margin")));
            this.grpAuditMessage.RootElement.Text = resources.GetString("grpAuditMessage.RootElement.Text");
            this.grpAuditMessage.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("grpAuditMessage.RootElement.TextOrientation")));
            this.grpAuditMessage.TabStop = false;
            this.grpAuditMessage.EnabledChanged += new System.EventHandler(this.grpAuditTrail_EnabledChanged);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.chkEnableAuditTrail, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tpnlAuditMessageSettings, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // chkEnableAuditTrail
            // 
            resources.ApplyResources(this.chkEnableAuditTrail, "chkEnableAuditTrail");
            this.chkEnableAuditTrail.Name = "chkEnableAuditTrail";
            this.chkEnableAuditTrail.RootElement.AccessibleDescription = resources.GetString("chkEnableAuditTrail.RootElement.AccessibleDescription");
            this.chkEnableAuditTrail.RootElement.AccessibleName = resources.GetString("chkEnableAuditTrail.RootElement.AccessibleName");
            this.chkEnableAuditTrail.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("chkEnableAuditTrail.RootElement.Alignment")));
            this.chkEnableAuditTrail.RootElement.AngleTransform = ((float)(resources.GetObject("chkEnableAuditTrail.RootElement.AngleTransform")));
            this.chkEnableAuditTrail.RootElement.FlipText = ((bool)(resources.GetObject("chkEnableAuditTrail.RootElement.FlipText")));
            this.chkEnableAuditTrail.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chkEnableAuditTrail.RootElement.Margin")));
            this.chkEnableAuditTrail.RootElement.Text = resources.GetString("chkEnableAuditTrail.RootElement.Text");
            this.chkEnableAuditTrail.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("chkEnableAuditTrail.RootElement.TextOrientation")));
            this.chkEnableAuditTrail.CheckedChanged += new System.EventHandler(this.chkEnableAuditTrail_CheckedChanged);
            // 
            // tpnlAuditMessageSettings
            // 
            resources.ApplyResources(this.tpnlAuditMessageSettings, "tpnlAuditMessageSettings");
            this.tpnlAuditMessageSettings.Controls.Add(this.lblListenerIPAddress, 0, 0);
            this.tpnlAuditMessageSettings.Controls.Add(this.grpMessageTypes, 0, 2);
            this.tpnlAuditMessageSettings.Controls.Add(this.updServerPort, 2, 1);
            this.tpnlAuditMessageSettings.Controls.Add(this.tbServerIPAddress, 2, 0);
            this.tpnlAuditMessageSettings.Controls.Add(this.lblListenerPort, 0, 1);
            this.tpnlAuditMessageSettings.Name = "tpnlAuditMessageSettings";
            // 
            // lblListenerIPAddress
            // 
            resources.ApplyResources(this.lblListenerIPAddress, "lblListenerIPAddress");
            this.lblListenerIPAddress.Name = "lblListenerIPAddress";
            // 
            // grpMessageTypes
            // 
            this.grpMessageTypes.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.tpnlAuditMessageSettings.SetColumnSpan(this.grpMessageTypes, 4);
            this.grpMessageTypes.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.grpMessageTypes, "grpMessageTypes");
            this.grpMessageTypes.Name = "grpMessageTypes";
            this.grpMessageTypes.RootElement.AccessibleDescription = resources.GetString("grpMessageTypes.RootElement.AccessibleDescription");
            this.grpMessageTypes.RootElement.AccessibleName = resources.GetString("grpMessageTypes.RootElement.AccessibleName");
            this.grpMessageTypes.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("grpMessageTypes.RootElement.Alignment")));
            this.grpMessageTypes.RootElement.AngleTransform = ((float)(resources.GetObject("grpMessageTypes.RootElement.AngleTransform")));
            this.grpMessageTypes.RootElement.FlipText = ((bool)(resources.GetObject("grpMessageTypes.RootElement.FlipText")));
            this.grpMessageTypes.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("grpMessageTypes.RootElement.Margin")));
            this.grpMessageTypes.RootElement.Text = resources.GetString("grpMessageTypes.RootElement.Text");
            this.grpMessageTypes.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("grpMessageTypes.RootElement.TextOrientation")));
            this.grpMessageTypes.TabStop = false;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.chkEventsEnabled, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.chkSystemChangesEnabled, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.chkTagsEnabled, 0, 2);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // chkEventsEnabled
            // 
            resources.ApplyResources(this.chkEventsEnabled, "chkEventsEnabled");
            this.chkEventsEnabled.Name = "chkEventsEnabled";
            this.chkEventsEnabled.RootElement.AccessibleDescription = resources.GetString("chkEventsEnabled.RootElement.AccessibleDescription");
            this.chkEventsEnabled.RootElement.AccessibleName = resources.GetString("chkEventsEnabled.RootElement.AccessibleName");
            this.chkEventsEnabled.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("chkEventsEnabled.RootElement.Alignment")));
            this.chkEventsEnabled.RootElement.AngleTransform = ((float)(resources.GetObject("chkEventsEnabled.RootElement.AngleTransform")));
            this.chkEventsEnabled.RootElement.FlipText = ((bool)(resources.GetObject("chkEventsEnabled.RootElement.FlipText")));
            this.chkEventsEnabled.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chkEventsEnabled.RootElement.Margin")));
            this.chkEventsEnabled.RootElement.Text = resources.GetString("chkEventsEnabled.RootElement.Text");
            this.chkEventsEnabled.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("chkEventsEnabled.RootElement.TextOrientation")));
            // 
            // chkSystemChangesEnabled
            // 
            resources.ApplyResources(this.chkSystemChangesEnabled, "chkSystemChangesEnabled");
            this.chkSystemChangesEnabled.Name = "chkSystemChangesEnabled";
            this.chkSystemChangesEnabled.RootElement.AccessibleDescription = resources.GetString("chkSystemChangesEnabled.RootElement.AccessibleDescription");
            this.chkSystemChangesEnabled.RootElement.AccessibleName = resources.GetString("chkSystemChangesEnabled.RootElement.AccessibleName");
            this.chkSystemChangesEnabled.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("chkSystemChangesEnabled.RootElement.Alignment")));
            this.chkSystemChangesEnabled.RootElement.AngleTransform = ((float)(resources.GetObject("chkSystemChangesEnabled.RootElement.AngleTransform")));
            this.chkSystemChangesEnabled.RootElement.FlipText = ((bool)(resources.GetObject("chkSystemChangesEnabled.RootElement.FlipText")));
            this.chkSystemChangesEnabled.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chkSystemChangesEnabled.RootElement.Margin")));
            this.chkSystemChangesEnabled.RootElement.Text = resources.GetString("chkSystemChangesEnabled.RootElement.Text");
            this.chkSystemChangesEnabled.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("chkSystemChangesEnabled.RootElement.TextOrientation")));
            // 
            // chkTagsEnabled
            // 
            resources.ApplyResources(this.chkTagsEnabled, "chkTagsEnabled");
            this.chkTagsEnabled.Name = "chkTagsEnabled";
            this.chkTagsEnabled.RootElement.AccessibleDescription = resources.GetString("chkTagsEnabled.RootElement.AccessibleDescription");
            this.chkTagsEnabled.RootElement.AccessibleName = resources.GetString("chkTagsEnabled.RootElement.AccessibleName");
            this.chkTagsEnabled.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("chkTagsEnabled.RootElement.Alignment")));
            this.chkTagsEnabled.RootElement.AngleTransform = ((float)(resources.GetObject("chkTagsEnabled.RootElement.AngleTransform")));
            this.chkTagsEnabled.RootElement.FlipText = ((bool)(resources.GetObject("chkTagsEnabled.RootElement.FlipText")));
            this.chkTagsEnabled.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chkTagsEnabled.RootElement.Margin")));
            this.chkTagsEnabled.RootElement.Text = resources.GetString("chkTagsEnabled.RootElement.Text");
            this.chkTagsEnabled.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("chkTagsEnabled.RootElement.TextOrientation")));
            // 
            // updServerPort
            // 
            resources.ApplyResources(this.updServerPort, "updServerPort");
            this.updServerPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.updServerPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.updServerPort.Name = "updServerPort";
            this.updServerPort.RootElement.AccessibleDescription = resources.GetString("updServerPort.RootElement.AccessibleDescription");
            this.updServerPort.RootElement.AccessibleName = resources.GetString("updServerPort.RootElement.AccessibleName");
            this.updServerPort.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("updServerPort.RootElement.Alignment")));
            this.updServerPort.RootElement.AngleTransform = ((float)(resources.GetObject("updServerPort.RootElement.AngleTransform")));
            this.updServerPort.RootElement.FlipText = ((bool)(resources.GetObject("updServerPort.RootElement.FlipText")));
            this.updServerPort.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("updServerPort.RootElement.Margin")));
            this.updServerPort.RootElement.Text = resources.GetString("updServerPort.RootElement.Text");
            this.updServerPort.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("updServerPort.RootElement.TextOrientation")));
            this.updServerPort.TabStop = false;
            this.updServerPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.updServerPort.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // tbServerIPAddress
            // 
            resources.ApplyResources(this.tbServerIPAddress, "tbServerIPAddress");
            this.tbServerIPAddress.BackColor = System.Drawing.Color.White;
            this.tbServerIPAddress.EnableHostIPRanges = false;
            this.tbServerIPAddress.Name = "tbServerIPAddress";
            // 
            // lblListenerPort
            // 
            resources.ApplyResources(this.lblListenerPort, "lblListenerPort");
            this.lblListenerPort.Name = "lblListenerPort";
            // 
            // AuditMessageSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpAuditMessage);
            this.Name = "AuditMessageSettingsControl";
            ((System.ComponentModel.ISupportInitialize)(this.grpAuditMessage)).EndInit();
            this.grpAuditMessage.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableAuditTrail)).EndInit();
            this.tpnlAuditMessageSettings.ResumeLayout(false);
            this.tpnlAuditMessageSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpMessageTypes)).EndInit();
            this.grpMessageTypes.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkEventsEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSystemChangesEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTagsEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updServerPort)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        private Cognex.InSight.Controls.UI.CheckBox chkEnableAuditTrail;
        private Cognex.InSight.Controls.UI.GroupBox grpAuditMessage;
        private System.Windows.Forms.Label lblListenerIPAddress;
        private IPAddressEditBox tbServerIPAddress;
        private System.Windows.Forms.Label lblListenerPort;
        private NumericEdit updServerPort;
        private Cognex.InSight.Controls.UI.CheckBox chkSystemChangesEnabled;
        private Cognex.InSight.Controls.UI.CheckBox chkTagsEnabled;
        private Cognex.InSight.Controls.UI.CheckBox chkEventsEnabled;
        private Cognex.InSight.Controls.UI.GroupBox grpMessageTypes;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tpnlAuditMessageSettings;
        private TableLayoutPanel tableLayoutPanel3;
    }
}
