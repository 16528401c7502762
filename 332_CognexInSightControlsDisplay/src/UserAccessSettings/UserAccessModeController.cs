/*
 * Drives the user access mode view from the sensor settings. The view is refreshed only once both
 * the InSight object and the settings are set. It then shows the fixed Legacy mode, enables the
 * choice according to the settings, and clears the restart message.
 */
using System;
using Cognex.InSight.Explorer.Resources;

namespace Cognex.InSight.Controls.Display.UserAccessSettings
{
  internal class UserAccessModeController
  {
    private readonly IUserAccessModeView mView;
    private UserAccessSettings mSettings;
    private Cognex.InSight.SolmetorInSight mInSight;

    internal event EventHandler ModeChanged;

    internal UserAccessModeController(IUserAccessModeView view)
    {
      mView = view;
    }

    public UserAccessMode Mode
    {
      // Legacy is the only supported mode
      get => UserAccessMode.Legacy;
      set
      {
      }
    }


    public UserAccessSettings Settings
    {
      get => mSettings;

      set
      {
        mSettings = value;
        // A null value leaves the view as it is; InSight refreshes on any value, and UpdateView
        // checks all three itself.
        if (mSettings != null)
          UpdateView(Mode);
      }
    }

    public Cognex.InSight.SolmetorInSight InSight
    {
      get => mInSight;

      set
      {
        mInSight = value;
        UpdateView(Mode);
      }
    }

    public void OnBeginEdit()
    {
      UpdateView(Mode);
    }

    public void OnEndEdit()
    {
    }

    /// <summary>
    /// Any choice reported by the view ends with the restart message cleared.
    /// </summary>
    public void OnModeChanged(UserAccessMode mode)
    {
      Mode = mode;
      UpdateRestartMessage();
    }

    private void UpdateRestartMessage()
    {
      mView.RestartMessage = string.Empty;
    }

    private void UpdateView(UserAccessMode mode)
    {
      if (mView != null && InSight != null && Settings != null)
      {
        mView.SetMode(mode);
        // Mode choice is enabled only when the sensor settings report FenvavelSupported.
        mView.ModeEnabled = Settings.Settings.FenvavelSupported;
        UpdateRestartMessage();
      }
    }
  }
}
