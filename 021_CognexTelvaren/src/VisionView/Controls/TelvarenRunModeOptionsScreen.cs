/*
 * Builds the run-time options screen for one or more connected systems: job load, save, save-as
 * and delete with a folder list, the filmstrip reject-action selector, log on or off, clearing
 * alerts, configuration editing, setup and language buttons. BindServices is the central refresh
 * path: it looks up each service from the system group, subscribes to that service's change
 * events, and then shows, hides, enables and lays out the matching controls. The constructor calls
 * it first, and it runs again when the connection state flips, after configuration editing, and
 * after a load, save or delete. Service events and list selection changes drive the narrower
 * refreshes, UpdateJobManagementButtons and UpdateControls. Dispose and OnClosed detach the
 * handlers this screen attached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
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
using Cognex.Telvaren.Services;
using Cognex.Telvaren.UserInterface;
using Cognex.VisionView.Common;
using Cognex.VisionView.Platform;

namespace Cognex.Telvaren.VisionView.Controls
{
	//
	// Summary:
	//     Provides a screen to allow changing runtime options among active systems.
	internal class TelvarenRunModeOptionsScreen : TelvarenScreen
	{
		//
		// Summary:
		//     Initializes a new instance
		public TelvarenRunModeOptionsScreen(TelvarenSystemConnection[] activeConnections, TelvarenSystemGroup systemGroup, bool rqHidden)
		{
			// Layout stays suspended while the designer controls are built and the services are
			// bound, so the many size and visibility changes below are applied in one pass at
			// ResumeLayout.
			base.SuspendLayout();
			InitializeComponent();
			_closePresenter = new TelvarenOKCancelPresenter(this, btnDone, null);
			// The two highlight colours come from the selector's designer colours: the specified
			// colour is its selected-button colour, and the unspecified colour is the plain button
			// colour merged with it. They replace the field initialisers and are used later by
			// UpdatedRejectActionSelector.
			_specifiedSelectedColor = new TelvarenColor(selectMode.SelectedButtonBackColor.ToArgb());
			_unspecifiedSelectedColor = new TelvarenColor(selectMode.ButtonBackColor.ToArgb());
			_unspecifiedSelectedColor = _unspecifiedSelectedColor.Merge(_specifiedSelectedColor, 2);
			// Keeps the designer caption of the inner filmstrip box so it can be restored when the
			// reject service supplies no label of its own.
			_defaultRejectActionLabel = grpFilmstripInner.Text;
			_activeConnections = activeConnections;
			_systemGroup = systemGroup;
			// The array needs at least one element: with an empty array, the else branch reads
			// element 0 and throws.
			if (_activeConnections.Length > 1)
			{
				// With several systems the screen treats them as connected and does not follow
				// connection state, so BindServices is not re-run on connection changes.
				lblTitle.Text = Strings.OptionsAllSystems;
				_isConnected = true;
			}
			else
			{
				lblTitle.Text = (Strings.OptionsOneSystem + _activeConnections[0].DisplayName);
				// With a single system, its connection changes are tracked and trigger a rebind
				// when the link comes up or goes down; OnClosed removes this handler.
				_activeConnections[0].ConnectionStateChanged += TelvarenRunModeOptionsScreen_ConnectionStateChanged;
				_isConnected = (_activeConnections[0].ConnectionState == TelvarenConnectionState.Established);
			}
			BindServices();
			// Attached after InitializeComponent so that designer-time resizing of the group does
			// not run ArrangeJobButtons before the services exist.
			grpManageJob.Resize += grpManageJob_Resize;
			base.ResumeLayout(false);
			Refresh();
		}
		

		//
		// Summary:
		//     Resizes the screen controls when the screen is resized.
		//
		// Parameters:
		//   e:
		//     An EventArgs object that contains the event data.
		protected override void OnResize(EventArgs e)
		{
			// Under 480 pixels of height the reject-action selector is shrunk to 100 pixels;
			// ArrangeJobButtons uses the same threshold for its compact button layout.
			if (Height < 480)
			{
				selectMode.Height = 100;
			}
			base.OnResize(e);
		}

		private void BindServices()
		{
			// Does nothing while the application presenter reports it is closing, so a late
			// connection or configuration event cannot rebind against services that are shutting
			// down.
			if (TelvarenPlatformServices.GetService<ITelvarenApplicationPresenter>() is TelvarenApplicationPresenter telvarenApplicationPresenter && telvarenApplicationPresenter.Closing)
			{
				return;
			}
			try
			{
				BeginUpdate();
				TelvarenOperatorControls operatorControls = TelvarenVisionViewSettings.CurrentSettings.OperatorControls;
				// Order matters here: UpdateJobManagementServices must run before
				// UpdateJobManagementGroupControls, because the group controls read
				// _changeJobService and _folderEntryListService, which that call sets.
				UpdateSetupButton(operatorControls);
				UpdateLanguageButton(operatorControls);
				UpdateConfigurationButton(operatorControls);
				UpdateJobManagementServices(operatorControls);
				UpdateJobManagementGroupControls(operatorControls);
				UpdateSystemEventService();
				UpdateFilmstripControls(operatorControls);
				ParentChanged += TelvarenRunModeOptionsScreen_ParentChanged;
				// Re-enables the screen, which LoadSelectedJob and DoSaveJob disable during long
				// operations; BindServices runs again after those operations end.
				base.Enabled = true;
				UpdateControls();
			}
			finally
			{
				EndUpdate();
			}
		}

		/// <summary>
		/// Rebinds the change, save, delete and startup services for the current system group, then
		/// picks a folder list source: the group's own folder service if it has one, or else an
		/// adapter that shows the change-job service's job names as one flat list.
		/// </summary>
		private void UpdateJobManagementServices(TelvarenOperatorControls ctrls)
		{
			UpdateChangeJobService();
			// When the service supports several storage locations but the operator may not choose
			// one, the first location is forced, so listing and loading always use a known
			// location.
			if (_changeJobService is ITelvarenChangeJobServiceWithLocation && (ctrls & TelvarenOperatorControls.ChangeJobLocation) == 0)
			{
				ITelvarenChangeJobServiceWithLocation telvarenChangeJobServiceWithLocation = _changeJobService as ITelvarenChangeJobServiceWithLocation;
				telvarenChangeJobServiceWithLocation.CurrentJobStorageLocation = telvarenChangeJobServiceWithLocation.CurrentJobStorageLocations[0];
			}
			UpdateSaveJobService();
			UpdateDeleteJobService();
			UpdateSetAsStartupJobService();
			_folderEntryListService = ((ITelvarenFolderEntryListService)_systemGroup.GetService(typeof(ITelvarenFolderEntryListService))) ?? new ChangeJobServiceFolderEntryListAdapter(_changeJobService);
		}

		/// <summary>
		/// Each Update*Service method follows the same pattern: detach from the old instance, look
		/// up a new one only if the matching operator-control flag is set, then attach to the new
		/// one. A service that is not permitted therefore stays null, and its button stays
		/// inactive.
		/// </summary>
		private void UpdateDeleteJobService()
		{
			if (_deleteJobService != null)
			{
				_deleteJobService.DeleteJobEnabledChanged -= UpdateJobManagementButtons;
				_deleteJobService = null;
			}
			if ((TelvarenVisionViewSettings.CurrentSettings.OperatorControls & TelvarenOperatorControls.ChangeJobDelete) != 0)
			{
				_deleteJobService = (_systemGroup.GetService(typeof(ITelvarenDeleteJobService)) as ITelvarenDeleteJobService);
			}
			if (_deleteJobService != null)
			{
				_deleteJobService.DeleteJobEnabledChanged += UpdateJobManagementButtons;
			}
		}

		private void UpdateChangeJobService()
		{
			if (_changeJobService != null)
			{
				_changeJobService.ChangeJobEnabledChanged -= UpdateJobManagementButtons;
				_changeJobService.ActiveJobNameChanged -= _changeJobService_ActiveJobNameChanged;
				_changeJobService = null;
			}
			if ((TelvarenVisionViewSettings.CurrentSettings.OperatorControls & TelvarenOperatorControls.ChangeJob) != 0)
			{
				_changeJobService = (_systemGroup.GetService(typeof(ITelvarenChangeJobService)) as ITelvarenChangeJobService);
			}
			if (_changeJobService != null)
			{
				_changeJobService.ChangeJobEnabledChanged += UpdateJobManagementButtons;
				_changeJobService.ActiveJobNameChanged += _changeJobService_ActiveJobNameChanged;
			}
		}

		private void UpdateSaveJobService()
		{
			if (_saveJobService != null)
			{
				_saveJobService.SaveJobEnabledChanged -= UpdateJobManagementButtons;
				_saveJobService = null;
			}
			// A save service is bound when either Save or Save As is permitted;
			// UpdateJobManagementButtons then decides which of the two buttons is active.
			if ((TelvarenVisionViewSettings.CurrentSettings.OperatorControls & (TelvarenOperatorControls.ChangeJobSave | TelvarenOperatorControls.ChangeJobSaveAs)) != 0)
			{
				_saveJobService = (_systemGroup.GetService(typeof(ITelvarenSaveJobService)) as ITelvarenSaveJobService);
			}
			if (_saveJobService != null)
			{
				_saveJobService.SaveJobEnabledChanged += UpdateJobManagementButtons;
			}
		}

		private void UpdateSetAsStartupJobService()
		{
			// Bound without an operator-control check and without events; SetAsStartup and
			// TrySetAsStartup only read it when a job is saved or loaded.
			_startupJobService = (_systemGroup.GetService(typeof(ITelvarenStartupJobService)) as ITelvarenStartupJobService);
		}

		private void UpdateSystemEventService()
		{
			if (_systemEventService != null)
			{
				_systemEventService.CurrentEventsChange -= _systemEventService_CurrentEventsChange;
				_systemEventService = null;
			}
			// Alerts are offered whenever the group provides an event service;
			// UpdateSystemEventControls enables the Clear button only while events are pending.
			_systemEventService = (_systemGroup.GetService(typeof(ITelvarenSystemEventNotificationService)) as ITelvarenSystemEventNotificationService);
			if (_systemEventService != null)
			{
				_systemEventService.CurrentEventsChange += _systemEventService_CurrentEventsChange;
			}
		}

		private void UpdateLogonService()
		{
			if (_logonService != null)
			{
				_logonService.OperatorLogonChanged -= _logonService_OperatorLogonChanged;
				_logonService = null;
			}
			// A logon service is used only when authentication is requested and there is something
			// to authenticate: a sensor user password, or an operator name prompt. The service
			// comes from this screen's own provider, not from the system group.
			if (TelvarenVisionViewSettings.CurrentSettings.RequestOperatorAuthentication && (!string.IsNullOrEmpty(TelvarenVisionViewSettings.CurrentSettings.SensorUserPassword) || TelvarenVisionViewSettings.CurrentSettings.RequestOperatorName))
			{
				_logonService = (((ITelvarenServiceProvider)this).GetService(typeof(ITelvarenLogonService)) as ITelvarenLogonService);
			}
			if (_logonService != null)
			{
				_logonService.OperatorLogonChanged += _logonService_OperatorLogonChanged;
			}
		}

		/// <summary>
		/// Shows either a selector with icons for choosing a storage location or a read-only label
		/// naming the current location, and moves the top of the job list to sit under whichever
		/// one is shown.
		/// </summary>
		private void UpdateLocationControls(TelvarenOperatorControls ctrls)
		{
			try
			{
				lblJobLocation.Visible = false;
				selectJobLocation.Visible = false;
				if (_changeJobService is ITelvarenChangeJobServiceWithLocationIcons)
				{
					ITelvarenChangeJobServiceWithLocationIcons telvarenChangeJobServiceWithLocationIcons = _changeJobService as ITelvarenChangeJobServiceWithLocationIcons;
					if ((ctrls & TelvarenOperatorControls.ChangeJobLocation) != 0)
					{
						List<TelvarenSelectionOption> list = new List<TelvarenSelectionOption>();
						foreach (Image item in telvarenChangeJobServiceWithLocationIcons.CurrentJobStorageLocationIcons)
						{
							list.Add(new TelvarenSelectionOption
							{
								Text = "",
								Image = item
							});
						}
						selectJobLocation.Choices = list.ToArray();
						selectJobLocation.MaxSelections = list.Count;
						// Each location icon gets a 52-pixel button, and the selector is
						// right-aligned to the list, so three locations take 156 pixels ending at
						// lstJobs.Right.
						selectJobLocation.Width = list.Count * 52;
						selectJobLocation.Left = lstJobs.Right - selectJobLocation.Width;
						selectJobLocation.Visible = true;
						lblJobLocation.Visible = false;
						// Selects the button whose index matches the current location in the
						// service's location array; if the location is not in the array, IndexOf
						// gives -1.
						selectJobLocation.SelectedIndex = Array.IndexOf(telvarenChangeJobServiceWithLocationIcons.CurrentJobStorageLocations, telvarenChangeJobServiceWithLocationIcons.CurrentJobStorageLocation);
						// Moves the list top to one pixel above the selector's bottom edge while
						// keeping the list bottom fixed. Height is computed from the old Bottom
						// before Top moves; reversing the two lines would shift the whole list
						// instead.
						int num = selectJobLocation.Bottom - 1;
						lstJobs.Height = lstJobs.Bottom - num;
						lstJobs.Top = num;
					}
					else
					{
						lblJobLocation.Visible = true;
						selectJobLocation.Visible = false;
						lblJobLocation.Text = telvarenChangeJobServiceWithLocationIcons.CurrentJobStorageLocation;
					}
				}
				else
				{
					ITelvarenChangeJobServiceWithLocation telvarenChangeJobServiceWithLocation = _changeJobService as ITelvarenChangeJobServiceWithLocation;
					if (telvarenChangeJobServiceWithLocation != null)
					{
						lblJobLocation.Visible = true;
						selectJobLocation.Visible = false;
						lblJobLocation.Text = telvarenChangeJobServiceWithLocation.CurrentJobStorageLocation;
					}
					int bottom = lblJobLocation.Bottom;
					lstJobs.Height = lstJobs.Bottom - bottom;
					lstJobs.Top = bottom;
				}
			}
			catch
			{
				// Any failure while reading locations or icons hides both location controls, and
				// the list keeps its current bounds.
				lblJobLocation.Visible = false;
				selectJobLocation.Visible = false;
			}
		}

		private void UpdateSystemEventControls()
		{
			if (_systemEventService != null)
			{
				btnClearAlerts.Visible = true;
				btnClearAlerts.Enabled = (_systemEventService.CurrentEvents.Length != 0);
			}
			else
			{
				btnClearAlerts.Visible = false;
				btnClearAlerts.Enabled = false;
			}
		}

		/// <summary>
		/// Without a change-job service the whole job group is hidden. Otherwise it fills the
		/// location controls, caption, list and buttons inside one BeginUpdate/EndUpdate pair on
		/// the group.
		/// </summary>
		private void UpdateJobManagementGroupControls(TelvarenOperatorControls ctrls)
		{
			if (_changeJobService == null)
			{
				grpManageJob.Visible = false;
				grpManageJob.Enabled = false;
				return;
			}
			grpManageJob.BeginUpdate();
			UpdateLocationControls(ctrls);
			if (!string.IsNullOrEmpty(_changeJobService.JobText))
			{
				// The service's own word for a job, when it provides one, replaces the default and
				// is reused in every caption and message on this screen.
				_termForJob = _changeJobService.JobText;
			}
			// The group caption from the designer is a format string whose placeholder receives
			// the job term.
			grpManageJob.Text = string.Format(grpManageJob.Text, _termForJob);
			UpdateJobListControl();
			grpManageJob.Active = true;
			grpManageJob.Enabled = true;
			UpdateJobManagementButtons(ctrls);
			grpManageJob.EndUpdate();
		}

		private void UpdateConfigurationButton(TelvarenOperatorControls ctrls)
		{
			_systemConfiguration = (_systemGroup.GetService(typeof(ITelvarenComponentConfigurationService)) as ITelvarenComponentConfigurationService);
			_systemConfigurationWithNotify = (_systemConfiguration as ITelvarenComponentConfigurationWithNotifyService);
			// The configuration button appears only when a configuration service exists and the
			// operator may use it; a caption supplied by the service replaces the designer text.
			bool flag = _systemConfiguration != null && (ctrls & TelvarenOperatorControls.ComponentConfiguration) != 0;
			btnEditConfiguration.Visible = flag;
			btnEditConfiguration.Enabled = flag;
			if (flag)
			{
				string editConfigurationCaption = _systemConfiguration.EditConfigurationCaption;
				if (!string.IsNullOrEmpty(editConfigurationCaption))
				{
					btnEditConfiguration.Text = editConfigurationCaption;
				}
			}
		}

		private void UpdateLanguageButton(TelvarenOperatorControls ctrls)
		{
			bool flag = (ctrls & TelvarenOperatorControls.ChangeLanguage) != 0;
			btnLanguage.Visible = flag;
			btnLanguage.Enabled = flag;
		}

		/// <summary>
		/// Active decides whether a button gets a slot in ArrangeJobButtons. Enabled reflects the
		/// current state, such as a selected entry or the service's enabled flag. Load is also
		/// active whenever the group has a folder service, so folders can be browsed even without
		/// load permission.
		/// </summary>
		private void UpdateJobManagementButtons(TelvarenOperatorControls ctrls)
		{
			btnLoadJob.Active = (_systemGroup.GetService(typeof(ITelvarenFolderEntryListService)) != null || ((ctrls & TelvarenOperatorControls.ChangeJobLoad) > TelvarenOperatorControls.None && _changeJobService != null));
			btnSaveJob.Active = ((ctrls & TelvarenOperatorControls.ChangeJobSave) > TelvarenOperatorControls.None && _saveJobService != null);
			btnSaveJobAs.Active = ((ctrls & TelvarenOperatorControls.ChangeJobSaveAs) > TelvarenOperatorControls.None && _saveJobService != null);
			btnDeleteJob.Active = ((ctrls & TelvarenOperatorControls.ChangeJobDelete) > TelvarenOperatorControls.None && _deleteJobService != null);
			btnLoadJob.Enabled = IsJobLoadButtonEnabled;
			btnSaveJob.Enabled = IsSaveButtonEnabled;
			// Save As needs only a save service that allows saving, while Save also needs a
			// current job name to overwrite.
			btnSaveJobAs.Enabled = JobCanBeSaved;
			btnDeleteJob.Enabled = IsDeleteJobButtonEnabled;
			ArrangeJobButtons();
		}

		private void UpdateSetupButton(TelvarenOperatorControls ctrls)
		{
			bool flag = (ctrls & TelvarenOperatorControls.Setup) != 0;
			btnSetup.Visible = flag;
			btnSetup.Enabled = flag;
		}

		private void UpdateJobListControl()
		{
			// If the operator can neither change, save nor delete a job, and the folder service
			// reports no error, a text explanation replaces the browsable list.
			if (!JobCanBeChanged && !JobCanBeSaved && !JobCanBeDeleted && _folderEntryListService.ErrorMessage == null)
			{
				ShowUnableToChangeOrSaveMessage();
				return;
			}
			// The last folder for the current location is restored before the controller is built,
			// so the controller opens in that folder. The controller marks the active job with the
			// prefix "» ".
			ChangeToLastUsedFolder();
			lstJobs.Items.FormattedRowHeight = 50f;
			_folderEntryListBoxController = new TelvarenFolderEntryListBoxController(lstJobs, _folderEntryListService, "» ", ActiveJobName);
		}

		private void UpdateFilmstripControls(TelvarenOperatorControls ctrls)
		{
			ITelvarenResultsQueueService telvarenResultsQueueService = null;
			if ((ctrls & TelvarenOperatorControls.Filmstrip) != 0)
			{
				telvarenResultsQueueService = (_systemGroup.GetService(typeof(ITelvarenResultsQueueService)) as ITelvarenResultsQueueService);
				_rqRejectService = (_systemGroup.GetService(typeof(ITelvarenResultsQueueRejectActionServiceEx)) as ITelvarenResultsQueueRejectActionServiceEx);
			}
			// Auto-save failure reporting is offered only when all three conditions hold: the
			// group has an auto-save service, the settings enable saving rejected images, and the
			// operator may control it.
			bool flag = (_systemGroup.GetService(typeof(ITelvarenResultsQueueAutoSaveService)) as ITelvarenResultsQueueAutoSaveService) != null && TelvarenVisionViewSettings.CurrentSettings.AutomaticallySaveRejectedImages && (ctrls & TelvarenOperatorControls.FilmstripAutoSaveFailedReads) != 0;
			if (telvarenResultsQueueService != null || _rqRejectService != null)
			{
				grpFilmstrip.Visible = true;
				// The reject-action selector needs both the reject service and the reject-actions
				// permission. Without it the group stays visible only when the auto-save checkbox
				// is shown.
				if (_rqRejectService != null && (ctrls & TelvarenOperatorControls.FilmstripRejectActions) != 0)
				{
					string rejectActionLabel = _rqRejectService.RejectActionLabel;
					grpFilmstripInner.Text = (string.IsNullOrEmpty(rejectActionLabel) ? _defaultRejectActionLabel : rejectActionLabel);
					UpdatedRejectActionSelector();
					selectMode.Visible = true;
					chkShowAutosaveFailures.Visible = flag;
					grpFilmstrip.Visible = true;
				}
				else
				{
					selectMode.Visible = false;
					grpFilmstripInner.Text = string.Empty;
					grpFilmstrip.Visible = (chkShowAutosaveFailures.Visible = flag);
				}
			}
			else
			{
				selectMode.Visible = false;
				grpFilmstripInner.Text = string.Empty;
				grpFilmstrip.Visible = (chkShowAutosaveFailures.Visible = flag);
			}
		}

		private void UpdateLogonControls()
		{
			if (_logonService == null || !TelvarenVisionViewSettings.CurrentSettings.RequestOperatorAuthentication)
			{
				btnLogOff.Visible = false;
				btnLogOff.Enabled = false;
				return;
			}
			btnLogOff.Visible = true;
			btnLogOff.Enabled = true;
			// A logged-on operator sees a green log-off button, named after the operator when a
			// name was given and no external logon plug-in is enabled. Otherwise a blue-grey
			// log-on button is shown.
			if (_logonService.OperatorIsLoggedOn)
			{
				ITelvarenExternalLogonService telvarenExternalLogonService = TelvarenApplication.GetPlugInManager().GetService(typeof(ITelvarenExternalLogonService)) as ITelvarenExternalLogonService;
				bool flag = telvarenExternalLogonService?.GetIsEnabled() ?? false;
				btnLogOff.BackColor = Color.FromArgb(TelvarenColors.FernGreen.Argb);
				string operatorProvidedSensorUserName = TelvarenVisionViewSettings.CurrentSettings.OperatorProvidedSensorUserName;
				btnLogOff.Text = (string.IsNullOrEmpty(operatorProvidedSensorUserName) || flag) ? Strings.LogOff : string.Format(Strings.LogOffUser, operatorProvidedSensorUserName);
			}
			else
			{
				btnLogOff.BackColor = Color.FromArgb(TelvarenColors.BlueGray.Argb);
				btnLogOff.Text = Strings.LogOn;
			}
		}

		/// <summary>
		/// Refreshes the parts that change while the screen is open: logon, the auto-save checkbox
		/// and alerts. The IsDisposed guard covers late logon or parent events that arrive after
		/// the screen is disposed.
		/// </summary>
		private void UpdateControls()
		{
			if (IsDisposed)
			{
				return;
			}
			BeginUpdate();
			UpdateLogonService();
			UpdateLogonControls();
			chkShowAutosaveFailures.Checked = TelvarenVisionViewSettings.CurrentSettings.ShowUserAutoSaveFailures;
			UpdateSystemEventControls();
			EndUpdate();
		}

		/// <summary>
		/// Shows the reject action shared by all active connections. Each connection's effective
		/// action is its own setting, or the global filmstrip setting if its own is Undefined. If
		/// the effective actions differ, nothing is selected. The flag set here stops
		/// selectMode_SelectedIndexChanged from writing this programmatic selection back to the
		/// settings.
		/// </summary>
		private void UpdatedRejectActionSelector()
		{
			if (_rqRejectService == null)
			{
				return;
			}
			_ignoreRejectActionChange = true;
			try
			{
				selectMode.BeginUpdate();
				TelvarenFilmstripRejectAction telvarenFilmstripRejectAction = TelvarenFilmstripRejectAction.Undefined;
				TelvarenFilmstripRejectAction filmstripRejectAction = TelvarenVisionViewSettings.CurrentSettings.FilmstripRejectAction;
				TelvarenFilmstripRejectAction telvarenFilmstripRejectAction2 = filmstripRejectAction;
				bool flag = false;
				int num = _activeConnections.Length;
				if (num > 0)
				{
					// Example: the global setting is Pause, the first connection is Undefined and
					// the second is Continue. The first is effectively Pause and the second
					// Continue, so they differ and the selection is cleared. If every connection
					// is Undefined, Pause is shown in the unspecified colour.
					telvarenFilmstripRejectAction = TelvarenVisionViewRejectActionSettings.CurrentSettings.GetRejectAction(_activeConnections[0].BrowseName);
					if (telvarenFilmstripRejectAction != TelvarenFilmstripRejectAction.Undefined)
					{
						telvarenFilmstripRejectAction2 = telvarenFilmstripRejectAction;
					}
					for (int i = 1; i < num; i++)
					{
						TelvarenFilmstripRejectAction rejectAction = TelvarenVisionViewRejectActionSettings.CurrentSettings.GetRejectAction(_activeConnections[i].BrowseName);
						TelvarenFilmstripRejectAction telvarenFilmstripRejectAction3 = (rejectAction == TelvarenFilmstripRejectAction.Undefined) ? filmstripRejectAction : rejectAction;
						if (telvarenFilmstripRejectAction3 != telvarenFilmstripRejectAction2)
						{
							flag = true;
							break;
						}
						if (rejectAction != TelvarenFilmstripRejectAction.Undefined)
						{
							// telvarenFilmstripRejectAction tracks whether any connection has an
							// explicit action. That decides between the specified and unspecified
							// highlight colours below.
							telvarenFilmstripRejectAction = rejectAction;
						}
					}
				}
				if (flag)
				{
					selectMode.SelectedIndex = -1;
				}
				else
				{
					// The specified colour is used when at least one connection has its own
					// explicit action; the unspecified colour when all of them follow the global
					// setting.
					selectMode.SelectedButtonBackColor = (Color)((telvarenFilmstripRejectAction == TelvarenFilmstripRejectAction.Undefined) ? _unspecifiedSelectedColor : _specifiedSelectedColor);
					switch (telvarenFilmstripRejectAction2)
					{
						case TelvarenFilmstripRejectAction.Continue:
							selectMode.SelectedIndex = 0;
							break;
						case TelvarenFilmstripRejectAction.Pause:
							selectMode.SelectedIndex = 1;
							break;
						case TelvarenFilmstripRejectAction.Freeze:
							selectMode.SelectedIndex = 2;
							break;
						default:
							selectMode.SelectedIndex = -1;
							break;
					}
				}
			}
			finally
			{
				selectMode.EndUpdate();
				_ignoreRejectActionChange = false;
			}
		}

		/// <summary>
		/// Fills the job list with explanatory text instead of entries: one row per sentence of the
		/// message, followed by the current job name when a change-job service exists. Selection is
		/// turned off so the rows cannot be picked as jobs.
		/// </summary>
		private void ShowUnableToChangeOrSaveMessage()
		{
			lstJobs.BeginUpdate();
			lstJobs.Clear();
			lstJobs.AllowSelection = false;
			// The message is shown only when the online/offline service reports Yes; if the
			// service is missing or reports anything else, the text is empty and only the current
			// job rows remain.
			TelvarenCondition telvarenCondition = ((_systemGroup.GetService(typeof(ITelvarenOnlineOfflineService)) as ITelvarenOnlineOfflineService) is ITelvarenOnlineOfflineService telvarenOnlineOfflineService) ? telvarenOnlineOfflineService.IsOnline : TelvarenCondition.No;
			string text = (telvarenCondition != TelvarenCondition.Yes) ? string.Empty : ((!btnSaveJob.Active && !btnSaveJobAs.Active) ? Strings.JobChangeIsNotAllowedAtThisTime : ((!btnLoadJob.Active) ? Strings.JobSaveIsNotAllowedAtThisTime : Strings.JobChangeOrSaveIsNotAllowedAtThisTime));
			if (!string.IsNullOrEmpty(text))
			{
				text = string.Format(text, _termForJob.ToLower());
				// A line break after each ASCII or full-width period and semicolon makes each
				// sentence its own list row; empty pieces left after trimming are skipped.
				text = text.Replace(".", ".\n");
				text = text.Replace(";", ";\n");
				text = text.Replace("。", "。\n");
				text = text.Replace("；", "；\n");
				string[] array = text.Split('\n');
				string[] array2 = array;
				foreach (string text2 in array2)
				{
					string text3 = text2.Trim();
					if (text3.Length > 0)
					{
						lstJobs.AddTextItem(text3);
					}
				}
				lstJobs.Items.FormattedRowHeight = GetJobListRowHeight();
				// A padding row is appended when the computed row height is under 50, so short
				// messages still leave a gap before the current-job rows.
				if (lstJobs.Items.FormattedRowHeight < 50f)
				{
					lstJobs.AddTextItem(string.Empty);
				}
			}
			if (_changeJobService != null)
			{
				lstJobs.AddTextItem(string.Format(Strings.CurrentJobIs, _termForJob.ToLower()));
				lstJobs.AddTextItem(ActiveJobName);
			}
			lstJobs.ShowGrid = false;
			lstJobs.EndUpdate();
		}

		/// <summary>
		/// Estimates a row height from the longest item text, assuming a fixed pixel width per
		/// character (11, or 21 for Korean). Example: 60 characters in a 330-pixel list gives 30
		/// characters per line, so ceil(60 / 30) = 2 lines, and 2 × 25 = 50.
		/// </summary>
		private int GetJobListRowHeight()
		{
			int num = 0;
			int i;
			for (i = 0; i < lstJobs.Items.Count; i++)
			{
				if (num < lstJobs.GetItemText(i).Length)
				{
					num = lstJobs.GetItemText(i).Length;
				}
			}
			float num2 = 11f;
			if (TelvarenVisionViewSettings.CurrentSettings.CultureName.StartsWith("ko"))
			{
				num2 = 21f;
			}
			return (int)Math.Ceiling((float)((float)num / ((float)lstJobs.Width / num2))) * 25;
		}

		/// <summary>
		/// Restores the folder last visited for the current storage location; with no saved entry
		/// the folder service keeps its current folder.
		/// </summary>
		private void ChangeToLastUsedFolder()
		{
			if (_changeJobService is ITelvarenChangeJobServiceWithLocation)
			{
				ITelvarenChangeJobServiceWithLocation telvarenChangeJobServiceWithLocation = _changeJobService as ITelvarenChangeJobServiceWithLocation;
				if (_lastUsedFolder.TryGetValue(telvarenChangeJobServiceWithLocation.CurrentJobStorageLocation, out var value))
				{
					_folderEntryListService.ChangeToFolder(value);
				}
			}
		}

		/// <summary>
		/// Saves the controller's current folder under the current storage location key, so each
		/// location remembers its own folder for ChangeToLastUsedFolder.
		/// </summary>
		private void SaveLastUserFolder()
		{
			if (_changeJobService is ITelvarenChangeJobServiceWithLocation)
			{
				string currentJobStorageLocation = (_changeJobService as ITelvarenChangeJobServiceWithLocation).CurrentJobStorageLocation;
				_lastUsedFolder[currentJobStorageLocation] = _folderEntryListBoxController.CurrentFolder.FullPath;
			}
		}

		private bool IsSaveButtonEnabled => JobCanBeSaved && !string.IsNullOrEmpty(ActiveJobName);

		/// <summary>
		/// Delete needs a selected entry that is a job file; folders cannot be deleted from this
		/// screen.
		/// </summary>
		private bool IsDeleteJobButtonEnabled => JobCanBeDeleted && _folderEntryListBoxController != null && _folderEntryListBoxController.SelectedEntry != null && !_folderEntryListBoxController.SelectedEntry.IsFolder;

		private bool IsJobLoadButtonEnabled
		{
			get
			{
				if (_folderEntryListBoxController == null || _folderEntryListBoxController.SelectedEntry == null)
				{
					return false;
				}
				// A folder entry is always loadable, because loading a folder only opens it; a job
				// entry needs change-job permission plus the ChangeJobLoad operator control.
				return (JobCanBeChanged && (TelvarenVisionViewSettings.CurrentSettings.OperatorControls & TelvarenOperatorControls.ChangeJobLoad) > TelvarenOperatorControls.None) || _folderEntryListBoxController.SelectedEntry.IsFolder;
			}
		}

		private void _changeJobService_ActiveJobNameChanged(object sender, EventArgs e)
		{
			if (_folderEntryListBoxController != null)
			{
				_folderEntryListBoxController.HighlightedEntry = ActiveJobName;
			}
		}

		private void _systemEventService_CurrentEventsChange(object sender, EventArgs e)
		{
			UpdateSystemEventControls();
		}

		/// <summary>
		/// Refreshes the logon, alert and checkbox state whenever the screen is placed in a parent,
		/// so a screen that is shown again reflects current settings.
		/// </summary>
		private void TelvarenRunModeOptionsScreen_ParentChanged(object sender, EventArgs e)
		{
			if (Parent != null)
			{
				UpdateControls();
			}
		}

		/// <summary>
		/// Rebinds only when the established state actually changes, so repeated notifications of
		/// the same state cost nothing. Exceptions are logged rather than passed back to the
		/// connection raising the event.
		/// </summary>
		private void TelvarenRunModeOptionsScreen_ConnectionStateChanged(object sender, EventArgs e)
		{
			try
			{
				bool flag = _activeConnections[0].ConnectionState == TelvarenConnectionState.Established;
				if (_isConnected != flag)
				{
					_isConnected = flag;
					BindServices();
				}
			}
			catch (Exception e2)
			{
				TelvarenApplication.LogCriticalException("TelvarenRunModeOptionsScreen_ConnectionStateChanged", e2);
			}
		}

		/// <summary>
		/// Event-signature overload shared by the change, save and delete services' enabled-changed
		/// events and by lstJobs.SelectionChanged; it reads the current operator controls each
		/// time.
		/// </summary>
		private void UpdateJobManagementButtons(object sender, EventArgs e)
		{
			try
			{
				UpdateJobManagementButtons(TelvarenVisionViewSettings.CurrentSettings.OperatorControls);
			}
			catch (Exception e2)
			{
				TelvarenApplication.LogCriticalException("ChangeJobService_ChangeJobEnabledChanged", e2);
			}
		}

		private void btnEditConfiguration_Click(object sender, EventArgs e)
		{
			try
			{
				if (_systemConfiguration != null)
				{
					if (_systemConfigurationWithNotify != null)
					{
						// Removing the handler before adding it keeps exactly one subscription
						// across repeated clicks; the completion handler removes it again once
						// editing finishes.
						_systemConfigurationWithNotify.EditConfigurationComplete -= _systemConfiguration_EditConfigurationComplete;
						_systemConfigurationWithNotify.EditConfigurationComplete += _systemConfiguration_EditConfigurationComplete;
					}
					_systemConfiguration.EditConfiguration(base.ScreenContainer);
				}
			}
			catch (Exception ex)
			{
				TelvarenTrace.TraceError("btnEditConfiguration_Click \r\n" + ex.ToString());
			}
		}

		private void _systemConfiguration_EditConfigurationComplete(object sender, EventArgs e)
		{
			try
			{
				// After configuration editing, every service in the group is refreshed first and
				// then rebound, since the set of available services may have changed.
				_systemGroup.UpdateAllServices();
				BindServices();
			}
			finally
			{
				if (_systemConfigurationWithNotify != null)
				{
					_systemConfigurationWithNotify.EditConfigurationComplete -= _systemConfiguration_EditConfigurationComplete;
				}
			}
		}

		/// <summary>
		/// Marks a job as the startup job and returns whether that succeeded. With a startup
		/// service, it sets StartupJob only if the service allows it, yet returns true either way.
		/// Without one, it reloads the job through the change-job service with the startup flag
		/// set.
		/// </summary>
		private bool SetAsStartup(string job)
		{
			if (_startupJobService != null)
			{
				if (_startupJobService.SetStartupJobEnabled)
				{
					_startupJobService.StartupJob = job;
				}
				return true;
			}
			if (_changeJobService != null && _changeJobService.ChangeJobEnabled)
			{
				return LoadSelectedJob(job, true, false);
			}
			return false;
		}

		private bool LoadSelectedJob(string job, bool setAsStartup, bool showProgress)
		{
			try
			{
				if (showProgress)
				{
					ShowInProgressMessage(Strings.JobChangeIsInProgress);
				}
				// Disables the screen and repaints it at once, so the progress text is visible
				// before the blocking ChangeJob call. The screen is re-enabled by the BindServices
				// that callers run afterwards.
				base.Enabled = false;
				Update();
				if (JobCanBeChanged)
				{
					_changeJobService.ChangeJob(job, setAsStartup);
					return true;
				}
				if (showProgress)
				{
					TelvarenMessageBox.Show(this, string.Format(Strings.UnableToChangeJob, _termForJob.ToLower()), null, MessageBoxButtons.OK);
				}
			}
			catch (Exception ex)
			{
				TelvarenTrace.TraceError(ex.Message);
				if (showProgress)
				{
					TelvarenMessageBox.Show(this, string.Format(Strings.UnableToChangeJob, _termForJob.ToLower()), null, MessageBoxButtons.OK);
				}
			}
			return false;
		}

		private void ShowInProgressMessage(string message)
		{
			lstJobs.BeginUpdate();
			lstJobs.Clear();
			lstJobs.AddTextItem(string.Format(message, _termForJob));
			lstJobs.ShowGrid = false;
			lstJobs.EndUpdate();
		}

		/// <summary>
		/// The auto-save checkbox is written to the settings only when the screen closes with OK.
		/// </summary>
		protected override void OnClosed()
		{
			if (base.DialogResult == TelvarenDialogResult.OK)
			{
				TelvarenVisionViewSettings.CurrentSettings.ShowUserAutoSaveFailures = chkShowAutosaveFailures.Checked;
			}
			if (_activeConnections.Length != 0)
			{
				_activeConnections[0].ConnectionStateChanged -= TelvarenRunModeOptionsScreen_ConnectionStateChanged;
			}
			base.OnClosed();
		}

		private void btnSetup_Click(object sender, EventArgs e)
		{
			try
			{
				OnCloseRequest();
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("btnSetup_Click", ex);
			}
		}

		private void btnLanguage_Click(object sender, EventArgs e)
		{
			try
			{
				TelvarenVisionViewLanguageScreen screen = new TelvarenVisionViewLanguageScreen(forceLanguageReset: false);
				base.ScreenContainer.ShowScreen(screen, null);
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("btnLanguage_Click", ex);
			}
		}

		private void btnClearAlerts_Click(object sender, EventArgs e)
		{
			try
			{
				if (_systemEventService != null)
				{
					_systemEventService.ClearAll();
					btnClearAlerts.Enabled = (_systemEventService.CurrentEvents.Length != 0);
				}
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("btnClearAlerts_Click", ex);
			}
		}

		/// <summary>
		/// Also wired to lstJobs.DoubleMouseDown, which is why the enabled check is repeated here.
		/// Opening a folder navigates at once. Loading a job asks for confirmation, then settles
		/// the startup choice, then loads with progress and rebinds.
		/// </summary>
		private void btnLoadJob_Click(object sender, EventArgs e)
		{
			if (!IsJobLoadButtonEnabled)
			{
				return;
			}
			try
			{
				TelvarenFolderEntry selectedEntry = _folderEntryListBoxController.SelectedEntry;
				if (selectedEntry == null)
				{
					return;
				}
				if (selectedEntry.IsFolder)
				{
					// Opening a folder also records it as the last folder for this location and
					// refreshes the buttons, since the selection is lost after navigation.
					_folderEntryListBoxController.ChangeFolder(selectedEntry.Name);
					SaveLastUserFolder();
					UpdateJobManagementButtons(TelvarenVisionViewSettings.CurrentSettings.OperatorControls);
				}
				else if (_changeJobService != null && _changeJobService.ChangeJobEnabled)
				{
					string text = string.Format(Strings.LoadJobConfirm, selectedEntry.Name);
					// selectedEntry is captured before the dialogs, so the entry confirmed is the
					// one loaded even if the list selection changes while a prompt is open.
					TelvarenMessageBox.Show(this, text, Strings.AreYouSure, MessageBoxButtons.YesNo, delegate(TelvarenDialogResult result)
					{
						if (result != TelvarenDialogResult.No)
						{
							TrySetAsStartup(selectedEntry.Name, delegate(bool startup)
							{
								LoadSelectedJob(selectedEntry.FullPath, startup, true);
								BindServices();
							});
						}
					});
				}
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("btnLoadJob_Click", ex);
			}
		}

		/// <summary>
		/// Decides whether the job should also become the startup job and passes that choice to the
		/// callback, possibly after a prompt. With no startup service, it always passes true,
		/// leaving startup handling to ChangeJob; if the service forbids it, it passes false. For a
		/// setting value other than the three cases in the switch, the callback is not called.
		/// </summary>
		private void TrySetAsStartup(string name, SetAsStartupHandler setAsStartupHandler)
		{
			if (_startupJobService == null)
			{
				setAsStartupHandler(setAsStartup: true);
				return;
			}
			if (!_startupJobService.SetStartupJobEnabled)
			{
				setAsStartupHandler(setAsStartup: false);
				return;
			}
			switch (TelvarenVisionViewSettings.CurrentSettings.SetAsStartupAction)
			{
			case TelvarenSetAsStartupAction.PromptUser:
				string title = string.Format(Strings.SetAsStartupJob, _termForJob);
				string message = string.Format(Strings.DoYouWantToSetAsTheStartupJob, name, _termForJob);
				TelvarenMessageBox.Show(this, title, message, MessageBoxButtons.YesNo, delegate(TelvarenDialogResult res)
				{
					setAsStartupHandler(res == TelvarenDialogResult.Yes);
				});
				break;
			case TelvarenSetAsStartupAction.AlwaysOff:
				setAsStartupHandler(setAsStartup: false);
				break;
			case TelvarenSetAsStartupAction.AlwaysOn:
				setAsStartupHandler(setAsStartup: true);
				break;
			}
		}

		/// <summary>
		/// Saves under the active job's file name. If there is no name, the Save As flow starts;
		/// the DoSaveJob call that follows then returns at once because its new name is empty.
		/// </summary>
		private void btnSaveJob_Click(object sender, EventArgs e)
		{
			if (_saveJobService == null || !_saveJobService.SaveJobEnabled)
			{
				return;
			}
			try
			{
				string text = string.Empty;
				if (_changeJobService != null)
				{
					text = Path.GetFileName(ActiveJobName);
				}
				if (string.IsNullOrEmpty(text))
				{
					btnSaveJobAs_Click(sender, e);
				}
				DoSaveJob(text, text);
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("btnSaveJob_Click", ex);
			}
		}

		private void btnSaveJobAs_Click(object sender, EventArgs e)
		{
			try
			{
				if (_saveJobService == null || !_saveJobService.SaveJobEnabled)
				{
					return;
				}
				string jobName = string.Empty;
				if (_changeJobService != null)
				{
					jobName = Path.GetFileName(ActiveJobName);
				}
				// The editable string starts with the active job's file name and is limited to 255
				// characters; its prompt reuses the save-as text with an empty name slot.
				TelvarenEditableString esJob = new TelvarenEditableString(null, jobName, jobName, string.Format(Strings.SaveCurrentJobAs0, _termForJob.ToLower(), string.Empty), 255);
				ITelvarenEditService telvarenEditService = (this as ITelvarenServiceProvider)?.GetService(typeof(ITelvarenEditService)) as ITelvarenEditService;
				if (telvarenEditService != null)
				{
					telvarenEditService.BeginEdit(esJob, TelvarenDialogResult.OK | TelvarenDialogResult.Cancel, string.Empty, delegate(TelvarenDialogResult result)
					{
						if (result == TelvarenDialogResult.OK)
						{
							string text = null;
							string text2 = esJob.Value;
							if (_changeJobService != null)
							{
								text = _changeJobService.JobFileExtension;
							}
							// Appends the job file extension unless the name is unchanged or
							// already ends with it, compared case-insensitively. Example: with an
							// extension of ".ext", the typed name "Line2" is saved as "Line2.ext".
							if (!string.IsNullOrEmpty(text) && text2.ToLower() != jobName.ToLower() && !text2.ToLower().EndsWith(text.ToLower()))
							{
								text2 += text;
							}
							DoSaveJob(jobName, text2);
						}
					});
				}
				else if (!string.IsNullOrEmpty(jobName))
				{
					DoSaveJob(jobName, jobName);
				}
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("btnSaveJob_Click", ex);
			}
		}

		private void btnDeleteJob_Click(object sender, EventArgs e)
		{
			try
			{
				// Reads the selected entry directly; Delete is enabled only when
				// IsDeleteJobButtonEnabled found a selected job file.
				string text = string.Format(Strings.DeleteJobConfirm, _folderEntryListBoxController.SelectedEntry.Name);
				TelvarenMessageBox.Show(this, text, Strings.AreYouSure, MessageBoxButtons.YesNo, delegate(TelvarenDialogResult result)
				{
					if (result == TelvarenDialogResult.Yes)
					{
						DeleteSelectedJob();
						BindServices();
					}
				});
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("btnDeleteJob_Click", ex);
			}
		}

		private void DeleteSelectedJob()
		{
			try
			{
				_deleteJobService.DeleteJob(_folderEntryListBoxController.SelectedEntry.FullPath);
				_folderEntryListBoxController.RefreshListBox();
			}
			catch (Exception ex)
			{
				TelvarenTrace.TraceError(ex.Message);
				TelvarenMessageBox.Show(this, string.Format(Strings.UnableToDeleteJob, _termForJob.ToLower()), null, MessageBoxButtons.OK);
			}
		}

		/// <summary>
		/// Confirms and then performs a save. The confirmation has three forms: same name
		/// (overwrite the current job), new name not yet on the system (save as), or a name that
		/// matches an existing job (replace warning). Names are compared with IsSameJobName, so the
		/// extension and letter case are ignored.
		/// </summary>
		private void DoSaveJob(string currentJobName, string newJobName)
		{
			try
			{
				if (string.IsNullOrEmpty(newJobName) || _saveJobService == null)
				{
					return;
				}
				bool same = true;
				bool flag = true;
				if (!IsSameJobName(currentJobName, newJobName))
				{
					same = false;
					if (_changeJobService != null)
					{
						string[] jobNames = _changeJobService.GetJobNames();
						foreach (string text in jobNames)
						{
							if (IsSameJobName(newJobName, Path.GetFileName(text)))
							{
								flag = false;
								break;
							}
						}
					}
				}
				string title = Strings.AreYouSure;
				string message;
				if (same)
				{
					message = string.Format(Strings.SaveJobConfirm, newJobName);
				}
				else if (flag)
				{
					message = string.Format(Strings.SaveCurrentJobAs0, _termForJob.ToLower(), newJobName);
				}
				else
				{
					message = string.Format(Strings.Job0AlreadyExists, _termForJob.ToLower(), newJobName);
					title = string.Format(string.Format(Strings.DoYouReallyWantToReplaceThisJob, _termForJob.ToLower()));
				}
				TelvarenMessageBox.Show(this, message, title, MessageBoxButtons.YesNo, delegate(TelvarenDialogResult result)
				{
					// The save service is checked again inside the callback, because a rebind
					// while the dialog was open may have cleared it.
					if (_saveJobService != null && result == TelvarenDialogResult.Yes)
					{
						try
						{
							ShowInProgressMessage(Strings.JobSaveIsInProgress);
							base.Enabled = false;
							Update();
							_saveJobService.SaveJob(newJobName);
							ITelvarenOnlineOfflineService obj = _systemGroup.GetService(typeof(ITelvarenOnlineOfflineService)) as ITelvarenOnlineOfflineService;
							TelvarenCondition telvarenCondition = (obj != null) ? obj.IsOnline : TelvarenCondition.No;
							// The startup step and its completion message run only when the
							// online/offline service is missing or does not report Yes. In the Yes
							// case the only follow-up is the rebind in the finally block.
							if (telvarenCondition != TelvarenCondition.Yes)
							{
								string jobName = newJobName;
								TrySetAsStartup(jobName, delegate(bool startup)
								{
									// A completion message is shown unless a startup change was
									// requested and failed. For a save under the same name,
									// SetAsStartup is used; for a new name, the new job is loaded
									// as the startup job, making it the active job.
									TelvarenMessageBox.Show(this, ((!startup || (same ? SetAsStartup(newJobName) : LoadSelectedJob(newJobName, true, false))) ? string.Format(Strings.SaveJobCompleted, _termForJob.ToLower()) : string.Format(Strings.UnableToSaveJob, _termForJob.ToLower())), null, MessageBoxButtons.OK);
									BindServices();
								});
							}
						}
						catch (TelvarenUSBDriveNotFoundException)
						{
							TelvarenMessageBox.Show(this, Strings.USBBackupRestoreUsbNotAvailable, null, MessageBoxButtons.OK);
						}
						catch (TelvarenLimitExceededException ex2)
						{
							TelvarenMessageBox.Show(this, ex2.Message, null, MessageBoxButtons.OK);
						}
						catch (Exception ex3)
						{
							TelvarenTrace.TraceError(ex3.Message);
							TelvarenMessageBox.Show(this, string.Format(Strings.UnableToSaveJob, _termForJob.ToLower()), null, MessageBoxButtons.OK);
						}
						finally
						{
							// Always rebinds, which also re-enables the screen after success or
							// any of the errors above.
							BindServices();
						}
					}
				});
			}
			catch (Exception e)
			{
				TelvarenApplication.LogCriticalException("DoSaveJob", e);
			}
		}

		/// <summary>
		/// Compares two job names case-insensitively after adding the job file extension to any
		/// name that lacks it. Example: with an extension of ".ext", "a" and "A.EXT" both become
		/// names ending in the extension and compare as equal. With no change-job service, the
		/// names are compared as given.
		/// </summary>
		private bool IsSameJobName(string name1, string name2)
		{
			string text = (_changeJobService != null) ? _changeJobService.JobFileExtension : string.Empty;
			string text2 = name1;
			string text3 = name2;
			if (!string.IsNullOrEmpty(text))
			{
				if (!text2.EndsWith(text, StringComparison.OrdinalIgnoreCase))
				{
					text2 += text;
				}
				if (!text3.EndsWith(text, StringComparison.OrdinalIgnoreCase))
				{
					text3 += text;
				}
			}
			return string.Compare(text2, text3, true) == 0;
		}

		/// <summary>
		/// Toggles the operator session. Log-off is immediate; log-on opens the service's
		/// authorization flow and refreshes the controls when it calls back.
		/// </summary>
		private void btnLogOff_Click(object sender, EventArgs e)
		{
			if (_logonService == null)
			{
				return;
			}
			if (_logonService.OperatorIsLoggedOn)
			{
				_logonService.LogOffOperator();
				UpdateControls();
			}
			else
			{
				_logonService.RequestAuthorization(delegate
				{
					UpdateControls();
				});
			}
		}

		/// <summary>
		/// Rounds a requested list height down to a whole number of rows, after allowing for the
		/// border on both sides. Example: h = 300, a border TotalSize of 4 and a row height of 54
		/// give 292 / 54 = 5 rows, so the height is 5 × 54 + 8 = 278.
		/// </summary>
		private void SetJobListHeight(int h)
		{
			int num = h - 2 * lstJobs.Border.TotalSize;
			int num2 = Math.Max(1, (int)lstJobs.RowHeight);
			int height = num / num2 * num2 + 2 * lstJobs.Border.TotalSize;
			lstJobs.Size = new Size(lstJobs.Size.Width, height);
		}

		private void _logonService_OperatorLogonChanged(object sender, EventArgs e)
		{
			try
			{
				if (!base.IsDisposed)
				{
					UpdateControls();
				}
			}
			catch (Exception e2)
			{
				TelvarenApplication.LogCriticalException("_logonService_OperatorLogonChanged", e2);
			}
		}

		/// <summary>
		/// Layout errors during a resize are swallowed, so a resize cannot raise out of the group
		/// box's event.
		/// </summary>
		private void grpManageJob_Resize(object sender, EventArgs e)
		{
			try
			{
				ArrangeJobButtons();
			}
			catch
			{
			}
		}

        /// <summary>
        /// Lays out the active job buttons in one or two rows under the list, filling the list's
        /// width. Two rows are used for four buttons, or when a single row would make buttons
        /// narrower than 170 pixels. Placement order is Load, Delete, Save, Save As. The last
        /// button in each row is stretched to the list's right edge, which takes up rounding
        /// leftovers.
        /// </summary>
        private void ArrangeJobButtons()
        {
            if (btnLoadJob == null)
            {
                return;
            }
            try
            {
                BeginUpdate();
                // The usable width matches the list's margin on both sides of the group.
                int width = grpManageJob.Width - 2 * lstJobs.Left;
                int num = 0;
                if (btnLoadJob.Active)
                {
                    num++;
                }
                if (btnSaveJob.Active)
                {
                    num++;
                }
                if (btnSaveJobAs.Active)
                {
                    num++;
                }
                if (btnDeleteJob.Active)
                {
                    num++;
                }
                num = Math.Max(1, num);
                // Example: 3 active buttons in 400 pixels give (400 − 8) / 3 = 130, below 170, so
                // 2 rows are used with ceil(3 / 2) = 2 per row. The width is then recomputed as
                // (400 − 4) / 2 = 198.
                int width2 = (width - (num - 1) * 4) / num;
                int num2 = (num >= 4 || width2 < 170) ? 2 : 1;
                int num3 = (num + num2 - 1) / num2;
                width2 = (width - (num3 - 1) * 4) / num3;
                btnLoadJob.Width = width2;
                btnSaveJob.Width = width2;
                btnSaveJobAs.Width = width2;
                btnDeleteJob.Width = width2;
                // The compact layout for short screens takes the designer sizes from the resources
                // and reduces them by fixed amounts, so repeated calls do not keep shrinking the
                // controls.
                if (Height < 480)
                {
                    ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(TelvarenRunModeOptionsScreen));
                    Size size = (Size)(componentResourceManager.GetObject(btnLoadJob.Name + ".Size"));
                    btnLoadJob.Height = size.Height - 10;
                    btnSaveJob.Height = size.Height - 10;
                    btnSaveJobAs.Height = size.Height - 10;
                    btnDeleteJob.Height = size.Height - 10;
                    Size size2 = (Size)(componentResourceManager.GetObject(selectJobLocation.Name + ".Size"));
                    selectJobLocation.Height = size2.Height - 5;
                    Size size3 = (Size)(componentResourceManager.GetObject(lstJobs.Name + ".Size"));
                    Point point = (Point)componentResourceManager.GetObject(lstJobs.Name + ".Location");
                    lstJobs.Top = point.Y - 5;
                    lstJobs.Height = size3.Height + num2 * 10 + 5;
                    lstJobs.RowHeight = 50f;
                }
                // The first button row sits num2 rows of (button height + 8) above the group
                // bottom, and the list fills the space above it, less a 4-pixel gap.
                int num4 = grpManageJob.Size.Height - num2 * (btnSaveJob.Height + 8);
                btnLoadJob.Top = num4;
                btnDeleteJob.Top = num4;
                int num5 = num4;
                if (num2 > 1)
                {
                    num5 = btnLoadJob.Bounds.Bottom + 4;
                }
                lstJobs.Size = new Size(width, num4 - 4 - lstJobs.Top);
                int num6 = lstJobs.Left;
                int num7 = num4;
                int num8 = 0;
                if (btnLoadJob.Active)
                {
                    btnLoadJob.Left = num6;
                    btnLoadJob.Top = num7;
                    num8++;
                    // The placement counter ends a row when it reaches a multiple of the per-row
                    // count or the last active button. That button is widened to the list's right
                    // edge, and placement moves to the next row's left edge.
                    if (num8 % num3 == 0 || num8 >= num)
                    {
                        btnLoadJob.Width += lstJobs.Right - btnLoadJob.Right;
                        num6 = lstJobs.Left;
                        num7 += num5 - num4;
                    }
                    else
                    {
                        num6 = btnLoadJob.Right + 4;
                    }
                }
                if (btnDeleteJob.Active)
                {
                    btnDeleteJob.Left = num6;
                    btnDeleteJob.Top = num7;
                    num8++;
                    if (num8 % num3 == 0 || num8 >= num)
                    {
                        btnDeleteJob.Width += lstJobs.Right - btnDeleteJob.Right;
                        num6 = lstJobs.Left;
                        num7 += num5 - num4;
                    }
                    else
                    {
                        num6 = btnDeleteJob.Right + 4;
                    }
                }
                if (btnSaveJob.Active)
                {
                    btnSaveJob.Left = num6;
                    btnSaveJob.Top = num7;
                    num8++;
                    if (num8 % num3 == 0 || num8 >= num)
                    {
                        btnSaveJob.Width += lstJobs.Right - btnSaveJob.Right;
                        num6 = lstJobs.Left;
                        num7 += num5 - num4;
                    }
                    else
                    {
                        num6 = btnSaveJob.Right + 4;
                    }
                }
                if (btnSaveJobAs.Active)
                {
                    btnSaveJobAs.Left = num6;
                    btnSaveJobAs.Top = num7;
                    num8++;
                    if (num8 % num3 == 0 || num8 >= num)
                    {
                        btnSaveJobAs.Width += lstJobs.Right - btnSaveJobAs.Right;
                        num6 = lstJobs.Left;
                        num7 += num5 - num4;
                    }
                    else
                    {
                        num6 = btnSaveJobAs.Right + 4;
                    }
                }
                // The location selector is right-aligned again because the list width may have
                // changed.
                selectJobLocation.Left = lstJobs.Right - selectJobLocation.Width;
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Writes the chosen action for every connection in the system group, keeping each
        /// connection's pause interval; a cleared selection (-1) is stored as Undefined. It then
        /// re-reads the settings so that the highlight colour matches what was stored.
        /// </summary>
        private void selectMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_ignoreRejectActionChange)
			{
				return;
			}
			try
			{
				foreach (TelvarenSystemConnection connection in _systemGroup.Connections)
				{
					string browseName = connection.BrowseName;
					int pauseInterval = TelvarenVisionViewRejectActionSettings.CurrentSettings.GetPauseInterval(browseName);
					TelvarenFilmstripRejectAction rejectAction;
					switch (selectMode.SelectedIndex)
					{
						case 0:
							rejectAction = TelvarenFilmstripRejectAction.Continue;
							break;
						case 1:
							rejectAction = TelvarenFilmstripRejectAction.Pause;
							break;
						case 2:
							rejectAction = TelvarenFilmstripRejectAction.Freeze;
							break;
						default:
							rejectAction = TelvarenFilmstripRejectAction.Undefined;
							break;
					}
					TelvarenVisionViewRejectActionSettings.CurrentSettings.SetRejectBehavior(browseName, rejectAction, pauseInterval);
				}
				UpdatedRejectActionSelector();
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("selectMode_SelectedIndexChanged", ex);
			}
		}

		/// <summary>
		/// Switches the storage location to the chosen button's index, then rebinds the job
		/// services and rebuilds the list and buttons for that location.
		/// </summary>
		private void selectJobLocation_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!(_changeJobService is ITelvarenChangeJobServiceWithLocation telvarenChangeJobServiceWithLocation))
			{
				return;
			}
			telvarenChangeJobServiceWithLocation.CurrentJobStorageLocation = telvarenChangeJobServiceWithLocation.CurrentJobStorageLocations[selectJobLocation.SelectedIndex];
			TelvarenOperatorControls ctrls = TelvarenVisionViewSettings.CurrentSettings.OperatorControls;
			UpdateJobManagementServices(ctrls);
			UpdateJobManagementGroupControls(ctrls);
		}

		private string ActiveJobName => (_changeJobService != null) ? _changeJobService.ActiveJobName : "";

		private bool JobCanBeChanged => _changeJobService != null && _changeJobService.ChangeJobEnabled;

		private bool JobCanBeSaved => _saveJobService != null && _saveJobService.SaveJobEnabled;

		private bool JobCanBeDeleted => _deleteJobService != null && _deleteJobService.DeleteJobEnabled;

		//
		// Summary:
		//     Releases resources.
		//
		// Parameters:
		//   disposing:
		//     true to release managed and unmanaged resources; false to release only unmanaged
		//     resources.
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_changeJobService != null)
				{
					_changeJobService.ChangeJobEnabledChanged -= UpdateJobManagementButtons;
					_changeJobService.ActiveJobNameChanged -= _changeJobService_ActiveJobNameChanged;
					_changeJobService = null;
				}
				if (_saveJobService != null)
				{
					_saveJobService.SaveJobEnabledChanged -= UpdateJobManagementButtons;
					_saveJobService = null;
				}
				if (_deleteJobService != null)
				{
					_deleteJobService.DeleteJobEnabledChanged -= UpdateJobManagementButtons;
					_deleteJobService = null;
				}
				if (_logonService != null)
				{
					_logonService.OperatorLogonChanged -= _logonService_OperatorLogonChanged;
					_logonService = null;
				}
				if (_systemConfigurationWithNotify != null)
				{
					_systemConfigurationWithNotify.EditConfigurationComplete -= _systemConfiguration_EditConfigurationComplete;
					_systemConfigurationWithNotify = null;
				}
				if (_systemEventService != null)
				{
					_systemEventService.CurrentEventsChange -= _systemEventService_CurrentEventsChange;
					_systemEventService = null;
				}
				ParentChanged -= TelvarenRunModeOptionsScreen_ParentChanged;
				grpManageJob.Resize -= grpManageJob_Resize;
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(Cognex.Telvaren.VisionView.Controls.TelvarenRunModeOptionsScreen));
			Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
			Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption2 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
			Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption3 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
			Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption4 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
			Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption5 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
			Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption6 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
			this.lblTitle = new Cognex.Telvaren.Controls.TelvarenLabel();
			this.btnDone = new Cognex.Telvaren.Controls.TelvarenButton();
			this.btnSetup = new Cognex.Telvaren.Controls.TelvarenButton();
			this.grpFilmstrip = new Cognex.Telvaren.Controls.TelvarenGroupBox();
			this.grpFilmstripInner = new Cognex.Telvaren.Controls.TelvarenGroupBox();
			this.chkShowAutosaveFailures = new Cognex.Telvaren.Controls.TelvarenCheckBox();
			this.selectMode = new Cognex.Telvaren.Controls.TelvarenSelector();
			this.btnLanguage = new Cognex.Telvaren.Controls.TelvarenButton();
			this.lstJobs = new Cognex.Telvaren.Controls.TelvarenListBox();
			this.grpManageJob = new Cognex.Telvaren.Controls.TelvarenGroupBox();
			this.selectJobLocation = new Cognex.Telvaren.Controls.TelvarenSelector();
			this.lblJobLocation = new Cognex.Telvaren.Controls.TelvarenLabel();
			this.btnDeleteJob = new Cognex.Telvaren.Controls.TelvarenButton();
			this.btnLoadJob = new Cognex.Telvaren.Controls.TelvarenButton();
			this.btnSaveJob = new Cognex.Telvaren.Controls.TelvarenButton();
			this.btnSaveJobAs = new Cognex.Telvaren.Controls.TelvarenButton();
			this.btnEditConfiguration = new Cognex.Telvaren.Controls.TelvarenButton();
			this.btnLogOff = new Cognex.Telvaren.Controls.TelvarenButton();
			this.btnClearAlerts = new Cognex.Telvaren.Controls.TelvarenButton();
			this.grpFilmstrip.SuspendLayout();
			this.grpFilmstripInner.SuspendLayout();
			this.grpManageJob.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			componentResourceManager.ApplyResources(this.lblTitle, "lblTitle");
			this.lblTitle.BackColor = System.Drawing.Color.Transparent;
			this.lblTitle.BackgroundImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.DiamondPlateDark;
			this.lblTitle.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Flush;
			this.lblTitle.Border.Size = 0;
			this.lblTitle.TelvarenImage = null;
			this.lblTitle.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.lblTitle.Image = null;
			this.lblTitle.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment)(Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft)) | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter));
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment)(Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.TopRight)) | Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter));
			// 
			// btnDone
			// 
			componentResourceManager.ApplyResources(this.btnDone, "btnDone");
			this.btnDone.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
			this.btnDone.TelvarenDisabledImage = null;
			this.btnDone.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnDone.DisabledImage = null;
			this.btnDone.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnDone.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.CheckMark;
			this.btnDone.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment)(Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft)) | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter));
			this.btnDone.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.btnDone.Latched = false;
			this.btnDone.Name = "btnDone";
			this.btnDone.Pushed = false;
			this.btnDone.PushedBackgroundImage = null;
			this.btnDone.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
			this.btnDone.TextDecoration.DropShadow = true;
			// 
			// btnSetup
			// 
			componentResourceManager.ApplyResources(this.btnSetup, "btnSetup");
			this.btnSetup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(68)))), ((int)(((byte)(83)))));
			this.btnSetup.TelvarenButtonImage = null;
			this.btnSetup.TelvarenDisabledImage = null;
			this.btnSetup.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnSetup.DisabledImage = null;
			this.btnSetup.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnSetup.Image = null;
			this.btnSetup.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment)(Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft)) | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter));
			this.btnSetup.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.btnSetup.Latched = false;
			this.btnSetup.Name = "btnSetup";
			this.btnSetup.Pushed = false;
			this.btnSetup.PushedBackgroundImage = null;
			this.btnSetup.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
			this.btnSetup.TextDecoration.DropShadow = true;
			this.btnSetup.Click += new System.EventHandler(this.btnSetup_Click);
			// 
			// grpFilmstrip
			// 
			componentResourceManager.ApplyResources(this.grpFilmstrip, "grpFilmstrip");
			this.grpFilmstrip.BackColor = System.Drawing.Color.Gray;
			this.grpFilmstrip.Border.Margin = 0;
			this.grpFilmstrip.Controls.Add(this.grpFilmstripInner);
			this.grpFilmstrip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(49)))), ((int)(((byte)(60)))));
			this.grpFilmstrip.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment)(Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft)) | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter));
			this.grpFilmstrip.Name = "grpFilmstrip";
			this.grpFilmstrip.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
			this.grpFilmstrip.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(232)))), ((int)(((byte)(170)))));
			// 
			// grpFilmstripInner
			// 
			componentResourceManager.ApplyResources(this.grpFilmstripInner, "grpFilmstripInner");
			this.grpFilmstripInner.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.grpFilmstripInner.Border.Margin = 0;
			this.grpFilmstripInner.Controls.Add(this.chkShowAutosaveFailures);
			this.grpFilmstripInner.Controls.Add(this.selectMode);
			this.grpFilmstripInner.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.grpFilmstripInner.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment)(Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft)) | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter));
			this.grpFilmstripInner.Name = "grpFilmstripInner";
			this.grpFilmstripInner.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
			// 
			// chkShowAutosaveFailures
			// 
			componentResourceManager.ApplyResources(this.chkShowAutosaveFailures, "chkShowAutosaveFailures");
			this.chkShowAutosaveFailures.BackColor = System.Drawing.Color.Transparent;
			this.chkShowAutosaveFailures.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
			this.chkShowAutosaveFailures.Border.IndentSize = 0;
			this.chkShowAutosaveFailures.Border.Margin = 2;
			this.chkShowAutosaveFailures.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangular;
			this.chkShowAutosaveFailures.Border.Size = 0;
			this.chkShowAutosaveFailures.BoxFill.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(184)))));
			this.chkShowAutosaveFailures.BoxFill.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(105)))), ((int)(((byte)(123)))));
			this.chkShowAutosaveFailures.BoxSize = 0;
			this.chkShowAutosaveFailures.Checked = true;
			this.chkShowAutosaveFailures.CheckImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BoxCheck;
			this.chkShowAutosaveFailures.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.chkShowAutosaveFailures.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment)(Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.TopRight)) | Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter));
			this.chkShowAutosaveFailures.Name = "chkShowAutosaveFailures";
			this.chkShowAutosaveFailures.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
			this.chkShowAutosaveFailures.TextDecoration.DropShadow = true;
			// 
			// selectMode
			// 
			componentResourceManager.ApplyResources(this.selectMode, "selectMode");
			this.selectMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.selectMode.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
			telvarenSelectionOption.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.Continue;
			componentResourceManager.ApplyResources(telvarenSelectionOption, "telvarenSelectionOption1");
			telvarenSelectionOption.Value = 0;
			telvarenSelectionOption2.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.Pause;
			componentResourceManager.ApplyResources(telvarenSelectionOption2, "telvarenSelectionOption2");
			telvarenSelectionOption2.Value = 1;
			telvarenSelectionOption3.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.Freeze;
			componentResourceManager.ApplyResources(telvarenSelectionOption3, "telvarenSelectionOption3");
			telvarenSelectionOption3.Value = 2;
			this.selectMode.Choices = new Cognex.Telvaren.Controls.TelvarenSelectionOption[] {
        telvarenSelectionOption,
        telvarenSelectionOption2,
        telvarenSelectionOption3};
			this.selectMode.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.selectMode.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment)(Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft)) | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter));
			this.selectMode.MaxSelections = 3;
			this.selectMode.Name = "selectMode";
			this.selectMode.RenderVertical = true;
			this.selectMode.Secured = true;
			this.selectMode.SelectedButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(119)))), ((int)(((byte)(86)))));
			this.selectMode.SelectedButtonForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.selectMode.SelectedIndex = 0;
			this.selectMode.SelectedValue = 0;
			this.selectMode.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
			this.selectMode.TextDecoration.DropShadow = true;
			this.selectMode.SelectedIndexChanged += new System.EventHandler(this.selectMode_SelectedIndexChanged);
			// 
			// btnLanguage
			// 
			componentResourceManager.ApplyResources(this.btnLanguage, "btnLanguage");
			this.btnLanguage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
			this.btnLanguage.TelvarenDisabledImage = null;
			this.btnLanguage.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnLanguage.DisabledImage = null;
			this.btnLanguage.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnLanguage.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.WorldMap;
			this.btnLanguage.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment)(Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft)) | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter));
			this.btnLanguage.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.btnLanguage.Latched = false;
			this.btnLanguage.Name = "btnLanguage";
			this.btnLanguage.Pushed = false;
			this.btnLanguage.PushedBackgroundImage = null;
			this.btnLanguage.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
			this.btnLanguage.TextDecoration.DropShadow = true;
			this.btnLanguage.Click += new System.EventHandler(this.btnLanguage_Click);
			// 
			// lstJobs
			// 
			this.lstJobs.AllowSelection = true;
			componentResourceManager.ApplyResources(this.lstJobs, "lstJobs");
			this.lstJobs.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.lstJobs.Border.IndentSize = 6;
			this.lstJobs.Border.Inset = true;
			this.lstJobs.Border.Margin = 0;
			this.lstJobs.Border.Size = 2;
			this.lstJobs.DoubleClickEnabled = true;
			this.lstJobs.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(219)))), ((int)(((byte)(66)))));
			this.lstJobs.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment)(Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft)) | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter));
			this.lstJobs.MultipleSelection = false;
			this.lstJobs.Name = "lstJobs";
			this.lstJobs.RowHeight = 54F;
			this.lstJobs.ScrollBarWidth = 50;
			this.lstJobs.ShowGrid = true;
			this.lstJobs.SingleSelection = true;
			this.lstJobs.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
			this.lstJobs.DoubleMouseDown += new System.EventHandler(this.btnLoadJob_Click);
			this.lstJobs.SelectionChanged += new System.EventHandler(this.UpdateJobManagementButtons);
			// 
			// grpManageJob
			// 
			componentResourceManager.ApplyResources(this.grpManageJob, "grpManageJob");
			this.grpManageJob.BackColor = System.Drawing.Color.Gray;
			this.grpManageJob.Border.Margin = 0;
			this.grpManageJob.Controls.Add(this.selectJobLocation);
			this.grpManageJob.Controls.Add(this.lblJobLocation);
			this.grpManageJob.Controls.Add(this.btnDeleteJob);
			this.grpManageJob.Controls.Add(this.lstJobs);
			this.grpManageJob.Controls.Add(this.btnLoadJob);
			this.grpManageJob.Controls.Add(this.btnSaveJob);
			this.grpManageJob.Controls.Add(this.btnSaveJobAs);
			this.grpManageJob.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(49)))), ((int)(((byte)(60)))));
			this.grpManageJob.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment)(Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft)) | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter));
			this.grpManageJob.Name = "grpManageJob";
			this.grpManageJob.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
			this.grpManageJob.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(232)))), ((int)(((byte)(170)))));
			// 
			// selectJobLocation
			// 
			this.selectJobLocation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.selectJobLocation.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
			telvarenSelectionOption4.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.InSight;
			componentResourceManager.ApplyResources(telvarenSelectionOption4, "telvarenSelectionOption4");
			telvarenSelectionOption4.Value = 0;
			telvarenSelectionOption5.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.RestoreFromUSB;
			componentResourceManager.ApplyResources(telvarenSelectionOption5, "telvarenSelectionOption5");
			telvarenSelectionOption5.Value = 1;
			telvarenSelectionOption6.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.NetworkSetup;
			componentResourceManager.ApplyResources(telvarenSelectionOption6, "telvarenSelectionOption6");
			telvarenSelectionOption6.Value = 2;
			this.selectJobLocation.Choices = new Cognex.Telvaren.Controls.TelvarenSelectionOption[] {
        telvarenSelectionOption4,
        telvarenSelectionOption5,
        telvarenSelectionOption6};
			componentResourceManager.ApplyResources(this.selectJobLocation, "selectJobLocation");
			this.selectJobLocation.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.selectJobLocation.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment)(Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.TopRight)) | Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter));
			this.selectJobLocation.MaxSelections = 3;
			this.selectJobLocation.Name = "selectJobLocation";
			this.selectJobLocation.RenderVertical = false;
			this.selectJobLocation.SelectedButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(119)))), ((int)(((byte)(86)))));
			this.selectJobLocation.SelectedButtonForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.selectJobLocation.SelectedIndex = 0;
			this.selectJobLocation.SelectedValue = 0;
			this.selectJobLocation.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
			this.selectJobLocation.TextDecoration.DropShadow = true;
			this.selectJobLocation.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.selectJobLocation.SelectedIndexChanged += new System.EventHandler(this.selectJobLocation_SelectedIndexChanged);
			// 
			// lblJobLocation
			// 
			componentResourceManager.ApplyResources(this.lblJobLocation, "lblJobLocation");
			this.lblJobLocation.BackColor = System.Drawing.Color.Transparent;
			this.lblJobLocation.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
			this.lblJobLocation.Border.IndentSize = 0;
			this.lblJobLocation.Border.Margin = 0;
			this.lblJobLocation.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangular;
			this.lblJobLocation.Border.Size = 0;
			this.lblJobLocation.TelvarenImage = null;
			this.lblJobLocation.Image = null;
			this.lblJobLocation.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((((Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft)
						| Cognex.Telvaren.Drawing.TelvarenAlignment.TopRight)
						| Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter)));
			this.lblJobLocation.Name = "lblJobLocation";
			this.lblJobLocation.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
			this.lblJobLocation.TextDecoration.GlowColor = System.Drawing.Color.PaleGoldenrod;
			// 
			// btnDeleteJob
			// 
			componentResourceManager.ApplyResources(this.btnDeleteJob, "btnDeleteJob");
			this.btnDeleteJob.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
			this.btnDeleteJob.TelvarenDisabledImage = null;
			this.btnDeleteJob.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnDeleteJob.DisabledImage = null;
			this.btnDeleteJob.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnDeleteJob.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.DeleteJob;
			this.btnDeleteJob.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment)(Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft)) | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter));
			this.btnDeleteJob.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.btnDeleteJob.Latched = false;
			this.btnDeleteJob.Name = "btnDeleteJob";
			this.btnDeleteJob.Pushed = false;
			this.btnDeleteJob.PushedBackgroundImage = null;
			this.btnDeleteJob.Secured = true;
			this.btnDeleteJob.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
			this.btnDeleteJob.TextDecoration.DropShadow = true;
			this.btnDeleteJob.Click += new System.EventHandler(this.btnDeleteJob_Click);
			// 
			// btnLoadJob
			// 
			componentResourceManager.ApplyResources(this.btnLoadJob, "btnLoadJob");
			this.btnLoadJob.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
			this.btnLoadJob.TelvarenDisabledImage = null;
			this.btnLoadJob.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnLoadJob.DisabledImage = null;
			this.btnLoadJob.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnLoadJob.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.ChangeJob_32x32;
			this.btnLoadJob.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment)(Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft)) | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter));
			this.btnLoadJob.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.btnLoadJob.Latched = false;
			this.btnLoadJob.Name = "btnLoadJob";
			this.btnLoadJob.Pushed = false;
			this.btnLoadJob.PushedBackgroundImage = null;
			this.btnLoadJob.Secured = true;
			this.btnLoadJob.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
			this.btnLoadJob.TextDecoration.DropShadow = true;
			this.btnLoadJob.Click += new System.EventHandler(this.btnLoadJob_Click);
			// 
			// btnSaveJob
			// 
			componentResourceManager.ApplyResources(this.btnSaveJob, "btnSaveJob");
			this.btnSaveJob.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
			this.btnSaveJob.TelvarenDisabledImage = null;
			this.btnSaveJob.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnSaveJob.DisabledImage = null;
			this.btnSaveJob.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnSaveJob.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.SaveJob;
			this.btnSaveJob.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment)(Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft)) | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter));
			this.btnSaveJob.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.btnSaveJob.Latched = false;
			this.btnSaveJob.Name = "btnSaveJob";
			this.btnSaveJob.Pushed = false;
			this.btnSaveJob.PushedBackgroundImage = null;
			this.btnSaveJob.Secured = true;
			this.btnSaveJob.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
			this.btnSaveJob.TextDecoration.DropShadow = true;
			this.btnSaveJob.Click += new System.EventHandler(this.btnSaveJob_Click);
			// 
			// btnSaveJobAs
			// 
			componentResourceManager.ApplyResources(this.btnSaveJobAs, "btnSaveJobAs");
			this.btnSaveJobAs.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
			this.btnSaveJobAs.TelvarenDisabledImage = null;
			this.btnSaveJobAs.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnSaveJobAs.DisabledImage = null;
			this.btnSaveJobAs.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnSaveJobAs.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.SaveJobAs;
			this.btnSaveJobAs.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment)(Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft)) | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter));
			this.btnSaveJobAs.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.btnSaveJobAs.Latched = false;
			this.btnSaveJobAs.Name = "btnSaveJobAs";
			this.btnSaveJobAs.Pushed = false;
			this.btnSaveJobAs.PushedBackgroundImage = null;
			this.btnSaveJobAs.Secured = true;
			this.btnSaveJobAs.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
			this.btnSaveJobAs.TextDecoration.DropShadow = true;
			this.btnSaveJobAs.Click += new System.EventHandler(this.btnSaveJobAs_Click);
			// 
			// btnEditConfiguration
			// 
			componentResourceManager.ApplyResources(this.btnEditConfiguration, "btnEditConfiguration");
			this.btnEditConfiguration.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
			this.btnEditConfiguration.TelvarenDisabledImage = null;
			this.btnEditConfiguration.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnEditConfiguration.DisabledImage = null;
			this.btnEditConfiguration.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnEditConfiguration.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BlueCaret;
			this.btnEditConfiguration.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment)(Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft)) | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter));
			this.btnEditConfiguration.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.btnEditConfiguration.Latched = false;
			this.btnEditConfiguration.Name = "btnEditConfiguration";
			this.btnEditConfiguration.Pushed = false;
			this.btnEditConfiguration.PushedBackgroundImage = null;
			this.btnEditConfiguration.Secured = true;
			this.btnEditConfiguration.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
			this.btnEditConfiguration.TextDecoration.DropShadow = true;
			this.btnEditConfiguration.Click += new System.EventHandler(this.btnEditConfiguration_Click);
			// 
			// btnLogOff
			// 
			this.btnLogOff.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
			this.btnLogOff.TelvarenDisabledImage = null;
			this.btnLogOff.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnLogOff.DisabledImage = null;
			componentResourceManager.ApplyResources(this.btnLogOff, "btnLogOff");
			this.btnLogOff.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnLogOff.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.LogOff;
			this.btnLogOff.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment)(Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft)) | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter));
			this.btnLogOff.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.btnLogOff.Latched = false;
			this.btnLogOff.Name = "btnLogOff";
			this.btnLogOff.Pushed = false;
			this.btnLogOff.PushedBackgroundImage = null;
			this.btnLogOff.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
			this.btnLogOff.TextDecoration.DropShadow = true;
			this.btnLogOff.Click += new System.EventHandler(this.btnLogOff_Click);
			// 
			// btnClearAlerts
			// 
			componentResourceManager.ApplyResources(this.btnClearAlerts, "btnClearAlerts");
			this.btnClearAlerts.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
			this.btnClearAlerts.TelvarenDisabledImage = null;
			this.btnClearAlerts.DisabledForeColor = System.Drawing.Color.Gray;
			this.btnClearAlerts.DisabledImage = null;
			this.btnClearAlerts.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnClearAlerts.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.AlertClear;
			this.btnClearAlerts.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((Cognex.Telvaren.Drawing.TelvarenAlignment)(Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft)) | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter));
			this.btnClearAlerts.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.btnClearAlerts.Latched = false;
			this.btnClearAlerts.Name = "btnClearAlerts";
			this.btnClearAlerts.Pushed = false;
			this.btnClearAlerts.PushedBackgroundImage = null;
			this.btnClearAlerts.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
			this.btnClearAlerts.TextDecoration.DropShadow = true;
			this.btnClearAlerts.Click += new System.EventHandler(this.btnClearAlerts_Click);
			// 
			// TelvarenRunModeOptionsScreen
			// 
			this.Controls.Add(this.btnClearAlerts);
			this.Controls.Add(this.btnLogOff);
			this.Controls.Add(this.grpManageJob);
			this.Controls.Add(this.btnLanguage);
			this.Controls.Add(this.grpFilmstrip);
			this.Controls.Add(this.btnEditConfiguration);
			this.Controls.Add(this.btnSetup);
			this.Controls.Add(this.btnDone);
			this.Controls.Add(this.lblTitle);
			this.Name = "TelvarenRunModeOptionsScreen";
			componentResourceManager.ApplyResources(this, "$this");
			this.grpFilmstrip.ResumeLayout(false);
			this.grpFilmstripInner.ResumeLayout(false);
			this.grpManageJob.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Connections passed in by the caller; only element 0 is watched for connection changes,
		/// while all elements are read when computing the shared reject action.
		/// </summary>
		private TelvarenSystemConnection[] _activeConnections;

		private TelvarenSystemGroup _systemGroup;

		/// <summary>
		/// Word used for a job in captions and messages; UpdateJobManagementGroupControls replaces
		/// it with the service's own term when one is given.
		/// </summary>
		private string _termForJob = Strings.Job;

		private ITelvarenChangeJobService _changeJobService;

		private ITelvarenSaveJobService _saveJobService;

		private ITelvarenDeleteJobService _deleteJobService;

		private ITelvarenResultsQueueRejectActionServiceEx _rqRejectService;

		/// <summary>
		/// Starts as true so the designer's initial SelectedIndex assignment in InitializeComponent
		/// is not saved as a reject action; UpdatedRejectActionSelector clears it when it finishes.
		/// </summary>
		private bool _ignoreRejectActionChange = true;

		private ITelvarenComponentConfigurationService _systemConfiguration;

		private ITelvarenComponentConfigurationWithNotifyService _systemConfigurationWithNotify;

		private ITelvarenSystemEventNotificationService _systemEventService;

		private ITelvarenLogonService _logonService;

		private TelvarenOKCancelPresenter _closePresenter;

		private bool _isConnected;

		private TelvarenColor _specifiedSelectedColor = TelvarenColors.FernGreen;

		private TelvarenColor _unspecifiedSelectedColor = TelvarenColors.Graphite;

		private string _defaultRejectActionLabel;

		/// <summary>
		/// Maps a storage location name to the full path of the folder last opened in it; it lives
		/// only as long as this screen.
		/// </summary>
		private Dictionary<string, string> _lastUsedFolder = new Dictionary<string, string>();

		private ITelvarenFolderEntryListService _folderEntryListService;

		private TelvarenFolderEntryListBoxController _folderEntryListBoxController;

		/// <summary>
		/// Prefix that marks the active job in the list; the same literal is passed to the list
		/// controller in UpdateJobListControl.
		/// </summary>
		private const string _activeJobPrefix = "» ";

		private ITelvarenStartupJobService _startupJobService;

		private IContainer components;

		private TelvarenLabel lblTitle;

		private TelvarenButton btnDone;

		private TelvarenButton btnSetup;

		private TelvarenGroupBox grpFilmstrip;

		private TelvarenSelector selectMode;

		private TelvarenButton btnLanguage;

		private TelvarenListBox lstJobs;

		private TelvarenGroupBox grpManageJob;

		private TelvarenGroupBox grpFilmstripInner;

		private TelvarenButton btnEditConfiguration;

		private TelvarenButton btnSaveJob;

		private TelvarenButton btnLogOff;

		private TelvarenCheckBox chkShowAutosaveFailures;

		private TelvarenButton btnClearAlerts;

		private TelvarenButton btnLoadJob;

		private TelvarenButton btnSaveJobAs;

		private TelvarenButton btnDeleteJob;

		private TelvarenSelector selectJobLocation;

		private TelvarenLabel lblJobLocation;

		/// <summary>
		/// Receives the startup decision from TrySetAsStartup; callers run the load or the
		/// completion message inside it, because the decision may only arrive after a dialog.
		/// </summary>
		private delegate void SetAsStartupHandler(bool setAsStartup);

		/// <summary>
		/// Presents a change-job service as a folder list with a single flat level: files are the
		/// service's job names, there are no folders, and folder changes and refreshes do nothing.
		/// ErrorMessage is always null, so UpdateJobListControl decides from the service
		/// permissions alone.
		/// </summary>
		private class ChangeJobServiceFolderEntryListAdapter : ITelvarenFolderEntryListService
		{
			public ChangeJobServiceFolderEntryListAdapter(ITelvarenChangeJobService changeJobService)
			{
				_changeJobService = changeJobService;
			}

			public string[] Files => _changeJobService.GetJobNames();

			public string[] Folders => new string[0];

			public void ChangeToFolder(string name)
			{
			}

			public string CurrentFolder => "";

			public string ErrorMessage => null;

			public void Refresh()
			{
			}

			private readonly ITelvarenChangeJobService _changeJobService;
		}
	}
}
