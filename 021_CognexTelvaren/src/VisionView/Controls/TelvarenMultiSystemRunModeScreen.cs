/*
 * Runs the operator screen for one or several connected systems: a view area, a status display and
 * a panel of operator buttons. Connections come from a TelvarenSystemConnectionManager found
 * through the screen container. Each change flows from ConnectionsChanged to Connections, then to
 * UpdateActiveConnections, which picks either all systems or the one the operator selected.
 * Setting ActiveConnections refills the single shared TelvarenSystemGroup and calls BindServices.
 * BindServices subscribes to the group's services, builds the displayed view and recomputes every
 * button's Active and Enabled state from the OperatorControls flags. Options, zoom/pan and
 * adjust-image screens open over this one and restore the display and bindings when they finish,
 * while license loss or an expired demo session closes the screen through OnCloseRequest.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.ComponentModel.Implementation.SystemGroup;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.PlugIn;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;
using Cognex.VisionView.Common;
using Cognex.Telvaren.VisionView.Controls.Properties;
using Cognex.VisionView.Platform;
using Cognex.VisionView.Platform.Services;
using TelvarenImageQuality = Cognex.Telvaren.Imaging.TelvarenImageQuality;

namespace Cognex.Telvaren.VisionView.Controls
{
  /// <summary>
  /// Run mode screen that displays one or more connected systems together with the operator controls.
  /// </summary>
  internal class TelvarenMultiSystemRunModeScreen : TelvarenScreen, ITelvarenFilmstripHandleService
  {
    #region Construction and Destruction

    /// <summary>
    /// Builds the controls and sets their starting state. Plug-in buttons must be added to
    /// mcp_Controls before the More button is created and before the hiding loop below walks the
    /// panel's controls, or they would be hidden or left out of the locked order.
    /// </summary>
    public TelvarenMultiSystemRunModeScreen()
    {
      InitializeComponent();
      // The presenter handles image saving for this screen's connections. Dispose unregisters it
      // from the platform and then disposes it.
      _imageSaveController = new ImageSavePresenter(this);
      TelvarenPlatformServices.GetPlatform().RegisterService(typeof(ISaveImagePresenter), _imageSaveController);
      // Cultures whose name starts with "es" get a smaller regular Arial font on the online
      // button.
      if (TelvarenVisionViewSettings.CurrentSettings.CultureName.StartsWith("es"))
      {
        btnOnline.Font = new Font("Arial", 8, FontStyle.Regular);
      }

      // subscribe for license changed events
      ILicensedApplicationService demoSrv = TelvarenPlatformServices.GetService<ILicensedApplicationService>();
      // When no license service is registered, license changes are not observed and no demo
      // overlay is ever created.
      if (demoSrv != null)
      {
        demoSrv.PropertyChanged += this.OnLicenseChanged;
      }
      // Close and minimize buttons start hidden, and they are shown only when the application
      // presenter asks for them.
      ITelvarenApplicationPresenter appPresenter = TelvarenPlatformServices.GetService<ITelvarenApplicationPresenter>();
      bool close = appPresenter.DisplayClose;
      bool minimize = appPresenter.DisplayMinimize;
      // With either window button shown, the options button loses its text and shrinks to 58
      // pixels wide, with its icon aligned left, to make room.
      if (close || minimize)
      {
        this.btnOptions.Text = "";
        this.btnOptions.Width = 58;
        this.btnOptions.ImageAlign = TelvarenAlignment.MiddleLeft;
        if (close)
        {
          this.btnClose.Enabled = true;
          this.btnClose.Visible = true;
        }
        if (minimize)
        {
          this.btnMinimize.Enabled = true;
          this.btnMinimize.Visible = true;
        }
      }

      AddPlugInControls();

      // The More button is built around btnTrigger and the control order is locked, so later calls
      // to Arrange keep the buttons in this sequence.
      mcp_Controls.LockControlOrder(mcp_Controls.CreateMoreButton(btnTrigger));
      mcp_Controls.MoreButton.ForeColor = Color.Gold;

      // Default to hiding all operator controls except Modal and OnlineOffline states
      for (int i = 1; i < mcp_Controls.Controls.Count; i++)
      {
        // The loop starts at index 1, so the panel's first control stays as it is. In
        // InitializeComponent's add order that control is btnOnline.
        Control ctl = mcp_Controls.Controls[i];

        // Plug-in action buttons stay visible. Every other control is hidden and, when it is a
        // TelvarenControl, made inactive, so BindServices alone decides which ones become Active.
        if (!(ctl is TelvarenPlugInActionButton))
        {
          ctl.Visible = false;
          var telvarenCtl = ctl as TelvarenControl;
          if (telvarenCtl != null) telvarenCtl.Active = false;
        }
      }

      // first time we call it manually, because the resize event is not triggered 
      // until the TelvarenUserInterfaceHost is initialized
      AdjustControlPositions();

      // Let main window know when the options button was pressed.
      btnOptions.Click += btnOptions_Click;

      // These bindings tie btnTrigger and btnOnline to dynamic properties of the system group.
      // BindServices binds or unbinds each one according to the Trigger and OnlineOffline flags.
      _triggerBinding = new TelvarenControlBinding(btnTrigger);
      _onlineBinding = new TelvarenControlBinding(btnOnline);

      // No design time support for enumerations, so need to do it here
      telvarenSystemStatusDisplay.StatusLevelStyle = TelvarenVisionViewSettings.CurrentSettings.StatusLevelStyle;

      // SettingValue lets the screen force the value the toggle shows. OperatorChangingValue
      // intercepts operator changes so they can be confirmed first.
      btnOnline.SettingValue += btnOnline_SettingValue;
      btnOnline.OperatorChangingValue += btnOnline_OperatorChangingValue;

      // With view restore turned off, any remembered default system or views are reset and saved.
      // A later run with restore turned on then starts without those stale choices.
      if (!TelvarenVisionViewSettings.CurrentSettings.RestoreViewsOnRun)
      {
        var vs = TelvarenVisionViewLastViewSettings.CurrentSettings;

        if (!String.IsNullOrEmpty(vs.DefaultSystem) || vs.DefaultViews.Count > 0)
        {
          TelvarenVisionViewLastViewSettings.ResetSettings();
          TelvarenVisionViewLastViewSettings.SaveCurrentSettings();
        }
      }

      // Kept in a field so the demo overlay can be built from it and the demo-time handler can be
      // detached in Dispose.
      _demoSrv = TelvarenPlatformServices.GetService<ILicensedApplicationService>();
      if (demoSrv != null)
      {
        // The overlay appears only when the application is unlicensed and the demo session still
        // has more than zero seconds left.
        if (!demoSrv.IsLicensed && _demoSrv != null)
        {
          if (_demoSrv.DemoSessionTimeLeft.TotalSeconds > 0)
          {
            CreateDemoTextOverlay();
          }
        }
      }

      if (_demoSrv != null)
      {
        // Demo time ticks reach DemoSessionTimeChanged, which closes the screen once the session
        // runs out.
        _demoSrv.OnDemoSessionTimeChanged += DemoSessionTimeChanged;
      }
    }

    /// <summary>
    /// Handles only "IsLicensed" changes and reads the current value from the service. On loss it
    /// sets the flag that LicenseFailure reports and requests a close; on a regained license it
    /// removes the demo overlay.
    /// </summary>
    private void OnLicenseChanged(object sender, PropertyChangedEventArgs args)
    {
      if (args.PropertyName == "IsLicensed")
      {
        var isLicensed = TelvarenPlatformServices.GetService<ILicensedApplicationService>().IsLicensed;
        if (!isLicensed)
        {
          _licenseFailureFlag = true;
          TelvarenTrace.TraceWarning("License lost in run mode");
          // Closing uses the same path as a close request from the options screen, so any failure
          // is logged rather than thrown into the license service.
          optionsScreen_CloseRequest(sender, EventArgs.Empty);
        }
        else
        {
          DisposeDemoTextOverlay();
        }
      }
    }

    /// <summary>
    /// Ticks are ignored while licensed. When unlicensed, less than one second left counts as
    /// expired: the overlay is removed and a close is requested.
    /// </summary>
    void DemoSessionTimeChanged(ILicensedApplicationService sender)
    {
      bool isLicensed = TelvarenPlatformServices.GetService<ILicensedApplicationService>().IsLicensed;
      if (!isLicensed)
      {
        if (sender.DemoSessionTimeLeft.TotalSeconds < 1)
        {
          DisposeDemoTextOverlay();
          TelvarenTrace.TraceWarning("Demo session expired in run mode");
          optionsScreen_CloseRequest(sender, EventArgs.Empty);
        }
      }
    }

    /// <summary>
    /// True when license loss has closed us with LicenseFailure
    /// </summary>
    internal bool LicenseFailure
    {
      get
      {
        // Reading the property clears the flag, so only the first read after a license loss
        // returns true; two reads in a row give true and then false.
        bool res = _licenseFailureFlag;
        _licenseFailureFlag = false;
        return res;
      }
    }

    private void resultsQueue_SaveImagesClicked(object sender, EventArgs e)
    {
      try
      {
        // The save always uses the first active connection. With an empty ActiveConnections the
        // indexing throws, and the exception is only logged.
        _imageSaveController.ManualSaveClick(_activeConnections[0]);
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("resultsQueue_SaveImagesClicked", ex);
      }
    }

    void resultsQueue_FrozenChanging(object sender, EventArgs e)
    {
      try
      {
        // Passing true makes SetImageQuality treat each results queue's frozen state as already
        // flipped, because this runs before the change takes effect.
        SetImageQuality(true);
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("resultsQueue_FrozenChanging", ex);
      }
    }

    void resultsQueue_FrozenChanged(object sender, EventArgs e)
    {
      try
      {
        // The adjust-image and zoom/pan buttons depend on the frozen state only when one system is
        // shown, so tiled displays skip the refresh.
        if (_activeConnections.Length == 1)
        {
          SetupAdjustImageControls();
          AdjustControlPositions();
        }
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("resultsQueue_FrozenChanging", ex);
      }
    }

    public bool InTiledMode
    {
      // The group holds whatever the ActiveConnections setter last added, so more than one
      // connection in it means tiles are shown.
      get { return _systemGroup.Connections.Length > 1; }
    }

    /// <summary>
    /// Enables or disables all active controls on the screen.
    /// </summary>
    /// <param name="enableControls"></param>
    private void EnableControls(bool enableControls)
    {
      // TelvarenScreen has standard way to enable/disable every contained control.
      //
      Enabled = enableControls;
    }

    /// <summary>
    /// Disposes resources used by this instance of the class.
    /// </summary>
    /// <param name="disposing">True to release both managed and unmanaged resources, and false to release only unmanaged resources.</param>
    protected override void Dispose(bool disposing)
    {
      // A second Dispose call returns here, so the teardown below runs only once.
      if (IsDisposed) return;

      // Services are unbound first, so handlers on system services are detached before the system
      // group that supplies them is disposed.
      if (disposing)
      {
        // Unbind to detach result queues etc.
        UnbindAllServices();

        // unsubscribe for license changed events
        ILicensedApplicationService demoSrv = TelvarenPlatformServices.GetService<ILicensedApplicationService>();
        // Both license subscriptions made in the constructor are removed here, the property-change
        // handler and the demo-time handler.
        if (demoSrv != null)
        {
          demoSrv.PropertyChanged -= this.OnLicenseChanged;
        }
        if (_demoSrv != null)
        {
          _demoSrv.OnDemoSessionTimeChanged -= this.DemoSessionTimeChanged;
        }

        if (_systemGroup != null)
        {
          // Once the group is null, BindServices returns at once, so late events cannot rebuild
          // the view.
          _systemGroup.Dispose();
          _systemGroup = null;
        }

        // Null is registered in place of the presenter before the presenter is disposed.
        TelvarenPlatformServices.GetPlatform().RegisterService(typeof(ISaveImagePresenter), null);
        _imageSaveController.Dispose();
        _imageSaveController = null;

        // Empty arrays replace the connection arrays instead of null, so properties such as
        // IsConnected and HasConnections still work after disposal.
        _connections = new TelvarenSystemConnection[0];
        _activeConnections = new TelvarenSystemConnection[0];
        _connectionViews.Clear();

        // Detaching from the connection manager stops ConnectionsChanged from reaching this
        // disposed screen.
        if (_conMan != null)
        {
          _conMan.ConnectionsChanged -= ConnectionsChanged;
          _conMan = null;
        }

        if (components != null)
        {
          components.Dispose();
        }

        // The bindings are disposed after the services they were bound to have been unbound.
        if (_triggerBinding != null)
        {
          _triggerBinding.Dispose();
          _triggerBinding = null;
        }
        if (_onlineBinding != null)
        {
          _onlineBinding.Dispose();
          _onlineBinding = null;
        }
      }
      base.Dispose(disposing);
    }

    #endregion

    #region Screen Controls

    /// <summary>
    /// Opens the run-mode options screen over this one, or does nothing when no connection is
    /// active. The last argument is true when the FilmstripNavigationControls bit is not set.
    /// </summary>
    private void btnOptions_Click(object sender, EventArgs e)
    {
      TelvarenRunModeOptionsScreen optionsScreen;
      try
      {
        if (ActiveConnections == null || ActiveConnections.Length <= 0)
        {
          return;
        }
        optionsScreen =
            new TelvarenRunModeOptionsScreen(ActiveConnections, _systemGroup,
                !((TelvarenVisionViewSettings.CurrentSettings.OperatorControls & TelvarenOperatorControls.FilmstripNavigationControls) == TelvarenOperatorControls.FilmstripNavigationControls));

        // A close request from the options screen is passed on as this screen's own close request.
        optionsScreen.CloseRequest += optionsScreen_CloseRequest;

        // Since there are no tile boundaries here, we have to explicitly undock
        // the screen from the screen container, otherwise it will try to resize
        // it self. But, it's already at the size it wants to be. So we get
        // recursion and subsequently a stack overflow.
        optionsScreen.Dock = DockStyle.None;

        // Bring up the screen over top of this one, so that we have access
        // to what the last operator said about result queue's and stuff
        // like that.
        ScreenContainer.ShowScreen(optionsScreen, rslt =>
        {
          // Reject-action settings may have changed in the options screen, so when it finishes
          // they are reapplied and all services are bound again.
          ApplyFilmstripRejectAction();

          // re-bind filmstrip actions
          BindServices();
        });
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("btnOptions_Click", ex);
      }

    }

    /// <summary>
    /// Apply filmstrip reject action settings to connected systems' filmstrip services
    /// </summary>
    private void ApplyFilmstripRejectAction()
    {
      // Reject actions are applied only when FilmstripNavigationControls is set. Without
      // RejectActionSystems the stored per-system settings are cleared, so SetRejectAction falls
      // back to the global defaults.
      TelvarenOperatorControls opCtrls = TelvarenVisionViewSettings.CurrentSettings.OperatorControls;

      // Only apply filmstrip reject action settings if this screen is configured to allow it
      if ((opCtrls & TelvarenOperatorControls.FilmstripNavigationControls) == 0)
      {
        return;
      }

      // If we are not using remembered reject action settings then need to
      // clear all of them so we make sure we always use default settings
      //
      if ((opCtrls & TelvarenOperatorControls.RejectActionSystems) == 0)
      {
        TelvarenVisionViewRejectActionSettings.Clear();
      }

      try
      {
        // Walks all connections, not only the active ones, and skips any without a connected
        // system or without a reject-action service. An exception logs and ends the loop for the
        // remaining connections.
        foreach (var connection in _connections)
        {
          if (connection.ConnectedSystem != null)
          {
            var rqRejectService =
                (ITelvarenResultsQueueRejectActionService) ((ITelvarenServiceProvider)connection.ConnectedSystem).GetService(typeof(ITelvarenResultsQueueRejectActionService));
            if (rqRejectService != null)
            {
              string browseName = connection.BrowseName;
              SetRejectAction(browseName, rqRejectService);
            }
          }
        }
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("ApplyFilmstripRejectAction", ex);
      }
    }

    /// <summary>
    /// Chooses between the per-system saved reject action and pause interval and the global
    /// defaults, then pushes the result into the queue's reject service.
    /// </summary>
    private void SetRejectAction(string browseName, ITelvarenResultsQueueRejectActionService rqRejectService)
    {
      TelvarenFilmstripRejectAction defaultFilmstripReject = TelvarenVisionViewSettings.CurrentSettings.FilmstripRejectAction;
      int defaultPauseInterval = TelvarenVisionViewSettings.CurrentSettings.FilmstripPauseInterval;

      TelvarenFilmstripRejectAction savedFilmstripReject =
          TelvarenVisionViewRejectActionSettings.CurrentSettings.GetRejectAction(browseName);
      int savedPauseInterval = TelvarenVisionViewRejectActionSettings.CurrentSettings.GetPauseInterval(browseName);

      TelvarenOperatorControls RejectRestore = TelvarenOperatorControls.FilmstripNavigationControls
          | TelvarenOperatorControls.RejectActionSystems;

      // The zero value of the enum counts as nothing saved. The default is also used unless both
      // flags in RejectRestore are set; for example, with FilmstripNavigationControls set but
      // RejectActionSystems clear, a saved Freeze is ignored.
      const TelvarenFilmstripRejectAction invalidAction = (TelvarenFilmstripRejectAction) 0;
      if (savedFilmstripReject == invalidAction || (TelvarenVisionViewSettings.CurrentSettings.OperatorControls & RejectRestore) != RejectRestore)
      {
        savedFilmstripReject = defaultFilmstripReject;
      }
      // A negative saved pause interval means none was stored, so the default interval is used
      // instead.
      if (savedPauseInterval < 0)
      {
        savedPauseInterval = defaultPauseInterval;
      }

      // Nothing is applied while no connection is active, even when connections exist.
      if (ActiveConnections.Length > 0)
      {
        try
        {
          // PauseOnReject pauses for the saved interval in seconds. Freeze pauses with -1 as the
          // delay. ContinuousAcquire and any other value turn pausing off with -1 as the delay.
          switch (savedFilmstripReject)
          {
            case TelvarenFilmstripRejectAction.PauseOnReject:
              rqRejectService.PauseOrFreeze = true;
              rqRejectService.DelaySeconds = savedPauseInterval;
              break;
            case TelvarenFilmstripRejectAction.Freeze:
              rqRejectService.PauseOrFreeze = true;
              rqRejectService.DelaySeconds = -1;
              break;
            case TelvarenFilmstripRejectAction.ContinuousAcquire:
            default:
              rqRejectService.PauseOrFreeze = false;
              rqRejectService.DelaySeconds = -1;
              break;
          }
        }
        catch (Exception ex)
        {
          TelvarenApplication.LogCriticalException("SetRejectAction", ex);
        }
      }
    }

    /// <summary>
    /// Shared close path for the options screen, license loss and demo expiry. Each raises
    /// OnCloseRequest, and any exception is logged.
    /// </summary>
    private void optionsScreen_CloseRequest(object sender, EventArgs e)
    {
      try
      {
        OnCloseRequest();
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("optionsScreen_CloseRequest", ex);
      }
    }

    #endregion

    #region System Connections

    /// <summary>
    /// Holds every connection from the manager in its order; SelectedSystemIndex values index into
    /// this array.
    /// </summary>
    private TelvarenSystemConnection[] _connections = new TelvarenSystemConnection[0];
    private TelvarenSystemConnection[] Connections
    {
      get
      {
        return _connections;
      }
      set
      {
        // Null is treated as an empty array, after first asking the presenter to close its
        // connections.
        if (value == null)
        {
          // Just to doube-check, attempt to close any open connections
          //
          _imageSaveController.CloseConnections();
          value = new TelvarenSystemConnection[0];
        }

        // The comparison is by reference, so passing the same array instance again triggers
        // nothing, while a new array with equal contents still counts as a change.
        if (_connections != value)
        {
          _connections = value;

          // Tell the image save controller about the connections
          //
          _imageSaveController.UpdateConnections(_connections);

          UpdateActiveConnections();
        }
      }
    }


    /// <summary>
    /// Handler for the group's ServicesChanged and the change-job service's ActiveJobNameChanged.
    /// Both rebuild every binding and the view from scratch.
    /// </summary>
    private void RebindServices(object sender, EventArgs e)
    {
      try
      {
        BindServices();
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("RebindServices", ex);
      }
    }

    /// <summary>
    /// True when at least one active connection is Connected; false for an empty array.
    /// </summary>
    private bool IsConnected
    {
      get
      {
        foreach (var connection in _activeConnections)
        {
          if (connection != null && connection.ConnectionState == TelvarenConnectionState.Connected)
          {
            return true;
          }
        }
        return false;
      }
    }

    private bool HasConnections
    {
      get
      {
        return _connections.Length > 0;
      }
    }

    /// <summary>
    /// -2 means not yet set up, so the first UpdateActiveConnections may restore a saved selection.
    /// -1 means all systems are shown, and 0 or more is an index into _connections.
    /// </summary>
    private int _selectedSystemIndex = -2;

    private int SelectedSystemIndex
    {
      get
      {
        return _selectedSystemIndex;
      }
      set
      {
        // Assigning the current value does nothing. A real change recomputes the active
        // connections, which rebinds everything.
        if (_selectedSystemIndex != value)
        {
          _selectedSystemIndex = value;
          UpdateActiveConnections();
        }
      }
    }

    /// <summary>
    /// The panel arranges its visible buttons itself, so this is called whenever button Active
    /// states change.
    /// </summary>
    private void AdjustControlPositions()
    {
      // TelvarenControlLayoutPanel will take care of arranging the buttons
      mcp_Controls.Arrange();
    }

    /// <summary>
    /// Each resize rearranges the button panel, and the deferred-adjustment flag is cleared.
    /// </summary>
    private void TelvarenMultiSystemRunModeScreen_Resize(object sender, EventArgs e)
    {
      AdjustControlPositions();

      if (_deferredFilmstripAdjustment)
      {
        _deferredFilmstripAdjustment = false;
      }
    }

    /// <summary>
    /// Turns _connections and the selection into ActiveConnections, remembers the choice for the
    /// next run and rebinds.
    /// </summary>
    private void UpdateActiveConnections()
    {
      // On the first pass, restore the system the operator last selected
      if (_selectedSystemIndex == -2)
      {
        // -1 is set before the lookup, so restoring is tried only once, and when the saved system
        // is missing all systems stay shown.
        _selectedSystemIndex = -1;
        if (TelvarenVisionViewSettings.CurrentSettings.RestoreViewsOnRun)
        {
          // Any failure while reading the last-view settings is swallowed, which leaves all
          // systems selected.
          try
          {
            string defaultSystem = TelvarenVisionViewLastViewSettings.CurrentSettings.DefaultSystem;
            if (!String.IsNullOrEmpty(defaultSystem))
            {
              // The loop keeps going after a match, so if several connections share a browse name
              // the last one wins.
              for (int i = 0; i < _connections.Length; i++)
              {
                if (_connections[i].BrowseName == defaultSystem)
                {
                  _selectedSystemIndex = i;
                }
              }
              // A saved system name that matches no connection is cleared from the last-view
              // settings.
              if (_selectedSystemIndex < 0)
              {
                TelvarenVisionViewLastViewSettings.CurrentSettings.SetDefaultSystem(null);
              }
            }
          }
          catch
          {
          }
        }
      }

      // No connections gives an empty array, a negative index gives every connection, and
      // otherwise a one-element array holding the selected connection.
      if (!HasConnections)
      {
        ActiveConnections = new TelvarenSystemConnection[0];
      }
      else if (_selectedSystemIndex < 0)
      {
        ActiveConnections = _connections;
      }
      else
      {
        ActiveConnections = new TelvarenSystemConnection[] { _connections[_selectedSystemIndex] };
      }

      // Remember the selected system for the next run
      if (TelvarenVisionViewSettings.CurrentSettings.RestoreViewsOnRun && _connections.Length > 0)
      {
        // A system name is saved only when one of several systems is selected; otherwise null is
        // saved to mean all systems. For example, with 3 connections and index 1,
        // _connections[1].BrowseName is saved, and with a single connection null is saved.
        string selectedSystem = null;
        if (_connections.Length > 1 && ActiveConnections.Length == 1)
        {
          selectedSystem = ActiveConnections[0].BrowseName;
        }
        TelvarenVisionViewLastViewSettings.CurrentSettings.SetDefaultSystem(selectedSystem);
      }

      // BindServices returns at once when the group is gone or the application is closing.
      BindServices();
    }

    TelvarenSystemConnection[] _activeConnections = new TelvarenSystemConnection[0];

    /// <summary>
    /// The connections currently in use
    /// </summary>
    TelvarenSystemConnection[] ActiveConnections
    {
      get
      {
        return _activeConnections;
      }
      // The setter does not compare values, so every assignment refills the group. Display
      // settings from the current settings are copied into the group before its connections are
      // swapped.
      set
      {
        _activeConnections = value;
        if (_systemGroup != null)
        {
          _systemGroup.StatusIconStyle = TelvarenVisionViewSettings.CurrentSettings.StatusLevelStyle;
          // SaveImageVisible follows the SaveImagesControl bit and FilmstripEnabled follows the
          // FilmstripNavigationControls bit.
          _systemGroup.SaveImageVisible = !(
              (TelvarenVisionViewSettings.CurrentSettings.OperatorControls & TelvarenOperatorControls.SaveImagesControl) ==
              (TelvarenOperatorControls) 0x00);
          // This one is true only when the FilmstripInTileMode bit is clear.
          _systemGroup.FilmstripInTiledModeEnabled =
              (TelvarenVisionViewSettings.CurrentSettings.OperatorControls & TelvarenOperatorControls.FilmstripInTileMode) ==
              (TelvarenOperatorControls) 0x00;
          _systemGroup.FilmstripEnabled = !(
              (TelvarenVisionViewSettings.CurrentSettings.OperatorControls & TelvarenOperatorControls.FilmstripNavigationControls) ==
              (TelvarenOperatorControls) 0x00);

          // ServicesChanged is detached while the connections are cleared and re-added, so
          // RebindServices does not run for each step. One BindServices call follows once the
          // group is complete.
          _systemGroup.ServicesChanged -= RebindServices;
          _systemGroup.ClearConnections();
          _systemGroup.AddConnections(_activeConnections);
          _systemGroup.ServicesChanged += RebindServices;
          BindServices();
        }
      }
    }

#endregion

    #region Trigger

    /// <summary>
    /// On and ExecutingOn latch the trigger button, and Off and Unknown release it; any other value
    /// leaves it unchanged. A missing service counts as Off.
    /// </summary>
    void ManualTriggerService_IsTriggeringChanged(object sender, EventArgs e)
    {
      try
      {
        TelvarenCondition triggerState = (_manualTriggerService == null) ? TelvarenCondition.Off : _manualTriggerService.IsTriggering;

        switch (triggerState)
        {
          case TelvarenCondition.On:
          case TelvarenCondition.ExecutingOn:
            btnTrigger.Latched = true;
            break;
          case TelvarenCondition.Unknown:
          case TelvarenCondition.Off:
            btnTrigger.Latched = false;
            break;
        }
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("ManualTriggerService_IsTriggeringChanged", ex);
      }
    }

    /// <summary>
    /// Only the push, not the release, starts a trigger. When the secured button needs an operator
    /// log-on, authorization is requested with a callback; if granted, BeginTrigger and Trigger
    /// both run, and the button is un-pushed either way.
    /// </summary>
    private void btnTrigger_PushedChanged(object sender, EventArgs e)
    {
      try
      {
        if (_manualTriggerService != null)
        {
          if (btnTrigger.Pushed)
          {
            if (btnTrigger.Secured)
            {
              // The logon service is looked up through this screen's own service provider, not
              // through the system group.
              var ls = ((ITelvarenServiceProvider)this).GetService(typeof(ITelvarenLogonService)) as ITelvarenLogonService;
              if (ls != null && ls.OperatorNeedsToLogOn)
              {
                ls.RequestAuthorization(bGoAhead =>
                {
                  if (bGoAhead)
                  {
                    _manualTriggerService.BeginTrigger();
                    _manualTriggerService.Trigger();
                  }
                  btnTrigger.Pushed = false;
                });
              }
              else
              {
                _manualTriggerService.BeginTrigger();
              }

            }
            else
            {
              _manualTriggerService.BeginTrigger();
            }
          }
        }
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("ToolResult_ResultChanged", ex);
      }
    }

    #endregion

    #region ToolResult

    /// <summary>
    /// Any change in the tool result recomputes the status level from the latest result.
    /// </summary>
    void ToolResult_ResultChanged(object sender, EventArgs e)
    {
      try
      {
        UpdateStatus();
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("ToolResult_ResultChanged", ex);
      }
    }

    /// <summary>
    /// True only when the registered presenter is the concrete TelvarenApplicationPresenter and
    /// reports Closing; any other implementation counts as not closing.
    /// </summary>
    bool IsClosing
    {
      get
      {
        var cap = TelvarenPlatformServices.GetService<ITelvarenApplicationPresenter>() as TelvarenApplicationPresenter;
        return cap != null && cap.Closing;
      }
    }

    #endregion

    #region Service binding and unbinding

    /// <summary>
    /// Rebuilds everything that depends on the active connections. Skipped when no group exists or
    /// the application is closing, and any failure is logged rather than thrown.
    /// </summary>
    private void BindServices()
    {
      if (_systemGroup == null || IsClosing)
      {
        return;
      }

      try
      {
        TelvarenTrace.TraceWithTimestamp(">TelvarenMultiSystemRunModeScreen.BindServices()");
        TelvarenTrace.TraceVerbose("TelvarenMultiSystemRunModeScreen.BindServices");
        TelvarenOperatorControls opctrls = TelvarenVisionViewSettings.CurrentSettings.OperatorControls;

        // This always need to happen first. This will check to see if the
        // system needs to be closed, which will tell use that we need
        // to halt and go back to setup mode.
        UpdateConnectedSystems();

        // Each group service below is optional; when the lookup yields nothing, that step is
        // skipped.
        var csc = ((ITelvarenServiceProvider)_systemGroup).GetService(
            typeof(ITelvarenScreenContainerProvider));
        var cscp = csc as ITelvarenScreenContainerProvider;
        if (cscp != null)
        {
          // The group's screen-container provider is given this screen's container so it can show
          // screens of its own.
          cscp.ScreenContainer = ScreenContainer;
        }

        // Load up any saved settings for connected systems
        var sysSettingsServices = ((ITelvarenServiceProvider)_systemGroup).GetService(
            typeof(ITelvarenSystemSettingsService));
        var sysSettingsSvc = sysSettingsServices as ITelvarenSystemSettingsService;
        if (sysSettingsSvc != null)
        {
          sysSettingsSvc.LoadSystemSettings();
        }
        // Set QualifiedImageTypes
        var imgQualifyService = ((ITelvarenServiceProvider)_systemGroup).GetService(
            typeof(ITelvarenImageQualifyService));
        var imgQualSvc = imgQualifyService as ITelvarenImageQualifyService;
        if (imgQualSvc != null)
        {
          // The ImagesToDisplay setting decides which image types the group treats as qualified.
          imgQualSvc.QualifiedImageTypes = TelvarenVisionViewSettings.CurrentSettings.ImagesToDisplay;
        }
        if ((opctrls & TelvarenOperatorControls.Trigger) != 0)
        {
          // Binds the trigger button to the "Trigger" property of the group's
          // ITelvarenSoftwareTriggerService.
          _triggerBinding.Bind(
              TelvarenDynamicProperty.GetProperty(_systemGroup, "Trigger", typeof(ITelvarenSoftwareTriggerService))
              );
        }
        else
        {
          _triggerBinding.Unbind();
        }

        // Refreshes the view's enabled state and the adjust-image and zoom/pan buttons for the new
        // connections.
        SetupAdjustImageControls();

        // enable or disable online button?
        if ((opctrls & TelvarenOperatorControls.OnlineOffline) != 0)
        {
          // Binds the online toggle to the "SoftOnline" property of the group's
          // ITelvarenOnlineOfflineService.
          _onlineBinding.Bind(
              TelvarenDynamicProperty.GetProperty(
                  _systemGroup, "SoftOnline", typeof(ITelvarenOnlineOfflineService)));
        }
        else
        {
          _onlineBinding.Unbind();
        }

        // The previous manual trigger service's handlers are detached first, so repeated binding
        // never attaches them twice. With the Trigger bit clear the old reference stays, but with
        // no handlers attached.
        if (_manualTriggerService != null)
        {
          _manualTriggerService.IsTriggeringChanged -= ManualTriggerService_IsTriggeringChanged;
          btnTrigger.PushedChanged -= btnTrigger_PushedChanged;
          btnTrigger.ClickOnExit = false;
        }
        if ((opctrls & TelvarenOperatorControls.Trigger) != 0)
        {
          var mts = ((ITelvarenServiceProvider)_systemGroup).GetService(
              typeof(ITelvarenManualTriggerService));
          _manualTriggerService = mts as ITelvarenManualTriggerService;
          if (_manualTriggerService != null)
          {
            _manualTriggerService.IsTriggeringChanged +=
                ManualTriggerService_IsTriggeringChanged;
            btnTrigger.PushedChanged += btnTrigger_PushedChanged;
            btnTrigger.ClickOnExit = true;
          }
        }

        // The old tool-result service is detached and its update interval set to -1. The new one
        // below gets AcceptUpdate and an interval of 0, and failures in either step are only
        // traced.
        if (_toolResultService != null)
        {
          _toolResultService.ResultChanged -= ToolResult_ResultChanged;
          try
          {
            _toolResultService.UpdateInterval = -1;
          }
          catch (Exception ex)
          {
            TelvarenTrace.TraceError("BindServices UpdateInterval: " + ex.Message);
          }
        }

        var trs = ((ITelvarenServiceProvider)_systemGroup).GetService(typeof(ITelvarenToolResultService));
        _toolResultService = trs as ITelvarenToolResultService;
        if (_toolResultService != null)
        {
          _toolResultService.ResultChanged += ToolResult_ResultChanged;
          try
          {
            _toolResultService.AcceptUpdate();
            _toolResultService.UpdateInterval = 0;
          }
          catch (Exception ex)
          {
            TelvarenTrace.TraceError("BindServices AcceptUpdate: " + ex.Message);
          }
        }
        // The status is updated, then the display and the view handle are emptied before the new
        // view is built, so the old view is not shown during the rebuild.
        UpdateStatus();
        telvarenDisplay.View = null;
        _displayedViewHandle.Set(null);

        // The change-job subscription is dropped on every bind and made again only when one system
        // is active, so a job change in that system rebinds the screen.
        if (_changeJobService != null)
        {
          _changeJobService.ActiveJobNameChanged -= RebindServices;
          _changeJobService = null;
        }

        if (ActiveConnections.Length == 1)
        {
          var cs = _activeConnections[0].ConnectedSystem;
          if (cs != null)
          {
            var cjs = ((ITelvarenServiceProvider)cs).GetService(typeof(ITelvarenChangeJobService));
            _changeJobService = cjs as ITelvarenChangeJobService;
            if (_changeJobService != null)
            {
              _changeJobService.ActiveJobNameChanged += RebindServices;
            }
          }
        }

        ITelvarenView view = null;

        // Refilled below by SinkConnectionViewClicks as the new view tree is walked.
        _connectionViews.Clear();

        if (ActiveConnections.Length > 0)
        {
          var mvSvc = ((ITelvarenServiceProvider)_systemGroup).GetService(typeof(ITelvarenMultiViewService));
          var mvService = mvSvc as ITelvarenMultiViewService;
          if (mvService != null)
          {
            // Maps each browse name to its stored view name, or to null. With view restore off the
            // map stays empty. Add throws on a duplicate browse name, and the outer catch logs it.
            Dictionary<string, string> viewNamesToConstruct = new Dictionary<string, string>();
            if (TelvarenVisionViewSettings.CurrentSettings.RestoreViewsOnRun)
            {
              foreach (TelvarenSystemConnection telvaren in ActiveConnections)
              {
                string browseName = telvaren.BrowseName;
                string storedViewName = null;
                try
                {
                  // With several systems the stored view is used only while the
                  // RestoreDefaultSingleView bit is clear; with one system it is always used.
                  if (_activeConnections.Length > 1)
                  {
                    storedViewName = ((TelvarenVisionViewSettings.CurrentSettings.OperatorControls &
                                       TelvarenOperatorControls.RestoreDefaultSingleView) == 0)
                        ? TelvarenVisionViewLastViewSettings.CurrentSettings.DefaultSingleViewName(browseName)
                        : null;
                  }
                  else
                  {
                    storedViewName =
                        TelvarenVisionViewLastViewSettings.CurrentSettings.DefaultSingleViewName(browseName);
                  }
                }
                catch (Exception)
                {
                  // has no stored view name for connection
                  storedViewName = null;
                }

                viewNamesToConstruct.Add(browseName, storedViewName);
              }
            }

            // The trace lists the view names separated by spaces, and null names add nothing after
            // their space.
            TelvarenTrace.TraceInformation("BindServices is creating views: " +
                                      viewNamesToConstruct.Values.Aggregate(String.Empty,
                                                                            (current, viewName) =>
                                                                            current + " " + viewName));

            view = mvService.CreateMultiView(viewNamesToConstruct);
            TelvarenTrace.TraceInformation("BindServices is done creating views: " +
                                      viewNamesToConstruct.Values.Aggregate(String.Empty,
                                                                            (current, viewName) =>
                                                                            current + " " + viewName));

            // set tile arrangement settings for Tiled views
            // override stored tile arrangement with settings from administrator
            if (view is TelvarenTiledView)
            {
              (view as TelvarenTiledView).TileArrangment = TelvarenVisionViewSettings.CurrentSettings.TileArrangement;
              // For tiled views the administrator's tile arrangement overrides the stored one, and
              // view controls are disabled apart from the exempt view types.
              DisableViewControls(view);
            }
            // Registers click and update handlers on every connection view in the new tree.
            SinkConnectionViewClicks(view);
          }
        }

        // The view is null when no connection is active or the group has no multi-view service.
        telvarenDisplay.View = view;
        // Tiled views get no border indent.
        if (view is TelvarenTiledView)
        {
          (view as TelvarenTiledView).Border.IndentSize = 0;
        }

        // The handle records the shown view for zoom/pan and for restoring pan and zoom settings.
        _displayedViewHandle.Set(view);

        // Next View is active only when the bit is set and exactly one connection view exists that
        // reports another view to show.
        if ((TelvarenVisionViewSettings.CurrentSettings.OperatorControls & TelvarenOperatorControls.NextViewControl) > 0)
        {
          btnNextView.Active = (_connectionViews.Count == 1 && _connectionViews[0].ShowNextViewEnabled);
        }
        else
        {
          btnNextView.Active = false;
        }

        // Runs after the view is assigned, because UpdateResultQueues reads telvarenDisplay.View.
        UpdateResultQueues();

        // Show All Systems is active only while one of several systems is selected.
        btnShowAllSystems.Active = (_activeConnections.Length == 1 && _connections.Length > 1);

        // Active when the ForceConnect bit is clear.
        btnForceConnection.Active =
                  (TelvarenVisionViewSettings.CurrentSettings.OperatorControls &
                    TelvarenOperatorControls.ForceConnect)
                      == (TelvarenOperatorControls)0x00;


        if (btnForceConnection.Active)
        {
          // With one system the button is enabled when the connection was refused with
          // TelvarenAlreadyConnectedException while Disconnected or Changing, or when access is
          // downgraded. It is latched only when forcing is on and the button is enabled.
          if (_activeConnections.Length == 1)
          {
            btnForceConnection.Enabled =
                      ((_activeConnections[0].ConnectionState == TelvarenConnectionState.Disconnected ||
                      _activeConnections[0].ConnectionState == TelvarenConnectionState.Changing) &&
                      _activeConnections[0].ConnectionException is TelvarenAlreadyConnectedException) ||
                      IsDowngraded(_activeConnections[0].ConnectedSystem);

            btnForceConnection.Latched = ActiveConnections[0].ForceConnection && btnForceConnection.Enabled;
          }
          else
          {
            // multi-system operation
            int
                connectionRefusedCnt = 0,
                connectionReqCnt = 0,
                forceCount = 0;
            // Each connection is counted at most once. A refusal counts when forcing is off and
            // the connection was refused or downgraded. A pending request counts when forcing is
            // off, the state is Disconnected, Changing or Connecting, and no exception is set.
            // Otherwise a forced connection counts.
            foreach (TelvarenSystemConnection cnn in _activeConnections)
            {
              bool isAlreadyConnectedException = !cnn.ForceConnection;
              if (isAlreadyConnectedException)
              {
                if (IsConnectionRefused(cnn) || IsDowngraded(cnn.ConnectedSystem))
                {
                  ++connectionRefusedCnt;
                  continue;
                }
              }
              if (!cnn.ForceConnection)
              {
                if (cnn.ConnectionState == TelvarenConnectionState.Disconnected ||
                    cnn.ConnectionState == TelvarenConnectionState.Changing ||
                    cnn.ConnectionState == TelvarenConnectionState.Connecting)
                {
                  if (cnn.ConnectionException == null)
                  {
                    ++connectionReqCnt;
                    continue;
                  }
                }
              }
              if (cnn.ForceConnection)
              {
                ++forceCount;
              }
            }
            // && binds tighter than ||. For example, 2 refused, 0 pending and 0 forced is enabled
            // but not latched; 1 refused and 1 pending is disabled; 1 forced and 1 refused is
            // enabled but not latched, because a refused connection remains.
            btnForceConnection.Enabled = ((connectionReqCnt == 0) && (connectionRefusedCnt > 0) || forceCount > 0);
            btnForceConnection.Latched = (connectionRefusedCnt == 0 && forceCount > 0);
          }
        }

        // Every plug-in gets a fresh context holding the new active connections.
        UpdatePlugInControlContext(this, EventArgs.Empty);

        AdjustControlPositions();

        // Image quality is recomputed with the current frozen states, not as if they were
        // flipping.
        SetImageQuality(false);

        // The options button is both active and enabled only when the SetupMenu bit is set.
        btnOptions.Active =
                  btnOptions.Enabled =
                  (TelvarenVisionViewSettings.CurrentSettings.OperatorControls & TelvarenOperatorControls.SetupMenu) !=
                  (TelvarenOperatorControls) 0x00;

      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("BindServices", ex);
      }
      finally
      {
        TelvarenTrace.TraceWithTimestamp("<TelvarenMultiSystemRunModeScreen.BindServices()");
        TelvarenTrace.TraceVerbose("TelvarenMultiSystemRunModeScreen.BindServices completed.");
      }
    }

    /// <summary>
    /// Recursively disables a view tree; views already disabled are left alone and return false.
    /// Scroll bar, filmstrip and connection filmstrip views stay enabled, and filmstrip views are
    /// not searched inside. The return value comes only from the children's results, so a leaf
    /// returns false even when its type keeps it enabled.
    /// </summary>
    private bool DisableViewControls(ITelvarenView view)
    {
      bool enabled = view.Enabled;
      if (enabled)
      {
        enabled = false;
        if (view is TelvarenAggregateView && !(view is TelvarenFilmstripView))
        {
          var view2 = view as TelvarenAggregateView;
          foreach (var child in view2.GetViews())
          {
            enabled |= DisableViewControls(child);
          }
        }
        view.Enabled = enabled || view is TelvarenScrollBarView || view is TelvarenFilmstripView || view is TelvarenSystemConnectionFilmstripView;
      }
      return enabled;
    }

    /// <summary>
    /// Sets the view's enabled state and the zoom/pan and adjust-image buttons from the system
    /// state. A system is read only when exactly one connection is active and connected; otherwise
    /// default(TelvarenSystemState) is used.
    /// </summary>
    private void SetupAdjustImageControls()
    {
      TelvarenOperatorControls operatorControls = TelvarenVisionViewSettings.CurrentSettings.OperatorControls;

      bool adjustImageButtonIsVisibleNow = false;
      ITelvarenSystem system = (_activeConnections.Length == 1) ? _activeConnections[0].ConnectedSystem : null;

      // Get System State
      TelvarenSystemState systemState = IsConnected && system != null ? system.SystemState : default(TelvarenSystemState);

      // Need to sense if we're online, modal or pauseThenFreeze (in HoldOnReject).
      bool isModal = ((int)systemState & (int)(TelvarenSystemState.Modal | TelvarenSystemState.Human)) != 0;
      // The view is disabled while the Modal or Human bit is set.
      if (telvarenDisplay.View != null)
      {
        telvarenDisplay.View.Enabled = !isModal;
      }

      // return if offline, we don't want to mess with the screen state if offline.
      if ((systemState & TelvarenSystemState.Offline) == TelvarenSystemState.Offline)
          return;

      // Reached only when not all Offline bits are set; an offline system returns earlier and
      // leaves both buttons unchanged. Zoom/pan follows the CommandsEnabled bit.
      bool filmstripZoomPanEnable = ((int)systemState & (int)TelvarenSystemState.CommandsEnabled) != 0;
      btnZoomPanFilmstrip.Active = filmstripZoomPanEnable;
      btnZoomPanFilmstrip.Enabled = filmstripZoomPanEnable;
      // When commands are disabled, any captured pan and zoom settings are restored. Adjust Image
      // can then be shown if its flag is set, a system is connected, and either one system is
      // active or AdjustMultipleSystems is set, so on this path the two buttons are never both
      // active.
      if (filmstripZoomPanEnable == false)
      {
        RestoreOriginalPanZoomSettings();

        if ((operatorControls & TelvarenOperatorControls.AdjustImageControls) != 0)
        {
          adjustImageButtonIsVisibleNow = (IsConnected && (_activeConnections.Length == 1 || (operatorControls & TelvarenOperatorControls.AdjustMultipleSystems) != 0));
        }
      }

      btnAdjustImage.Active = adjustImageButtonIsVisibleNow;
      btnAdjustImage.Enabled = adjustImageButtonIsVisibleNow;
    }


    /// <summary>
    /// Sets image quality for each system in the group. It starts from OnlineImageQuality and
    /// switches to HighQuality when the system is offline, or when it is online and its results
    /// queue counts as frozen. The changed configuration is assigned back through
    /// ImageConfiguration.
    /// </summary>
    private void SetImageQuality(bool frozenChanging)
    {
      foreach (var connection in _systemGroup.Connections)
      {
        var sys = connection.ConnectedSystem;
        if (sys != null)
        {
          var imageService = sys.GetService(typeof(ITelvarenImageConfigureService)) as ITelvarenImageConfigureService;
          var onlineService = (ITelvarenOnlineOfflineService)sys.GetService(typeof(ITelvarenOnlineOfflineService));

          if (imageService != null)
          {
            var config = imageService.ImageConfiguration;

            config.ImageQuality = TelvarenVisionViewSettings.CurrentSettings.OnlineImageQuality;

            if (onlineService != null)
            {
              if (onlineService.IsOnline == TelvarenCondition.Off)
              {
                config.ImageQuality = TelvarenImageQuality.HighQuality;
              }
              else
              {
                var rqSvc = (ITelvarenResultsQueueService)sys.GetService(typeof(ITelvarenResultsQueueService));
                // With frozenChanging set, IsFrozen is inverted; for example, an unfrozen queue
                // that is about to freeze counts as frozen and gets HighQuality.
                bool rqFrozen = (rqSvc != null && (frozenChanging ? !rqSvc.IsFrozen : rqSvc.IsFrozen));
                if (rqSvc != null)
                {
                  if (rqFrozen)
                  {
                    config.ImageQuality = TelvarenImageQuality.HighQuality;
                  }
                }
              }
            }

            imageService.ImageConfiguration = config;
          }
        }
      }
    }

    /// <summary>
    /// Called from Dispose. It unbinds both control bindings and detaches the tool-result and
    /// change-job handlers.
    /// </summary>
    private void UnbindAllServices()
    {
      _triggerBinding.Unbind();
      _onlineBinding.Unbind();

      if (_toolResultService != null)
      {
        _toolResultService.ResultChanged -= ToolResult_ResultChanged;
        _toolResultService = null;
      }

      if (_changeJobService != null)
      {
        _changeJobService.ActiveJobNameChanged -= RebindServices;
      }
    }

    #endregion

    #region Connection View gyrations

    /// <summary>
    /// Walks the view tree. Each TelvarenSystemConnectionView gets Click and ViewsUpdated handlers
    /// and is recorded in _connectionViews. Aggregate views are searched recursively, other views
    /// are ignored, and nothing inside a connection view is searched.
    /// </summary>
    private void SinkConnectionViewClicks(ITelvarenView view)
    {
      if (view is TelvarenSystemConnectionView)
      {
        (view as TelvarenSystemConnectionView).Click += ConnectionView_Click;
        (view as TelvarenSystemConnectionView).ViewsUpdated += ConnectionView_ViewsUpdated;
        _connectionViews.Add(view as TelvarenSystemConnectionView);
      }
      else if (view is TelvarenAggregateView)
      {
        var view2 = view as TelvarenAggregateView;
        foreach (var child in view2.GetViews())
        {
          SinkConnectionViewClicks(child);
        }
      }
    }

    private void ConnectionView_Click(object sender, EventArgs e)
    {
      try
      {
        // More than one active connection happens only when all of _connections are shown, so the
        // index found in ActiveConnections is also an index into _connections. A view that is not
        // found yields -1, meaning all systems.
        if (ActiveConnections.Length > 1)
        {
          SelectedSystemIndex = Array.IndexOf(
              ActiveConnections, ((TelvarenSystemConnectionView)sender).Connection);
        }
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("ConnectionView_Click", ex);
      }
    }

    /// <summary>
    /// After a connection view changes its views, Next View is re-evaluated and the panel
    /// rearranged. Nothing happens while the application is closing.
    /// </summary>
    void ConnectionView_ViewsUpdated(object sender, EventArgs e)
    {
      if (IsClosing)
      {
        return;
      }

      try
      {
        if ((TelvarenVisionViewSettings.CurrentSettings.OperatorControls & TelvarenOperatorControls.NextViewControl) > 0)
        {
          btnNextView.Active = (_connectionViews.Count == 1 && _connectionViews[0].ShowNextViewEnabled);
        }
        else
        {
          btnNextView.Active = false;
        }

        AdjustControlPositions();
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("ConnectionView_ViewsUpdated", ex);
      }
    }

#endregion

    #region Display Updates

    /// <summary>
    /// The status display shows nothing, the single system, or the whole group when several are
    /// active.
    /// </summary>
    private void UpdateConnectedSystems()
    {
      if (ActiveConnections.Length == 0)
      {
        telvarenSystemStatusDisplay.ConnectedSystem = null;
      }
      else if (ActiveConnections.Length == 1)
      {
        telvarenSystemStatusDisplay.ConnectedSystem = ActiveConnections[0].ConnectedSystem;
      }
      else
      {
        telvarenSystemStatusDisplay.ConnectedSystem = _systemGroup;
      }
    }

    /// <summary>
    /// Only the tiled view's direct children are checked for connection filmstrip views, besides
    /// the case where the display itself is one.
    /// </summary>
    private void UpdateResultQueues()
    {
      if (telvarenDisplay.View is TelvarenTiledView)
      {
        foreach (var child in (telvarenDisplay.View as TelvarenTiledView).GetViews())
        {
          if (child is TelvarenSystemConnectionFilmstripView)
          {
            UpdateResultQueue(child as TelvarenSystemConnectionFilmstripView);
          }
        }
      }
      else if (telvarenDisplay.View is TelvarenSystemConnectionFilmstripView)
      {
        UpdateResultQueue(telvarenDisplay.View as TelvarenSystemConnectionFilmstripView);
      }
    }

    /// <summary>
    /// The results-queue service is attached when FilmstripNavigationControls is set and cleared
    /// otherwise. Reject actions for all connections are reapplied on each call, so a tiled view
    /// with N filmstrips applies them N times.
    /// </summary>
    private void UpdateResultQueue(TelvarenSystemConnectionFilmstripView view)
    {
      if ((TelvarenVisionViewSettings.CurrentSettings.OperatorControls &
           TelvarenOperatorControls.FilmstripNavigationControls) != 0)
      {
        view.SetResultQueuService(typeof(ITelvarenResultsQueueService));
      }
      if ((TelvarenVisionViewSettings.CurrentSettings.OperatorControls &
           TelvarenOperatorControls.FilmstripNavigationControls) == 0)
      {
        view.ClearResultQueue();
      }
      ApplyFilmstripRejectAction();

      view.ResizeLayout();
    }

    #endregion

    #region Connection Monitoring

    /// <summary>
    /// Moves the connection-manager subscription to the new container's manager, then calls
    /// ConnectionsChanged directly so the current connections load without waiting for an event. A
    /// missing container or manager gives an empty connection list.
    /// </summary>
    protected override void OnScreenContainerChanged()
    {
      base.OnScreenContainerChanged();

      if (_conMan != null)
      {
        _conMan.ConnectionsChanged -= ConnectionsChanged;
        _conMan = null;
      }
      if (ScreenContainer != null)
      {
        _conMan = ((ITelvarenServiceProvider)ScreenContainer).GetService(
            typeof(TelvarenSystemConnectionManager)) as TelvarenSystemConnectionManager;
        if (_conMan != null)
        {
          _conMan.ConnectionsChanged += ConnectionsChanged;
        }
      }

      ConnectionsChanged(_conMan, EventArgs.Empty);
    }

    /// <summary>
    /// Without a manager the screen gets an empty connection list, which leaves nothing active.
    /// </summary>
    private void ConnectionsChanged(object sender, EventArgs e)
    {
      if (_conMan != null)
      {
        Connections = _conMan.Connections;
      }
      else
      {
        Connections = new TelvarenSystemConnection[0];
      }
    }

#endregion

    #region ShowAllSystems Button

    /// <summary>
    /// -1 selects all systems, which rebinds the screen in tiled form.
    /// </summary>
    void btnSystem_Click(object sender, EventArgs e)
    {
      try
      {
        SelectedSystemIndex = -1;
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("btnSystem_Click", ex);
      }
    }

#endregion

    #region NextView Button

    /// <summary>
    /// Works only with exactly one connection view. When views are restored on run, the new view
    /// name is saved for the active system, and failures in saving are ignored.
    /// </summary>
    void btnNextView_Click(object sender, EventArgs e)
    {
      try
      {
        if (_connectionViews.Count == 1)
        {
          _connectionViews[0].ShowNextView();

          if (TelvarenVisionViewSettings.CurrentSettings.RestoreViewsOnRun)
          {
            // save the last used view name
            try
            {
              var lvset = TelvarenVisionViewLastViewSettings.CurrentSettings;
              lvset.SetDefaultView(ActiveConnections[0].BrowseName, _connectionViews[0].ViewName, null);
            }
            catch (Exception)
            {
            }
          }
        }
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("btnNextView_Click", ex);
      }
    }

#endregion

    #region StatusLevel Button

    /// <summary>
    /// The level stays Unknown when no tool-result service or no result is available.
    /// </summary>
    private void UpdateStatus()
    {
      TelvarenStatusLevel statusLevel = TelvarenStatusLevel.Unknown;

      if (_toolResultService != null)
      {
        var result = _toolResultService.Result;
        if (result != null)
        {
          statusLevel = result.StatusLevel;
        }
      }

      StatusLevel = statusLevel;
    }

    TelvarenStatusLevel StatusLevel
    {
      get
      {
        return _statusLevel;
      }
      set
      {
        if (_statusLevel != value)
        {
          _statusLevel = value;

          // Go ahead and pre-emptively load up the image for the new
          // status level. It's better to wait while the operator is
          // hitting the trigger button rather then when the status
          // level image is needed.
          TelvarenDrawing.GetStatusImage(TelvarenVisionViewSettings.CurrentSettings.StatusLevelStyle, value, 40);
        }
      }
    }

#endregion

    #region ForceConnection Button

    /// <summary>
    /// With one system, ForceConnection and the latch toggle together. With several, the latch
    /// flips first; latched forces only refused or downgraded connections, and unlatched turns
    /// forcing off on every active connection.
    /// </summary>
    private void btnForceConnection_Click(object sender, EventArgs e)
    {
      try
      {
        if (ActiveConnections.Length == 1)
        {
          if (!ActiveConnections[0].ForceConnection)
          {
            ActiveConnections[0].ForceConnection = true;
            btnForceConnection.Latched = true;
          }
          else
          {
            ActiveConnections[0].ForceConnection = false;
            btnForceConnection.Latched = false;
          }
        }
        else
        {
          btnForceConnection.Latched = !btnForceConnection.Latched;
          foreach (var cnnct in ActiveConnections)
          {
            // Refused here means the IsConnectionRefused test or downgraded access, the same test
            // BindServices uses to count refusals.
            bool isAlreadyConnectedException = IsConnectionRefused(cnnct) || IsDowngraded(cnnct.ConnectedSystem);
            if (btnForceConnection.Latched)
            {
              if (isAlreadyConnectedException)
              {
                cnnct.ForceConnection = true;
              }
            }
            else
            {
              cnnct.ForceConnection = false;
            }

          }
        }
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("btnForceConnection_Click", ex);
      }
    }

#endregion

    #region Adjust Image Button

    private void btnAdjustImage_Click(object sender, EventArgs e)
    {
      try
      {
        ShowAdjustImageScreen();
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("btnAdjustImage_Click", ex);
      }
    }

#endregion

    #region Zoom Pan Filmstrip Button

    /// <summary>
    /// First asks the save presenter to disable saves on each active connection, and stops when any
    /// connection refuses. A filmstrip wrapper is unwrapped to its inner connection view before the
    /// zoom/pan screen is built over it. The inner catch swallows every exception silently.
    /// </summary>
    private void btnZoomPanFilmstrip_Click(object sender, EventArgs e)
    {
      try
      {
        try
        {
          var saveImagePres = TelvarenPlatformServices.GetService<ISaveImagePresenter>();
          foreach (TelvarenSystemConnection telvaren in ActiveConnections)
          {
            if (!saveImagePres.DisableSavesOnConnection(telvaren, this))
            {
                return;
            }
          }

          ITelvarenView displayedView = _displayedViewHandle.Get();
          ITelvarenView displayedFullView = displayedView;
          if (displayedView is TelvarenSystemConnectionFilmstripView)
            displayedView = (displayedView as TelvarenSystemConnectionFilmstripView).ConnectionView;
          // Building the zoom/pan screen may change the view's Enabled state, so it is recorded
          // here and restored right after.
          bool wasEnabled = displayedView.Enabled;

          // Construct zoom/pan screen instance
          TelvarenZoomPanScreen zoomPanScreen = new TelvarenZoomPanScreen(displayedView);
          displayedView.Enabled = wasEnabled;

          // Only the first capture is kept; RestoreOriginalPanZoomSettings clears it, so the next
          // zoom captures again.
          if (_originalZoomPanSettings == null)
          {
            _originalZoomPanSettings = zoomPanScreen.ValidZoomPanSettings;
          }

          // Unhook existing display control
          telvarenDisplay.View = null;

          // Show zoom/pan screen
          ScreenContainer.ShowScreen(
              zoomPanScreen, result =>
              {
                // When the zoom screen ends, the inner view is put back into its filmstrip
                // container, the full view is shown again, Enabled is restored and saves are
                // re-enabled.
                if (displayedFullView is TelvarenSystemConnectionFilmstripView)
                {
                  // if we disposed the connection view once, reparent it before reusing
                  (displayedFullView as TelvarenSystemConnectionFilmstripView).ResizeLayout();
                  ((ITelvarenComponent)displayedView).Container = displayedFullView;
                }
                // Resume image display
                telvarenDisplay.View = displayedFullView;
                displayedView.Enabled = wasEnabled;
                if (saveImagePres != null)
                {
                  foreach (TelvarenSystemConnection telvaren in ActiveConnections)
                  {
                    saveImagePres.EnabledSavesOnConnection(telvaren);
                  }
                }
              }
          );
        }
        catch
        {
        }
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("btnZoomPanFilmstrip_Click", ex);
      }
    }

    /// <summary>
    /// Does nothing unless settings were captured. It applies them through a temporary zoom/pan
    /// screen, reattaches the view to the display and clears the capture; exceptions are ignored.
    /// </summary>
    private void RestoreOriginalPanZoomSettings()
    {
      if (_originalZoomPanSettings != null)
      {
        try
        {
          ITelvarenView view = _displayedViewHandle.Get();

          TelvarenZoomPanScreen screen = new TelvarenZoomPanScreen(view);
          screen.RestorePanZoomSettings(_originalZoomPanSettings);
          screen.Dispose();
          telvarenDisplay.View = view;

          _originalZoomPanSettings = null;
        }
        catch (Exception)
        {
          // Empty because this method can throw exceptions when the container is closed.
        }
      }
    }

#endregion

    #region Adjust Image Screen

    /// <summary>
    /// Saves are disabled per active connection, and a refusal stops the whole action, while
    /// exceptions in that step are ignored and the screen still opens. The current view name and
    /// active connections are stored for adjustImageScreen_Disposed, which undoes all of this.
    /// </summary>
    void ShowAdjustImageScreen()
    {
      try
      {
        var saveImagePres = TelvarenPlatformServices.GetService<ISaveImagePresenter>();
        foreach (TelvarenSystemConnection telvaren in ActiveConnections)
        {
          if (!saveImagePres.DisableSavesOnConnection(telvaren, this))
          {
            return;
          }
        }
      }
      catch
      {
      }

      if (_connectionViews.Count == 1)
      {
        _saveViewName = _connectionViews[0].ViewName;
      }

      _saveActiveConnections = ActiveConnections;
      // An empty array empties the group and the view, so this screen holds no connections while
      // the adjust screen works on them.
      ActiveConnections = new TelvarenSystemConnection[0];

      TelvarenAdjustImageScreen screen = new TelvarenAdjustImageScreen(_saveActiveConnections);
      screen.Disposed += adjustImageScreen_Disposed;

      ScreenContainer.ShowScreen(screen, null);
    }

    /// <summary>
    /// Restores the screen after the adjust screen is disposed, unless this screen is already
    /// closed. Reassigning the saved connections rebinds and rebuilds the view, the saved view name
    /// is shown again, saves are re-enabled, and image quality is reset.
    /// </summary>
    void adjustImageScreen_Disposed(object sender, EventArgs e)
    {
      try
      {
        if (IsClosed) return;

        ActiveConnections = _saveActiveConnections;
        if (_connectionViews.Count == 1)
        {
          _connectionViews[0].ShowView(_saveViewName);
        }

        try
        {
          var saveImagePres = TelvarenPlatformServices.GetService<ISaveImagePresenter>();
          foreach (TelvarenSystemConnection telvaren in ActiveConnections)
          {
            saveImagePres.EnabledSavesOnConnection(telvaren);
          }
        }
        catch
        {
        }

        _saveActiveConnections = null;
        SetImageQuality(false);
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("adjustImageScreen_Disposed", ex);
      }
    }
#endregion

    #region OnlineOffline Button

    /// <summary>
    /// Every operator change to a TelvarenCondition is cancelled and replaced by a Yes/No
    /// confirmation. Only Yes writes the new state to the group's SoftOnline, and the button then
    /// follows through its binding. Values of other types pass through uncancelled.
    /// </summary>
    private void btnOnline_OperatorChangingValue(object sender, TelvarenValueChangingEventArgs e)
    {
      try
      {
        if (e.NewValue is TelvarenCondition)
        {
          // cancel attempts to change the system's online state - we may or may not
          // actually change it in a moment
          //
          e.Cancel = true;

          TelvarenCondition newState = (TelvarenCondition)e.NewValue;

          string title, message;
          if (newState == TelvarenCondition.On)
          {
            title = Strings.OnlineConfirm;
            message = Strings.OnlineAreYouSure;
          }
          else
          {
            title = Strings.OfflineConfirm;
            message = Strings.OfflineAreYouSure;
          }

          TelvarenMessageBox.Show(this, title, message, MessageBoxButtons.YesNo,
              result =>
              {
                // if the controls are disabled and we don't do an explicit update, 
                // the text in the [not-disabled] status display below isn't changed --
                // Update() to get it to repaint
                Update();

                // Image quality is recomputed because an offline system gets HighQuality.
                if (result == TelvarenDialogResult.Yes)
                {
                  _systemGroup.SoftOnline = newState;
                  SetImageQuality(false);
                }
              }
          );
        }
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("btnOnline_OperatorChangingValue", ex);
      }
    }

    /// <summary>
    /// With one system whose state equals SoftOffline, Busy or OfflineCantRun, the toggle is forced
    /// to Off; otherwise it shows Unknown. The tests are equalities, so a state with several bits
    /// set matches none of them.
    /// </summary>
    private void btnOnline_SettingValue(object sender, EventArgs e)
    {
      try
      {
        if (ActiveConnections.Length == 1)
        {
          var system = ActiveConnections[0].ConnectedSystem;
          if (system != null)
          {
            if (system.SystemState == TelvarenSystemState.SoftOffline ||
                system.SystemState == TelvarenSystemState.Busy ||
                system.SystemState == TelvarenSystemState.OfflineCantRun)
            {
              btnOnline.ForceValue = TelvarenCondition.Off;
              return;
            }
          }
        }

        // default case
        btnOnline.ForceValue = TelvarenCondition.Unknown;
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("btnOnline_SettingValue", ex);
      }
    }

#endregion

    #region Close and Minimize Buttons

    /// <summary>
    /// The close and minimize buttons are visible only when the presenter reports DisplayClose or
    /// DisplayMinimize.
    /// </summary>
    private void btnClose_Click(object sender, EventArgs e)
    {
      var pres = TelvarenPlatformServices.GetService<ITelvarenApplicationPresenter>();
      pres.CloseApplication(false);
    }

    private void btnMinimize_Click(object sender, EventArgs e)
    {
      var pres = TelvarenPlatformServices.GetService<ITelvarenApplicationPresenter>();
      pres.MinimizeApplication();
    }
    #endregion

    #region plugIn Code
    /// <summary>
    /// Adds one button per RunMode plug-in action, named "btn" plus the action's type name and
    /// marked with a blue caret, with btnTrigger passed in. Without a plug-in manager no buttons
    /// are added.
    /// </summary>
    private void AddPlugInControls()
    {
      ITelvarenPlugInManager pim = TelvarenApplication.GetPlugInManager();
      if (pim == null)
      {
        return;
      }
      ITelvarenPlugInAction[] pas = pim.GetPlugInActions(TelvarenPlugInUsage.RunMode);
      foreach (ITelvarenPlugInAction pa in pas)
      {
        TelvarenButton btn = new TelvarenPlugInActionButton(pa, btnTrigger);
        btn.Name = string.Format("btn{0}", pa.GetType().Name);
        // indicate plug in button.
        ((TelvarenPlugInActionButton)btn).AddBlueCaretToIcon = true;
        mcp_Controls.Controls.Add(btn);
      }
    }

    /// <summary>
    /// Gives every plug-in button, and every RunModeInternal action, a new context built from the
    /// current active connections and screen container. BindServices calls it, so contexts follow
    /// the selection.
    /// </summary>
    private void UpdatePlugInControlContext(object sender, EventArgs e)
    {
      for (int i = 0; i < mcp_Controls.Controls.Count; i++)
      {
        TelvarenPlugInActionButton pi = mcp_Controls.Controls[i] as TelvarenPlugInActionButton;
        if (pi != null)
        {
          pi.SetContext(new TelvarenPlugInContext(_activeConnections, ScreenContainer, null));
        }
      }
      UpdateInternalPluginContext();
    }

    private void UpdateInternalPluginContext()
    {
      ITelvarenPlugInManager pim = TelvarenApplication.GetPlugInManager();
      if (pim == null)
      {
        return;
      }
      ITelvarenPlugInAction[] part = pim.GetPlugInActions(TelvarenPlugInUsage.RunModeInternal);
      foreach (ITelvarenPlugInAction rm in part)
      {
        rm.SetContext(new TelvarenPlugInContext(_activeConnections, ScreenContainer, null));
      }
    }

#endregion

    #region ISaveImagePresenter Members

    /// <summary>
    /// Only TelvarenSystemConnection instances are saved; other ITelvarenSystemConnection types are
    /// ignored.
    /// </summary>
    public void BeginSave(ITelvarenSystemConnection connection)
    {
      try
      {
        if (connection is TelvarenSystemConnection)
        {
          _imageSaveController.ManualSaveClick(connection as TelvarenSystemConnection);
        }
      }
      catch (Exception ex)
      {
        TelvarenApplication.LogCriticalException("resultsQueue_SaveImagesClicked", ex);
      }
    }

    #endregion

    #region ITelvarenFilmstripHandleService Members

    /// <summary>
    /// Works only for queues that also implement ITelvarenResultsQueueEditService. After a Yes in
    /// the confirmation, the queue is cleared and then unfrozen; failures are traced.
    /// </summary>
    public void ClearImages(ITelvarenResultsQueueService resultQueue)
    {
      var rqEdit = resultQueue as ITelvarenResultsQueueEditService;
      if (rqEdit != null)
      {
        TelvarenMessageBox.Show(Parent, Strings.ClearTheFilmstrip, Strings.AreYouSure,
            MessageBoxButtons.YesNo,
            result =>
            {
              if (result == TelvarenDialogResult.Yes)
              {
                try
                {
                  rqEdit.ClearQueue();
                  resultQueue.UnfreezeQueue();
                }
                catch (Exception ex)
                {
                  TelvarenTrace.TraceError("Exception in clearButton_Click: " + ex.Message);
                }
              }
            });
      }
    }

    /// <summary>
    /// Interface hooks that forward to the frozen handlers with null sender and arguments.
    /// </summary>
    public void FrozenChanging()
    {
      resultsQueue_FrozenChanging(null, null);
    }

    public void FrozenChanged()
    {
      resultsQueue_FrozenChanged(null, null);
    }

    #endregion

    #region Demo overlay

    /// <summary>
    /// Creates the overlay only once, places it at the display's top-right corner and brings it to
    /// the front so the view does not cover it.
    /// </summary>
    private void CreateDemoTextOverlay()
    {
      if (_telvarenDemoTextControlOverlay == null)
      {
        _telvarenDemoTextControlOverlay = new TelvarenDemoOverlayTextControl(_demoSrv);
        _telvarenDemoTextControlOverlay.Top = telvarenDisplay.Top;
        _telvarenDemoTextControlOverlay.Left = telvarenDisplay.Right - _telvarenDemoTextControlOverlay.Width;
        Controls.Add(_telvarenDemoTextControlOverlay);
        _telvarenDemoTextControlOverlay.BringToFront();
      }
    }

    /// <summary>
    /// Does nothing when no overlay exists. The overlay is removed from Controls before it is
    /// disposed.
    /// </summary>
    private void DisposeDemoTextOverlay()
    {
      if (_telvarenDemoTextControlOverlay != null)
      {
        Controls.Remove(_telvarenDemoTextControlOverlay);
        _telvarenDemoTextControlOverlay.Dispose();
        _telvarenDemoTextControlOverlay = null;
      }
    }

    #endregion

    #region helper methods

    /// <summary>
    /// Systems that do not implement ITelvarenAccessDowngradable never count as downgraded.
    /// </summary>
    static bool IsDowngraded(ITelvarenSystem system)
    {
      return (system is ITelvarenAccessDowngradable) && (system as ITelvarenAccessDowngradable).AccessDowngraded;
    }

    /// <summary>
    /// A refusal is a Disconnected or Changing state together with a
    /// TelvarenAlreadyConnectedException.
    /// </summary>
    static bool IsConnectionRefused(TelvarenSystemConnection connection)
    {
      return (connection.ConnectionState == TelvarenConnectionState.Disconnected ||
              connection.ConnectionState == TelvarenConnectionState.Changing) &&
             (connection.ConnectionException is TelvarenAlreadyConnectedException);
    }

    #endregion

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      global::System.ComponentModel.ComponentResourceManager resources =
          new ComponentResourceManager(typeof(TelvarenMultiSystemRunModeScreen));
      this.telvarenDisplay = new global::Cognex.Telvaren.Controls.TelvarenViewControl();
      this.btnTrigger = new global::Cognex.Telvaren.Controls.TelvarenButton();
      this.btnOptions = new global::Cognex.Telvaren.Controls.TelvarenButton();
      this.btnNextView = new global::Cognex.Telvaren.Controls.TelvarenButton();
      this.telvarenSystemStatusDisplay = new global::Cognex.Telvaren.Controls.TelvarenSystemStatusDisplay();
      this.btnShowAllSystems = new global::Cognex.Telvaren.Controls.TelvarenButton();
      this.btnAdjustImage = new global::Cognex.Telvaren.Controls.TelvarenButton();
      this.btnOnline = new global::Cognex.Telvaren.Controls.TelvarenToggleButton();
      this.btnZoomPanFilmstrip = new global::Cognex.Telvaren.Controls.TelvarenButton();
      this.btnClose = new global::Cognex.Telvaren.Controls.TelvarenButton();
      this.btnMinimize = new global::Cognex.Telvaren.Controls.TelvarenButton();
      this.mcp_Controls = new Cognex.Telvaren.Controls.TelvarenMultiplexingControlPanel();
      this.btnForceConnection = new Cognex.Telvaren.Controls.TelvarenButton();
      this.mcp_Controls.SuspendLayout();
      this.SuspendLayout();
      // 
      // telvarenDisplay
      // 
      resources.ApplyResources(this.telvarenDisplay, "telvarenDisplay");
      this.telvarenDisplay.BackColor = System.Drawing.Color.Transparent;
      this.telvarenDisplay.ForeColor = System.Drawing.Color.Black;
      this.telvarenDisplay.ImageAlign = TelvarenAlignment.MiddleCenter;
      this.telvarenDisplay.Name = "telvarenDisplay";
      this.telvarenDisplay.TextAlign = ((TelvarenAlignment)((TelvarenAlignment.TopLeft | TelvarenAlignment.TopCenter) | TelvarenAlignment.TopRight));
      // 
      // btnTrigger
      // 
      this.btnTrigger.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
      this.btnTrigger.TelvarenDisabledImage = null;
      this.btnTrigger.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnTrigger.DisabledImage = null;
      resources.ApplyResources(this.btnTrigger, "btnTrigger");
      this.btnTrigger.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnTrigger.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.Trigger_32x32;
      this.btnTrigger.ImageAlign = TelvarenAlignment.MiddleCenter;
      this.btnTrigger.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(119)))), ((int)(((byte)(86)))));
      this.btnTrigger.Latched = false;
      this.btnTrigger.Name = "btnTrigger";
      this.btnTrigger.Pushed = false;
      this.btnTrigger.PushedBackgroundImage = null;
      this.btnTrigger.Secured = true;
      this.btnTrigger.TextAlign = ((TelvarenAlignment)((TelvarenAlignment.ShadowTop | TelvarenAlignment.ShadowCenter) | TelvarenAlignment.ShadowBottom));
      this.btnTrigger.TextDecoration.DropShadow = true;
      // 
      // btnOptions
      // 
      resources.ApplyResources(this.btnOptions, "btnOptions");
      this.btnOptions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
      this.btnOptions.TelvarenDisabledImage = null;
      this.btnOptions.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnOptions.DisabledImage = null;
      this.btnOptions.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnOptions.Image = Cognex.Telvaren.VisionView.Controls.Properties.Resources.Tools;
      this.btnOptions.ImageAlign = TelvarenAlignment.MiddleCenter;
      this.btnOptions.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
      this.btnOptions.Latched = false;
      this.btnOptions.Name = "btnOptions";
      this.btnOptions.Pushed = false;
      this.btnOptions.PushedBackgroundImage = null;
      this.btnOptions.TextAlign = ((TelvarenAlignment)((TelvarenAlignment.ShadowTop | TelvarenAlignment.ShadowCenter) | TelvarenAlignment.ShadowBottom));
      this.btnOptions.TextDecoration.DropShadow = true;
      // 
      // btnNextView
      // 
      this.btnNextView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
      this.btnNextView.TelvarenDisabledImage = null;
      this.btnNextView.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnNextView.DisabledImage = null;
      resources.ApplyResources(this.btnNextView, "btnNextView");
      this.btnNextView.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnNextView.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.NextView_32x32;
      this.btnNextView.ImageAlign = TelvarenAlignment.MiddleCenter;
      this.btnNextView.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
      this.btnNextView.Latched = false;
      this.btnNextView.Name = "btnNextView";
      this.btnNextView.Pushed = false;
      this.btnNextView.PushedBackgroundImage = null;
      this.btnNextView.TextAlign = ((TelvarenAlignment)((TelvarenAlignment.ShadowTop | TelvarenAlignment.ShadowCenter) | TelvarenAlignment.ShadowBottom));
      this.btnNextView.TextDecoration.DropShadow = true;
      this.btnNextView.Click += new System.EventHandler(this.btnNextView_Click);
      // 
      // telvarenSystemStatusDisplay
      //  
      resources.ApplyResources(this.telvarenSystemStatusDisplay, "telvarenSystemStatusDisplay");
      this.telvarenSystemStatusDisplay.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
      this.telvarenSystemStatusDisplay.Border.Margin = 2;
      this.telvarenSystemStatusDisplay.ConnectedSystem = null;
      this.telvarenSystemStatusDisplay.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.telvarenSystemStatusDisplay.ImageAlign = TelvarenAlignment.MiddleCenter;
      this.telvarenSystemStatusDisplay.Name = "telvarenSystemStatusDisplay";
      this.telvarenSystemStatusDisplay.StatusLevelStyle = TelvarenStatusLevelStyle.Default;
      this.telvarenSystemStatusDisplay.TextAlign = ((TelvarenAlignment)((TelvarenAlignment.TopLeft | TelvarenAlignment.TopCenter) | TelvarenAlignment.TopRight));
      // 
      // btnShowAllSystems
      // 
      this.btnShowAllSystems.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
      this.btnShowAllSystems.TelvarenDisabledImage = null;
      this.btnShowAllSystems.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnShowAllSystems.DisabledImage = null;
      resources.ApplyResources(this.btnShowAllSystems, "btnShowAllSystems");
      this.btnShowAllSystems.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnShowAllSystems.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.AllSensors;
      this.btnShowAllSystems.ImageAlign = TelvarenAlignment.MiddleCenter;
      this.btnShowAllSystems.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
      this.btnShowAllSystems.Latched = false;
      this.btnShowAllSystems.Name = "btnShowAllSystems";
      this.btnShowAllSystems.Pushed = false;
      this.btnShowAllSystems.PushedBackgroundImage = null;
      this.btnShowAllSystems.TextAlign = ((TelvarenAlignment)((TelvarenAlignment.ShadowTop | TelvarenAlignment.ShadowCenter) | TelvarenAlignment.ShadowBottom));
      this.btnShowAllSystems.TextDecoration.DropShadow = true;
      this.btnShowAllSystems.Click += new System.EventHandler(this.btnSystem_Click);
      // 
      // btnAdjustImage
      // 
      this.btnAdjustImage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
      this.btnAdjustImage.TelvarenDisabledImage = null;
      this.btnAdjustImage.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnAdjustImage.DisabledImage = null;
      resources.ApplyResources(this.btnAdjustImage, "btnAdjustImage");
      this.btnAdjustImage.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnAdjustImage.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.AdjustImage_32x32;
      this.btnAdjustImage.ImageAlign = TelvarenAlignment.MiddleCenter;
      this.btnAdjustImage.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
      this.btnAdjustImage.Latched = false;
      this.btnAdjustImage.Name = "btnAdjustImage";
      this.btnAdjustImage.Pushed = false;
      this.btnAdjustImage.PushedBackgroundImage = null;
      this.btnAdjustImage.Secured = true;
      this.btnAdjustImage.TextAlign = ((TelvarenAlignment)((TelvarenAlignment.ShadowTop | TelvarenAlignment.ShadowCenter) | TelvarenAlignment.ShadowBottom));
      this.btnAdjustImage.TextDecoration.DropShadow = true;
      this.btnAdjustImage.Click += new System.EventHandler(this.btnAdjustImage_Click);
      // 
      // btnOnline
      // 
      this.btnOnline.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
      this.btnOnline.Border.Margin = 1;
      this.btnOnline.BothImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.SoftOnOffline_32x32;
      this.btnOnline.FalseBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
      this.btnOnline.FalseForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(14)))), ((int)(((byte)(14)))));
      this.btnOnline.FalseImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.SoftOffline_32x32;
      resources.ApplyResources(this.btnOnline, "btnOnline");
      this.btnOnline.ForceValue = TelvarenCondition.Unknown;
      this.btnOnline.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnOnline.ImageAlign = TelvarenAlignment.MiddleCenter;
      this.btnOnline.Name = "btnOnline";
      this.btnOnline.NoneImage = null;
      this.btnOnline.Secured = true;
      this.btnOnline.TextAlign = ((TelvarenAlignment)((TelvarenAlignment.ShadowTop | TelvarenAlignment.ShadowCenter) | TelvarenAlignment.ShadowBottom));
      this.btnOnline.TextDecoration.DropShadow = true;
      this.btnOnline.TrueBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(101)))), ((int)(((byte)(33)))));
      this.btnOnline.TrueForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(12)))), ((int)(((byte)(210)))), ((int)(((byte)(30)))));
      this.btnOnline.TrueImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.SoftOnline_32x32;
      this.btnOnline.Value = TelvarenCondition.Off;
      // 
      // btnZoomPanFilmstrip
      // 
      this.btnZoomPanFilmstrip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
      this.btnZoomPanFilmstrip.TelvarenDisabledImage = null;
      this.btnZoomPanFilmstrip.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnZoomPanFilmstrip.DisabledImage = null;
      resources.ApplyResources(this.btnZoomPanFilmstrip, "btnZoomPanFilmstrip");
      this.btnZoomPanFilmstrip.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnZoomPanFilmstrip.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.Zoom;
      this.btnZoomPanFilmstrip.ImageAlign = TelvarenAlignment.MiddleCenter;
      this.btnZoomPanFilmstrip.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
      this.btnZoomPanFilmstrip.Latched = false;
      this.btnZoomPanFilmstrip.Name = "btnZoomPanFilmstrip";
      this.btnZoomPanFilmstrip.Pushed = false;
      this.btnZoomPanFilmstrip.PushedBackgroundImage = null;
      this.btnZoomPanFilmstrip.Secured = true;
      this.btnZoomPanFilmstrip.TextAlign = ((TelvarenAlignment)((TelvarenAlignment.ShadowTop | TelvarenAlignment.ShadowCenter) | TelvarenAlignment.ShadowBottom));
      this.btnZoomPanFilmstrip.TextDecoration.DropShadow = true;
      this.btnZoomPanFilmstrip.Click += new System.EventHandler(this.btnZoomPanFilmstrip_Click);
      // 
      // btnClose
      // 
      resources.ApplyResources(this.btnClose, "btnClose");
      this.btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
      this.btnClose.TelvarenDisabledImage = null;
      this.btnClose.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnClose.DisabledImage = null;
      this.btnClose.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnClose.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.XMark;
      this.btnClose.ImageAlign = TelvarenAlignment.MiddleLeft;
      this.btnClose.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
      this.btnClose.Latched = false;
      this.btnClose.Name = "btnClose";
      this.btnClose.Pushed = false;
      this.btnClose.PushedBackgroundImage = null;
      this.btnClose.TextAlign = ((TelvarenAlignment)((TelvarenAlignment.ShadowTop | TelvarenAlignment.ShadowCenter) | TelvarenAlignment.ShadowBottom));
      this.btnClose.TextDecoration.DropShadow = true;
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // btnMinimize
      // 
      resources.ApplyResources(this.btnMinimize, "btnMinimize");
      this.btnMinimize.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
      this.btnMinimize.TelvarenDisabledImage = null;
      this.btnMinimize.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnMinimize.DisabledImage = null;
      this.btnMinimize.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnMinimize.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.arrowDown;
      this.btnMinimize.ImageAlign = TelvarenAlignment.MiddleLeft;
      this.btnMinimize.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
      this.btnMinimize.Latched = false;
      this.btnMinimize.Name = "btnMinimize";
      this.btnMinimize.Pushed = false;
      this.btnMinimize.PushedBackgroundImage = null;
      this.btnMinimize.TextAlign = ((TelvarenAlignment)((TelvarenAlignment.ShadowTop | TelvarenAlignment.ShadowCenter) | TelvarenAlignment.ShadowBottom));
      this.btnMinimize.TextDecoration.DropShadow = true;
      this.btnMinimize.Click += new System.EventHandler(this.btnMinimize_Click);
      // 
      // mcp_Controls
      // 
      resources.ApplyResources(this.mcp_Controls, "mcp_Controls");
      this.mcp_Controls.BackColor = System.Drawing.Color.Transparent;
      this.mcp_Controls.Border.Effect = global::Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
      this.mcp_Controls.Border.IndentSize = 0;
      this.mcp_Controls.Border.Margin = 0;
      this.mcp_Controls.Border.Shape = global::Cognex.Telvaren.Drawing.TelvarenBorderShape.NoBorder;
      this.mcp_Controls.Border.Size = 0;
      this.mcp_Controls.Controls.Add(this.btnOnline);
      this.mcp_Controls.Controls.Add(this.btnAdjustImage);
      this.mcp_Controls.Controls.Add(this.btnZoomPanFilmstrip);
      this.mcp_Controls.Controls.Add(this.btnTrigger);
      this.mcp_Controls.Controls.Add(this.btnNextView);
      this.mcp_Controls.Controls.Add(this.btnShowAllSystems);
      this.mcp_Controls.Controls.Add(this.btnForceConnection);
      this.mcp_Controls.HorizontalGap = 2;
      this.mcp_Controls.ImageAlign = TelvarenAlignment.MiddleCenter;
      this.mcp_Controls.Name = "mcp_Controls";
      this.mcp_Controls.TextAlign = ((TelvarenAlignment)((TelvarenAlignment.TopLeft | TelvarenAlignment.TopCenter) | TelvarenAlignment.TopRight));
      this.mcp_Controls.VerticalGap = 2;
      // 
      // btnForceConnection
      // 
      this.btnForceConnection.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
      this.btnForceConnection.TelvarenDisabledImage = null;
      this.btnForceConnection.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnForceConnection.DisabledImage = null;
      resources.ApplyResources(this.btnForceConnection, "btnForceConnection");
      this.btnForceConnection.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnForceConnection.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.ForceConnection;
      this.btnForceConnection.ImageAlign = TelvarenAlignment.MiddleCenter;
      this.btnForceConnection.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(119)))), ((int)(((byte)(86)))));
      this.btnForceConnection.Latched = false;
      this.btnForceConnection.Name = "btnForceConnection";
      this.btnForceConnection.Pushed = false;
      this.btnForceConnection.PushedBackgroundImage = null;
      this.btnForceConnection.TextAlign = ((TelvarenAlignment)((TelvarenAlignment.ShadowTop | TelvarenAlignment.ShadowCenter) | TelvarenAlignment.ShadowBottom));
      this.btnForceConnection.TextDecoration.DropShadow = true;
      this.btnForceConnection.Click += new System.EventHandler(this.btnForceConnection_Click);
      // 
      // TelvarenMultiSystemRunModeScreen
      // 
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add(this.mcp_Controls);
      this.Controls.Add(this.btnClose);
      this.Controls.Add(this.btnMinimize);
      this.Controls.Add(this.telvarenSystemStatusDisplay);
      this.Controls.Add(this.btnOptions);
      this.Controls.Add(this.telvarenDisplay);
      this.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.Name = "TelvarenMultiSystemRunModeScreen";
      resources.ApplyResources(this, "$this");
      this.Resize += new System.EventHandler(this.TelvarenMultiSystemRunModeScreen_Resize);
      this.mcp_Controls.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    #region Instance data

    /// <summary>
    /// Set by OnScreenContainerChanged from the container's services and cleared in Dispose.
    /// </summary>
    private TelvarenSystemConnectionManager _conMan;

    private TelvarenControlBinding _triggerBinding = null;
    private TelvarenControlBinding _onlineBinding = null;

    /// <summary>
    /// The view name shown before the adjust-image screen opened, shown again once it closes.
    /// </summary>
    private string _saveViewName = String.Empty;

    /// <summary>
    /// Holds the view most recently given to the display; BindServices empties it first and then
    /// sets the new view.
    /// </summary>
    private TelvarenReferenceHandle<ITelvarenView> _displayedViewHandle = new TelvarenReferenceHandle<ITelvarenView>();
    private ITelvarenToolResultService _toolResultService = null;
    private ITelvarenChangeJobService _changeJobService = null;
    /// <summary>
    /// Replaced on each bind while the Trigger bit is set; it sends IsTriggeringChanged to the
    /// trigger button's latch.
    /// </summary>
    private ITelvarenManualTriggerService _manualTriggerService = null;
    private TelvarenStatusLevel _statusLevel = TelvarenStatusLevel.Unknown;

    /// <summary>
    /// The single group that all active connections are added to and removed from. BindServices
    /// reads its services, and Dispose disposes it.
    /// </summary>
    private TelvarenSystemGroup _systemGroup = new TelvarenSystemGroup(new TelvarenSystemInformation("telvaren-systemgroup://AllSystems", null, "", "", "", "AllSystems", Strings.AllSensors, null, "", null));

    /// <summary>
    /// Filled by SinkConnectionViewClicks. A count of exactly one enables the next-view and
    /// saved-view logic.
    /// </summary>
    private List<TelvarenSystemConnectionView> _connectionViews = new List<TelvarenSystemConnectionView>();

    /// <summary>
    /// Non-null only while the adjust-image screen is open.
    /// </summary>
    private TelvarenSystemConnection[] _saveActiveConnections = null;

    private ImageSavePresenter _imageSaveController;

    /// <summary>
    /// The zoom/pan settings captured at the first zoom, or null once restored.
    /// </summary>
    private TelvarenZoomPanSettings[] _originalZoomPanSettings = null;

    /// <summary>
    /// Captured in the constructor for the demo overlay and so the demo-time handler can be
    /// detached in Dispose.
    /// </summary>
    private ILicensedApplicationService _demoSrv;
    private TelvarenDemoOverlayTextControl _telvarenDemoTextControlOverlay;

    /// <summary>
    /// flag which signifies that our license has just been revoked --
    /// this flag is cleared automatically when the property is read
    /// </summary>
    private bool _licenseFailureFlag;
    /// <summary>
    /// flags that the screen should resize the filmstrip due to the results
    /// queue control arriving directly before resize
    /// </summary>
    private bool _deferredFilmstripAdjustment;
    #endregion

    #region Controls
    private System.ComponentModel.IContainer components;
    private TelvarenViewControl telvarenDisplay;
    private TelvarenButton btnTrigger;
    private TelvarenButton btnOptions;
    private TelvarenButton btnNextView;
    private TelvarenSystemStatusDisplay telvarenSystemStatusDisplay;
    private TelvarenButton btnShowAllSystems;
    private TelvarenButton btnAdjustImage;
    private TelvarenToggleButton btnOnline;
    private TelvarenButton btnZoomPanFilmstrip;
    private TelvarenButton btnClose;
    private TelvarenButton btnMinimize;
    /// <summary>
    /// Button panel whose control order matters: the constructor's hiding loop skips index 0, and
    /// plug-in buttons are appended after the designer-added buttons.
    /// </summary>
    private TelvarenMultiplexingControlPanel mcp_Controls;
    private TelvarenButton btnForceConnection;
    #endregion
  }
}
