/*
 * Implements the settings-editing actions of the display editor. Each public action property
 * returns a prebuilt SolmetorAction field, and each Do method builds a dialog, wires a close
 * handler and passes the dialog to mController.OpenDialog. Several Do methods first call
 * UpdateSystemConfigSettings and then GetSettings, so the dialog is seeded with settings read
 * after that refresh. On an OK close, the handlers write the edited object back with SetSettings
 * and show a SolmetorException as a warning box instead of letting it escape the event. Changes
 * that need a restart queue PromptForInSightRestart or PromptForJobSaveBeforeRestart through
 * mDisplay.BeginInvoke. The network and web HMI dialogs instead share a FormClosing handler that
 * asks the user before committing.
 */
using System;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.UserAccess.Internal;
using Cognex.Common;

namespace Cognex.InSight.Controls.Display {
  public sealed partial class SolmetorInSightDisplayEdit : DynamicValueComputed, ISolmetorInSightDisplayEdit
  {
    #region Discrete I/O ////////////////////////////////////////////////////////////

    /// <summary>
    /// Only an OK result pushes dlg.Subject to the sensor, so Cancel or any other result leaves the
    /// sensor untouched. The cast throws if the sender is not a DiscreteInputDialog.
    /// </summary>
    void DiscreteInputSettingsDialog_Closed( Object sender, EventArgs e )
    {
      DiscreteInputDialog dlg = (DiscreteInputDialog) sender;
      if( dlg.DialogResult == System.Windows.Forms.DialogResult.OK )
      {
        try
        {
          // Only SolmetorException is caught and shown; other exception types propagate out of the
          // event handler.
          InSight.Sensor.SetSettings( dlg.Subject );
        }
        catch( InSight.SolmetorException exception )
        {
          Cognex.InSight.Controls.Internal.SolmetorMessageBox.Show( exception.Message, Resources.InSightDisplay.InSightDisplayUnableToCompleteActionCaption, Cognex.InSight.Controls.Internal.SolmetorMessageBoxButtons.OK, Cognex.InSight.Controls.Internal.SolmetorMessageBoxIcons.Warning );
        }
      }
    }

    /// <summary>
    /// Returns the action stored in _EditDiscreteOutputSettings; the getter creates nothing.
    /// </summary>
    [NotInDialogMode]
    public SolmetorAction EditDiscreteOutputSettings
    {
      get { return _EditDiscreteOutputSettings; }
    }

    /// <summary>
    /// The system configuration is refreshed before GetSettings, so the dialog edits values read
    /// after that refresh rather than a stale copy.
    /// </summary>
    void DoEditDiscreteOutputSettings()
    {
      DiscreteOutputDialog dlg = new DiscreteOutputDialog();
      dlg.InSight = InSight;
      InSight.GetInternalIsp().UpdateSystemConfigSettings();
      Cognex.InSight.Sensor.SolmetorSettings settings = InSight.Sensor.GetSettings();
      dlg.Subject = settings;

      dlg.Closed += new EventHandler( DiscreteOutputSettingsDialog_Closed );
      mController.OpenDialog( dlg );
    }

    /// <summary>
    /// Same rule as the discrete input handler: the edited Subject is written only on OK, and a
    /// SolmetorException becomes a warning box.
    /// </summary>
    void DiscreteOutputSettingsDialog_Closed( Object sender, EventArgs e )
    {
      DiscreteOutputDialog dlg = (DiscreteOutputDialog) sender;
      if( dlg.DialogResult == System.Windows.Forms.DialogResult.OK )
      {
        try
        {
          InSight.Sensor.SetSettings( dlg.Subject );
        }
        catch( InSight.SolmetorException exception )
        {
          Cognex.InSight.Controls.Internal.SolmetorMessageBox.Show( exception.Message, Resources.InSightDisplay.InSightDisplayUnableToCompleteActionCaption, Cognex.InSight.Controls.Internal.SolmetorMessageBoxButtons.OK, Cognex.InSight.Controls.Internal.SolmetorMessageBoxIcons.Warning );
        }
      }
    }

    #endregion // Discrete I/O //////////////////////////////////////////////////////

    #region Easy Viewing Configuration ////////////////////////////////////////////////////////////

    [NotInDialogMode]
    public SolmetorAction EditEasyViewSettings
    {
      get { return _EditEasyViewSettings; }
    }


    /// <summary>
    /// Any pending cut or copy in the controller is cleared before the dialog opens. The result is
    /// stored from Closing rather than Closed, so StoreEasyViewConfiguration runs while the dialog
    /// is still open.
    /// </summary>
    void DoEditEasyViewSettings()
    {
      mController.ClearCutCopy();

      EasyViewSettingsDialog dlg = new EasyViewSettingsDialog();
      dlg.Display = mDisplay;
      dlg.InSight = InSight;
      dlg.Closing += new System.ComponentModel.CancelEventHandler( EasyViewSettings_Closing );
      mController.OpenDialog( dlg );
    }

    /// <summary>
    /// e.Cancel is never set, so the close goes ahead even when storing throws and the warning is
    /// shown.
    /// </summary>
    void EasyViewSettings_Closing( object sender, System.ComponentModel.CancelEventArgs e )
    {
      EasyViewSettingsDialog dlg = (EasyViewSettingsDialog) sender;
      if( dlg.DialogResult == System.Windows.Forms.DialogResult.OK )
      {
        try
        {
          dlg.StoreEasyViewConfiguration();
        }
        catch( InSight.SolmetorException ex )
        {
          Cognex.InSight.Controls.Internal.SolmetorMessageBox.Show( ex.Message, Resources.InSightDisplay.InSightDisplayUnableToCompleteActionCaption, Cognex.InSight.Controls.Internal.SolmetorMessageBoxButtons.OK, Cognex.InSight.Controls.Internal.SolmetorMessageBoxIcons.Warning );
        }
      }
    }

    #endregion /////////////////////////////////////////////////////////////


    #region Light ////////////////////////////////////////////////////////////
    [NotInDialogMode]
    public SolmetorAction EditLightSettings
    {
      get { return _EditLightSettings; }
    }

    /// <summary>
    /// Saves the grid visibility and the live acquisition state at open time, hides the grid while
    /// the dialog is loaded, and restores both when it closes, whatever the dialog result.
    /// </summary>
    void DoEditLightSettings()
    {
      bool showGrid = mController.ShowGrid;
      // exitLiveMode is true when live acquisition was off at open. For example, with Value false
      // at open and live turned on inside the dialog, the close handler switches it off again;
      // with Value true at open, it is left running.
      bool exitLiveMode = !mLiveAcquisition.Value;    // Restore the live mode state.
      LightSettingsDialog dlg = new LightSettingsDialog();
      dlg.Display = mDisplay;
      // The grid is hidden only once the dialog has loaded, so the value captured in showGrid
      // above is the pre-dialog state.
      dlg.Load += ( o, e ) => { mController.ShowGrid = false; };
      dlg.Closed += ( o, e ) =>
      {
        try
        {
          mController.ShowGrid = showGrid;
          // InSight is read once into a local, so the null check, the state check and the
          // assignment all use the same reference.
          Cognex.InSight.SolmetorInSight insight = InSight;
          // Live acquisition is switched off only if it was off at open, a sensor is present, it
          // is not Offline and live acquisition is currently on.
          if( exitLiveMode && insight != null && insight.State != Cognex.InSight.SolmetorInSightState.Offline && insight.LiveAcquisition )
          {
            insight.LiveAcquisition = false;
          }
          // This runs only if the preceding steps did not throw; after an exception the dialog
          // keeps its Display reference.
          dlg.Display = null;
        }
        catch( InSight.SolmetorException exception )
        {
          Cognex.InSight.Controls.Internal.SolmetorMessageBox.Show( exception.Message, Resources.InSightDisplay.InSightDisplayUnableToCompleteActionCaption, Cognex.InSight.Controls.Internal.SolmetorMessageBoxButtons.OK, Cognex.InSight.Controls.Internal.SolmetorMessageBoxIcons.Warning );
        }
      };
      mController.OpenDialog( dlg );
    }

    #endregion /////////////////////////////////////////////////////////////

    #region FTP ////////////////////////////////////////////////////////////
    [NotInDialogMode]
    public SolmetorAction EditFtpSettings
    {
      get { return _EditFtpSettings; }
    }

    /// <summary>
    /// Uses the same refresh-then-read sequence as the discrete output editor; the Subject is the
    /// complete settings object.
    /// </summary>
    void DoEditFtpSettings()
    {
      FtpSettingsDialog dlg = new FtpSettingsDialog();
      InSight.GetInternalIsp().UpdateSystemConfigSettings();
      Cognex.InSight.Sensor.SolmetorSettings settings = InSight.Sensor.GetSettings();

      dlg.InSight = InSight;
      dlg.Subject = settings;

      dlg.Closing += new System.ComponentModel.CancelEventHandler( FtpSettingsDialog_Closing );
      mController.OpenDialog( dlg );
    }

    /// <summary>
    /// Runs during Closing and never cancels it. Here the boolean returned by SetSettings decides
    /// the prompt: true queues PromptForInSightRestart, while false applies the settings silently.
    /// </summary>
    void FtpSettingsDialog_Closing( object sender, System.ComponentModel.CancelEventArgs e )
    {
      FtpSettingsDialog dlg = (FtpSettingsDialog) sender;
      if( dlg.DialogResult == System.Windows.Forms.DialogResult.OK )
      {
        Cognex.InSight.Sensor.SolmetorSettings settings = dlg.Subject;
        try
        {
          if( InSight.Sensor.SetSettings( settings ) )
          {
            // Queued through BeginInvoke instead of called directly, so the prompt is not shown
            // from inside the closing handler.
            mDisplay.BeginInvoke( new Action( PromptForInSightRestart ) );
          }
        }
        catch( InSight.SolmetorException ex )
        {
          Cognex.InSight.Controls.Internal.SolmetorMessageBox.Show( ex.Message, Resources.InSightDisplay.InSightDisplayUnableToCompleteActionCaption, Cognex.InSight.Controls.Internal.SolmetorMessageBoxButtons.OK, Cognex.InSight.Controls.Internal.SolmetorMessageBoxIcons.Warning );
        }
      }
    }

    #endregion /////////////////////////////////////////////////////////////

    #region HostTable ////////////////////////////////////////////////////////////
    [NotInDialogMode]
    public SolmetorAction EditHostTableSettings
    {
      get { return _EditHostTableSettings; }
    }

    /// <summary>
    /// This dialog edits Settings rather than Subject, and icon selection is disabled for it.
    /// </summary>
    void DoEditHostTableSettings()
    {
      Cognex.InSight.Controls.Edit.HostTableDialog dlg = new Cognex.InSight.Controls.Edit.HostTableDialog();
      InSight.GetInternalIsp().UpdateSystemConfigSettings();
      Cognex.InSight.Sensor.SolmetorSettings settings = InSight.Sensor.GetSettings();

      dlg.InSight = InSight;
      dlg.Settings = settings;
      dlg.AllowIconToBeSpecified = false;
      dlg.FormClosed += new System.Windows.Forms.FormClosedEventHandler( HostTableSettingsDialog_FormClosed );
      mController.OpenDialog( dlg );
    }

    /// <summary>
    /// The as cast with ?. makes a sender of another type yield a null DialogResult, which never
    /// equals OK, so the handler does nothing.
    /// </summary>
    void HostTableSettingsDialog_FormClosed( object sender, System.Windows.Forms.FormClosedEventArgs e )
    {
      Cognex.InSight.Controls.Edit.HostTableDialog dlg = sender as Cognex.InSight.Controls.Edit.HostTableDialog;
      if( dlg?.DialogResult == System.Windows.Forms.DialogResult.OK )
      {
        try
        {
          InSight.Sensor.SetSettings( dlg.Settings );
        }
        catch( InSight.SolmetorException ex )
        {
          Cognex.InSight.Controls.Internal.SolmetorMessageBox.Show( ex.Message, Resources.InSightDisplay.InSightDisplayUnableToCompleteActionCaption, Cognex.InSight.Controls.Internal.SolmetorMessageBoxButtons.OK, Cognex.InSight.Controls.Internal.SolmetorMessageBoxIcons.Warning );
        }
      }
    }

    #endregion /////////////////////////////////////////////////////////////

    #region Image ////////////////////////////////////////////////////////////
    [NotInDialogMode]
    public SolmetorAction EditImageSettings
    {
      get { return _EditImageSettings; }
    }

    /// <summary>
    /// The dialog receives InSight before the refresh-and-read, and the settings snapshot becomes
    /// its Subject.
    /// </summary>
    void DoEditImageSettings()
    {
      ImageSettingsDialog dlg = new ImageSettingsDialog();

      dlg.InSight = InSight;
      InSight.GetInternalIsp().UpdateSystemConfigSettings();
      Cognex.InSight.Sensor.SolmetorSettings settings = InSight.Sensor.GetSettings();
      dlg.Subject = settings;

      dlg.Closed += new EventHandler( ImageSettingsDialog_Closed );
      mController.OpenDialog( dlg );
    }

    /// <summary>
    /// Settings are written first. The restart prompt is queued only when SetSettings did not throw
    /// and the dialog reports SensorRestartRequired.
    /// </summary>
    void ImageSettingsDialog_Closed( Object sender, EventArgs e )
    {
      ImageSettingsDialog dlg = (ImageSettingsDialog) sender;
      if( dlg.DialogResult == System.Windows.Forms.DialogResult.OK )
      {
        try
        {
          InSight.Sensor.SetSettings( dlg.Subject );
          if( dlg.SensorRestartRequired )
          {
            mDisplay.BeginInvoke( new Action( PromptForInSightRestart ) );
          }
        }
        catch( InSight.SolmetorException exception )
        {
          Cognex.InSight.Controls.Internal.SolmetorMessageBox.Show( exception.Message, Resources.InSightDisplay.InSightDisplayUnableToCompleteActionCaption, Cognex.InSight.Controls.Internal.SolmetorMessageBoxButtons.OK, Cognex.InSight.Controls.Internal.SolmetorMessageBoxIcons.Warning );
        }
      }
    }

    #endregion ////////////////////////////////////////////////////////////

    #region Image Buffers ///////////////////////////////////////////////////////////////
    [NotInDialogMode]
    public SolmetorAction EditImageBuffers
    {
      get { return _EditImageBuffers; }
    }

    /// <summary>
    /// No settings are read or written here; the dialog works on InSight directly and the close
    /// handler only checks whether anything changed.
    /// </summary>
    void DoEditImageBuffers()
    {
      ImageBufferDialog dlg = new ImageBufferDialog();
      dlg.InSight = InSight;

      dlg.FormClosed += new System.Windows.Forms.FormClosedEventHandler( ImageBufferDialog_FormClosed );
      mController.OpenDialog( dlg );
    }

    /// <summary>
    /// Removes itself from FormClosed before checking Modified. Any exception, not just
    /// SolmetorException, is logged rather than shown.
    /// </summary>
    void ImageBufferDialog_FormClosed( object sender, System.Windows.Forms.FormClosedEventArgs e )
    {
      try
      {
        ImageBufferDialog dlg = sender as ImageBufferDialog;
        if( dlg != null )
        {
          dlg.FormClosed -= ImageBufferDialog_FormClosed;
          // The prompt depends only on Modified, not on DialogResult.
          if( dlg.Modified )
          {
            mDisplay.BeginInvoke( new Action( PromptForInSightRestart ) );
          }
        }
      }
      catch( Exception ex )
      {
        ExceptionHelper.Log( ex );
      }
    }

    #endregion ///////////////////////////////////////////////////////////////


    #region License ///////////////////////////////////////////////////////////////
    [NotInDialogMode]
    public SolmetorAction EditLicensing
    {
      get { return _EditLicensing; }
    }

    /// <summary>
    /// No close handler is attached, so nothing is written back from here.
    /// </summary>
    void DoEditLicensing()
    {
      LicensingDialog dlg = new LicensingDialog();
      dlg.InSight = InSight;
      // The temporary password is shown only in the FENVAVEL connection mode.
      dlg.HideTemporaryPassword = !InSight.AdvancedCapabilities.FenvavelMode;
      mController.OpenDialog( dlg );
    }

    #endregion ///////////////////////////////////////////////////////////////

    #region Line scan ///////////////////////////////////////////////////////////////
    [NotInDialogMode]
    public SolmetorAction EditLineScanSettings
    {
      get { return _EditLineScanSettings; }
    }

    /// <summary>
    /// Initialize receives the device enumerator and current device. The dialog's
    /// SensorRestartRequired member is subscribed directly with PromptForInSightRestart instead of
    /// going through a close handler.
    /// </summary>
    void DoEditLineScanSettings()
    {
      LineScanSettingsDialog dlg = new LineScanSettingsDialog();
      dlg.Initialize( InSight, FileDialogDeviceEnumerator, FileDialogCurrentDevice );
      dlg.SensorRestartRequired += PromptForInSightRestart;
      mController.OpenDialog( dlg );
    }

    #endregion ///////////////////////////////////////////////////////////////

    #region Web HMI Settings ///////////////////////////////////////////////////////////////
    [NotInDialogMode]
    public SolmetorAction EditHmiSettings
    {
      get { return _EditHmiSettings; }
    }

    /// <summary>
    /// Builds a network-server client from the current device and the InSight credentials, then
    /// wraps it with the ISP in a view model. Passing null as the simple-close action means an OK
    /// close that needs no restart applies nothing here. Any exception, including one from these
    /// constructors, is shown as a warning and no dialog opens.
    /// </summary>
    void DoEditHmiSettings()
    {
      try
      {
        ICognexNetworkServerInterface cognexNetworkServerInterface = new CognexNetworkServerService(FileDialogCurrentDevice, InSight.Username, InSight.Password);
        HmiSettingsViewModel viewModel = new HmiSettingsViewModel(InSight.GetInternalIsp(), cognexNetworkServerInterface);
        HmiSettingsDialog dlg = new HmiSettingsDialog(viewModel);
        dlg.FormClosing += CreateAcceptMayRequireRestartFormClosingHandler(dlg, CloseHmiSettingsDialogWithRestart, null);
        mController.OpenDialog(dlg);
      }
      catch(Exception ex)
      {
        Cognex.InSight.Controls.Internal.SolmetorMessageBox.Show(ex.Message, Resources.InSightDisplay.InSightDisplayUnableToCompleteActionCaption, Cognex.InSight.Controls.Internal.SolmetorMessageBoxButtons.OK, Cognex.InSight.Controls.Internal.SolmetorMessageBoxIcons.Warning);
      }
    }

    /// <summary>
    /// Called by the shared FormClosing handler only after the user agrees to restart. It applies
    /// the view-model edits, sends the HMI settings, then sends the MaxGUIConnections command. If
    /// any step throws, the message is shown and nothing further is queued.
    /// </summary>
    void CloseHmiSettingsDialogWithRestart(UI.Behavior.IMayRequireRestartOnAccept dlg)
    {
      HmiSettingsDialog hmiDlg = dlg as HmiSettingsDialog;
      if (dlg == null)
      {
        return;
      }
      try
      {
        hmiDlg.ViewModel.ApplyChangesToSettings();
        var hmiSettings = hmiDlg.ViewModel.GetHmiSettings();
        IspClient.Sensor.SetHmiSettings(hmiSettings);
        var maxConnections = hmiDlg.ViewModel.GetMaxConnectionsValue();
        // With a maxConnections of 4, the string is SetSystemConfig("MaxGUIConnections",4,1); the
        // value is formatted with the invariant culture.
        var sendEvCommandString = String.Format(System.Globalization.CultureInfo.InvariantCulture, "SetSystemConfig(\"MaxGUIConnections\",{0},1)", maxConnections);
        IspClient.EvMessageHandler.SendEvCommandAndGetResponse(sendEvCommandString);
      }
      catch(Exception ex)
      {
        Cognex.InSight.Controls.Internal.SolmetorMessageBox.Show(ex.Message, Resources.InSightDisplay.InSightDisplayUnableToCompleteActionCaption, Cognex.InSight.Controls.Internal.SolmetorMessageBoxButtons.OK, Cognex.InSight.Controls.Internal.SolmetorMessageBoxIcons.Warning);
        return;
      }
      // When HTTPS is being enabled, only the job-save-then-restart prompt is queued. Every other
      // action, including null, builds a transaction and goes through ApplyWebHmiTransaction.
      HttpsConnectionAction? httpsMode = hmiDlg.ViewModel?.HttpsModeAction;
      if (httpsMode.HasValue && httpsMode == HttpsConnectionAction.Enable)
      {
        mDisplay.BeginInvoke(new Action(PromptForJobSaveBeforeRestart));
        return;
      }
      var cognexNetworkServer = hmiDlg.ViewModel?.CognexNetworkServerInterface;
      
      WebHmiConnectionChangeTransaction transaction = new WebHmiConnectionChangeTransaction(httpsMode, cognexNetworkServer);
      // The transaction is passed as the BeginInvoke argument, so ApplyWebHmiTransaction later
      // receives the captured HTTPS action and server interface.
      mDisplay.BeginInvoke(new Action<WebHmiConnectionChangeTransaction>(ApplyWebHmiTransaction), transaction);
    }

    /// <summary>
    /// Applies the HTTPS change either at once or after a job save. When AskUserToSaveJob returns
    /// false the change runs immediately; otherwise it waits for the jobSaveCompleted lambda. Both
    /// paths end with a network tree refresh.
    /// </summary>
    void ApplyWebHmiTransaction(WebHmiConnectionChangeTransaction transaction)
    {
      // Declared as null first so the lambda can refer to itself and detach from JobSaveCompleted
      // the first time it runs, applying the change only once.
      EventHandler<SolmetorSaveCompletedEventArgs> jobSaveCompleted = null;
      jobSaveCompleted = (o, e) =>
      {
        JobSaveCompleted -= jobSaveCompleted;
        ChangeWebHmiHttpsSetting(transaction);
        FireNetworkTreeRefreshNeeded();
      };
      if (!AskUserToSaveJob(jobSaveCompleted))
      {
        ChangeWebHmiHttpsSetting(transaction);
        FireNetworkTreeRefreshNeeded();
      }
    }
    #endregion ///////////////////////////////////////////////////////////////

    #region Network Settings ///////////////////////////////////////////////////////////////
    [NotInDialogMode]
    public SolmetorAction EditNetworkSettings
    {
      get { return _EditNetworkSettings; }
    }

    /// <summary>
    /// In FENVAVEL mode a host name change manager is attached to the dialog. The IPsec rule list
    /// is requested and the system configuration refreshed before the settings are read.
    /// </summary>
    void DoEditNetworkSettings()
    {
      NetworkSettingsDialog dlg = new NetworkSettingsDialog();
      dlg.InSight = InSight;

      if (InSight.AdvancedCapabilities.FenvavelMode)
      {
        dlg.FenvavelHostNameChangeManager = new Cognex.InSight.UserAccess.Internal.FenvavelHostNameChange(dlg, InSight.Username, InSight.Password, InSight.Sensor, InSight.AdvancedCapabilities);
      }

      InSight.GetInternalIsp().SendGetIPsecRuleList();
      InSight.GetInternalIsp().UpdateSystemConfigSettings();
      Cognex.InSight.Sensor.SolmetorSettings settings = InSight.Sensor.GetSettings();
      Cognex.InSight.Sensor.SolmetorHostType type = InSight.Sensor.SystemType;
      // The flag is true only when the sensor's host type equals InSightEmulator.
      dlg.SensorIsAnEmulator = type.Equals(Sensor.SolmetorHostType.InSightEmulator);
      dlg.Subject = settings;

      // Both close actions are supplied, so an OK close applies settings on either the restart or
      // the non-restart path.
      dlg.FormClosing += CreateAcceptMayRequireRestartFormClosingHandler(dlg, CloseNetworkSettingsDialogWithRestart, CloseNetworkSettingsDialogWithoutRestart);
      mController.OpenDialog( dlg );
    }

    /// <summary>
    /// ApplyChanges is called before nsDlg.Subject is read for SetSettings, so the control's
    /// pending edits come first. If SetSettings throws, the host name change is not completed and
    /// no restart prompt is queued.
    /// </summary>
    void CloseNetworkSettingsDialogWithRestart(UI.Behavior.IMayRequireRestartOnAccept dlg)
    {
      NetworkSettingsDialog nsDlg = dlg as NetworkSettingsDialog;
      if(nsDlg == null)
      {
        return;
      }
      try
      {
        nsDlg.NetworkSettingsControl.ApplyChanges();

        InSight.Sensor.SetSettings( nsDlg.Subject );

        // Present only when the sensor was in FENVAVEL mode when the dialog opened.
        if( nsDlg.FenvavelHostNameChangeManager != null )
        {
          nsDlg.FenvavelHostNameChangeManager.CompleteChange();
        }

        // The job-save prompt is queued last, after the settings and any host name change have
        // been applied.
        mDisplay.BeginInvoke( new Action( PromptForJobSaveBeforeRestart ) );
      }
      catch( InSight.SolmetorException exception )
      {
        Cognex.InSight.Controls.Internal.SolmetorMessageBox.Show( exception.Message, Resources.InSightDisplay.InSightDisplayUnableToCompleteActionCaption, Cognex.InSight.Controls.Internal.SolmetorMessageBoxButtons.OK, Cognex.InSight.Controls.Internal.SolmetorMessageBoxIcons.Warning );
      }
    }

    /// <summary>
    /// Same steps as the restart path, but without completing a host name change or queuing a
    /// prompt.
    /// </summary>
    void CloseNetworkSettingsDialogWithoutRestart(UI.Behavior.IMayRequireRestartOnAccept dlg)
    {
      NetworkSettingsDialog nsDlg = dlg as NetworkSettingsDialog;
      if (nsDlg == null)
      {
        return;
      }
      try
      {
        nsDlg.NetworkSettingsControl.ApplyChanges();

        InSight.Sensor.SetSettings(nsDlg.Subject);
      }
      catch (InSight.SolmetorException exception)
      {
        Cognex.InSight.Controls.Internal.SolmetorMessageBox.Show(exception.Message, Resources.InSightDisplay.InSightDisplayUnableToCompleteActionCaption, Cognex.InSight.Controls.Internal.SolmetorMessageBoxButtons.OK, Cognex.InSight.Controls.Internal.SolmetorMessageBoxIcons.Warning);
      }
    }

    /// <summary>
    /// Builds a FormClosing handler shared by dialogs that may need a restart on OK. For any other
    /// result it only detaches itself. On OK with no restart needed, it runs simpleCloseAction.
    /// When a restart is needed, it asks the user: Yes runs restartCloseAction, and any other
    /// answer cancels the close. Null actions are skipped.
    /// </summary>
    System.Windows.Forms.FormClosingEventHandler CreateAcceptMayRequireRestartFormClosingHandler<T>(T dialog, Action<UI.Behavior.IMayRequireRestartOnAccept> restartCloseAction, Action<UI.Behavior.IMayRequireRestartOnAccept> simpleCloseAction)
      where T: UI.Dialog, UI.Behavior.IMayRequireRestartOnAccept
    {
      // Assigned in two steps so the lambda can refer to handler when it unsubscribes.
      System.Windows.Forms.FormClosingEventHandler handler = null;
      handler = (sender, e) =>
      {
        var dlg = ValidateDialog<T>(sender);
        if(dlg != null)
        {
          if(dlg.DialogResult == System.Windows.Forms.DialogResult.OK)
          {
            if(dlg.SensorRestartRequired)
            {
              // For example, a No answer leaves the dialog open with DialogResult None and this
              // handler still attached, so the next OK asks again.
              InSight.Controls.Internal.SolmetorDialogResult userDecision = AskUserToRestartSystem(InSight.Sensor.HostName);
              if(userDecision != Cognex.InSight.Controls.Internal.SolmetorDialogResult.Yes)
              {
                CancelDialogClose(e, dlg);
                return;
              }
              if(restartCloseAction != null)
              {
                restartCloseAction(dlg);
              }
            }
            else
            {
              if(simpleCloseAction != null)
              {
                simpleCloseAction(dlg);
              }
            }
          }
          // Reached only when the close goes ahead; the early return above skips it and keeps the
          // handler for a retry.
          dlg.FormClosing -= handler;
        }
      };

      return handler;
    }

    /// <summary>
    /// Returns null for a sender of any other type, which the handler treats as nothing to do.
    /// </summary>
    static T ValidateDialog<T>(object sender) where T : UI.Dialog, UI.Behavior.IMayRequireRestartOnAccept
    {
      return sender as T;
    }

    /// <summary>
    /// DialogResult is reset to None as well as setting e.Cancel, so the form stays open without
    /// carrying a stale OK into the next close.
    /// </summary>
    private static void CancelDialogClose(System.Windows.Forms.FormClosingEventArgs e, UI.Dialog dlg)
    {
      dlg.DialogResult = System.Windows.Forms.DialogResult.None;
      e.Cancel = true;
    }
    #endregion

    #region Sales Model Settings ///////////////////////////////////////////////////////////////
    public SolmetorAction EditSalesModelSettings
    {
      get { return _EditSalesModelSettings; }
    }

    /// <summary>
    /// The view model is built from the sensor's ModelConfig. Permissions are set from InSight
    /// through IFenvavelPermissionBased before the dialog opens.
    /// </summary>
    void DoEditSalesModelSettings()
    {
      try
      {
        SalesModelSettingsViewModel viewModel = new SalesModelSettingsViewModel(InSight.Sensor.ModelConfig);
        SalesModelSettingsDialog dlg = new SalesModelSettingsDialog(viewModel);
        var permissionDlg = ((Cognex.InSight.UserAccess.Internal.IFenvavelPermissionBased)dlg);
        permissionDlg.UpdatePermissionsFromInSight(InSight);
        dlg.FormClosed += new System.Windows.Forms.FormClosedEventHandler(SalesModelSettingsDialog_Closed);
        mController.OpenDialog(dlg);
      }
      catch(Cognex.InSight.SolmetorException exception)
      {
        Cognex.InSight.Controls.Internal.SolmetorMessageBox.Show(exception.Message, Resources.InSightDisplay.InSightDisplayUnableToCompleteActionCaption, Cognex.InSight.Controls.Internal.SolmetorMessageBoxButtons.OK, Cognex.InSight.Controls.Internal.SolmetorMessageBoxIcons.Warning);
      }
    }

    /// <summary>
    /// Nothing is written here; on OK the only effect is a queued restart prompt when the view
    /// model flags SensorRestartRequired. A null sender, a result other than OK, or a null view
    /// model all return with no action.
    /// </summary>
    private void SalesModelSettingsDialog_Closed(object sender, System.Windows.Forms.FormClosedEventArgs e)
    {
      SalesModelSettingsDialog dlg = sender as SalesModelSettingsDialog;
      if(dlg == null || dlg.DialogResult != System.Windows.Forms.DialogResult.OK)
      {
        return;
      }
      SalesModelSettingsViewModel vm = dlg.ViewModel;
      if(vm != null)
      {
        if (vm.SensorRestartRequired)
        {
          mDisplay.BeginInvoke(new Action(PromptForInSightRestart));
        }
      }
    }
    #endregion ///////////////////////////////////////////////////////////////

    #region Serial ///////////////////////////////////////////////////////////////
        [NotInDialogMode]
    public SolmetorAction EditSerialPort0Settings
    {
      get { return _EditSerialPort0Settings; }
    }

    /// <summary>
    /// The dialog gets the whole settings object plus the serial port 0 subsection as its Subject.
    /// When GetSettings returns null, both Settings and Subject end up null.
    /// </summary>
    void DoEditSerialPort0Settings()
    {
      SerialSettingsDialog dlg = new SerialSettingsDialog();
      InSight.GetInternalIsp().UpdateSystemConfigSettings();
      Cognex.InSight.Sensor.SolmetorSettings settings = InSight.Sensor.GetSettings();

      dlg.InSight = InSight;
      if(settings != null)
      {
        dlg.Settings = settings;
        dlg.Subject = settings.SerialPort0Settings;
      }
      else
      {
        dlg.Settings = settings;
        dlg.Subject = null;
      }

      dlg.Closed += new System.EventHandler( SerialPortSettingsDialog_Closed );
      mController.OpenDialog( dlg );
    }
    #endregion ///////////////////////////////////////////////////////////////

    #region Active Cells Limit ///////////////////////////////////////////////////////////////
        [NotInDialogMode]
    public SolmetorAction EditActiveCellsLimit
    {
      get { return _EditActiveCellsLimit; }
    }
    
    /// <summary>
    /// Only SolmetorNetworkException is caught here, and it is shown with the
    /// ChangeActiveCellsLimit caption using the Windows Forms button and icon types.
    /// </summary>
    void DoEditActiveCellsLimit()
    {
      try
      {
        ActiveCellsDialog dlg = new ActiveCellsDialog();

        dlg.InSight = InSight;

        dlg.Closed += new EventHandler(ActiveCellsDialog_Closed);
        mController.OpenDialog(dlg);
      }
      catch(Cognex.InSight.SolmetorNetworkException exception)
      {
        Cognex.InSight.Controls.Internal.SolmetorMessageBox.Show(exception.Message, Resources.InSightDisplay.ChangeActiveCellsLimit, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
      }
    }

    /// <summary>
    /// Removing a newly constructed delegate works because delegates with the same target and
    /// method compare equal, so the handler detaches itself. An OK result only queues the restart
    /// prompt; nothing is written to the sensor here.
    /// </summary>
    void ActiveCellsDialog_Closed(Object sender, EventArgs e)
    {
      ActiveCellsDialog dlg = (ActiveCellsDialog)sender;
      dlg.Closed -= new EventHandler(ActiveCellsDialog_Closed);
      if(dlg.DialogResult == System.Windows.Forms.DialogResult.OK)
      {
        try
        {
          mDisplay.BeginInvoke(new Action(PromptForInSightRestart));
        }
        catch(Cognex.InSight.SolmetorException exception)
        {
          Cognex.InSight.Controls.Internal.SolmetorMessageBox.Show(exception.Message, Resources.InSightDisplay.InSightDisplayUnableToCompleteActionCaption, Cognex.InSight.Controls.Internal.SolmetorMessageBoxButtons.OK, Cognex.InSight.Controls.Internal.SolmetorMessageBoxIcons.Warning);
        }
      }
    }  
    #endregion ///////////////////////////////////////////////////////////////
    
    #region Audit Message Settings ///////////////////////////////////////////////////////////////
    /// <summary>
    /// Returns the stored audit message action as is.
    /// </summary>
    [NotInDialogMode]
    public SolmetorAction EditAuditMessageSettings
    {
      get { return _EditAuditMessageSettings; }
    }
    #endregion /////////////////////////////////////////////////////////////
  }
}
