using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime;
using System.Security.Permissions;
using System.Diagnostics;
using System.Windows.Forms;
using System.Net;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

using Cognex.InSight;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Authorization;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;
using Cognex.Explorer.InSight;

namespace Cognex.Explorer
{
  public partial class ExplorerForm : Dialog, ISolmetorExplorer
  {
    #region Explorer UI/Command Methods
    private void UpdatePermissions()
    {
      UpdateMenuToolBarEnabled(!IsStartupConnecting);

      // With no connected user, every layout and docking control is locked.
      var connectedUser = ISEConnectedUser;
      bool hasModifyPermission = false;
      if (connectedUser != null)
        hasModifyPermission =
            connectedUser.HasModifyPermission("ISE.CFGLAYOUT");

      foreach (CommandBarRowElement row in mainCommandBar.Rows)
      {
        foreach (CommandBarStripElement strip in row.Strips)
        {
          // Hiding the overflow button and grip keeps toolbar strips from being moved or
          // customized without permission.
          strip.OverflowButton.SetVisible(hasModifyPermission);
          strip.Grip.SetVisible(hasModifyPermission);
        }
      }

      Action<Telerik.WinControls.UI.Docking.DockWindow, bool> setEnabled = (toolCaptionButtons, val) =>
      {
        toolCaptionButtons.ToolCaptionButtons = val ? Telerik.WinControls.UI.Docking.ToolStripCaptionButtons.Close
            : Telerik.WinControls.UI.Docking.ToolStripCaptionButtons.None;
      };

      Action<Telerik.WinControls.UI.Docking.DockWindow, bool> setAllowDock = (toolCaptionButtons, val) =>
      {
        // Without permission, tool windows can only stay docked; floating, hiding and tabbing are
        // refused.
        toolCaptionButtons.AllowedDockState = val ? Telerik.WinControls.UI.Docking.AllowedDockState.All
            : Telerik.WinControls.UI.Docking.AllowedDockState.Docked;
      };

      setEnabled(cbarInSightFiles, false);
      setEnabled(cbarInSightNetwork, false);
      setEnabled(cbarInSightFiles, hasModifyPermission);
      setEnabled(cbarInSightNetwork, hasModifyPermission);

      setAllowDock(cbarInSightFiles, hasModifyPermission);
      setAllowDock(cbarInSightNetwork, hasModifyPermission);

      SolmetorAction.SetEnabled(ViewInSightFiles, hasModifyPermission);
      SolmetorAction.SetEnabled(ViewInSightNetwork, hasModifyPermission);
      SolmetorAction.SetEnabled(ResetLayout, hasModifyPermission);
      SolmetorAction.SetEnabled(SaveLayout, hasModifyPermission);
      SolmetorAction.SetEnabled(ShowAll, hasModifyPermission);
      SolmetorAction.SetEnabled(TileHorizontally, hasModifyPermission);
      SolmetorAction.SetEnabled(TileVertically, hasModifyPermission);

      // The tool window manager gets the same permission so its own layout controls match the
      // toolbar.
      mToolWindowManager.UpdatePermissions(hasModifyPermission);
    }

    #endregion

    #region Form Population Methods
    public void ShowView(string id)
    {
      if (!string.IsNullOrEmpty(id))
      {
        ViewForm form = null;
        IPAddress address = null;
        // Int64.MinValue marks "no MAC parsed", because a six-byte MAC can never reach it.
        long address2 = Int64.MinValue;
        try
        {
          // An id that does not parse as an IP address leaves address null, and the MAC form is
          // tried next.
          address = IPAddress.Parse(id);
        }
        catch
        {
          // do nothing
        }
        if (address == null)
        {
          try
          {
            long accumulator = 0;
            string[] parts = id.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
            // Only a six-part hyphenated hex id is read as a MAC. Other counts, or parts that are
            // not hex, leave the sentinel in place and match nothing.
            if (6 == parts.Length)
            {
              foreach (string part in parts)
              {
                int partInt = Convert.ToInt32(part, 16);
                // Each of the six parts contributes only its low byte, most significant first. For
                // example, "01-02-03-04-05-06" gives 0x010203040506 = 1108152157446. Six bytes
                // fill at most 48 bits, so the result is never negative and can never equal the
                // Int64.MinValue sentinel.
                accumulator = (accumulator << 8) + (partInt & 0x000000FF);
              }
              address2 = accumulator;
            }
          }
          catch
          {
            // do nothing
          }
        }

        ISolmetorDevice sensorToView = null;
        for (int i = 0; i < mEnumerators.Count && sensorToView == null; i++)
        {
          ISolmetorDeviceEnumerator enumerator = mEnumerators[i];
          ISolmetorDevice[] sensors = enumerator.GetSensorList();
          for (int j = 0; j < sensors.Length; j++)
          {
            SolmetorInSightSensor sensor = sensors[j] as SolmetorInSightSensor;
            if (sensor != null)
            {
              // The IP is compared when the id parsed as an address; otherwise the MAC is
              // compared. An id never uses both.
              if (((address != null) && (sensor.IPAddress.Equals(address)))
                || ((address2 != Int64.MinValue) && (sensor.MACAddress == address2)))
              {
                form = ShowView(sensors[j], GetDefaultViewName(sensors[j]), new Hashtable()) as ViewForm;
                if (form == null)
                {
                  break;
                }
                form.WindowState = FormWindowState.Maximized;
                break;
              }
            }
          }
        }
      }
    }

    public Form ShowView(ISolmetorDevice sensor, string viewName, ViewOptions options)
    {
      return ShowView(sensor, viewName, options, null);
    }

    private Form ShowView(ISolmetorDevice sensor, string viewName, ViewOptions options,
        Hashtable specialOptions)
    {
      ViewForm form = null;

      // Cleanup any bogus disconnected views and look for an existing one.
      CleanupDisconnectedViews();
      form = FindView(sensor, viewName) as ViewForm;

      // If existing view is found, make it appear as if it's being instantiated instead of making
      // a new one.
      if (form != null)
      {
        form.BringToFront();
        UpdateJobCompareEnableStatus(form);

        // Reusing a disconnected view reconnects it with the stored credentials, as a reconnect.
        if (!form.Connected)
        {
          form.BeginConnect(mController.UserManager.Username, mController.UserManager.Password, true);
          mConnectingCount++;
        }

        return form;
      }

      // Create a view from DeviceViews that supports provided sensor
      Hashtable settings = null;
      // ViewOptions settings take precedence. specialOptions are used only when options or its
      // Settings is null.
      if (options != null)
      {
        settings = options.Settings;
      }
      if (specialOptions != null && settings == null)
      {
        settings = specialOptions;
      }

      form = CreateView(sensor, viewName, settings) as ViewForm;

      #region Logic that occurs if view is not already created
      if (form != null)
      {
        // Attach events
        form.BeforeSensorChanged += view_BeforeSensorChanged;
        form.AfterSensorChanged += view_AfterSensorChanged;
        form.Disposed += view_Disposed;
        form.Closed += view_Closed;

        if (options != null)
        {
          form.StartPosition = FormStartPosition.Manual;
          form.Location = options.Location;
          form.Size = options.Size;
          form.WindowState = options.WindowState;
        }

        // The first child opened after the default layout has loaded is maximized, even over
        // options.WindowState.
        if (true == mLoadDefaultLayoutComplete && this.MdiChildren.Length == 0)
        {
          // No other child windows are open, so make the new one
          // fill the child window area.
          form.WindowState = FormWindowState.Maximized;
        }

        // Form is valid
        if (!form.IsDisposed)
        {
          // First, make it appear as a child form of this to make Show() work better
          // Second, record form as current child form
          this.SuspendDrawing();
          // A child that is already maximized is first set back to Normal while drawing is
          // suspended, so the new form is shown with its own size and position. Afterwards the
          // maximized state goes to the new form, not back to the one that held it.
          Boolean bRestoreParentForm = false;
          if ((this.ActiveMdiChild != null) && (this.ActiveMdiChild.WindowState == FormWindowState.Maximized))
          {
            this.ActiveMdiChild.WindowState = FormWindowState.Normal;
            bRestoreParentForm = true;
          }

          form.MdiParent = this;
          // If Show throws, the form is hidden and shown once more. In that case CurrentMdiChild
          // is not updated.
          try
          {
            form.Show();
            CurrentMdiChild = form;
          }
          catch (Exception)
          {
            // something has caused a failure in the form draw.
            form.Hide();
            form.Show();
          }


          if (bRestoreParentForm)
          {
            form.WindowState = FormWindowState.Maximized;
          }

          this.ResumeDrawing();
        }
      }
      #endregion

      // Runs whether or not a view was created, so permission-based controls are reapplied after
      // every request.
      UpdatePermissions();

      return form;
    }

    private void UpdateJobCompareEnableStatus(ViewForm view)
    {
      // CompareJobs follows the view most recently created or brought to front.
      SolmetorAction.SetEnabled(CompareJobs, view.SupportsJobCompare);
    }

    /// <summary>
    /// Performs the view actions before the sensor is changing
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void view_BeforeSensorChanged(object sender, EventArgs e)
    {
      ViewForm view = sender as ViewForm;
      // Replicate disconnect behavior
      if (view.Sensor != null)
      {
        // The count can still include this view, so only another view on the same sensor keeps it
        // marked connected.
        ctrlNetworkTree.SetIsConnected(view.Sensor.SensorID, FindViews(view.Sensor).Length > 1);
      }
    }

    /// <summary>
    /// Performs the view actions after the sensor has changed
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void view_AfterSensorChanged(object sender, EventArgs e)
    {
      ViewForm view = sender as ViewForm;
      // Replicate connect behavior
      if (view.Sensor != null)
      {
        // The count includes this view, so after a sensor change the new sensor is marked
        // connected.
        ctrlNetworkTree.SetIsConnected(view.Sensor.SensorID, FindViews(view.Sensor).Length >= 1);
      }
    }

    internal string GetDefaultViewName(ISolmetorDevice sensor)
    {
      ISolmetorDeviceViewInfo selectedView = null;

      foreach (ISolmetorDeviceViewInfo info in DeviceViews)
      {
        if (info.SupportsSensor(sensor))
        {
          // The lowest SortOrder wins. Because of >=, a tie goes to the later entry in
          // DeviceViews; for sort orders 2, 1, 1, the third view is chosen.
          if (selectedView == null || selectedView.SortOrder >= info.SortOrder)
            selectedView = info;
        }
      }
      if (selectedView != null)
        return selectedView.Name;

      // With no supporting view the name is empty, and CreateView then looks for a view with that
      // name.
      return "";
    }

    /// <summary>
    /// Check the amount of system available memory remaining. Try to insure there is memory to use
    /// </summary>
    /// <returns>True if there is memory remaining, false if not</returns>
    private bool CanAllocateMemoryForView()
    {
      // If there are less than a specified number of views open, do not even bother to check
      if (this.MdiChildren.Length < 3)
        return true;

      // The fail point is only a probe and is disposed right away, so no memory stays reserved for
      // the view. There are at most two attempts, with a full collection after each failure.
      MemoryFailPoint memFailPoint = null;
      bool memRemaining = false;
      //Best effort GC to make sure all the available memory is allocatable.
      for (int garbageCollectionAttempt = 0; !memRemaining && garbageCollectionAttempt < 2; garbageCollectionAttempt++)
      {
        try
        {
          memFailPoint = new MemoryFailPoint(ViewSizeInMegaBytes);
          memRemaining = true;
        }
        catch (InsufficientMemoryException)
        {
          FullGarbageCollect();
          memRemaining = false;
        }
        finally
        {
          if (memFailPoint != null)
          {
            memFailPoint.Dispose();
            memFailPoint = null;
          }
        }
      }

      return memRemaining;
    }
    private void FullGarbageCollect()
    {
      // The second collection reclaims objects whose finalizers ran during
      // WaitForPendingFinalizers.
      GC.Collect();
      GC.WaitForPendingFinalizers();
      GC.WaitForFullGCComplete();
      GC.Collect();
    }

    public Form CreateView(ISolmetorDevice sensor, string viewName, Hashtable settings)
    {
      ViewForm form = null;
      ISolmetorDeviceViewInfo selectedView = null;

      foreach (ISolmetorDeviceViewInfo info in DeviceViews)
      {
        // The match is case-sensitive. The first view with this name that supports the sensor is
        // used.
        if (info.Name.Equals(viewName) && info.SupportsSensor(sensor))
        {
          selectedView = info;
          break;
        }
      }

      // If the sensor was not supported on any view, do nothing
      if (selectedView == null)
      {
        return null;
      }

      try
      {
        // With more than three views open, memory is collected before each new view is created.
        if (this.MdiChildren.Length > 3)
        {
          // Perform a full garbage collect when several views are open.
          FullGarbageCollect();
        }
        form = selectedView.CreateView(this, sensor, settings) as ViewForm;
        this.UpdateJobCompareEnableStatus(form);
      }
      catch (Exception ex)
      {
        // On failure the error is reported and null is returned; no handlers are attached.
        SolmetorMessageBox.Show(this, string.Format(Resources.Explorer.CreateViewErrorMessage, selectedView.DisplayName,
                sensor.Name, ex.Message),
            Resources.Explorer.ErrorMessageCaption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
      }
      if (form != null)
      {
        // The handler is attached before ConnectView starts the connection, so its completion is
        // always seen and mConnectingCount stays balanced.
        form.ConnectCompleted += view_ConnectCompleted;
        ConnectView(form, false);
      }

      return form;
    }

    public void ConnectView(Form form, bool reconnect)
    {
      ViewForm viewForm = form as ViewForm;
      bool connectToSensor = false;
      // Defaults to true. Only the classic-to-classic path and the SolmetorException path skip
      // refreshing the FENVAVEL status indicator.
      bool fenvavelStatusChanged = true;
      // Becomes false once the sensor log-on dialog fails and the view has been closed. In the
      // classic-on-FENVAVEL-device path this also stops the server change and CloseAllConnections.
      bool showSensorLogOnDialog = true;
      try
      {
        // If we don't have explicit log on, get the FENVAVEL information.
        ISolmetorFenvavelDeviceStatus fenvavelStatus = viewForm.Sensor.GetFenvavelStatus(false);
        // Wait until after auth is done to track this view
        mConnectingForms.Add(viewForm);

        // Determine if the FENVAVEL mode on the device is different from the explorer
        if (fenvavelStatus.ConfiguredForFenvavel == mController.UserManager.IsAnyFenvavelMode)
        {
          if (fenvavelStatus.ConfiguredForFenvavel)
          {
            if (fenvavelStatus.FenvavelServer == mController.UserManager.FenvavelServer)
            {
              // the modes are the same and the servers are the same
              connectToSensor = true;

              // Check to see if the opened form is the first form open, and the current
              // user is invalid. If bound without an explorer FENVAVEL connection
              // we have to let the user see the dialog
              if (!HasOpenSensor())
              {
                // SetUser is attempted only when ValidUser is already true. If the user is invalid
                // or SetUser fails, the sensor log-on dialog is the fallback. Inside this branch
                // ConfiguredForFenvavel is true, so the server passed is always fenvavelStatus.FenvavelServer.
                if (!mController.UserManager.ValidUser ||
                    !mController.UserManager.SetUser(
                        mController.UserManager.Username,
                        mController.UserManager.Password,
                        mController.UserManager.IsExplorerFenvavelMode,
                        fenvavelStatus.ConfiguredForFenvavel ? fenvavelStatus.FenvavelServer : null, null))
                {
                  if (!mController.PerformSensorLogOn(viewForm))
                  {
                    connectToSensor = false;
                    showSensorLogOnDialog = false;
                    viewForm.Close();
                    viewForm.Dispose();
                  }
                }
              }
            }
            else
            {
              DialogResult servers =
                  SolmetorMessageBox.Show(
                      string.Format(Resources.Explorer.SensorLogOnFENVAVELServerMismatchMessage,
                          mController.UserManager.FenvavelServer.Host, viewForm.Sensor.Name, fenvavelStatus.FenvavelServer.Host),
                      Resources.Explorer.LogOnFENVAVELServerMismatchCaption,
                      MessageBoxButtons.YesNo, MessageBoxIcon.Question);
              if (servers == DialogResult.Yes)
              {
                // if everything is secure we just need to change the FENVAVEL server
                // we do not need to worry about calling SetUser as the sensor has an
                // already logged on user to use.
                if (mController.UserManager.IsExplorerFenvavelMode &&
                    !mController.UserManager.ISEConnectedUser.HasModifyPermission("ISE.CFG"))
                {
                  // In explorer FENVAVEL mode, switching servers needs ISE.CFG modify permission;
                  // without it the view is closed.
                  SolmetorMessageBox.Show(this, Resources.Explorer.NoPermissionToExit_Title, Resources.Explorer.Error,
                      MessageBoxButtons.OK, MessageBoxIcon.Error);

                  connectToSensor = false;
                  viewForm.Close();
                  viewForm.Dispose();
                }
                else
                {
                  // A new ISE access is forced before the server changes, so an existing explorer
                  // connection is not reused against the new server.
                  SolmetorUserAccessFactory.SwitchingToNewFenvavelAccess(); // force new ISE connection if Explorer is already connected
                  mController.FenvavelStatusIndicator.ChangeFenvavelServer(fenvavelStatus.FenvavelServer);
                  if (!mController.UserManager.ValidUser ||
                    !mController.UserManager.SetUser(
                        mController.UserManager.Username,
                        mController.UserManager.Password,
                        mController.UserManager.IsExplorerFenvavelMode,
                        fenvavelStatus.ConfiguredForFenvavel ? fenvavelStatus.FenvavelServer : null, null))
                  {
                    // when our FENVAVEL intentions are to be in FENVAVEL mode, the ISE logon does not happen since
                    // ExplorerForm knows that the device will have the sensor connect/disconnect to it
                    if (mController.UserManager.IsExplorerFenvavelMode)
                    {
                      mController.PerformISELogOn(fenvavelStatus.FenvavelServer);
                    }
                    else if (!mController.PerformSensorLogOn(viewForm))
                    {
                      connectToSensor = false;
                      showSensorLogOnDialog = false;
                      viewForm.Close();
                      viewForm.Dispose();
                    }
                  }
                  if (showSensorLogOnDialog)
                  {
                    CloseAllConnections(viewForm);
                    connectToSensor = true;
                    reconnect = false; // Closed connection is effectively a disconnect
                  }
                }
              }
              else
              {
                // Declined switching FENVAVEL servers, we cannot connect
                connectToSensor = false;
                viewForm.Close();
                viewForm.Dispose();
              }
            }
          }
          else
          {
            // if we are not configured for FENVAVEL mode, assume only offline mode.
            connectToSensor = true;
            // Both sides are classic, so the FENVAVEL indicator has nothing new to show.
            fenvavelStatusChanged = false;
          }
        }
        else if (fenvavelStatus.ConfiguredForFenvavel && !mController.UserManager.IsAnyFenvavelMode)
        {
          // FENVAVEL mode is switched on the device or we are explicitly offline and connected in FENVAVEL mode.
          if (!HasOpenSensor())
          {
            // Since the modes have changed, set the FENVAVEL server on the FENVAVEL status indicator.
            // set the usermanager FENVAVEL server so in the future if we have a mixed mode we will use the right server.
            mController.UserManager.FenvavelServer = fenvavelStatus.FenvavelServer;
            mController.FenvavelStatusIndicator.ChangeFenvavelServer(fenvavelStatus.FenvavelServer);
            connectToSensor = true;
            reconnect = false; // Closed connection is effectively a disconnect

            // Check to see if the opened form is the first form open, and the current
            // user is invalid. If bound without an explorer FENVAVEL connection
            // we have to let the user see the dialog
            if (!mController.UserManager.ValidUser ||
                !mController.UserManager.SetUser(
                    mController.UserManager.Username,
                    mController.UserManager.Password,
                    mController.UserManager.IsExplorerFenvavelMode,
                    fenvavelStatus.ConfiguredForFenvavel ? fenvavelStatus.FenvavelServer : null, null))
            {
              if (!mController.PerformSensorLogOn(viewForm))
              {
                connectToSensor = false;
                showSensorLogOnDialog = false;
                viewForm.Close();
                viewForm.Dispose();
              }
            }
          }
          else
          {
            DialogResult modeSwitch =
                SolmetorMessageBox.Show(
                    string.Format(Resources.Explorer.LogOnClassicInFENVAVELModeMessage, viewForm.Sensor.Name),
                    Resources.Explorer.LogOnChangeModeCaption,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (modeSwitch == DialogResult.Yes)
            {
              // These are this form's own credentials. If either is empty, the sensor log-on
              // dialog must succeed before the mode switch goes ahead.
              if (string.IsNullOrEmpty(Password) || string.IsNullOrEmpty(Username))
              {
                if (!mController.PerformSensorLogOn(viewForm))
                {
                  connectToSensor = false;
                  showSensorLogOnDialog = false;
                  viewForm.Close();
                  viewForm.Dispose();
                }
              }
              //Now when the sensor is logged on in classic mode show the regular classic mode log on
              if (showSensorLogOnDialog)
              {
                mController.UserManager.FenvavelServer = fenvavelStatus.FenvavelServer;
                mController.FenvavelStatusIndicator.ChangeFenvavelServer(fenvavelStatus.FenvavelServer);
                CloseAllConnections(viewForm);
                connectToSensor = true;
                reconnect = false; // Closed connection is effectively a disconnect
              }
            }
            else
            {
              connectToSensor = false;
              viewForm.Close();
              viewForm.Dispose();
            }
          }
        }
        else if (!fenvavelStatus.ConfiguredForFenvavel && mController.UserManager.IsAnyFenvavelMode)
        {
          // FENVAVEL mode was disabled on the device. Ensure the user now has permissions
          if (!mController.UserManager.IsExplorerFenvavelMode &&
              mController.UserManager.ISEConnectedUser.HasModifyPermission("ISE.CFG"))
          {
            // Ask the user if we should revert to normal mode
            if (SolmetorMessageBox.Show(this, string.Format(Resources.Explorer.TheSwitchToClassicBecauseNoFenvavelSupport,
                    viewForm.Sensor.Name),
                    Resources.Explorer.FenvavelSwitchToClassicTitleQuestion,
                    SolmetorMessageBoxButtons.YesNo, SolmetorMessageBoxIcons.Question) == SolmetorDialogResult.Yes)
            {
              mController.SwitchBackToClassic(viewForm);
              connectToSensor = true;
            }
            else
            {
              connectToSensor = false;
              viewForm.Close();
              viewForm.Dispose();
            }
          }
          else
          {
            // Reached when the explorer is in its own FENVAVEL mode or the user lacks ISE.CFG; the view
            // cannot stay open on a classic device.
            SolmetorMessageBox.Show(
                string.Format(Resources.Explorer.TheViewMustCloseBecauseNoFenvavelSupport, viewForm.Sensor.Name),
                Resources.Explorer.Error, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
            connectToSensor = false;
            viewForm.Close();
            viewForm.Dispose();
          }
        }
      }
      catch (SolmetorException ex)
      {
        // Any SolmetorException from the FENVAVEL checks or log-on ends in a disposed view, no connection
        // and no indicator refresh.
        connectToSensor = false;
        fenvavelStatusChanged = false;
        showSensorLogOnDialog = false;
        SolmetorMessageBox.Show(ex.Message, Resources.Explorer.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
        viewForm.Dispose();
      }

      if (connectToSensor)
      {
        // Success to this point, initiate connection to device
        String password = mController.UserManager.Password;
        // Credentials are read from UserManager at this point, so any log-on dialog or SetUser
        // above has already taken effect. Every increment here is matched by the decrement in
        // view_ConnectCompleted.
        viewForm.BeginConnect(mController.UserManager.Username, password, reconnect);
        mConnectingCount++;
      }

      // Clearing the local only skips the tree update for a view that was closed above.
      if (viewForm.IsDisposed)
      {
        mConnectingForms.Remove(viewForm);
        viewForm = null;
      }
      else if (viewForm.Sensor != null)
      {
        ctrlNetworkTree.SetIsConnected(viewForm.Sensor.SensorID, true);
      }

      if (fenvavelStatusChanged)
      {
        mController.FenvavelStatusIndicator.RefreshStatus();
      }
    }

    /// <summary>
    /// Handles the view_Closed event
    /// </summary>
    /// <param name="sender"> Sender </param>
    /// <param name="e"> Arguments </param>
    private void view_Closed(object sender, EventArgs e)
    {
      ViewForm form = (ViewForm) sender;
      if (form.Sensor != null)
      {
        // Above one, not zero: the closing view may still be counted, and the sensor stays
        // connected only if another view uses it.
        ctrlNetworkTree.SetIsConnected(form.Sensor.SensorID, FindViews(form.Sensor).Length > 1);
      }
      mController.FenvavelStatusIndicator.RefreshStatus();

      if (CurrentMdiChild == form)
      {
        CurrentMdiChild = null;
      }
    }

    private void view_Disposed(object sender, EventArgs e)
    {
      ViewForm form = (ViewForm) sender;

      // Detach events
      form.BeforeSensorChanged -= view_BeforeSensorChanged;
      form.AfterSensorChanged -= view_AfterSensorChanged;
      form.Closed -= view_Closed;
      form.Disposed -= view_Disposed;
      form.ConnectCompleted -= view_ConnectCompleted;

      // intercept here to replicate a special case
      if (!HasOpenFENVAVELSensor() && !mController.UserManager.IsExplorerFenvavelMode
          && mConnectingForms.Count == 0) // Need to switch now since all sensors are closed.
      {
        // Reached only when no FENVAVEL sensor view is left, the explorer is not in its own FENVAVEL mode
        // and no view is still waiting for its connection to complete. Access then drops back to
        // classic with no FENVAVEL server.
        SolmetorUserAccessFactory.SwitchingToNewFenvavelAccess(); // force new ISE connection since all sensors are gone
        mController.FenvavelStatusIndicator.ChangeFenvavelServer(null);
        // Validity is read before SetUser replaces the user, so LogOnUpdate receives the state
        // from before the switch to classic access.
        bool valid = mController.UserManager.ValidUser;

        mController.UserManager.SetUser(
          mController.UserManager.Username,
          mController.UserManager.Password,
          false, null, null);

        LogOnUpdate(valid);
      }

      mController.FenvavelStatusIndicator.RefreshStatus();
    }

    private void view_ConnectCompleted(object sender, ConnectCompletedEventArgs e)
    {
      mConnectingCount--;
      ViewForm view = (ViewForm) sender;

      // The indicator is refreshed here only in FENVAVEL mode; in classic mode there is no server
      // status to track.
      if (mController.UserManager.IsAnyFenvavelMode)
      {
        mController.FenvavelStatusIndicator.RefreshStatus();
      }

      if (e.Exception != null)
      {
        // Failures during a reconnect show no dialog; only the close handling below applies.
        if (!e.Reconnect)
        {
          if (e.Exception is SolmetorInvalidLogonException)
          {
            // If no other forms are open, skip the confirmation dialog
            Form[] forms = this.MdiChildren;
            SolmetorDialogResult result;
            // The confirmation is skipped when this is the only child or the view has no sensor.
            // The sensor check also keeps the Format calls below from reading a null sensor.
            if ((forms.Length == 0) || ((forms.Length == 1) && (forms[0] == view)) || view.Sensor == null)
            {
              result = SolmetorDialogResult.Yes;
            }
            else
            {
              var messageString1 = string.Format(Resources.Explorer.ExplorerFormLogonAccessMessage1,
                  view.Sensor.Name);
              var messageString2 = string.Format(Resources.Explorer.ExplorerFormLogonAccessMessage2,
                  view.Sensor.Name);
              var messageString3 = string.Format(Resources.Explorer.ExplorerFormLogonAccessMessage3,
                  view.Sensor.Name);
              var messageString = messageString1 + messageString2 + messageString3;
              var titleCaption = Resources.Explorer.ExplorerFormWarningCaption;

              result = SolmetorMessageBox.Show(this, messageString, titleCaption, SolmetorMessageBoxButtons.YesNo,
                      SolmetorMessageBoxIcons.Warning);
            }
            // After a successful log-on the view stays open, and the close handling below is
            // skipped.
            if (result == SolmetorDialogResult.Yes && mController.PerformSensorLogOn(view))
            {
              mConnectingForms.Remove(view);
              return; // Close button causes some exception residue
            }
          }
          else if (!(e.Exception is SolmetorSensorAlreadyConnectedException))
          {
            // A SolmetorSensorAlreadyConnectedException gets no message here, but the view is still
            // closed below unless it may remain open while disconnected.
            if (e.Exception is SolmetorNetworkException)
            {
              SolmetorMessageBox.Show(this,
                  Resources.Explorer.ExplorerFormErrorConnecting + e.Exception.Message,
                  Resources.Explorer.ExplorerFormConnectionErrorCaption,
                  SolmetorMessageBoxButtons.OK,
                  SolmetorMessageBoxIcons.Error);
            }
            else if (e.Exception is SolmetorFenvavelLoginException)
            {
              var exception = e.Exception as SolmetorFenvavelLoginException;
              SolmetorAuthenticationResultDisplay.ShowResult(exception.AuthenticationResult,
                                                        ISEConnectedUser.HasModifyPermission("ISE.CFG"),
                                                        this);
              // The FENVAVEL server may have been taken offline
              if (exception.AuthenticationResult.ErrorCode != -10)
              {
                mController.UserManager.IsFenvavelServerAvailable = exception.AuthenticationResult.Connected;
              }

              if (exception.InnerException != null)
              {
                SolmetorMessageBox.Show(this, exception.Message, Resources.Explorer.LogOnFailedCaption,
                                   SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
              }

              if (mController.PerformSensorLogOn(view))
              {
                mConnectingForms.Remove(view);
                return;
              }
            }
            else
            {
              // Give notice that another error occurred outside of invalid logon.
              // Do not reconnect
              SolmetorMessageBox.Show(this,
                  Resources.Explorer.ExplorerFormErrorConnecting + e.Exception.Message,
                  Resources.Explorer.ExplorerFormConnectionErrorCaption,
                  SolmetorMessageBoxButtons.OK,
                  SolmetorMessageBoxIcons.Error);
            }
          }
        }

        // The sensor is marked connected even on failure. If the view is closed below, view_Closed
        // then overwrites this with the count of remaining views.
        if (view.Sensor != null)
        {
          ctrlNetworkTree.SetIsConnected(view.Sensor.SensorID, true);
        }
        if (!view.RemainOpenWhileDisconnected)
        {
          // Closing is automatic here, so the user is not asked to confirm it.
          view.SkipClosingConfirmation = true;
          view.Close();
          view.Dispose();
        }
      }
      if (mConnectingForms.Contains(view))
      {
        mConnectingForms.Remove(view);
      }
    }

    public void AddEnumeratorToTree(ISolmetorDeviceEnumerator enumerator, int sortOrder)
    {
      // The enumerator list holds no duplicates, but the tree receives the enumerator on every
      // call.
      if (!mEnumerators.Contains(enumerator))
        mEnumerators.Add(enumerator);
      ctrlNetworkTree.Add(enumerator);
    }

    public void RemoveEnumeratorFromTree(ISolmetorDeviceEnumerator enumerator)
    {
      ctrlNetworkTree.Remove(enumerator);
    }

    private void ctrlNetworkTree_SelectionChanged(object sender, EventArgs e)
    {
      UpdateFileList(ctrlNetworkTree.SelectedItem);
    }

    private void UpdateFileList(NetworkGridNode item)
    {
      mDeviceNodeSelected = false;
      ContextMenuSensor = null;
      mContextMenuEnumerator = null;
      ISolmetorDevice sensor = (item as NetworkGridDeviceNode)?.Device;
      if (sensor != null)
      {
        ContextMenuSensor = sensor;
        mDeviceNodeSelected = true;
      }
      IFileNode fileNode = ToFileNode(item);
      // The handler is detached while CurrentNode is set from the tree selection, so this change
      // does not run ctrlFileView_NodeChanged.
      ctrlFileView.NodeChanged -= ctrlFileView_NodeChanged;
      ctrlFileView.CurrentNode = fileNode;
      ctrlFileView.NodeChanged += ctrlFileView_NodeChanged;
      UpdateEditMenu();
    }

    // We need to convert TreeNodes that represent explorer elements into IFileNodes
    private IFileNode ToFileNode(NetworkGridNode item)
    {
      IFileNode node = null, parent=null;

      List<NetworkGridNode> lineage = new List<NetworkGridNode>();
      while (item != null)
      {
        // Inserting at the front orders the lineage from root to item, so each file node can be
        // built after its parent.
        lineage.Insert(0, item);
        item = item.Parent;
      }

      foreach (NetworkGridNode nextItem in lineage)
      {
        NetworkGridDeviceNode deviceNode;
        NetworkGridDeviceGroupNode deviceGroupNode;


        if ((deviceNode = nextItem as NetworkGridDeviceNode) != null)
        {
          ISolmetorDevice sensor = deviceNode.Device;
          node = new DeviceNode(this, parent, sensor);
        }
        else if ((deviceGroupNode = nextItem as NetworkGridDeviceGroupNode) != null)
        {
          node = new DeviceEnumeratorFileNode(deviceGroupNode.Enumerator);
        }
        // Nodes of other types create nothing and leave node unchanged. A device under such a node
        // gets the nearest built ancestor as parent. If the item itself is of another type, the
        // ancestor's node is returned. A null item gives null.
        parent = node;
      }
      return node;
    }

    private void ctrlNetworkTree_NodeActivated(object sender, NetworkGridViewEventArgs e)
    {
      ISolmetorDevice sensor = (e.Node as NetworkGridDeviceNode)?.Device;
      if (sensor != null)
        ShowView(sensor, GetDefaultViewName(sensor), null, null);
    }

    private void ctrlNetworkTree_ContextMenuNeeded(object sender, NetworkGridViewContextMenuNeededEventArgs e)
    {
      ContextMenuSensor = null;
      mContextMenuEnumerator = null;

      bool logOnEnabled = true;

      NetworkGridDeviceGroupNode groupNode = e.Node as NetworkGridDeviceGroupNode;
      NetworkGridDeviceNode deviceNode = e.Node as NetworkGridDeviceNode;
      NetworkGridFenvavelRootNode fenvavelNode = e.Node as NetworkGridFenvavelRootNode;
      if (groupNode != null)
      {
        mContextMenuEnumerator = groupNode.Enumerator;
        if (mContextMenuEnumerator is GroupDeviceEnumerator)
        {
          // A GroupDeviceEnumerator is wrapped in a GroupDevice, so views can be offered for the
          // whole group like a single sensor.
          ContextMenuSensor = new GroupDevice(mContextMenuEnumerator);
          AddViewsToMenu(ContextMenuSensor, contextMnuGroup.Items, logOnEnabled, mnuShowView_Click, false);
          e.Menu = contextMnuGroup;
        }
        else
        {
          e.Menu = contextMnuInSightNetwork;
        }
      }
      else if (deviceNode != null)
      {
        ContextMenuSensor = deviceNode.Device;
        AddViewsToMenu(ContextMenuSensor, contextMnuInSight.Items, logOnEnabled, mnuShowView_Click, true);
        e.Menu = contextMnuInSight;
      }
      else if (fenvavelNode != null)
      {
        e.Menu = contextMnuInSightNetwork;
      }
      else
      {
        // Other node types get no context menu.
        e.Cancel = true;
      }
    }

    #endregion

    #region Event Handling
    private void ctrlNetworkTree_DragDrop(object sender, DragEventArgs e)
    {
      Trace.WriteLineIf(mSwitch.TraceInfo, "Explorer Tree - DragDrop");
      Trace.WriteLineIf(mSwitch.TraceVerbose, "string = " + (string)e.Data.GetData(DataFormats.Text));
      e.Effect = HandleDragDrop(e, true);

    }
    #endregion
  }
}
