/*
 * Edits CC-Link settings through an embedded control and I/O module settings through a module
 * display control, and writes both to the sensor only when the dialog closes with OK. The InSight
 * setter passes the connection to both child controls, subscribes to state changes so that a
 * disconnect closes the dialog, and applies the user's permissions. The Settings setter gives one
 * settings object to a status controller, which supplies the address, module text and update rate
 * shown in the module display. A configure-module click replaces the settings and marks them
 * changed, and only then are the I/O settings sent on close.
 */
namespace Cognex.InSight.Controls.Display
{
	using System;
	using System.ComponentModel;
  using System.Windows.Forms;
  using Cognex.InSight;
  using Cognex.InSight.Controls;
  using Cognex.InSight.Controls.UI;
  using Cognex.InSight.Sensor;
  using Cognex.InSight.UserAccess;
  using Cognex.InSight.UserAccess.Internal;

  using Cognex.InSight.Controls.Internal;
  using Cognex.InSight.Controls.Display.Internal;

	/// <summary>
  /// Dialog for the CC-Link and I/O module settings.
	/// </summary>
  public class CcLinkSettingsDialog : Cognex.InSight.Controls.UI.Dialog,
    IFenvavelPermissionBased
	{
      private SolmetorInSight mInSight;
      private readonly SolmetorIoModuleStatusController mStatusController;
      /// <summary>
      /// Set only by a configure-module click; OnClosing reads it so the I/O module settings are
      /// sent only after such a change, while CC-Link settings are sent on every OK close.
      /// </summary>
      bool mSettingsChanged = false;
      
      #region Designer-generated info
      private System.ComponentModel.Container components = null;
      private SolmetorIoModuleDisplayControl ctrlIoModuleDisplay;
      private CcLinkSettingsControl ccLinkSettingsControl1;
      private System.Windows.Forms.TableLayoutPanel pnlLayout;
      private Cognex.InSight.Controls.UI.OkayCancelPanel pnlOkayCancel;
      #endregion

      public CcLinkSettingsDialog()
      {
          this.InitializeComponent();
          mStatusController = new SolmetorIoModuleStatusController();
      }

      protected override void OnClosing(CancelEventArgs e)
      {
          // Any other result, such as Cancel, skips both sends, so edits made in the dialog are
          // discarded.
          if (DialogResult == DialogResult.OK)
          {
              try
              {
                  // Send all of the CC-Link settings to sensor
                  ccLinkSettingsControl1.SendSettings();

                  // Send IO Module settings to sensor
                  if (mSettingsChanged)
                      mInSight.Sensor.SetSettings(this.Settings);
              }
              catch (SolmetorException ex)
              {
                  // Only SolmetorException is caught here; the message is shown and closing still
                  // continues because e.Cancel is left unchanged.
                  SolmetorMessageBox.Show(ex.Message, Resources.InSightDisplay.InSightDisplayUnableToCompleteActionCaption,
                      SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Stop);
              }
          }
          base.OnClosing(e);
      }

      private void mInSight_StateChanged(object sender, SolmetorStateChangedEventArgs e)
      {
          if (e.State == SolmetorInSightState.Disconnected)
          {
              this.Close();
          }
      }

      public SolmetorSettings Settings
      {
          get
          {
              return this.ctrlIoModuleDisplay.Settings;
          }
          set
          {
              // The controller must receive the new subject before the display fields below are
              // read from it; with null, both receive null and the address, module text and rate
              // keep their previous values.
              mStatusController.Subject = value;
              ctrlIoModuleDisplay.Settings = value;

              // error checking will throw an error if subject (settings) is null
              if (value != null)
              {
                  this.ctrlIoModuleDisplay.AddressVisible = mStatusController.HasAddress;
                  this.ctrlIoModuleDisplay.AttachedModule = mStatusController.GetIoModuleDisplayString();
                  this.ctrlIoModuleDisplay.Address = mStatusController.Address;
                  this.ctrlIoModuleDisplay.UpdateRate = mStatusController.UpdateRate;
              }
          }
      }

      public SolmetorInSight InSight
      {
          get
          {
              return mInSight;
          }
          set
          {
              // unhook previous InSight
              if (mInSight != null)
              {
                  // Unhooking the old connection first keeps its disconnect from closing this
                  // dialog once a different connection has been assigned.
                  mInSight.StateChanged -= mInSight_StateChanged;
              }

              mInSight = value;

              // Both child controls receive the value even when it is null, so they follow the
              // same connection as the dialog.
              this.ccLinkSettingsControl1.InSight = value;
              this.ctrlIoModuleDisplay.InSight = value;

              if (mInSight != null)
              {
                  mInSight.StateChanged += mInSight_StateChanged;
                  
                  try
                  {
                      // This is used to prevent the FxCop warning "Modify field 'Dialog.mInSight' or remove 'Dialog.mInSight'"
                      string unused = mInSight.Sensor.HostName;
                      Cognex.Common.Nop.Value<string>(unused, null);
                  } 
                  catch (System.Exception)
                  {
                      // Do nothing.  Just use the exception to avoid FxCop warning.
                      // "Modify field 'CcLinkSettingsDialog.mInSight' or remove 'CcLinkSettingsDialog.mInSight'"                      
                  }
              }
              this.UpdatePermissionsFromInSight(value);
          }
      }

      private void ctrlIoModuleDisplay_ConfigureModuleClicked(object sender, SolmetorIoConfigureModuleEventArgs e)
      {
          if (e.Subject != null)
          {
              // Assigning through the Settings property rather than the field refreshes the
              // address, module text and update rate from the new subject.
              this.Settings = e.Subject;
              mSettingsChanged = true;
          }
      }

      #region IFenvavelPermissionBased Members

      public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
      {
          // Modify permission on "IS.CFG" governs both child controls and the OK button, so
          // without it nothing can be edited or sent.
          bool isEditor = inSightUser.HasModifyPermission("IS.CFG");
          ctrlIoModuleDisplay.Enabled = inSightUser.HasModifyPermission("IS.CFG");
          this.ccLinkSettingsControl1.Enabled = isEditor;
          this.pnlOkayCancel.OkEnabled = isEditor;
      }

      #endregion

      protected override string GetDialogHelpTopic()
      {
          return "Dialogs/CCLinkSettingsDialog.htm";
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
          if (disposing)
          {
              // removes client that is listening to the InSight
              this.InSight = null;

              if (components != null)
              {
                  components.Dispose();
              }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CcLinkSettingsDialog));
            this.ctrlIoModuleDisplay = new SolmetorIoModuleDisplayControl();
            this.ccLinkSettingsControl1 = new global::Cognex.InSight.Controls.Display.Internal.CcLinkSettingsControl();
            this.pnlLayout = new System.Windows.Forms.TableLayoutPanel();
            this.pnlOkayCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            this.pnlLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ctrlIoModuleDisplay
            // 
            resources.ApplyResources(this.ctrlIoModuleDisplay, "ctrlIoModuleDisplay");
            this.ctrlIoModuleDisplay.Name = "ctrlIoModuleDisplay";
            this.ctrlIoModuleDisplay.ConfigureModuleClicked += new Cognex.InSight.Controls.Display.Internal.SolmetorIoConfigureModuleEventHandler(this.ctrlIoModuleDisplay_ConfigureModuleClicked);
            // 
            // ccLinkSettingsControl1
            // 
            resources.ApplyResources(this.ccLinkSettingsControl1, "ccLinkSettingsControl1");
            this.ccLinkSettingsControl1.Name = "ccLinkSettingsControl1";
            // 
            // pnlLayout
            // 
            resources.ApplyResources(this.pnlLayout, "pnlLayout");
            this.pnlLayout.Controls.Add(this.ccLinkSettingsControl1, 0, 0);
            this.pnlLayout.Controls.Add(this.ctrlIoModuleDisplay, 0, 1);
            this.pnlLayout.Controls.Add(this.pnlOkayCancel, 0, 2);
            this.pnlLayout.Name = "pnlLayout";
            // 
            // pnlOkayCancel
            // 
            this.pnlOkayCancel.AutoSize = true;
            resources.ApplyResources(this.pnlOkayCancel, "pnlOkayCancel");
            this.pnlOkayCancel.Name = "pnlOkayCancel";
            this.pnlOkayCancel.OkayErrorProviderMessage = "";
            this.pnlOkayCancel.OkayWarningProviderMessage = "";
            this.pnlOkayCancel.OkEnabled = true;
            this.pnlOkayCancel.OkErrorProviderMessage = "";
            this.pnlOkayCancel.OkVisible = true;
            this.pnlOkayCancel.ShowCancelAsClose = false;
            // 
            // CcLinkSettingsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CcLinkSettingsDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.pnlLayout.ResumeLayout(false);
            this.pnlLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
