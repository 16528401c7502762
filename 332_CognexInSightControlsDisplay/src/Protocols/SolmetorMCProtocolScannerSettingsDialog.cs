/*
 * Hosts two editing controls on tabs, a general settings control and a device addressing control,
 * and binds both to one working settings object built from the caller's. The caller sets InSight
 * and Settings before showing the dialog. Control events keep the OK/Cancel panel and the device
 * page in step with the enable and validity state. On closing with OK, both controls push their
 * edits, and the sensor expression is sent only if it differs from the original's.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;
using Cognex.Common;
using Cognex.InSight;


namespace Cognex.InSight.Controls.Display.Protocols
{
   public class SolmetorMCProtocolScannerSettingsDialog : Dialog
   {
      /// <summary>
      /// Target for SendExpression when the dialog closes with OK; it stays null until the InSight
      /// setter runs.
      /// </summary>
      private SolmetorInSight mInSight;
      /// <summary>
      /// The caller's settings object, updated in place by Set only after SendExpression returns.
      /// </summary>
      private SolmetorMCProtocolScannerSettings mSettings;
      /// <summary>
      /// Working object that both controls edit; it stays null until the Settings setter runs.
      /// </summary>
      private SolmetorMCProtocolScannerSettings mEditedSettings;

      public SolmetorMCProtocolScannerSettingsDialog()
      {
         InitializeComponent();

         // Placeholder until the Settings setter replaces it with the caller's object.
         mSettings = new SolmetorMCProtocolScannerSettings();

         this.mcProtocolScannerSettingsControl.Reset += new EventHandler(this.CtrlMCScannerSettings_Reset);
         this.mcProtocolScannerSettingsControl.EnableChanged += new ValueEventHandler<bool>(this.CtrlMCScannerSettings_EnableChanged);

         this.mcProtocolScannerSettingsControl.ControllerTypeChanged += new EventHandler(this.CtrlMCScannerSettings_ControllerTypeChanged);
         this.mcProtocolScannerDeviceControl1.IsValidChanged += new ValueEventHandler<bool>(this.CtrlMCScannerDeviceAddressing_IsValidChanged);
      }

      public Predicate<SolmetorMCProtocolScannerControllerType> ControllerTypeFilter
      {
         get { return mcProtocolScannerSettingsControl.ControllerTypeFilter; }
         set { mcProtocolScannerSettingsControl.ControllerTypeFilter = value; }
      }

      private void CtrlMCScannerSettings_ControllerTypeChanged(object sender, EventArgs e)
      {
         // The Settings setter assigns the device control's Settings together with
         // mEditedSettings, so this check also keeps the next line from running before any
         // settings exist.
         if (mcProtocolScannerDeviceControl1 != null && mcProtocolScannerDeviceControl1.Settings != null)
         {
            mEditedSettings.ControllerType = mcProtocolScannerSettingsControl.ControllerType;
            mcProtocolScannerDeviceControl1.OnControllerTypeChanged();
         }
      }

      private void CtrlMCScannerSettings_EnableChanged(object sender, ValueEventArgs<bool> e)
      {
         // While the general page reports disabled, neither OK/Cancel nor the device page can be
         // used.
         pnlOkCancel.Enabled = e.Value;
         this.mcProtocolScannerDeviceControl1.Enabled = e.Value;
      }

      private void CtrlMCScannerSettings_Reset(object sender, EventArgs e)
      {
         if (mcProtocolScannerDeviceControl1 != null)
         {
            mcProtocolScannerDeviceControl1.Reset();
         }
      }

      private void CtrlMCScannerDeviceAddressing_IsValidChanged(object sender, ValueEventArgs<bool> e)
      {
         // An invalid device address disables OK, and the controller, if present, is told the same
         // validity.
         pnlOkCancel.OkayEnabled = e.Value;
         this.mcProtocolScannerSettingsControl?.Controller?.UpdateIsDeviceAddressingValid(e.Value);
      }


      public SolmetorInSight InSight
      {
         set
         {
            mInSight = value;

            this.mcProtocolScannerSettingsControl.InSight = mInSight;
            this.mcProtocolScannerDeviceControl1.InSight = mInSight;
         }
      }

      public SolmetorMCProtocolScannerSettings Settings
      {
         set
         {
            // The controls get mEditedSettings, built from value, so edits reach mSettings only
            // through Set in OnClosing.
            mEditedSettings = new SolmetorMCProtocolScannerSettings(value);

            mSettings = value;

            this.mcProtocolScannerSettingsControl.Settings = mEditedSettings;
            this.mcProtocolScannerDeviceControl1.Settings = mEditedSettings;
         }
      }

      protected override void OnClosing(CancelEventArgs e)
      {
         if (this.DialogResult == DialogResult.OK)
         {
            // Both controls flush pending input into the working settings before the expression is
            // built from them.
            this.mcProtocolScannerSettingsControl.PushChangesToSettings();
            this.mcProtocolScannerDeviceControl1.PushChangesToSettings();

            string oldExpression = SolmetorMCProtocolScannerSettingsController.CreateExpression(this.mSettings, true);
            string newExpression = SolmetorMCProtocolScannerSettingsController.CreateExpression(this.mEditedSettings, true);

            // Case is ignored, so expressions that differ only in letter case count as equal and
            // nothing is sent.
            if (!String.Equals(oldExpression, newExpression, StringComparison.OrdinalIgnoreCase))
            {
               // send the new settings expression to the sensor
               SolmetorMCProtocolScannerSettingsController.SendExpression(this.mInSight, newExpression);

               // if that works, update the original settings
               this.mSettings.Set(this.mEditedSettings);
            }
         }

         base.OnClosing(e);
      }

      protected override SpecificDialogOptions GetDialogOptions()
      {
         return new SpecificDialogOptions()
         {
            // Enable the minimize and maximize boxes for the protocol settings dialog
            AllowMinimizeAndMaximize = true
         };
      }

      #region Dispose

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #endregion

      #region Designer

      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolmetorMCProtocolScannerSettingsDialog));
            this.mcProtocolScannerSettingsControl = new Cognex.InSight.Controls.Display.Protocols.SolmetorMCProtocolScannerSettingsControl();
            this.pnlOkCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            this.tabSettings = new Cognex.InSight.Controls.UI.TabControl();
            this.tpSettings = new Telerik.WinControls.UI.RadPageViewPage();
            this.tpDeviceAddressing = new Telerik.WinControls.UI.RadPageViewPage();
            this.mcProtocolScannerDeviceControl1 = new Cognex.InSight.Controls.Display.Protocols.SolmetorMCProtocolScannerDeviceControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.tabSettings)).BeginInit();
            this.tabSettings.SuspendLayout();
            this.tpSettings.SuspendLayout();
            this.tpDeviceAddressing.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // mcProtocolScannerSettingsControl
            // 
            resources.ApplyResources(this.mcProtocolScannerSettingsControl, "mcProtocolScannerSettingsControl");
            this.mcProtocolScannerSettingsControl.Name = "mcProtocolScannerSettingsControl";
            // 
            // pnlOkCancel
            // 
            resources.ApplyResources(this.pnlOkCancel, "pnlOkCancel");
            this.pnlOkCancel.Name = "pnlOkCancel";
            this.pnlOkCancel.OkayErrorProviderMessage = "";
            this.pnlOkCancel.OkayWarningProviderMessage = "";
            this.pnlOkCancel.OkErrorProviderMessage = "";
            // 
            // tabSettings
            // 
            this.tabSettings.Controls.Add(this.tpSettings);
            this.tabSettings.Controls.Add(this.tpDeviceAddressing);
            resources.ApplyResources(this.tabSettings, "tabSettings");
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.SelectedPage = this.tpSettings;
            this.tabSettings.StripButtons = Telerik.WinControls.UI.StripViewButtons.All;
            // 
            // tpSettings
            // 
            this.tpSettings.Controls.Add(this.mcProtocolScannerSettingsControl);
            resources.ApplyResources(this.tpSettings, "tpSettings");
            this.tpSettings.Name = "tpSettings";
            // 
            // tpDeviceAddressing
            // 
            this.tpDeviceAddressing.Controls.Add(this.mcProtocolScannerDeviceControl1);
            resources.ApplyResources(this.tpDeviceAddressing, "tpDeviceAddressing");
            this.tpDeviceAddressing.Name = "tpDeviceAddressing";
            // 
            // mcProtocolScannerDeviceControl1
            // 
            resources.ApplyResources(this.mcProtocolScannerDeviceControl1, "mcProtocolScannerDeviceControl1");
            this.mcProtocolScannerDeviceControl1.InSight = null;
            this.mcProtocolScannerDeviceControl1.Name = "mcProtocolScannerDeviceControl1";
            this.mcProtocolScannerDeviceControl1.Settings = null;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tabSettings, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlOkCancel, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // SolmetorMCProtocolScannerSettingsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SolmetorMCProtocolScannerSettingsDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.tabSettings)).EndInit();
            this.tabSettings.ResumeLayout(false);
            this.tpSettings.ResumeLayout(false);
            this.tpDeviceAddressing.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

      }

      private IContainer components;
      private SolmetorMCProtocolScannerSettingsControl mcProtocolScannerSettingsControl;
      private OkayCancelPanel pnlOkCancel;
      private Cognex.InSight.Controls.UI.TabControl tabSettings;
      private Telerik.WinControls.UI.RadPageViewPage tpSettings;
      private Telerik.WinControls.UI.RadPageViewPage tpDeviceAddressing;
      private SolmetorMCProtocolScannerDeviceControl mcProtocolScannerDeviceControl1;
      private TableLayoutPanel tableLayoutPanel1;
      #endregion
   }
}
