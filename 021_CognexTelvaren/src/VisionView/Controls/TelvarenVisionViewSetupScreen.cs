/*
 * Hosts the setup menu: a list of connected systems plus buttons that either raise RunRequest,
 * ConfigurationRequest or SettingsModified for the host, or open a child screen through
 * ScreenContainer whose completion callback reports back here. UpdateControlsForLicenseChange is
 * the single refresh path. It sets the Run caption and image from the license service, adds or
 * removes the demo overlay, and rebuilds the system list with items past the allowed count
 * disabled. It is reached from the constructor, the Settings setter, the license service events
 * and resizes that change the system limit. Dispose undoes the license subscriptions and releases
 * the overlay.
 */
namespace Cognex.Telvaren.VisionView.Controls
{
  using Cognex.Telvaren.Drawing;
  using Cognex.Telvaren.Geometry;
  using Cognex.VisionView.Common;
  using System;
  using System.Drawing;
  using System.Windows.Forms;
  using Cognex.VisionView.Platform;
  using Cognex.VisionView.Platform.Services;
  using System.ComponentModel;
  using Cognex.Telvaren.ComponentModel;
  using Cognex.Telvaren.Imaging;
  using Cognex.Telvaren.UserInterface;
  using Cognex.Telvaren.Controls;
  using Cognex.Telvaren.ComponentModel.Implementation;
  using Cognex.Telvaren.Diagnostics;
  using Cognex.Telvaren.PlugIn;
  using Cognex.Telvaren.VisionView.Controls.Properties;
  using Strings = Cognex.Telvaren.VisionView.Strings;

  internal partial class TelvarenVisionViewSetupScreen : TelvarenScreen
  {
    // Event for manual runmode request
    public event EventHandler RunRequest;

    // Event for manual configuration request
    public event EventHandler ConfigurationRequest;

    // Event for modifications made to settings
    public event EventHandler SettingsModified;




    /// <summary>
    /// Initializes the TelvarenVisionViewSetupScreen.
    /// </summary>
    public TelvarenVisionViewSetupScreen()
    {
      // Read before the first refresh at 326 so that list items are enabled against the current
      // limit from the start.
      _maxAllowedSystems = TelvarenVisionViewSettings.CurrentSettings.MaxConnectedSystems;
      this.InitializeComponent();
      // _licensedAppSvc is still null here, so this pass always takes the licensed branch; a
      // running demo session gets its overlay from the separate check just below.
      this.UpdateControlsForLicenseChange();

      //Get the License service and set up the event callbacks
      _licensedAppSvc = TelvarenPlatformServices.GetService<ILicensedApplicationService>();
      if (_licensedAppSvc != null)
      {
        // if we have a demo timeleft, then create the text overlay.
        if (_licensedAppSvc.DemoSessionTimeLeft.TotalSeconds > 0)
        {
          CreateDemoTextOverlay();
        }
        // Both license handlers marshal through Invoke before touching controls, and all three
        // subscriptions are removed again in Dispose.
        _licensedAppSvc.OnDemoSessionTimeChanged += DemoSessionTimeChanged;
        _licensedAppSvc.OnLicenseStateChanged += LicensedAppSvcOnOnLicenseStateChanged;
        _licensedAppSvc.PropertyChanged += OnPropertyChanged;
      }

      // add the exit button if supported
      var telvarenPresenter = TelvarenPlatformServices.GetService<ITelvarenApplicationPresenter>();
      if (telvarenPresenter != null)
      {
        // OnExit is attached only when the presenter exists and asks for an exit button, which is
        // why OnExit can call the presenter without a null check.
        if (telvarenPresenter.DisplayExit)
        {
          btnExit.Visible = btnExit.Enabled = true;
          btnExit.Click += OnExit;
        }
      }
      // OnSizeChanged runs after OnResize's relayout, because base.OnResize raises this event.
      this.Resize += OnSizeChanged;
    }

    // whenever demo session changes update our visuals
    private void DemoSessionTimeChanged(ILicensedApplicationService sender)
    {
      // Invoke runs the refresh synchronously on the thread that owns this control, so the license
      // service waits until the controls are updated.
      Invoke(new Action(() =>
      {
        UpdateControlsForLicenseChange();
      }));
    }

    // create the demo overlay display for normal mode.
    private void CreateDemoTextOverlay()
    {
      // Repeated calls while an overlay exists do nothing, and no overlay is made without a
      // license service.
      if (_telvarenDemoTextControlOverlay == null && _licensedAppSvc != null)
      {
        _telvarenDemoTextControlOverlay = new TelvarenDemoOverlayTextControl(_licensedAppSvc);
        Controls.Add(_telvarenDemoTextControlOverlay);
        // Added after the designer controls, so it is brought to the front to draw over them.
        _telvarenDemoTextControlOverlay.BringToFront();
      }
    }

    // dispose the demo overlay display for normal mode
    private void DisposeDemoTextOverlay()
    {
      if (_telvarenDemoTextControlOverlay != null)
      {
        // Removing and nulling the field lets a later CreateDemoTextOverlay build a fresh overlay.
        Controls.Remove(_telvarenDemoTextControlOverlay);
        _telvarenDemoTextControlOverlay.Dispose();
        _telvarenDemoTextControlOverlay = null;
      }
    }


    protected override void OnResize(EventArgs e)
    {
      // when the height is too small, move buttons around so that they will all be visible.
      // for the extra small screens, and the smaller one of those as well
      if (this.Height < 480 && this.btnExit != null && this.btnExit.Height != 50)
      {
        this.btnExit.Bounds = new Rectangle(this.Width - this.btnExit.Bounds.Width - 10, 212, this.btnExit.Bounds.Width, 50);
        this.btnLanguage.Bounds = new Rectangle(this.Width - this.btnLanguage.Bounds.Width - 10, this.btnLanguage.Bounds.Top, this.btnLanguage.Bounds.Width, 50);
        this.btnScreenLayout.Bounds = new Rectangle(this.Width - this.btnScreenLayout.Bounds.Width - 10, 108, this.btnScreenLayout.Bounds.Width, 50);
        this.btnConfiguration.Bounds = new Rectangle(this.Width - this.btnConfiguration.Bounds.Width - 10, 160, this.btnConfiguration.Bounds.Width, 50);
      }

      base.OnResize(e);
    }

    protected override void Dispose(bool disposing)
    {
      // Managed cleanup runs only on explicit disposal, not from a finalizer.
      if (disposing)
      {
        // cleanup our object instances
        DisposeDemoTextOverlay();
        if (_licensedAppSvc != null)
        {
          _licensedAppSvc.OnDemoSessionTimeChanged -= DemoSessionTimeChanged;
          _licensedAppSvc.OnLicenseStateChanged -= LicensedAppSvcOnOnLicenseStateChanged;
          _licensedAppSvc.PropertyChanged -= OnPropertyChanged;
          _licensedAppSvc = null;
        }
        if (_systemManager != null)
        {
          _systemManager.Dispose();
          _systemManager = null;
        }
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    private void LicensedAppSvcOnOnLicenseStateChanged(
      ILicensedApplicationService sender)
    {
      Invoke(new Action(() =>
      {
        UpdateControlsForLicenseChange();
      }));
    }

    /// <summary>
    /// Gets or sets the system connection settings.
    /// </summary>
    public TelvarenVisionViewSettings Settings
    {
      get { return _settings; }
      // Replacing the settings always rebuilds the system list; child screens and auto-detect hand
      // their results back through this setter.
      set
      {
        _settings = value;
        UpdateControlsForLicenseChange();
      }
    }

    /// <summary>
    /// Raises the <see cref="TelvarenScreen.PaintBackground"/> event.
    /// </summary>
    /// <param name="surface">The surface to draw.</param>
    protected override void OnPaintBackground(ITelvarenSurface surface)
    {
      base.OnPaintBackground(surface);

      //Display our Version #
      string ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

      // A 200 by 20 strip in the top-right corner; with a width of 800 it starts at x = 600, and
      // the version is right and bottom aligned inside it.
      var rect = new TelvarenRectangleF(this.Width - 200, 0, 200, 20);

      surface.DrawString(ver, TelvarenFont.Get(TelvarenFontFamily.Arial, 8.0f), TelvarenBrushes.Black, rect, new TelvarenStringFormat(TelvarenHorizontalAlignment.Right, TelvarenVerticalAlignment.Bottom, TelvarenStringFormatFlags.Default));
    }

    private void OnSettingsModified()
    {
      if (SettingsModified != null)
      {
        SettingsModified(this, EventArgs.Empty);
      }
    }

    private void OnPropertyChanged(object sender, PropertyChangedEventArgs args)
    {
      switch (args.PropertyName)
      {
        // Only IsLicensed triggers a refresh; every other property name is ignored.
        case "IsLicensed":
          this.UpdateControlsForLicenseChange();
          break;
      }
    }

    /// <summary>
    /// Three cases: no service or licensed shows RUN with the normal image; unlicensed with demo
    /// time left shows RUN and the overlay; otherwise NOTLICENSED with the key image.
    /// </summary>
    private void UpdateControlsForLicenseChange()
    {
      var showDemoTextOverlay = false;

      // stop rendering updates
      lstSelectedSystems.BeginUpdate();

      try
      {
        if (_licensedAppSvc == null || _licensedAppSvc.IsLicensed)
        {
          lblRun.Text = Strings.RUN;
          btnRun.Image = Resources.RunButton;
        }
        else if (_licensedAppSvc != null && _licensedAppSvc.DemoSessionTimeLeft.TotalSeconds > 0)
        {
          lblRun.Text = Strings.RUN;
          btnRun.Image = Resources.RunButton;
          showDemoTextOverlay = true;
        }
        else
        {
          lblRun.Text = Strings.NOTLICENSED;
          btnRun.Image = Resources.RunButtonKey;
          if (_licensedAppSvc.DemoSessionTimeLeft.TotalSeconds > 0)
          {
            showDemoTextOverlay = true;
          }
        }

        // The list is rebuilt from scratch each time, and entries with a null or empty Address are
        // skipped, so list indices count valid entries only.
        lstSelectedSystems.Items.Clear();

        foreach (var oConnetion in _settings.ConnectedSystemsInfo)
        {
          // only add valid connection items
          if (!string.IsNullOrEmpty(oConnetion.Address))
          {
            lstSelectedSystems.Items.Add(oConnetion);
          }
        }

        if (showDemoTextOverlay)
        {
          CreateDemoTextOverlay();
        }
        else
        {
          DisposeDemoTextOverlay();
        }
      }
      finally
      {
        lstSelectedSystems.EndUpdate();

        // Skipped once the control is disposed, since a refresh can still arrive from a license
        // event or a callback.
        if (!IsDisposed)
        {
          // always make the run button available.
          btnRun.Enabled = true;
          lblRun.ForeColor = btnRun.ForeColor;
        }

        //Now set the list items Enabled and disabled flag.
        for (var idx = 0; idx < lstSelectedSystems.Items.Count; idx++)
        {
          var oConnetion = lstSelectedSystems.Items[idx] as TelvarenSystemConnectionInfo;

          if (oConnetion != null)
          {
            // Items at an index at or past the limit are disabled; with a limit of 4 and 6 valid
            // entries, indices 0 to 3 are enabled and 4 and 5 are disabled. The as-cast leaves
            // anything that is not a TelvarenSystemConnectionInfo untouched.
            lstSelectedSystems.EnableItem(oConnetion, (idx < _maxAllowedSystems));
          }
        }
      }
    }

    /// <summary>
    /// Gets the run mode enabled state.
    /// </summary>
    public bool RunEnabled { get { return btnRun.Enabled; } }

    private void btnRun_Click(object sender, EventArgs e)
    {
      try
      {
        // When unlicensed, the click opens license entry instead of running. OK activates the
        // entered license, shows any returned message, and on success ends a supported demo
        // session without raising RunRequest. RetryAbort starts a demo session and raises
        // RunRequest.
        if (_licensedAppSvc != null && !_licensedAppSvc.IsLicensed)
        {
          TelvarenLicenseEntryScreen.Show(ScreenContainer, Strings.EnterTheActivationID, _licensedAppSvc.IsDemoActivationSupported(),
              (result, license) =>
              {
                if (result == TelvarenDialogResult.OK)
                {
                  var sMsg = _licensedAppSvc.Activate(license);
                  if (!string.IsNullOrEmpty(sMsg))
                  {
                    TelvarenMessageBox.Show(this, sMsg, null, MessageBoxButtons.OK);
                  }
                  else
                  {
                    // check and see if we need to deactivate the demo now that it worked.
                    if(_licensedAppSvc.IsDemoActivationSupported())
                    {
                      _licensedAppSvc.DeactivateDemoSession();
                    }
                  }
                }
                else if (result == TelvarenDialogResult.RetryAbort)
                {
                  _licensedAppSvc.ActivateDemoSession();
                  if (RunRequest != null && _licensedAppSvc != null)
                  {
                    RunRequest(this, EventArgs.Empty);
                  }
                }
              });
          // Returning here keeps an unlicensed click from raising RunRequest directly; the dialog
          // callback decides instead.
          return;
        }

        // RunRequest is raised only when a license service exists, so without one the Run button
        // raises nothing.
        if (RunRequest != null && _licensedAppSvc != null)
        {
          RunRequest(this, EventArgs.Empty);
        }
      }
      catch (Exception swallow)
      {
        // Exceptions from handlers are logged and not rethrown, here and in every other click
        // handler.
        TelvarenApplication.LogCriticalException("btnRun_Click", swallow);
      }
    }

    private void btnConfiguration_Click(object sender, EventArgs e)
    {
      try
      {
        if (ConfigurationRequest != null)
        {
          ConfigurationRequest(this, EventArgs.Empty);
        }
      }
      catch (Exception swallow)
      {
        TelvarenApplication.LogCriticalException("btnConfiguration_Click", swallow);
      }
    }

    private void btnSysSelection_Click(object sender, EventArgs e)
    {
      try
      {
        // The list is emptied while the selection screen is open; the callback's Settings
        // assignment rebuilds it whatever the result, but only OK raises SettingsModified.
        lstSelectedSystems.Items.Clear();
        var selScreen = new TelvarenVisionViewSystemSelectionScreen();
        selScreen.Settings = this.Settings;

        ScreenContainer.ShowScreen(selScreen,
        (result) =>
        {
          try
          {
            this.Settings = selScreen.Settings;

            if (result == TelvarenDialogResult.OK)
            {
              OnSettingsModified();
            }
          }
          catch (Exception swallow)
          {
            TelvarenApplication.LogCriticalException("ShowScreen", swallow);
          }
        });
      }
      catch (Exception swallow)
      {
        TelvarenApplication.LogCriticalException("btnSysSelection_Click", swallow);
      }
    }

    private void btnScreenLayout_Click(object sender, EventArgs e)
    {
      try
      {
        // Each push is paired with one pop in the callback's finally block, which passes true for
        // any result other than OK.
        var plugInMgr = TelvarenApplication.GetPlugInManager();
        if (plugInMgr != null)
        {
          plugInMgr.PushPlugInBackupSettings();
        }

        ScreenContainer.ShowScreen(new TelvarenRunModeScreenLayout(), (result) =>
        {
          try
          {
            try
            {
              if (result == TelvarenDialogResult.OK)
              {
                OnSettingsModified();
              }
            }
            catch (Exception swallow)
            {
              TelvarenApplication.LogCriticalException("ShowScreen", swallow);
            }
          }
          finally
          {
            if (plugInMgr != null)
            {
              plugInMgr.PopPlugInBackupSettings(result != TelvarenDialogResult.OK);
            }
          }
        });
      }
      catch (Exception swallow)
      {
        TelvarenApplication.LogCriticalException("btnScreenLayout_Click", swallow);
      }
    }

    private void btnLanguage_Click(object sender, EventArgs e)
    {
      try
      {
        var languageScreen = new TelvarenVisionViewLanguageScreen(false);

        ScreenContainer.ShowScreen(languageScreen, (result) =>
        {
          try
          {
            if (result == TelvarenDialogResult.OK)
            {
              OnSettingsModified();
            }
          }
          catch (Exception swallow)
          {
            TelvarenApplication.LogCriticalException("ShowScreen", swallow);
          }
        });
      }
      catch (Exception swallow)
      {
        TelvarenApplication.LogCriticalException("btnLanguage_Click", swallow);
      }
    }

    /// <summary>
    /// Goes through the click handler so the same confirmation prompt applies to callers.
    /// </summary>
    internal void AutoDetect(object sender)
    {
      btnAutoDetect_Click(sender, EventArgs.Empty);
    }

    private void btnAutoDetect_Click(object sender, EventArgs e)
    {
      try
      {
        // Asks for confirmation only when the list already holds entries, because detection
        // replaces them; an empty list goes straight to detection.
        if (lstSelectedSystems.Items.Count > 0)
        {
          TelvarenMessageBox.Show(this, Strings.DetectWillClearWarning, Strings.ContinueQuery,
            MessageBoxButtons.YesNo, (result) =>
          {
            try
            {
              if (result == TelvarenDialogResult.Yes)
              {
                DoAutoDetect();
              }
            }
            catch (Exception swallow)
            {
              TelvarenApplication.LogCriticalException("TelvarenMessageBox.Show", swallow);
            }
          });
        }
        else
        {
          DoAutoDetect();
        }
      }
      catch (Exception swallow)
      {
        TelvarenApplication.LogCriticalException("btnAutoDetect_Click", swallow);
      }
    }

    private void DoAutoDetect()
    {
      // The whole screen is disabled and the Run caption dimmed during detection; the finally
      // block re-enables both.
      Enabled = false;
      lblRun.ForeColor = btnRun.DisabledForeColor;
      try
      {
        lstSelectedSystems.BeginUpdate();
        lstSelectedSystems.Items.Clear();
        lstSelectedSystems.Items.Add(Strings.Detecting);
        lstSelectedSystems.EndUpdate();

        // Forces the placeholder to paint now, because the detection call below blocks this thread
        // until it returns.
        this.Update();

        TelvarenVisionViewSettings.CurrentSettings.AutoPopulateConnectedSystems(5000);

        try
        {
          // A failed save is only traced; the detected systems are still shown and
          // SettingsModified is still raised.
          TelvarenVisionViewSettings.SaveCurrentSettings();
        }
        catch (Exception swallow)
        {
          TelvarenTrace.TraceError("SaveCurrentSettings: " + swallow.Message);
        }

        // From here _settings refers to the shared CurrentSettings object, and the setter replaces
        // the placeholder with the detected systems.
        this.Settings = TelvarenVisionViewSettings.CurrentSettings;

        OnSettingsModified();
      }
      finally
      {
        // The screen is re-enabled even if detection throws, and the Run caption colour is
        // restored here.
        Enabled = true;
        lblRun.ForeColor = btnRun.ForeColor;
      }
    }

    private void OnExit(object sender, EventArgs e)
    {
      TelvarenPlatformServices.GetService<ITelvarenApplicationPresenter>().CloseApplication(false);
    }

    private void OnSizeChanged(object sender, EventArgs e)
    {
      // A refresh happens only when the limit actually changed; a drop from 4 to 2 disables the
      // items at index 2 and above.
      var iCurrentMaxConnectedSystems = TelvarenVisionViewSettings.CurrentSettings.MaxConnectedSystems;
      if (iCurrentMaxConnectedSystems != _maxAllowedSystems)
      {
        _maxAllowedSystems = iCurrentMaxConnectedSystems;
        this.UpdateControlsForLicenseChange();
      }
    }
  }
}
