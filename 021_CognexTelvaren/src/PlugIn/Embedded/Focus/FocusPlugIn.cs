/*
 * Exposes focus commands as plug-in actions that drive an ITelvarenFocusService obtained through
 * SysGroup. FocusPlugIn holds a fixed array of six actions and a settings object, and links the
 * step-up and step-down actions so that showing or hiding one does the same to the other. Every
 * action derives from BaseFocusAction. On each SetContext it moves its subscription to the
 * in-progress event over to the service for the new context, and it keeps a Busy flag that latches
 * its button. The auto, manual and save actions refresh their enabled and visible state from the
 * service after base.SetContext. When pressed, they start a service operation and clear Busy again
 * if the service throws NotImplementedException.
 */
using System;
using System.Windows.Forms;
using Cognex.Telvaren;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.VisionView;
using Cognex.Telvaren.VisionView.Controls;

namespace Cognex.Telvaren.PlugIn.Embedded.Focus
{
	using Strings=Cognex.Telvaren.VisionView.Strings;
	public class FocusPlugIn : TelvarenPlugInBase
	{
		/// <summary>
		/// The constructor and both state handlers address entries 3 and 4 by index, so this order
		/// must be kept: 3 is the step-up action (delta 1) and 4 the step-down action (delta -1).
		/// </summary>
		private ITelvarenPlugInAction[] _actions = 
		{
			new ShowFocusMetricConfigAction(),
			new AutoFocusAction(),
			new ManualFocusAction(),
			new ManualFocusAction(1),
			new ManualFocusAction(-1),
			new SaveFocusAction()
		};

		/// <summary>
		/// Starts with show flags 3 and 4 set to false by the settings constructor.
		/// </summary>
		private TelvarenFocusPlugInSettings _settings = new TelvarenFocusPlugInSettings();

		public FocusPlugIn()
		{
			// These subscriptions tie the two step actions together: a visibility change on either
			// one copies its Show value to the other.
			_actions[3].VisibleStateChanged += new EventHandler(IncStateChanged);
			_actions[4].VisibleStateChanged += new EventHandler(DecStateChanged);
		}

		protected override ITelvarenPlugInAction[] Actions
		{
			get
			{
				return _actions;
			}
		}

		protected override ICloneable Settings
		{
			get
			{
				return _settings;
			}
			set
			{
                // Values of any other type, and null, are ignored, so _settings is never null.
                if (value is TelvarenFocusPlugInSettings)
                {
                    _settings = value as TelvarenFocusPlugInSettings;
                }
			}
		}

		protected override void LoadSettings()
		{
			base.LoadSettings(typeof(TelvarenFocusPlugInSettings));
 		}

		private void IncStateChanged(object sender, EventArgs e)
		{
			_actions[4].Show = _actions[3].Show;
		}

		private void DecStateChanged(object sender, EventArgs e)
		{
			_actions[3].Show = _actions[4].Show;
		}
	}

	/// <summary>
	/// An action counts as enabled or visible only when both its own flag and the base flag are
	/// true, and it appears latched for as long as Busy is set.
	/// </summary>
	public abstract class BaseFocusAction : TelvarenPlugInActionBase
	{
		private bool _enabled;
		private bool _visible;
		private bool _busy;
		private ITelvarenFocusService _focusService;

		public BaseFocusAction(string name, ITelvarenImage icon)
			:base(TelvarenPlugInUsage.StaticCommand, null, null, null, icon)
		{
		}

		protected override bool Enabled
		{
			get
			{
				return _enabled && base.Enabled;
			}
		}

		protected override bool Visible
		{
			get
			{
				return _visible && base.Visible;
			}
		}

		protected override bool Latched
		{
			get { return Busy; }
		}

		/// <summary>
		/// The handler is detached from the old service before base.SetContext and the lookup,
		/// because FocusService returns the new service afterwards. With no connections the service
		/// is cleared and the action is hidden, disabled and not busy.
		/// </summary>
		protected override void SetContext(TelvarenPlugInContext context)
		{
			ITelvarenFocusService oldService = FocusService;
            if (oldService != null)
            {
                oldService.FocusOperationInProgressChanged -= new EventHandler(FocusService_FocusOperationInProgressChanged);
            }

			base.SetContext(context);

			if (context.Connections != null && context.Connections.Length > 0)
			{
				_focusService = SysGroup.GetService(typeof(ITelvarenFocusService)) as ITelvarenFocusService;
			}
			else
			{
				_focusService = null;
			}

			if (FocusService != null)
			{
				FocusService.FocusOperationInProgressChanged += new EventHandler(FocusService_FocusOperationInProgressChanged);
			}
			else
			{
				SetVisible(false);
				SetEnabled(false);
				Busy = false;
			}

			// Busy carries over only when the same service instance stays attached. For example,
			// Busy false with an operation already running on that service becomes true.
			if (FocusService != null && ReferenceEquals(FocusService, oldService))
			{
				Busy = Busy || FocusService.FocusOperationInProgress;
			}
			else // If the service changed or if it disappeared, reset the busy flag
			{
				Busy = false;
			}
		}

		/// <summary>
		/// Compares the combined Visible value rather than the raw flag, so the event fires only
		/// when the result changes. With base.Visible false, setting _visible from false to true
		/// raises nothing.
		/// </summary>
		protected void SetVisible(bool value)
		{
			bool oldVisible = Visible;
			_visible = value;
			if (Visible != oldVisible)
			{
				OnVisibleStateChanged();
			}
		}

		/// <summary>
		/// Works like SetVisible on the combined Enabled value, and reports through the same
		/// OnVisibleStateChanged event.
		/// </summary>
		protected void SetEnabled(bool value)
		{
			bool oldEnabled = Enabled;
			_enabled = value;
			if (Enabled != oldEnabled)
			{
				OnVisibleStateChanged();
			}
		}

		protected bool Busy
		{
			get
			{
				return _busy;
			}
			set
			{
				// Only a real change raises the state event, so assigning the same value again is
				// silent.
				if (_busy != value)
				{
					_busy = value;
					OnVisibleStateChanged();
				}
			}
		}

		protected ITelvarenFocusService FocusService
		{
			get
			{
				return _focusService;
			}
		}

		/// <summary>
		/// Updates Busy only while it is set, so it can only clear it. An operation started by
		/// another action leaves this button unlatched.
		/// </summary>
		private void FocusService_FocusOperationInProgressChanged(object sender, EventArgs e)
		{
			if (FocusService != null && Busy)
			{
				Busy = FocusService.FocusOperationInProgress;
			}
		}
	}

	public class ShowFocusMetricConfigAction : BaseFocusAction
	{
		public ShowFocusMetricConfigAction()
			:base("SHOWFOCUSMETRIC", null)
		{
		}

		protected override string Label
		{
			get
			{
				return Strings.ShowFocusMetric;
			}
		}

		/// <summary>
		/// Never visible, so this action has no button of its own. Its purpose is to push its Show
		/// state into the service.
		/// </summary>
		protected override bool Visible
		{
			get
			{
				return false;
			}
		}

		protected override void SetContext(TelvarenPlugInContext context)
		{
			base.SetContext(context);

			// Copies Show into the service on every context change.
			if (FocusService != null)
			{
				FocusService.ShowFocusMetric = Show;
			}
		}

		protected override void PerformAction()
		{
		}
	}

	public class AutoFocusAction : BaseFocusAction
	{
		public AutoFocusAction()
			:base("AUTOFOCUS", TelvarenImage.CacheBitmap(Cognex.Telvaren.VisionView.Controls.Properties.Resources.FocusAuto))
		{
		}

		protected override string Label
		{
			get
			{
				return Strings.Autofocus;
			}
		}

		/// <summary>
		/// The FocusEnabledChanged handler must leave the old service before base.SetContext
		/// replaces it. It is then attached to the new service.
		/// </summary>
		protected override void SetContext(TelvarenPlugInContext context)
		{
			if (FocusService != null)
			{
				FocusService.FocusEnabledChanged -= new EventHandler(FocusService_FocusEnabledChanged);
			}

			base.SetContext(context);

			if (FocusService != null)
			{
				FocusService.FocusEnabledChanged += new EventHandler(FocusService_FocusEnabledChanged);
				SetEnabled(FocusService.AutoFocusEnabled);
				SetVisible(FocusService.AutoFocusSupported);
			}
		}

		protected override void PerformAction()
		{
			if (FocusService == null)
			{
				return;
			}

			// A second press while Busy cancels the running operation instead of starting another.
			if (Busy)
			{
				FocusService.CancelFocusOperation();
				return;
			}

			// An operation started elsewhere blocks a new one without latching this button.
			if (FocusService.FocusOperationInProgress)
			{
				return;
			}

			try
			{
				// Set before the call so the button latches. The in-progress event or the catch
				// below clears it later.
				Busy = true;
				// Auto focus is always targeted at plane 0.
				FocusService.InitiateAutoFocus(0);
			}
			catch (NotImplementedException)
			{
				TelvarenMessageBox.Show(ScreenContainer.CurrentScreen as Control, "Auto Focus is not available.", null, MessageBoxButtons.OK, null);
				Busy = false;
			}
		}

		private void FocusService_FocusEnabledChanged(object sender, EventArgs e)
		{
			if (FocusService != null)
			{
				SetEnabled(FocusService.AutoFocusEnabled);
			}
		}
	}

	/// <summary>
	/// One class serves three commands, chosen by _delta: a positive value steps up, a negative
	/// value steps down, and zero opens a numeric editor for an absolute position.
	/// </summary>
	public class ManualFocusAction : BaseFocusAction
	{
		private int _delta;

		public ManualFocusAction(int delta)
			:base(delta >= 0 ? "FOCUSUP" : "FOCUSDOWN",
			      TelvarenImage.CacheBitmap(delta >= 0 ? Cognex.Telvaren.VisionView.Controls.Properties.Resources.FocusStepUp : Cognex.Telvaren.VisionView.Controls.Properties.Resources.FocusStepDown))
		{
			// A 0 passed here becomes 1, so this constructor always builds a step action. Only the
			// parameterless constructor yields delta 0.
			_delta = delta == 0 ? 1 : delta;
		}

		public ManualFocusAction()
			:base("SETFOCUSPOSITION", TelvarenImage.CacheBitmap(Cognex.Telvaren.VisionView.Controls.Properties.Resources.FocusManual))
		{
			_delta = 0;
		}

		protected override string Label
		{
			get
			{
				if (_delta > 0)
				{
					return Strings.FocusUp;
				}
				if (_delta < 0)
				{
					return Strings.FocusDown;
				}

				return Strings.FocusPosition;
			}
		}

		protected override void SetContext(TelvarenPlugInContext context)
		{
			if (FocusService != null)
			{
				// Detaches from the outgoing service for the same reason as in AutoFocusAction.
				FocusService.FocusEnabledChanged -= new EventHandler(FocusService_FocusEnabledChanged);
			}

			base.SetContext(context);

			if (FocusService != null)
			{
				FocusService.FocusEnabledChanged += new EventHandler(FocusService_FocusEnabledChanged);
				bool manualFocusSupported = FocusService.ManualFocusSupported;
				// Enabling needs both support and the enabled flag, while visibility needs support
				// alone.
				SetEnabled(manualFocusSupported && FocusService.ManualFocusEnabled);
				SetVisible(manualFocusSupported);
			}
		}

		protected override void PerformAction()
		{
			// Unlike auto focus, this also checks Enabled, so a press on a disabled command does
			// nothing.
			if (FocusService == null || !Enabled)
			{
				return;
			}

			if (Busy)
			{
				FocusService.CancelFocusOperation();
				return;
			}

			if (FocusService.FocusOperationInProgress)
			{
				return;
			}

			try
			{
				Busy = true;
				if (_delta == 0)
				{
					ITelvarenServiceProvider screen = ScreenContainer.CurrentScreen;
					ITelvarenEditService edit = screen == null ? null : screen.GetService(typeof(ITelvarenEditService)) as ITelvarenEditService;
					// Busy is cleared on this return, since no edit session was started.
					if (edit == null)
					{
						Busy = false;
						return;
					}
					int current = FocusService.CurrentFocusPosition;
					// The editor starts at the current position and is bounded by the service's
					// minimum and maximum.
					TelvarenEditableNumber value = new TelvarenEditableNumber(null, current, current, null, FocusService.MinimumFocusPosition, FocusService.MaximumFocusPosition, 1, 0);

					// Busy stays set while the editor is open. OK or Done sends the edited value
					// to the service, and any other result clears Busy.
					edit.BeginEdit(
						value,
						TelvarenDialogResult.OK | TelvarenDialogResult.Cancel,
						null,
						delegate(TelvarenDialogResult result)
						{
							if (FocusService != null && (result == TelvarenDialogResult.OK || result == TelvarenDialogResult.Done))
							{
								FocusService.SetFocusPosition((int)value.Value);
							}
							else
							{
								Busy = false;
							}
						});
				}
				else
				{
					// Moves by _delta steps, which is +1 or -1 for the two step actions built by
					// FocusPlugIn.
					FocusService.StepManualFocus(_delta);
				}
			}
			catch (NotImplementedException)
			{
				TelvarenMessageBox.Show(ScreenContainer.CurrentScreen as Control, "Manual Focus is not available.", null, MessageBoxButtons.OK, null);
				Busy = false;
			}
		}

		private void FocusService_FocusEnabledChanged(object sender, EventArgs e)
		{
			if (FocusService != null)
			{
				SetEnabled(FocusService.ManualFocusEnabled);
			}
		}
	}

	public class SaveFocusAction : BaseFocusAction
	{
		public SaveFocusAction()
			:base("SAVEFOCUS", TelvarenImage.CacheBitmap(Cognex.Telvaren.VisionView.Controls.Properties.Resources.FocusSave))
		{
		}

		protected override string Label
		{
			get
			{
				return Strings.SaveFocus;
			}
		}

		protected override void SetContext(TelvarenPlugInContext context)
		{
			if (FocusService != null)
			{
				FocusService.FocusEnabledChanged -= new EventHandler(FocusService_FocusEnabledChanged);
			}

			base.SetContext(context);

			if (FocusService != null)
			{
				FocusService.FocusEnabledChanged += new EventHandler(FocusService_FocusEnabledChanged);
				SetEnabled(FocusService.SaveFocusEnabled);
				SetVisible(FocusService.SaveFocusSupported);
			}
		}

		protected override void PerformAction()
		{
			// A press while busy is ignored, so unlike the focus actions a save cannot be
			// cancelled from this button.
			if (FocusService == null || Busy || FocusService.FocusOperationInProgress)
			{
				return;
			}

			try
			{
				Busy = true;
				FocusService.SaveFocus();
			}
			catch (NotImplementedException)
			{
				TelvarenMessageBox.Show(ScreenContainer.CurrentScreen as Control, "Save Focus is not available.", null, MessageBoxButtons.OK, null);
				Busy = false;
			}
		}

		private void FocusService_FocusEnabledChanged(object sender, EventArgs e)
		{
			if (FocusService != null)
			{
				SetEnabled(FocusService.SaveFocusEnabled);
			}
		}
	}

	[TelvarenSettingsStorageName("TelvarenFocusPlugInSettings")]
	public class TelvarenFocusPlugInSettings : TelvarenPlugInSettingsBase
	{
		public TelvarenFocusPlugInSettings()
		{
			// These are the same indices FocusPlugIn links for the step-up and step-down actions.
			SetShowFlag(3, false);
			SetShowFlag(4, false);
		}

		public TelvarenFocusPlugInSettings(TelvarenFocusPlugInSettings other)
			:base(other)
		{
		}

		/// <summary>
		/// Cloning goes through the copy constructor, which hands the copying to the base class.
		/// </summary>
		protected override object Clone()
		{
			return new TelvarenFocusPlugInSettings(this);
		}
	}
}
