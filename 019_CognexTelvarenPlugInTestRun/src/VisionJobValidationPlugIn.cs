/*
 * Provides a runtime plug-in whose single action opens a test-run screen for the group's connected
 * vision systems, plus a setup screen that edits and saves the plug-in settings. Visibility is
 * computed when the context is set, and enablement is recomputed on every read of Enabled. Running
 * the action puts the calling screen's views into standby and starts a validation session on each
 * system. When the run screen closes, the sessions end, the action completes and standby is
 * lifted. Without a license, a message box is shown instead.
 */
using System;
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.PlugIn.TestRun.Properties;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.PlugIn.TestRun
{
  public class TelvarenVisionJobValidationPlugIn : TelvarenPlugInBase
  {
    /// <summary>
    /// Holds exactly one action, and Actions returns this same array on each read.
    /// </summary>
    private TelvarenVisionJobValidationPlugInAction[] _actions = new TelvarenVisionJobValidationPlugInAction[]{new TelvarenVisionJobValidationPlugInAction()};
    private TelvarenTestRunPlugInSettings _settings = new TelvarenTestRunPlugInSettings();
    public TelvarenVisionJobValidationPlugIn() : base()
    {
    }
    protected override ITelvarenPlugInAction[] Actions
    {
      get {
        return _actions;
      }
    }
    
    protected override ICloneable Settings
    {
      get {
        return _settings;
      }
      // Values of any other type, and null, are ignored, so the current settings stay in place.
      set {
        if (value is TelvarenTestRunPlugInSettings)
        {
          _settings = value as TelvarenTestRunPlugInSettings;
        }
      }
    }
    
    protected override void LoadSettings()
    {
      base.LoadSettings(typeof(TelvarenTestRunPlugInSettings));
    }
  }
  public class TelvarenVisionJobValidationPlugInAction : TelvarenPlugInActionBase
  {
    /// <summary>
    /// _visible is set only in SetContext. _enabled caches the last result of the Enabled getter so
    /// that SetContext can detect a change.
    /// </summary>
    private bool _visible;
    private bool _enabled;
    /// <summary>
    /// Screen that was current when the run started, kept so its views can leave standby when the
    /// run screen closes. It is null when no run is in progress.
    /// </summary>
    private Control _invokingScreen;
    public TelvarenVisionJobValidationPlugInAction() : base(TelvarenPlugInUsage.Runtime, "RUN", "VVTR_CE_SL", "Operator", TelvarenImage.CacheBitmap(Resources.TestRunIcon)){}
    protected override string Label
    {
      get {
        return Strings.TestRunTM;
      }
    }
    
    protected override bool Enabled
    {
      get {
        // A failing base check or a missing group returns false and also resets the cache.
        if (!base.Enabled || SysGroup == null)
        {
          _enabled = false;
          return false;
        }
        _enabled = false;
        // The group must be online, and the first qualifying system ends the loop. For example, if
        // the first system is in config mode and the second is online with a specification and has
        // no access service, the second enables the action. A missing access service counts as not
        // downgraded.
        if (SysGroup != null && (((TelvarenSystemBase)SysGroup).SystemState & TelvarenSystemState.Online) != 0)
        {
          foreach (var socket in SysGroup.Connections)
          {
				var system = socket.ConnectedSystem as ITelvarenSystem;
				if (system != null)
				{
					if ((system.SystemState & TelvarenSystemState.Online) != 0 && (system.SystemState & TelvarenSystemState.ConfigMode) == 0)
					{
                      var service = system.GetService(typeof(ITelvarenVisionValidationService)) as ITelvarenVisionValidationService;
                      var access = system.GetService(typeof(ITelvarenAccessDowngradable)) as ITelvarenAccessDowngradable;
                      if (service != null && service.HasSpecification)
                      {
                        if (access == null || !access.AccessDowngraded)
                        {
                          _enabled = true;
                          break;
                        }
                      }
                    }
                  }
          }
        }
        return _enabled;
      }
    }

    protected override bool Visible
    {
      get {
        // Combines the base Show flag with the visibility computed in SetContext.
        return Show && _visible;
      }
    }

    protected override void SetContext(TelvarenPlugInContext context)
    {
      // Detaches from the current group before the base replaces it, so the handler does not stay
      // attached to the old group.
      if (SysGroup != null)
      {
				(SysGroup as TelvarenSystemBase).SystemStateChanged -= new EventHandler(system_SystemStateChanged);
      }
      base.SetContext(context);
      if (context.Connections != null && context.Connections.Length > 0)
      {
				(SysGroup as TelvarenSystemBase).SystemStateChanged += new EventHandler(system_SystemStateChanged);
      }
      bool oldVisible = _visible;
      _visible = false;
      // The action is visible if any connection has a connected system whose service has a
      // non-empty specification, and the loop stops at the first match.
      if (context.Connections != null)
      {
        foreach (ITelvarenSystemConnection socket in context.Connections)
        {
          ITelvarenSystem system = socket.ConnectedSystem;
          bool visible = system != null && system.Connected;
          if (visible == true)
          {
            var service = system.GetService(typeof(ITelvarenVisionValidationService)) as ITelvarenVisionValidationService;
            visible = visible && (service != null && !string.IsNullOrEmpty(service.VisionValidationSpecification));
          }
          if (visible == true)
          {
            _visible = true;
            break;
          }
        }
      }
	
	  // If a run is in progress, standby is reapplied to the invoking screen's views.
	  if(_invokingScreen != null)
	  {
		GoToStandby(_invokingScreen,true);
	  }    
	  
	  // _enabled still holds the previous result, and reading Enabled recomputes it, so a change
	  // in either visibility or enablement raises the notification.
	  bool oldEnabled = _enabled;
      if (oldVisible != _visible || oldEnabled != Enabled)
      {
        OnVisibleStateChanged();
      }
    }

    private void system_SystemStateChanged(object sender, EventArgs e)
    {
      OnVisibleStateChanged();
    }

    protected override void PerformAction()
    {
      // Enabled is re-evaluated here, and a disabled action completes at once without showing
      // anything.
      if (Enabled == false)
      {
        OnActionCompleted();
        return;
      }
      // The action completes only when the message box closes.
      if (Licensed == false)
      {
					TelvarenScreenClosedHandler handler = new TelvarenScreenClosedHandler(
						(result) =>
							{
								OnActionCompleted();								
							});
          
          TelvarenControl control = ScreenContainer.CurrentScreen as TelvarenControl;
			string lbl1 = Strings.NoLicenseAvailable;
			string lbl3= Strings.InstallLicenseRequest;
			MessageBoxButtons options = MessageBoxButtons.OK;
			TelvarenMessageBox.Show(control, lbl1, lbl3, options, handler);
	  }
	  else
	  {
		// Standby is applied before the sessions begin. On close, the sessions end before the
		// views leave standby and the saved screen is cleared.
		_invokingScreen = ScreenContainer.CurrentScreen as Control;
		GoToStandby(_invokingScreen,true);
		
		BeginSession();
		TelvarenTestRunPlugInScreen scrn = new TelvarenTestRunPlugInScreen(PlugIn.Settings as TelvarenTestRunPlugInSettings, SysGroup);
        scrn.Unlicensed = false;
        ScreenContainer.ShowScreen(scrn, (result) =>
        {
			EndSession();
			OnActionCompleted();
			GoToStandby(_invokingScreen,false);
			_invokingScreen = null;
        });
      }
    }
	
	/// <summary>
	/// Systems that are not connected or lack the validation service are skipped.
	/// </summary>
	private void BeginSession()
    {
      foreach (TelvarenSystemConnection telvaren in SysGroup.Connections)
      {
        if (telvaren.ConnectedSystem != null)
        {
          ITelvarenVisionValidationService iv = (ITelvarenVisionValidationService)telvaren.ConnectedSystem.GetService(typeof(ITelvarenVisionValidationService));
          if (iv != null)
          {
            iv.BeginSession();
          }
        }
      }
    }
    /// <summary>
    /// Mirrors BeginSession for the same set of systems.
    /// </summary>
    private void EndSession()
    {
      foreach (TelvarenSystemConnection telvaren in SysGroup.Connections)
      {
        if (telvaren.ConnectedSystem != null)
        {
          ITelvarenVisionValidationService iv = (ITelvarenVisionValidationService)telvaren.ConnectedSystem.GetService(typeof(ITelvarenVisionValidationService));
          if (iv != null)
          {
            iv.EndSession();
          }
        }
      }
    }
    protected override bool SupportsSetup
    {
      get {
        return true;
      }
    }

    protected override void Setup(ITelvarenScreenContainer container)
    {
      // The settings are replaced and saved only when the result is OK, and any other result
      // leaves them unchanged.
      TelvarenTestRunOptionsScreen scrn = new TelvarenTestRunOptionsScreen(PlugIn.Settings as TelvarenTestRunPlugInSettings, Licensed);
      container.ShowScreen(scrn, (result) =>
      {
        if (result == TelvarenDialogResult.OK)
        {
          PlugIn.Settings = scrn.Settings;
          PlugIn.SaveSettings();
        }
      });
    }
	
	/// <summary>
	/// Recursively sets Standby on each view control's view and returns how many were set, and a
	/// null or disposed root returns 0. The children of view controls are not searched. For
	/// example, a panel holding two view controls and a button returns 2.
	/// </summary>
	private int GoToStandby(Control baseControl, bool standby)
	{
		int count = 0;
		if( baseControl == null || baseControl.IsDisposed )
		{
			return count;
		}
		foreach(Control control in baseControl.Controls)
		{
			if(control is TelvarenViewControl)
			{
				var viewCtrl = control as TelvarenViewControl;
				if(viewCtrl == null)
				{
					continue;
				}
				TelvarenView view = viewCtrl.View as TelvarenView;
				if(view != null)
				{
					view.Standby = standby;
					count=count+1;
				}
			}
			else
			if(control.Controls.Count > 0)
			{
				count = count + GoToStandby(control,standby);
			}
		}
		return count;
	}
  }
}
