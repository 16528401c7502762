using Cognex.Common;
using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Sensor;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using static Cognex.InSight.Explorer.Resources.Resource;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
  using EZBuilderView = Cognex.InSight.EZBuilderView.Resources.EZBuilderView;

  /// <summary>
  /// Defines the Set Up Device dialog window.
  /// </summary>
  public partial class SetUpDeviceControl : UserControl, ISerialSettingsView, IFormatStringView, IFormatInputBufferAssembler, IHaveLayoutConstraints
  {
    /// <summary>
    /// Checks for Serial Mode Conflicts based on the desired Communication Protocol.  If there is a conflict, give the
    /// user the option of changing to the correction Serial Mode.
    /// </summary>
    /// <returns>A boolean indicating True if there is a conflict and False otherwise.</returns>
    private bool CheckForSerialModeConflict()
    {
      // Returns true only when a conflict is found and the user declines the fix; emulators and
      // units without serial port 1 never report a conflict.
      bool serialConflict = false;
      if (!mSystemIsEmulator && mSerialPortSupported)
      {
        string currentModeString = SerialModeString();
        bool checkMode = false;
        string desiredEasyBuilderString = string.Empty;
        // An out-of-range sentinel, stored below only when a conflict is found, so it never
        // reaches the conflict fields.
        SolmetorMode desiredMode = (SolmetorMode)(-1);
        if ((EasyBuilderCommunicationDevice.None != mEasyBuilderSystem.Communication.Device) && (null != mSerialController) &&
          (null != mSerialController.Settings) && (null != mSerialController.Settings.SerialPort1Settings))
        {
          // Protocols not listed here do not depend on serial port 1's mode, so they never raise a
          // serial conflict.
          switch (mEasyBuilderSystem.Communication.Protocol)
          {
            case EasyBuilderProtocolEnum.DeviceNet:
              if (SolmetorMode.DeviceNet != mSerialController.Settings.SerialPort1Settings.Mode)
              {
                checkMode = true;
                desiredEasyBuilderString = EZBuilderView.SetupComm_Protocol_Devicenet;
                desiredMode = SolmetorMode.DeviceNet;
              }
              break;
            case EasyBuilderProtocolEnum.SerialKuka:
              if (SolmetorMode.RobotTcpKukaSerial != mSerialController.Settings.SerialPort1Settings.Mode)
              {
                checkMode = true;
                desiredEasyBuilderString = EZBuilderView.SetupComm_Protocol_SerialKuka;
                desiredMode = SolmetorMode.RobotTcpKukaSerial;
              }
              break;
            case EasyBuilderProtocolEnum.SerialMotoman:
              if (SolmetorMode.RobotTcpMotomanSerial != mSerialController.Settings.SerialPort1Settings.Mode)
              {
                checkMode = true;
                desiredEasyBuilderString = EZBuilderView.SetupComm_Protocol_SerialMotoman;
                desiredMode = SolmetorMode.RobotTcpMotomanSerial;
              }
              break;
            case EasyBuilderProtocolEnum.SerialNative:
              if (SolmetorMode.SerialNative != mSerialController.Settings.SerialPort1Settings.Mode)
              {
                checkMode = true;
                desiredEasyBuilderString = EZBuilderView.SetupComm_Protocol_SerialNative;
                desiredMode = SolmetorMode.SerialNative;
              }
              break;
            case EasyBuilderProtocolEnum.SerialText:
              if (SolmetorMode.SerialAscii != mSerialController.Settings.SerialPort1Settings.Mode)
              {
                checkMode = true;
                desiredEasyBuilderString = EZBuilderView.SetupComm_Protocol_SerialText;
                desiredMode = SolmetorMode.SerialAscii;
              }
              break;
          }
          // The conflict strings and desired mode are stored before asking, so the Fix Serial Mode
          // Conflict button can act on them later if the user answers No.
          if (checkMode)
          {
            serialConflict = true;
            mSerialConflictModeString = currentModeString;
            mSerialConflictEasyBuilderString = desiredEasyBuilderString;
            mEasyBuilderRestoreConflictMode = desiredMode;

            string conflictMessage = string.Format(CultureInfo.CurrentCulture, EZBuilderView.SetupComm_SerialModeConflict_Message,
              currentModeString, desiredEasyBuilderString);

            SolmetorDialogResult conflictResult = SolmetorMessageBox.Show(conflictMessage, EZBuilderView.SetupComm_SerialModeConflict_Caption,
              SolmetorMessageBoxButtons.YesNo, SolmetorMessageBoxIcons.Information);

            if (conflictResult == SolmetorDialogResult.Yes)
            {
              // Applying the protocol runs UpdateTabs, which calls SetSerialMode and rewrites the
              // port mode to match the protocol.
              ResolveSerialConflict();
              serialConflict = false;
            }
          }
        }
      }
      return serialConflict;
    }

    /// <summary>
    /// This is the click event handler for the Fix Serial Mode Conflict button and the link label is not visible in 
    /// this control.
    /// </summary>
    /// <param name="sender">This is the object initiating the event.</param>
    /// <param name="e">This is the event argument for the event.</param>
    private void btnFixSerialModeConflict_Click(object sender, EventArgs e)
    {
      // This repeats the Yes path of CheckForSerialModeConflict for a user who first declined the
      // fix.
      ResolveSerialConflict();
    }

    /// <summary>
    /// This method applies the current protocol and clears the serial conflict indicator.
    /// </summary>
    private void ResolveSerialConflict()
    {
      // Protocol's setter only reacts to a change of value, so this rebuilds the tabs only when
      // mProtocol differs from the communication protocol.
      Protocol = mEasyBuilderSystem.Communication.Protocol;
      SerialConflict = false;
    }

    /// <summary>
    /// The Protocol selected must be available on the sensor.  Sensor and emulator systems are treated differently.
    /// </summary>
    private void CheckForNetworkSettingsConflict()
    {
      bool networkSettingsConflict = false;

      if ((null != mEasyBuilderSystem.Communication) &&
          (EasyBuilderCommunicationDevice.None != mEasyBuilderSystem.Communication.Device) &&
          (null != mSerialController) && (null != mSerialController.Settings) &&
          (null != mSerialController.Settings.NetworkSettings))
      {
        SolmetorNetworkSettings networkSettings = mSerialController.Settings.NetworkSettings;
        SolmetorProtocolServices newProtocols = networkSettings.ProtocolService;
        ISolmetorSupportedSettings supportedSettings = mSerialController.Settings;

        // This switches on mProtocol, the value applied to the pane, not on the communication
        // protocol; during a serial conflict the two can differ.
        switch (mProtocol)
        {
          case EasyBuilderProtocolEnum.EthernetIP:
            // A true result means the service was not already on and the settings object has been
            // changed, so the settings have to be written back to the sensor.
            networkSettingsConflict = networkSettings.TryEnableProtocolService(SolmetorProtocolServices.EthernetIP, supportedSettings);
            break;

          case EasyBuilderProtocolEnum.ModbusTCP:
            networkSettingsConflict = networkSettings.TryEnableProtocolService(SolmetorProtocolServices.Modbus, supportedSettings);
            break;

          case EasyBuilderProtocolEnum.SerialFixed:
            networkSettingsConflict = networkSettings.TryEnableProtocolService(SolmetorProtocolServices.DocumentBuilder, supportedSettings);
            break;
        }

        if (networkSettingsConflict)
        {
          try
          {
            // Write failures are ignored so that the warning below is still shown and Cleanup can
            // go on.
            mEasyBuilderSystem.InSight.Sensor.SetSettings(mSerialController.Settings); 
          }
          catch (SolmetorCommunicationException)
          {
          }
          catch (System.ArgumentNullException)
          {
          }
          string message = string.Empty;
          string caption = EZBuilderView.SetupCommProtocolChangeRequiredCaption;
          // The sensor and the emulator get different follow-up text after the shared first part
          // of the message.
          if(!mSystemIsEmulator)
          {
            message = EZBuilderView.SetupCommProtocolChangeMessagePartOne + EZBuilderView.SetupCommProtocolChangeSensorMessage;
          }
          else
          {
            message = EZBuilderView.SetupCommProtocolChangeMessagePartOne + EZBuilderView.SetupCommProtocolChangeEmulatorMessage;
          }
          SolmetorMessageBox.Show(message, caption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning);
        }
      }
    }

    /// <summary>
    /// This is the handler for events indicating display state changes.  It is used to properly refresh the Custom Format String control after using the Format String buffer selection dialog.
    /// </summary>
    /// <param name="sender">This is the object initiating the event.</param>
    /// <param name="e">This is the event argument for the event.</param>
    private void DisplayStateChanged(object sender, EventArgs e)
    {
      // Only display changes that happen while one of this pane's dialogs is open are handled
      // here; all others are ignored.
      if (mFormatStringDialogOpen || mSelectFormatViewDialogOpen)
      {
        //  We are expecting to be coming our of the Select Format Buffer or Select Format View dialog from Robot Settings
        if (mPreviousDisplayState.Equals(SolmetorDisplayState.Open) && (SolmetorDisplayState.Normal == mEasyBuilderSystem.Display.State))
        {
          //  Odd, but we should have a parent to the SetUpDeviceControl
          Parent.Enabled = true;

          // If both flags are set, only the format string flag is cleared on this return, and the
          // other is cleared on a later return from Open to Normal.
          if (mFormatStringDialogOpen)
          {
            mFormatStringDialogOpen = false;
          }
          else
          {
            mSelectFormatViewDialogOpen = false;
          }
          // Recording Normal keeps another Normal event from re-enabling the parent a second time.
          mPreviousDisplayState = mEasyBuilderSystem.Display.State;

          //  We are currently set to the Robot Format tab
          if (mRobotFormatTabPageInUse)
          {
            UpdateCustomRobotFormatStringStatus();
            InitializeRobotFormatString();
          }
        }
        else if (SolmetorDisplayState.Open == mEasyBuilderSystem.Display.State)
        {
          // The parent is disabled while the property sheet is open so the pane cannot be edited
          // under it; the branch above enables it again.
          Parent.Enabled = false;
          mPreviousDisplayState = mEasyBuilderSystem.Display.State;
        }
      }
    }

    /// <summary>
    /// This method performs the initialization that has to be executed after the control has been loaded.
    /// </summary>
    internal void LoadDevice()
    {
      if (null != mEasyBuilderSystem.InSight)
      {
        // Editing is allowed only when the sensor is soft offline and the internal node lock is
        // not held.
        mIsOffline = !mEasyBuilderSystem.InSight.SoftOnline;
        bool isInternalLock = mEasyBuilderSystem.InSight.GetInternalIsp().IsNodeLocked;

        // The related settings editors stay suppressed until Cleanup calls this with false.
        SuppressSettingsDialogMenuItems(true);

        if (null != mEasyBuilderSystem)
        {
          mEasyBuilderSystem.UpdateResults();
        }
        if (null != mEasyBuilderSystem.Communication)
        {
          // Subscribing before InitializeContextPane means changes made during setup also raise
          // events, but mInitialized is still false, so they do not set Dirty.
          mEasyBuilderSystem.Communication.Changed += new EventHandler(mCommunicationSnippet_Changed);
        }
        InitializeContextPane();
        // Clears anything setup marked dirty, so the pane opens clean.
        Dirty = false;
        InitControlsEnabledState((mIsOffline && !isInternalLock));
        ioModuleCtrl.InSight = mEasyBuilderSystem.InSight;
        // From here on, communication changes set the Dirty flag.
        mInitialized = true;
        if (null != mEasyBuilderSystem.Display)
        {
          mEasyBuilderSystem.Display.StateChanged += new SolmetorDisplayStateChangedEventHandler(DisplayStateChanged);
        }
      }
    }

    /// <summary>
    /// This method performs initializations required when the Set Up Device dialog is opened.
    /// </summary>
    private void InitializeContextPane()
    {
      bool readSettings = true;
      // Any failure to read settings below disables the whole pane and skips the rest of setup.
      Enabled = true;

      mOutputDataTabPageInUse = false;
      mInputDataTabPageInUse = false;
      mRobotFormatTabPageInUse = false;
      mFormatStringTabPageInUse = false;

      // The emulator flag and serial support are found before reading settings, because both
      // decide whether serial port 1 is bound.
      mSerialController.InSight = mEasyBuilderSystem.InSight;

      SolmetorHostType systemType = mEasyBuilderSystem.InSight.Sensor.SystemType;
      mSystemIsEmulator = systemType.IsEmulator();

      mSerialPortSupported = mEasyBuilderSystem.InSight.Sensor.SerialPortSupported(1);

      try
      {
        // Refreshes the system configuration on the sensor before the settings are read.
        mEasyBuilderSystem.InSight.GetInternalIsp().UpdateSystemConfigSettings();
        mSerialController.Settings = mEasyBuilderSystem.InSight.Sensor.GetSettings();
        // Subject gets its own GetSettings result, kept apart from the object the serial
        // controller edits.
        Subject = mEasyBuilderSystem.InSight.Sensor.GetSettings();
        if (!mSystemIsEmulator && mSerialPortSupported && (null != mSerialController.Settings))
        {
          //  The Serial Port Settings are only read if the unit is not an emulator and has a serial port.
          mSerialController.Subject = mSerialController.Settings.SerialPort1Settings;
        }
      }
      catch (SolmetorNotConnectedException)
      {
        Enabled = false;
        readSettings = false;
      }
      catch (SolmetorInSightLockedException)
      {
        Enabled = false;
        readSettings = false;
      }
      catch (SolmetorNetworkException )
      {
        Enabled = false;
        readSettings = false;
      }

      //  The rest of the initialization is only done if the settings could be read.
      if (readSettings)
      {
        //  Initialize the buffer sizing controls first.
        mFormatOutputBufferController.InSight = mEasyBuilderSystem.InSight;
        mFormatOutputBufferController.Display = mEasyBuilderSystem.Display;
        mFormatInputBufferController.InSight = mEasyBuilderSystem.InSight;
        mFormatInputBufferController.Display = mEasyBuilderSystem.Display;
        mFormatStringController.InSight = mEasyBuilderSystem.InSight;
        mFormatStringController.Display = mEasyBuilderSystem.Display;

        //  Initialize the Tool input signal assignments
        InitializeToolSignals();

        if ((null != mEasyBuilderSystem.InSight.Results) && (null != mEasyBuilderSystem.Communication))
        {
          mReadSerialCell = mEasyBuilderSystem.Communication.ReadSerialLocation;
          mReadSerialStringfCell = mEasyBuilderSystem.Communication.ReadSerialStringfLocation;
          mReadSerialGetValueLocation = mEasyBuilderSystem.Communication.ReadSerialGetValueLocation;
          mReadSerialOriginalLocation = mEasyBuilderSystem.Communication.ReadSerialOriginalLocation;
          mTcpDevicePacketTypeCell = mEasyBuilderSystem.Communication.TcpDevicePacketTypeLocation;
          mTcpHostNameCell = mEasyBuilderSystem.Communication.TcpHostNameLocation;
          mTcpPortNumberCell = mEasyBuilderSystem.Communication.TcpPortNumberLocation;

          //  Populate the UI
          mInitializingTcpSettings = true;
          txtTcpHostName.Text = mEasyBuilderSystem.Communication.TcpHostName;
          updPort.Value = mEasyBuilderSystem.Communication.TcpPortNumber;
          // The packet type enum value is used as the combo box index, so the item order has to
          // match the enum order.
          cboTcpPacketType.SelectedIndex = (int)mEasyBuilderSystem.Communication.TcpDevicePacketType;
          mInitializingTcpSettings = false;

          //  Check for serial mode conflicts and only apply the protocol if there is none.
          SerialConflict = CheckForSerialModeConflict();
          // During a conflict the protocol is left unapplied, so the tabs are not rebuilt and the
          // serial mode is not rewritten while the conflict stands.
          if (!SerialConflict)
          {
            Protocol = mEasyBuilderSystem.Communication.Protocol;
          }
        }

        //  Update the current selected tab and go online.
        CheckCurrentTabInitBuffers();
      }
    }

    /// <summary>
    /// This method initializes the Enabled state of the tab panels.
    /// </summary>
    /// <param name="isOffline">TRUE to enable the panels, otherwise FALSE.</param>
    private void InitControlsEnabledState(bool isOffline)
    {
      uiTbpFormatStringPanel.Enabled = isOffline;
      uiTbpInputDataPanel.Enabled = isOffline;
      uiTbpInputStringPanel.Enabled = isOffline;
      uiTbpOutputDataPanel.Enabled = isOffline;
      uiTbpRobotsPanel.Enabled = isOffline;
      uiTbpSerialPortSettingsPanel.Enabled = isOffline;
      uiTbpTcpIpSettingsPanel.Enabled = isOffline;
    }

    /// <summary>
    /// This method temporarily disables some edit dialogs in connection with the Set Up Device dialog.
    /// </summary>
    /// <param name="suppress">TRUE to temporarily suppress the menu item, FALSE to enable the menu item.</param>
    private void SuppressSettingsDialogMenuItems(bool suppress)
    {
      // Each part may be null, for example when no display is attached, so nothing is changed in
      // that case.
      if ((null != mEasyBuilderSystem) && (null != mEasyBuilderSystem.Display) && (null != mEasyBuilderSystem.Display.Edit))
      {
        mEasyBuilderSystem.Display.Edit.EditFtpSettings.Suppressed = suppress;
        mEasyBuilderSystem.Display.Edit.EditNetworkSettings.Suppressed = suppress;
        mEasyBuilderSystem.Display.Edit.EditDateTimeSettings.Suppressed = suppress;
        mEasyBuilderSystem.Display.Edit.EditImageSettings.Suppressed = suppress;
        mEasyBuilderSystem.Display.Edit.EditActiveCellsLimit.Suppressed = suppress;
        mEasyBuilderSystem.Display.Edit.EditHostTableSettings.Suppressed = suppress;
      }
    }

    /// <summary>
    /// This method performs cleanup and potentially applies the Ethernet communications settings based on the 
    /// Dialog Result.  Also, apply protocol specific settings if the dialog wasn't undone due to some error.
    /// </summary>
    internal void Cleanup(bool undoInitInProgress)
    {
      // Every failure in here is logged and not rethrown, so closing the pane does not fail.
      try
      {
        //  Cleanup the event handlers
        if (null != mEasyBuilderSystem.Display)
        {
          // Handlers are removed first so no display or communication event reaches the pane while
          // it is torn down.
          mEasyBuilderSystem.Display.StateChanged -= DisplayStateChanged;
        }
        if (null != mEasyBuilderSystem.Communication)
        {
          mEasyBuilderSystem.Communication.Changed -= mCommunicationSnippet_Changed;
        }
        // Clearing this stops later communication events from setting Dirty.
        mInitialized = false;
        //  Update Network Settings
        if (mIsOffline && !undoInitInProgress)
        {
          CheckForNetworkSettingsConflict();
        }
        // Serial settings are applied only while the serial port tab is shown, which means the
        // current protocol uses serial port 1.
        if ((null != mSerialController.Settings) && !mSystemIsEmulator && mSerialPortSupported && 
            !undoInitInProgress && (null != uiTabCommunication.Pages) && uiTabCommunication.Pages.Contains(uiTbpSerialPortSettings))
        {
          //  Update Serial Port Settings
          try
          {
            // This commits the controller's edits to its Subject, which is then copied into fresh
            // settings so other settings are not overwritten with stale data.
            mSerialController.OnOK();

            //  Can only save the Serial settings in offline mode.
            if (mIsOffline)
            {
              SolmetorSettings settings = mEasyBuilderSystem.InSight.Sensor.GetSettings();
              if (null != settings)
              {
                settings.SetSerialPort1Settings(mSerialController.Subject);
                mEasyBuilderSystem.InSight.Sensor.SetSettings(settings);
              }
            }
          }
          catch (SolmetorCommunicationException exception)
          {
            ExceptionHelper.Log(exception);
          }
          catch (System.ArgumentNullException)
          {
          }
        }
        if (mOutputDataTabPageInUse && !undoInitInProgress)
        {
          //  Update Format Output Buffer.  Dirty state is updated by the UI commands when necessary.
          try
          {
            mFormatOutputBufferController.OnClosing(DialogResult.OK);
          }
          catch (SolmetorCommunicationException)
          {
          }
        }
        if (mInputDataTabPageInUse && !undoInitInProgress)
        {
          //  Update Format Input Buffer.  Dirty state is updated by the UI commands when necessary.
          try
          {
            mFormatInputBufferController.OnClosing(DialogResult.OK);
          }
          catch (SolmetorCommunicationException)
          {
          }
        }

        // Drops the sensor and settings references so the controller does not keep them after the
        // pane closes.
        mSerialController.InSight = null;
        mSerialController.Settings = null;
        mSerialController.Subject = null;

        // Undoes the suppression set in LoadDevice.
        SuppressSettingsDialogMenuItems(false);
      }
      catch (Exception exception)
      {
        ExceptionHelper.Log(exception);
      }
    }

    /// <summary>
    /// This method is the event handler for the changed events of the communication snippet.
    /// </summary>
    /// <param name="sender">This is the object sending the event.</param>
    /// <param name="e">This is the event argument associated with the event.</param>
    private void mCommunicationSnippet_Changed(object sender, EventArgs e)
    {
      if (mInitialized)
      {
        Dirty = true;
      }
    }

    /// <summary>
    /// This is a helper method that saves the serial port settings.
    /// This method saves the serial mode setting because the serial
    /// port supports only one mode at a time and the selection in the 
    /// comm tab depends on the mode.
    /// </summary>
    /// <param name="mode">The serial mode to be used.</param>
    private void SetSerialMode(SolmetorMode mode)
    {
      // Emulators and units without serial port 1 are left alone.
      if (null != mEasyBuilderSystem.InSight && !mSystemIsEmulator && mSerialPortSupported)
      {
        try
        {
          // Refreshes the configuration before reading it, so the mode is changed on current
          // settings.
          mEasyBuilderSystem.InSight.GetInternalIsp().UpdateSystemConfigSettings();
        }
        catch (SolmetorNotConnectedException)
        {
        }
        catch (SolmetorInSightLockedException)
        {
        }
        catch (SolmetorNetworkException)
        {
        }
        SolmetorSettings settings = mEasyBuilderSystem.InSight.Sensor.GetSettings();
        if (null != settings)
        {
          // Only the mode is changed; the other port settings keep the values read from the
          // sensor.
          settings.SerialPort1Settings.Mode = mode;
          // Settings are written to the sensor only in offline mode; when online the change is not
          // saved.
          if (mIsOffline)
          {
            try
            {
              mEasyBuilderSystem.InSight.Sensor.SetSettings(settings);
            }
            catch (SolmetorCommunicationException)
            {
            }
            catch (System.ArgumentNullException)
            {
            }
          }
          try
          {
            mEasyBuilderSystem.InSight.GetInternalIsp().UpdateSystemConfigSettings();
          }
          catch (SolmetorNotConnectedException)
          {
          }
          catch (SolmetorInSightLockedException)
          {
          }
          catch (SolmetorNetworkException)
          {
          }
        }
        // Reading the settings again gives the controller what the sensor really holds, so the
        // controller shows the old mode if the write was skipped or failed.
        settings = mEasyBuilderSystem.InSight.Sensor.GetSettings();
        if (null != settings)
        {
          mSerialController.Settings = settings;
          mSerialController.Subject = settings.SerialPort1Settings;
        }
      }
    }

    /// <summary>
    /// This property selects the protocol to be used to communicate.
    /// </summary>
    /// <remarks>This property does not program other settings such as 
    /// values entered into other controls in the pane like data 
    /// formats, serial port settings, the cell to read for Ethernet
    /// devices, etc.</remarks>
    internal EasyBuilderProtocolEnum Protocol
    {
      get
      {
        return mProtocol;
      }
      set
      {
        // Assigning the same value does nothing, so tabs are not rebuilt and the serial mode is
        // not written again.
        if (mProtocol != value)
        {
          mProtocol = value;
          UpdateTabs();
        }
      }
    }

    /// <summary>
    /// This method updates the tabs on the Communication tab
    /// to reflect the selection of communication CNA Output
    /// Type in the combobox.  The method sets some flags to
    /// indicate which tabs are in use and adds or removes
    /// tabs as appropriate to reflect the selected protocol
    /// and device.
    /// </summary>
    private void UpdateTabs()
    {
      //  If the tabs I'm changing from isn't the output data tab but it was the
      //  previously used buffer tab we have to null the strings in the
      //  buffer tab because we a likely going to generate buffers that are
      //  mostly empty and we'll overwrite valid data later if the user selects
      //  the output data tab without making changes.
      HandleFormatInputOutputBufferTabChange();

      // Clearing and adding pages fires tab selection events, and this flag makes the handler
      // ignore them until the rebuild is done.
      mIgnoreSelectedTabChanged = true;

      //  We remove the input buffer tabs and then add them back causing the event to
      //  fire.  Use the local flag to prevent constant editing for this event unless 
      //  the tab exists and is removed.
      bool rebuildCell = uiTabCommunication.Controls.Contains(uiTbpInputDataPanel);

      // Each protocol adds its own pages again from an empty list, and the encoded location labels
      // are shown only for the robot serial modes.
      uiTabCommunication.Pages.Clear();
      lblEncodedLocation.Visible = false;
      lblEncodedLocationResult.Visible = false;

      switch (mProtocol)
      {
        case EasyBuilderProtocolEnum.DeviceNet:
          // The serial mode is set before the serial tab is added, so the tab binds to the new
          // mode.
          SetSerialMode(SolmetorMode.DeviceNet);
          uiTabCommunication.Pages.Add(uiTbpOutputData);
          AddSerialPortTabs();
          uiTabCommunication.Pages.Add(uiTbpInputData);
          break;

        case EasyBuilderProtocolEnum.EthernetNative:
          // On Ethernet devices this protocol uses the robot format tab; on other devices it uses
          // the plain format string tab.
          if(EasyBuilderCommunicationDevice.Ethernet == mEasyBuilderSystem.Communication.Device)
          {
            AddRobotTabs();
          }
          else
          {
            uiTabCommunication.Pages.Add(uiTbpFormatString);
          }
          break;

        case EasyBuilderProtocolEnum.EthernetIP:
          uiTabCommunication.Pages.Add(uiTbpOutputData);
          uiTabCommunication.Pages.Add(uiTbpInputData);
          break;

        case EasyBuilderProtocolEnum.SerialNative:
          if(EasyBuilderCommunicationDevice.Ethernet == mEasyBuilderSystem.Communication.Device)
          {
            AddRobotTabs();
          }
          else
          {
            uiTabCommunication.Pages.Add(uiTbpFormatString);
          }
          SetSerialMode(SolmetorMode.SerialNative);
          AddSerialPortTabs();
          break;

        case EasyBuilderProtocolEnum.ModbusTCP:
          uiTabCommunication.Pages.Add(uiTbpOutputData);
          uiTabCommunication.Pages.Add(uiTbpInputData);
          break;

        case EasyBuilderProtocolEnum.SerialText:
          SetSerialMode(SolmetorMode.SerialAscii);
          uiTabCommunication.Pages.Add(uiTbpFormatString);
          AddSerialPortTabs();
          uiTabCommunication.Pages.Add(uiTbpInputString);
          // The combo box is filled after its page is added, so the current read serial cell is
          // shown as selected.
          SetupReadSerialInputNameComboBox();
          break;

        case EasyBuilderProtocolEnum.SerialAscii:
          uiTabCommunication.Pages.Add(uiTbpOutputData);
          uiTabCommunication.Pages.Add(uiTbpInputData);
          break;

        case EasyBuilderProtocolEnum.SerialFixed:
          uiTabCommunication.Pages.Add(uiTbpOutputData);
          uiTabCommunication.Pages.Add(uiTbpInputData);
          break;

        case EasyBuilderProtocolEnum.Unknown:
          uiTabCommunication.Pages.Add(uiTbpOutputData);
          uiTabCommunication.Pages.Add(uiTbpInputData);
          break;

        case EasyBuilderProtocolEnum.SerialKuka:
          SetSerialMode(SolmetorMode.RobotTcpKukaSerial);
          AddRobotTabs();
          AddSerialPortTabs();
          UpdateKukaEncodedLocation();
          break;

        case EasyBuilderProtocolEnum.SerialMotoman:
          SetSerialMode(SolmetorMode.RobotTcpMotomanSerial);
          AddRobotTabs();
          AddSerialPortTabs();
          UpdateMotomanEncodedLocation();
          break;

        case EasyBuilderProtocolEnum.TCPIP:
          uiTabCommunication.Pages.Add(uiTbpFormatString);
          uiTabCommunication.Pages.Add(uiTbpTcpIpSettings);
          break;
      }

      mIgnoreSelectedTabChanged = false;

      //  Special case close handling in case the cell has been removed and data has been added to the tabs
      if (!this.uiTabCommunication.Controls.Contains(uiTbpInputStringPanel))
      {
        mEasyBuilderSystem.Communication.RestoreReadSerialOriginalToolInput();
        mEasyBuilderSystem.Communication.ClearReadSerialSnippetCells();
      }

      // Input data page removed: tool inputs are restored but the definitions are kept. Input data
      // page added: the tool input cells are updated.
      if (rebuildCell && !this.uiTabCommunication.Controls.Contains(uiTbpInputDataPanel))
      {
        mEasyBuilderSystem.Communication.RestoreToolInputsAndKeepDefinitions();
      }
      else if (!rebuildCell && this.uiTabCommunication.Controls.Contains(uiTbpInputDataPanel))
      {
        mEasyBuilderSystem.Communication.UpdateToolInputCells();
      }

      CheckCurrentTabInitBuffers();
    }
    
    /// <summary>
    /// This is a helper method that updated the encode location for Kuka Serial to reflect the current fixed robot format cell.
    /// </summary>
    private void UpdateKukaEncodedLocation()
    {
      string encodedLocationResult = string.Empty;
      if (null != mEasyBuilderSystem)
      {
        if (null != mEasyBuilderSystem.Communication)
        {
          SolmetorCellLocation kukaFixedFormatString = mEasyBuilderSystem.Communication.FixedRobotFormatStringLocation;
          if (kukaFixedFormatString.IsValid)
          {
            // Both flags passed to ToString are false, so the format is decided by
            // SolmetorCellLocation.
            encodedLocationResult = kukaFixedFormatString.ToString(false, false);
          }
        }
      }
      lblEncodedLocationResult.Text = encodedLocationResult;
      lblEncodedLocation.Visible = true;
      lblEncodedLocationResult.Visible = true;
    }

    /// <summary>
    /// This is a helper method that updated the encode location for Motoman Serial to reflect the current fixed robot format cell.
    /// </summary>
    private void UpdateMotomanEncodedLocation()
    {
      string encodedLocationResult = string.Empty;
      if (null != mEasyBuilderSystem)
      {
        if (null != mEasyBuilderSystem.Communication)
        {
          SolmetorCellLocation motomanFixedFormatString = mEasyBuilderSystem.Communication.FixedRobotFormatStringLocation;
          if (motomanFixedFormatString.IsValid)
          {
            IFormatProvider culture = CultureInfo.InvariantCulture;
            const string numberConversionColumnSpec = "{0:d2}";
            const string numberConversionRowSpec = "{0:d3}";
            // The column is 1-based and two digits wide, and the row is three digits wide.
            // Example: column 0, row 5 gives "01005".
            encodedLocationResult = string.Format(culture, numberConversionColumnSpec, (motomanFixedFormatString.Column + 1)) +
              string.Format(culture, numberConversionRowSpec, motomanFixedFormatString.Row);
          }
        }
      }
      lblEncodedLocationResult.Text = encodedLocationResult;
      lblEncodedLocation.Visible = true;
      lblEncodedLocationResult.Visible = true;
    }

    /// <summary>
    /// This is a helper method to add the Custom Robot Format tab to the communications tab.
    /// </summary>
    private void AddRobotTabs()
    {
      //  Make sure we track whether we need to modify this cell.
      InitializeRobotFormatString();

      uiTabCommunication.Pages.Add(uiTbpRobots);
    }

    /// <summary>
    /// This is a helper method to add the Serial Port 1 tabs to the communications tab.
    /// </summary>
    private void AddSerialPortTabs()
    {
      if (!mSystemIsEmulator && mSerialPortSupported)
      {
        uiTabCommunication.Pages.Add(uiTbpSerialPortSettings);
      }
    }

    /// <summary>
    /// Clear the Input String Name ComBox selection and List.  
    /// </summary>
    private void ClearReadSerialInputNameComboBoxList()
    {
      cboReadSerialInputName.SelectedItem = null;
      cboReadSerialInputName.DataSource = null;
    }

    /// <summary>
    /// This is a helper method to acquire and preserve the state of the Input String Name ComBox.  It acquires a list of string inputs and then selects the item matching the current reference string cell.  If the reference cell isn't valid it selects the "Undefined" item in the list.
    /// </summary>
    private void SetupReadSerialInputNameComboBox()
    {
      // The flag keeps the selection handler from acting while the list is cleared.
      mInitializingReadSerialComboBox = true;

      ClearReadSerialInputNameComboBoxList();

      mInitializingReadSerialComboBox = false;

      //  Convert the FormatElements into the string inputs list
      List<FormatElement> stringInputList = FormatElement.Converter(mEasyBuilderSystem.InSight.Results, mToolStringInputs);

      //  Create the undefined selection as a FormatElement class.
      FormatElement refElement = new FormatElement();
      refElement.Key = EZBuilderView.SetupComm_ReadSerialInputName_Undefined;
      refElement.ToolName = string.Empty;
      refElement.Name = EZBuilderView.SetupComm_ReadSerialInputName_Undefined;
      refElement.Size = 0;
      refElement.CellLocation = SolmetorCellLocation.Invalid;

      //  Append the undefined selection to the list.
      stringInputList.Add(refElement);
      cboReadSerialInputName.DataSource = stringInputList;

      //  Look up the current string input cell and select it.  If we can't find it, use the undefined selection.
      SolmetorCellLocation cellLocation = mEasyBuilderSystem.Communication.FindReadSerialReferenceCellLocation();
      if (!cellLocation.IsValid)
      {
        //  Select the undefined selection
        cboReadSerialInputName.SelectedItem = refElement;
      }
      else
      {
        bool foundString = false;
        // Items are matched by cell location, and the first match wins.
        foreach (FormatElement element in stringInputList)
        {
          if (element.CellLocation.Equals(cellLocation))
          {
            cboReadSerialInputName.SelectedItem = element;
            foundString = true;
            break;
          }
        }

        if (!foundString)
        {
          //  Select the undefined selection
          cboReadSerialInputName.SelectedItem = refElement;
        }
      }
    }

    /// <summary>
    /// Handle the Select button on the Format String tab.  Use the tools selection
    /// dialog to edit the settings for a selected cell.  Cells are limited to SolmetorFormatString
    /// symbols and tool snippet cells.
    /// </summary>
    /// <param name="sender">The object sending the event.</param>
    /// <param name="e">The event arguments for the event.</param>
    private void btnFormatString_Click(object sender, EventArgs e)
    {
      //  Select a cell and edit it
      if (null != mEasyBuilderSystem)
      {
        if (null != mEasyBuilderSystem.Communication)
        {
          if (mEasyBuilderSystem.Communication.FormatStringLocation.IsValid)
          {
            //  Close the custom robot format string if it is open.
            if (null != mFormatStringController && mNeedFormatStringOnClosing)
            {
              // Any open custom robot format edit is canceled, because the format string cell is
              // about to be edited in another dialog.
              mFormatStringController.OnClosing(DialogResult.Cancel);
              mNeedFormatStringOnClosing = false;
            }

            //  Set the Dirty flag just in case we changed this cell.
            Dirty = true;

            //  Set a flag to indicate that we are opening a property sheet because we will lose
            //  our focus and or get disposed when the property sheet opens and we don't want to
            //  clean up on the focus change or control dispose event.
            mFormatStringDialogOpen = true;

            // The property sheet gets its parameters by name, so the key strings have to match
            // what it expects.
            System.Collections.Hashtable constructorParameters = new System.Collections.Hashtable();
            constructorParameters.Add("EasyBuilderSystem", mEasyBuilderSystem);
            constructorParameters.Add("SelectFormatBufferDialogType", typeof(SelectFormatBufferDialog));

            mEasyBuilderSystem.OpenPropertySheet(mEasyBuilderSystem.Communication.FormatStringLocation, constructorParameters);
          }
        }
      }
    }

    /// <summary>
    /// Handle the Select button on the Custom Format tab.  Use the tools selection
    /// dialog to edit the settings for a selected cell.  Cells are limited to SolmetorFormatString
    /// symbols and tool snippet cells.
    /// </summary>
    /// <param name="sender">The object sending the event.</param>
    /// <param name="e">The event arguments for the event.</param>
    private void btnCustomFormat_Click(object sender, EventArgs e)
    {
      if (null != mEasyBuilderSystem)
      {
        if (null != mEasyBuilderSystem.Communication)
        {
          //  Select a cell and edit it
          if (mEasyBuilderSystem.Communication.RobotFormatStringLocation.IsValid)
          {
            //  Close the custom robot format string if it is open.
            if (null != mFormatStringController && mNeedFormatStringOnClosing)
            {
              // Unlike the Format String button, pending custom robot format edits are committed
              // here, not canceled.
              mFormatStringController.OnClosing(DialogResult.OK);
              mNeedFormatStringOnClosing = false;
            }

            //  Set a flag to indicate that we are opening a property sheet because we will lose
            //  our focus and or get disposed when the property sheet opens and we don't want to
            //  clean up on the focus change or control dispose event.
            mFormatStringDialogOpen = true;

            //  Create a default format string
            string defaultFormatString = DefaultRobotFormatString();

            //  Update to default custom robot format string since we opened this dialog.  But we don't want to do this 
            //  if we are editing the Fixed Robot Format String
            if (!mEasyBuilderSystem.Communication.UsingCustomRobotString)
            {
              try
              {
                // A failed write is ignored and the dialog still opens, but then Dirty is not set.
                mEasyBuilderSystem.InSight.SetExpression(mCustomRobotFormatStringCell, defaultFormatString, true);
                Dirty = true;
              }
              catch (SolmetorNetworkException)
              {
              }
              catch (SolmetorNotConnectedException)
              {
              }
              catch (ArgumentException)
              {
              }
              catch (SolmetorExpressionException)
              {
              }
              catch (SolmetorInSightLockedException)
              {
              }
            }

            System.Collections.Hashtable constructorParameters = new System.Collections.Hashtable();
            constructorParameters.Add("EasyBuilderSystem", mEasyBuilderSystem);
            constructorParameters.Add("SelectFormatBufferDialogType", typeof(SelectFormatBufferDialog));

            mEasyBuilderSystem.OpenPropertySheet(mCustomRobotFormatStringCell, constructorParameters);
          }
        }
      }
    }
  }
}
