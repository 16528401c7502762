/*
 * Hosts a job display inside an explorer view form and routes the framework's focus, edit,
 * shortcut, settings, command bar and connection requests to that display, which is held in
 * mDisplay. Connecting builds a host string from the sensor's host, remembers it in mConnectedHost
 * and hands it to the display; when the sensor changes, that string is rebuilt and compared so a
 * changed host triggers a reconnect. Teardown runs through Dispose into DoDispose, which first
 * unbinds actions and detaches event handlers and only then disposes the display, controller,
 * timers, open dialogs and tool nodes. The command bar merge values are built once on first
 * request and cached until disposal.
 */
namespace Cognex.Explorer.InSight.JobView
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Collections.Generic;
	using System.Collections;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Diagnostics.CodeAnalysis;
	using Cognex;
	using Cognex.InSight;
	using Cognex.InSight.Sensor;
	using Cognex.InSight.Controls.Display;
	using Cognex.InSight.Controls.Display.Internal;
	using Cognex.InSight.Controls.Display.Internal.Extensions;
	using Cognex.Explorer;
	using Cognex.Explorer.Demos;
	using Cognex.Explorer.InSight.JobView.Internal;
	using Cognex.InSight.Controls;
	using Cognex.InSight.Controls.UI;
	using Cognex.InSight.Controls.UI.Internal;
	using Cognex.InSight.Validation;
	using Cognex.InSight.Internal;

	using Cognex.InSight.Controls.Display.Resources;

	using Cognex.Explorer.Framework;
	using Cognex.Explorer.Resources;

	using Telerik.WinControls.UI;
	using Telerik.WinControls.Data;

	#region JobViewForm
	public partial class JobViewForm : ViewForm, IJobView, IPaletteOwner, IToolWindowProvider, IDemoConfigurationViewForm, ISolmetorEasyBuilderConnectionModeProvider
	{
		/// <summary>
		/// Focus goes to the embedded display when it exists, and the result of its Focus call is
		/// returned; without a display the base view form decides.
		/// </summary>
		public override bool GiveInputFocus()
		{
			if (mDisplay != null)
			{
				return mDisplay.Focus();
			}
			else
			{
				return base.GiveInputFocus();
			}
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// Only traces the close; all cleanup happens in Dispose, not here.
			Trace.WriteLineIf(Switch.TraceInfo, "JobViewForm:OnFormClosed");

			base.OnFormClosed(e);
		}

		#region Disconnect

		/// <summary>
		/// Removes every handler the form attached to its own controls, the sensor, the display and
		/// its edit commands, and the shared options. Members that can be null (the sensor, formula
		/// box, filmstrip, focus metric control, display, display edit object and options) are
		/// checked before use. The combo boxes, menus, timer and toolbar buttons are used without a
		/// check, so they must still exist when this runs.
		/// </summary>
		private void DisconnectEvents()
		{
			this.Activated -= new EventHandler(OnActivated);
			this.cboFont.DropDownListElement.TextBox.KeyPress -= new KeyPressEventHandler(FontName_KeyPress);
			this.cboFont.DropDownListElement.TextBox.KeyPress -= new KeyPressEventHandler(FontName_KeyPress);

			this.cboFont.TextChanged -= new EventHandler(FontName_TextChanged);
			this.cboFont.TextChanged -= new EventHandler(FontName_TextChanged);

			this.cboFontSize.DropDownListElement.TextBox.KeyPress -= new KeyPressEventHandler(FontSize_KeyPress);
			this.cboFontSize.DropDownListElement.TextBox.KeyPress -= new KeyPressEventHandler(FontSize_KeyPress);

			this.cboFontSize.SelectedIndexChanged -= new Telerik.WinControls.UI.Data.PositionChangedEventHandler(FontSize_SelectedIndexChanged);
			this.cboFontSize.SelectedIndexChanged -= new Telerik.WinControls.UI.Data.PositionChangedEventHandler(FontSize_SelectedIndexChanged);

			this.cboSheetZoom.DropDownListElement.TextBox.KeyPress -= new KeyPressEventHandler(cboSheetZoom_KeyPress);
			this.cboSheetZoom.SelectedIndexChanged -= new Telerik.WinControls.UI.Data.PositionChangedEventHandler(cboSheetZoom_SelectedIndexChanged);

			this.HelpRequested -= new HelpEventHandler(JobViewForm_HelpRequested);
			this.Load -= new EventHandler(Form1_Load);

			this.mnuClearContents.Click -= new EventHandler(mnuClearContents_Activate);
			this.mnuExit.Click -= new EventHandler(mnuExit_Click);
			this.mnuFile.DropDownOpening -= new CancelEventHandler(mnuFile_DropDownOpening);
			this.mnuImageNormal.Click -= new EventHandler(mnuImageNormal_Activate);
			this.mnuImageOrientation.DropDownOpening -= new CancelEventHandler(mnuImageOrientation_DropDownOpening);
			this.mnuImageRotate180.Click -= new EventHandler(mnuImageRotate180_Activate);
			this.mnuImageRotateClockwise90.Click -= new EventHandler(mnuImageRotateClockwise90_Activate);
			this.mnuImageRotateCounterclockwise90.Click -= new EventHandler(mnuImageRotateCounterclockwise90_Activate);
			this.mnuSensor.DropDownOpening -= new CancelEventHandler(mnuSensor_DropDownOpening);
			this.mnuTextScaleMode.DropDownOpening -= new CancelEventHandler(mnuTextScaleMode_DropDownOpening);
			this.mnuTextScaleModeFixed.Click -= new EventHandler(mnuTextScaleModeFixed_Activate);
			this.mnuTextScaleModeScale.Click -= new EventHandler(mnuTextScaleModeScale_Activate);
			this.mnuTextScaleModeShrink.Click -= new EventHandler(mnuTextScaleModeShrink_Activate);

			this.mRecordIconTimer.Tick -= new EventHandler(RecordIconTimer_Tick);
			this.tbbBackground.SelectedColorChanged -= new SelectedColorChangedEventHandler(tbbBackground_SelectedColorChanged);
			this.tbbForegroundColor.Click -= new EventHandler(tbbForegroundColor_Activate);
			this.tbbForegroundColor.SelectedColorChanged -= new SelectedColorChangedEventHandler(tbbForegroundColor_SelectedColorChanged);
			this.tbbBackground.Click -= new EventHandler(tbbBackground_Activate);

			// Only the sensor's load-completed event is detached here; without this the sensor
			// would keep calling back into a disposed form.
			if (mInSight != null)
			{
				mInSight.LoadCompleted -= new SolmetorLoadCompletedEventHandler(mInSight_LoadCompleted);
			}
			if (this.ftbFormula != null)
			{
				ftbFormula.SizeChanged -= new EventHandler(ftbFormula_SizeChanged);
				this.ftbFormula.Enter -= new EventHandler(ftbFormula_Enter);
				ftbFormula.VisibleChanged -= new EventHandler(ftbFormula_VisibleChanged);
			}

			if (mFilmstrip != null)
			{
				this.mFilmstrip.VisibleChanged -= new EventHandler(mFilmstrip_VisibleChanged);
				this.mFilmstrip.ModeChanged -= new EventHandler(this.mFilmstrip_ModeChanged);
			}

			if (mFocusMetricControl != null)
			{
				this.mFocusMetricControl.VisibleChanged -= new EventHandler(mFocusMetricControl_VisibleChanged);
			}
			if (mDisplay != null)
			{
				mDisplay.ConnectCompleted -= new SolmetorConnectCompletedEventHandler(mDisplay_ConnectCompleted);
				mDisplay.ConnectedChanged -= new EventHandler(mDisplay_ConnectedChanged);
				mDisplay.Enter -= new EventHandler(mDisplay_GotFocus);
				mDisplay.GridOpacityChanged -= new EventHandler(mDisplay_GridOpacityChanged);
				mDisplay.GridScaleChanged -= new EventHandler(mDisplay_GridScaleChanged);
				mDisplay.ImageOrientationChanged -= new EventHandler(mDisplay_ImageOrientationChanged);
				mDisplay.InSightChanged -= new EventHandler(mDisplay_InSightChanged);
				mDisplay.Leave -= new EventHandler(mDisplay_LostFocus);
				mDisplay.PlayActiveChanged -= new EventHandler(this.PlayActiveChanged);
				mDisplay.StateChanged -= new SolmetorDisplayStateChangedEventHandler(mDisplay_StateChanged);
				mDisplay.TextScaleModeChanged -= new SolmetorInSightDisplay.SolmetorTextScaleModeEventHandler(mDisplay_TextScaleModeChanged);

				// Edit commands belong to the display, so they are reached only when both the
				// display and its Edit object are present.
				if (mDisplay.Edit != null)
				{
					mDisplay.Edit.ClassicUserRefreshNeeded -= new EventHandler(mDisplay_ClassicUserRefreshNeeded);
					mDisplay.Edit.ClearContents.EnabledChanged -= new EventHandler(ClearContents_EnabledChanged);
					mDisplay.Edit.Copy.EnabledChanged -= new EventHandler(Copy_EnabledChanged);
					mDisplay.Edit.Cut.EnabledChanged -= new EventHandler(Cut_EnabledChanged);
					mDisplay.Edit.DeleteCellsOrRowsOrColumns.EnabledChanged -= new EventHandler(DeleteCellsOrRowsOrColumns_EnabledChanged);
					mDisplay.Edit.NetworkTreeRefreshNeeded -= new EventHandler(mDisplay_NetworkTreeRefreshNeeded);
					mDisplay.Edit.NextImageOrientation.EnabledChanged -= new EventHandler(NextImageOrientation_EnabledChanged);
					mDisplay.Edit.OpenCellFormatDialog.EnabledChanged -= new EventHandler(OpenCellFormatDialog_EnabledChanged);
					mDisplay.Edit.Paste.EnabledChanged -= new EventHandler(Paste_EnabledChanged);
					mDisplay.Edit.Play.EnabledChanged -= new EventHandler(Play_EnabledChanged);
					mDisplay.Edit.SelectedFontChanged -= new EventHandler(Edit_SelectedFontChanged);
					mDisplay.Edit.SetTextScaleMode.EnabledChanged -= new EventHandler(SetTextScaleMode_EnabledChanged);
				}
			}
			tbbRecord.ToggleStateChanged -= new StateChangedEventHandler(tbbRecord_ToggleStateChanged);
			// The options object is shared beyond this form, so its handlers must come off here or
			// it would keep the form alive and keep notifying it after disposal.
			if (JobViewOptions.Options != null)
			{
				JobViewOptions.Options.LockedConnectionsChanged -= new EventHandler(Options_LockedConnectionsChanged);
				JobViewOptions.Options.ConfirmOnlineTransitionsChanged -= new EventHandler(Options_ConfirmOnlineTransitionsChanged);
			}
		}

		/// <summary>
		/// Detaches the shared visibility handler from the same five command bar strips that
		/// InitializeVisibleChangedEvents lists.
		/// </summary>
		private void DeinitializeVisibleChangedEvents()
		{
			CommandBarStripElement[] strips = new CommandBarStripElement[]
				{
					tbJobAudit,
					tbRecordPlayback,
					tbFormat,
					tbImage,
					tbJobEdit,
				};

			foreach (CommandBarStripElement s in strips)
			{
				s.VisibleInCommandBarChanged -= new EventHandler(tb_VisibleInCommandBarChanged);
			}
		}

		#endregion

		#region Dispose

		/// <summary>
		/// Standard dispose pattern guarded by the disposed flag, so managed cleanup runs at most
		/// once. A call from the finalizer (disposing false) skips DoDispose and the components
		/// container but still marks the form disposed. The base Dispose is called on every call,
		/// whatever the flag says.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
				{
					DoDispose();
					if (components != null)
					{
						components.Dispose();
					}
				}
				disposed = true;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Cleanup runs in two stages. The inner stage unbinds actions, disposes shortcut and
		/// remaining actions and detaches handlers, and any exception in it is swallowed so the
		/// rest still runs. The outer stage then releases owned objects: merge values, palette,
		/// filmstrip reference, display, controller, flash timer, open dialogs, record icon timer
		/// and tool nodes. An exception in the outer stage is traced and rethrown.
		/// </summary>
		private void DoDispose()
		{
			Trace.WriteLineIf(Switch.TraceInfo, "Disposing JobViewForm");
			try
			{
				try
				{
					// Actions are unbound from their controls before they are disposed in
					// DisposeShortcutKeys and DisposeRemainingActions, so no control is left bound
					// to a disposed action.
					mActionObjectList.UnbindAll();
					if (mFilmstrip != null)
					{
						mFilmstrip.UnbindButtonActions();
					}

					DisposeShortcutKeys();
					DisposeRemainingActions();
					DisconnectEvents();
					DeinitializeVisibleChangedEvents();
					InitializeVisibleChangedEvents(false);

					cboSheetZoom.SelectedIndexChanged -= new Telerik.WinControls.UI.Data.PositionChangedEventHandler(cboSheetZoom_SelectedIndexChanged);
					cboSheetZoom.DropDownListElement.TextBox.KeyPress -= new KeyPressEventHandler(cboSheetZoom_KeyPress);
					cboFontSize.SelectedIndexChanged -= new Telerik.WinControls.UI.Data.PositionChangedEventHandler(FontSize_SelectedIndexChanged);
					cboFontSize.DropDownListElement.TextBox.KeyPress -= new KeyPressEventHandler(FontSize_KeyPress);
					cboFont.TextChanged -= new EventHandler(FontName_TextChanged);
					cboFont.DropDownListElement.TextBox.KeyPress -= new KeyPressEventHandler(FontName_KeyPress);
					if (mDisplay != null)
					{
						// Accept and cancel are unbound from the formula box by the event names it
						// raises; this is done before the display is disposed further down.
						mDisplay.Edit.AcceptChanges.Unbind(ftbFormula, null, "ChangesAccepted");
						mDisplay.Edit.CancelChanges.Unbind(ftbFormula, null, "ChangesCancelled");
					}
					ftbFormula.VisibleChanged -= new EventHandler(ftbFormula_VisibleChanged);
					ftbFormula.SizeChanged -= new EventHandler(ftbFormula_SizeChanged);
					ftbFormula.Enter -= new EventHandler(ftbFormula_Enter);
				}
				catch (Exception)
				{ }

				if (mMergeValues != null)
				{
					// Disposing the cached merge values and setting the field to null means a
					// later GetCommandBarMergeValues call would build a new set.
					mMergeValues.Dispose();
					mMergeValues = null;
				}

				mPalette.Dispose();

				if (mFilmstrip != null)
				{
					mFilmstrip = null;
				}

				if (mDisplay != null)
				{
					// The display is disconnected from the sensor before it is disposed, so the
					// connection is closed explicitly rather than left to the display's own
					// teardown.
					mDisplay.Disconnect();

					mDisplay.Dispose();
					mDisplay = null;
				}

				if (mController != null)
				{
					mController.Dispose();
				}

				if (mStatusFlashTimer != null)
				{
					// The tick handler is removed before the timer is disposed, so a pending tick
					// cannot reach ToggleIOStatusColor during teardown.
					mStatusFlashTimer.Tick -= new EventHandler(ToggleIOStatusColor);
					mStatusFlashTimer.Dispose();
					mStatusFlashTimer = null;
				}

				// Every open dialog that implements IDisposable is disposed, and other entries are
				// skipped. The collection itself is not cleared.
				IEnumerator enumerator = mOpenDialogs.GetEnumerator();
				while (enumerator.MoveNext())
				{
					if (enumerator.Current is IDisposable)
					{
						(enumerator.Current as IDisposable).Dispose();
					}
				}

				mPalette.Dispose();
				mRecordIconTimer.Dispose();

				mInSight = null;

				if (mToolNodes != null)
				{
					// Each node's Tag is cleared before the array is emptied and dropped, which
					// breaks references from the tree nodes back to tool objects. Errors here are
					// ignored.
					try
					{
						foreach (RadTreeNode n in mToolNodes)
						{
							if (n != null)
							{
								n.Tag = null;
							}
						}
						Array.Clear(mToolNodes, 0, mToolNodes.Length);
						mToolNodes = null;
					}
					catch
					{ }
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLineIf(Switch.TraceError, "DisposeInSightAndClient: " + ex.Message);
				// The rethrow skips GC.SuppressFinalize below, so a form whose cleanup failed can
				// still reach its finalizer.
				throw;
			}
			GC.SuppressFinalize(this);
		}

		private void DisposeRemainingActions()
		{
			// Collects every action associated with this form. Actions already disposed by
			// DisposeShortcutKeys are skipped through IsDisposed, so none is disposed twice here.
			IEnumerable<SolmetorAction> unboundActionCollection = SolmetorAction.GetAllActions(this);

			foreach(SolmetorAction a in unboundActionCollection)
			{
				if (!a.IsDisposed)
				{
					a.Dispose();
				}
			}
		}

		/// <summary>
		/// Each action stored as a shortcut value is disposed before the table is cleared; entries
		/// that are not a SolmetorAction are ignored.
		/// </summary>
		private void DisposeShortcutKeys()
		{
			// A null table means nothing to do. Because the field is set to null afterwards, a
			// second call is a no-op.
			if (mShortcutKeys != null)
			{
				foreach (DictionaryEntry shortcutKey in mShortcutKeys)
				{
					SolmetorAction action = shortcutKey.Value as SolmetorAction;
					if (action != null)
					{
						action.Dispose();
					}
				}

				mShortcutKeys.Clear();
				mShortcutKeys = null;
			}
		}

		/// <summary>
		/// The finalizer passes false, so Dispose does only the flag and base work and touches no
		/// managed members.
		/// </summary>
		~JobViewForm()
		{
			Dispose(false);
		}

		#endregion

		/// <summary>
		/// Built lazily on first request and then returned from the cache on every later call. The
		/// standard buttons and separators get the values 0 to 6 in toolbar order, and the edit
		/// buttons get 5000, 6000 and 7000, which sets them apart from that run.
		/// </summary>
		public override CommandBarMergeValues GetCommandBarMergeValues()
		{
			if (mMergeValues == null)
			{
				mMergeValues = new CommandBarMergeValues(this.tbStandard);

				// Standard tool buttons
				mMergeValues.Add(this.tbbNewJob, CommandBarMergeType.Add, 0);
				mMergeValues.Add(this.tbbOpenJob, CommandBarMergeType.Add, 1);
				mMergeValues.Add(this.tbbSaveJob, CommandBarMergeType.Add, 2);
				mMergeValues.Add(this.commandBarSeparator1, CommandBarMergeType.Add, 3);
				mMergeValues.Add(this.tbbPrint, CommandBarMergeType.Add, 4);
				mMergeValues.Add(this.tbbPrintPreview, CommandBarMergeType.Add, 5);
				mMergeValues.Add(this.commandBarSeparator2, CommandBarMergeType.Add, 6);

				// Edit tool buttons
				mMergeValues.Add(tbbCut, CommandBarMergeType.Add, 5000);
				mMergeValues.Add(tbbCopy, CommandBarMergeType.Add, 6000);
				mMergeValues.Add(tbbPaste, CommandBarMergeType.Add, 7000);
			}
			return mMergeValues;
		}

		public override CommandBar GetCommandBar()
		{
			return radCommandBar1;
		}

		private void InitializeWaitingArea()
		{
			// The label shows the display's waiting-for-response text.
			mWaitingProgressLabel = new RadLabelElement();
			mWaitingProgressLabel.Text = InSightDisplay.WaitingForResponse;

			// Both elements are inserted at index 0, so the one inserted last ends up first.
			// Starting from [label, …], inserting the bar gives [bar, label, …] at the left of the
			// status bar.
			this.statusBar1.Items.Insert(0, mWaitingProgressLabel);

			mWaitingProgressBar = new RadWaitingBarElement();
			mWaitingProgressBar.Text = string.Empty;
			// A width fixed at 80 on both the minimum and maximum size keeps the waiting bar from
			// resizing with the status bar; its height is capped at 12.
			mWaitingProgressBar.MinSize = new System.Drawing.Size(80, 0);
			mWaitingProgressBar.MaxSize = new System.Drawing.Size(80, 12);
			mWaitingProgressBar.Margin = new Padding(0, 3, 0, 0);

			this.statusBar1.Items.Insert(0, mWaitingProgressBar);
		}

		private void InitializeTelerik()
		{
			// Zoom presets are listed from largest to smallest; the combo's selection and key
			// press handlers interpret them.
			cboSheetZoom.Items.AddRange(new string[] { "200%", "150%", "100%", "75%", "50%", "25%" });

			// Attaches the shared visibility handler to the five command bar strips;
			// DeinitializeVisibleChangedEvents and DoDispose remove it again.
			InitializeVisibleChangedEvents(true);

			// Both separator hiders are given the form's components container along with the menu
			// bar or command bar they manage.
			mAutoHideMenuSeparators = new AutoHideMenuSeparators(this.menuBar1, this.components);
			mAutoHideToolBarSeparators = new AutoHideToolBarSeparators(this.radCommandBar1, this.components);

			// Font size and cell format buttons start hidden.
			tbbIncreaseFont.SetVisible(false);
			tbbDecreaseFont.SetVisible(false);
			tbbFormatCell.SetVisible(false);
			tbbFormatColumnWidth.SetVisible(false);
			tbbFormatRowHeight.SetVisible(false);

			this.radCommandBar1.SetMinButtonSize();
		}

		/// <summary>
		/// One method handles both directions: true attaches the shared handler to each strip and
		/// false detaches it, over the same five strips.
		/// </summary>
		private void InitializeVisibleChangedEvents(bool add)
		{
			CommandBarStripElement[] strips = new CommandBarStripElement[]
				{
					tbJobAudit,
					tbRecordPlayback,
					tbFormat,
					tbImage,
					tbJobEdit,
				};

			foreach (CommandBarStripElement s in strips)
			{
				if (add)
				{
					s.VisibleInCommandBarChanged += new EventHandler(tb_VisibleInCommandBarChanged);
				}
				else
				{
					s.VisibleInCommandBarChanged -= new EventHandler(tb_VisibleInCommandBarChanged);
				}
			}
		}

		/// <summary>
		/// One shared handler dispatches by sender identity to the handler for that strip. A sender
		/// that matches none of the five strips is ignored.
		/// </summary>
		private void tb_VisibleInCommandBarChanged(object sender, EventArgs e)
		{
			if (sender == tbJobAudit) tbJobAudit_VisibleChanged(sender, e);
			if (sender == tbRecordPlayback) tbRecordPlayback_VisibleChanged(sender, e);
			if (sender == tbFormat) tbFormat_VisibleChanged(sender, e);
			if (sender == tbImage) tbImage_VisibleChanged(sender, e);
            if (sender == tbJobEdit) tbJobEdit_VisibleChanged(sender, e);
        }

		/// <summary>
		/// The four DropDownOpening handlers below adapt the menu's cancelable opening event to the
		/// older BeforePopup methods, passing the arguments through unchanged.
		/// </summary>
		private void mnuSensor_DropDownOpening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			mnuSensor_BeforePopup(sender, e);
		}

		private void mnuImageOrientation_DropDownOpening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			mnuImageOrientation_BeforePopup(sender, e);
		}

		private void mnuTextScaleMode_DropDownOpening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			mnuTextScaleMode_BeforePopup(sender, e);
		}

		private void mnuFile_DropDownOpening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			mnuFile_BeforePopup(sender, e);
		}
		private void mDisplay_NetworkTreeRefreshNeeded(object sender, EventArgs e)
		{
			// The display reports that the network tree changed, and the explorer rebuilds it.
			mExplorer.RefreshTree();
		}

		private void mDisplay_ClassicUserRefreshNeeded(object sender, EventArgs e)
		{
			// Passes the sensor's currently connected user to the explorer so it can update its
			// active user.
			mExplorer.ChangeActiveClassicUser(this.InSight.ConnectedUser);
		}

		private void mnuSensor_BeforePopup(object sender, EventArgs e)
		{
			// Lets the display's edit object update the sensor menu items just before the menu
			// opens.
			mDisplay.Edit.MnuSensor_BeforePopup();
		}

		private void mnuExit_Click(object sender, EventArgs e)
		{
			// The job view is hosted in a parent form, so Exit closes that parent. Without a
			// parent the click does nothing.
			if (this.ParentForm != null)
			{
				ParentForm.Close();
			}
		}

		public override void ShowShortcut(Shortcut key, bool show)
		{
			// Only Del (clear contents) and F5 (manual acquire) can be toggled; any other key is
			// ignored. Passing show as false removes the shortcut by assigning Shortcut.None to
			// the menu item.
			switch (key)
			{
				case (Shortcut.Del):
					this.menuShortcutManager1.SetShortcut(this.mnuClearContents, show ? Shortcut.Del : Shortcut.None);
					break;
				case (Shortcut.F5):
					this.menuShortcutManager1.SetShortcut(this.mnuManualAcquire, show ? Shortcut.F5 : Shortcut.None);
					break;
			}
		}

		#region View State

		public override void SaveSettings(Hashtable settings)
		{
			// The table is cleared first, so it ends up holding exactly these seven keys. The
			// display, filmstrip and focus metric control must all be non-null when this is
			// called.
			settings.Clear();

			settings.Add("ImageZoomMode", mDisplay.ImageZoomMode);
			settings.Add("ImageOrientation", mDisplay.ImageOrientation);
			settings.Add("ImageScale", mDisplay.ImageScale);
			// The offset is split into two keys because the X and Y components are stored as
			// separate values.
			settings.Add("ImageOffsetX", mDisplay.ImageOffset.X);
			settings.Add("ImageOffsetY", mDisplay.ImageOffset.Y);

			settings.Add("FilmstripVisible", mFilmstrip.Visible);
			// The focus metric entry records the control's AutoShowOnLiveMode setting, not its
			// current Visible state.
			settings.Add("FocusMetricVisible", mFocusMetricControl.AutoShowOnLiveMode);
		}

		#endregion

		#region Online Connect Helpers

		public override bool Connected
		{
			get { return mDisplay.Connected; }
		}

		/// <summary>
		/// Rebuilt from the current Host on every read, so it reflects a host change at once;
		/// OnSensorChanged depends on this.
		/// </summary>
		private string HostConnectString
		{
			get { return GetHostConnectString(Host); }
		}

		/// <summary>
		/// On reconnect the old connection is dropped before the new one starts. mConnectedHost
		/// records the host string used, so OnSensorChanged can detect a change of address. Without
		/// ForceSpreadsheet, or when the sensor is not a SolmetorInSightSensor, the mode stays Auto.
		/// </summary>
		protected override void InternalBeginConnect(string userName, string password, bool reconnect)
		{
			if (reconnect)
			{
				mDisplay.Disconnect();
			}

			mConnectedHost = HostConnectString;
			// Set before Connect is called.
			mDisplayIsConnecting = true;
			SolmetorInSightSensor solmetorSensor = Sensor as SolmetorInSightSensor;

			mEasyBuilderConnectionMode = SolmetorEasyBuilderConnectionMode.Auto;
			if (AppConfigSettings.ForceSpreadsheet && solmetorSensor != null)
			{
				mEasyBuilderConnectionMode = solmetorSensor.SupportsLiteUI ? SolmetorEasyBuilderConnectionMode.Lite : SolmetorEasyBuilderConnectionMode.UseVPP;
			}

			// Connect is called through the display's internal interface, passing the remembered
			// host string, credentials and the sensor cast to SolmetorInSightSensor, which is null
			// for any other sensor type.
			ISolmetorInSightDisplayInternal displayInternal = mDisplay;
			displayInternal.Connect(mConnectedHost, userName, password, Sensor as SolmetorInSightSensor, false);
		}

		private string GetHostConnectString(SolmetorHost host)
		{
			// With a valid IP address the string is "<ip>~<name>", for example an address and a
			// host named cam1 give "<address>~cam1". A local emulator sensor uses the loopback
			// address instead. With no valid address, only the host name is returned.
			string connectString;
			if (host.IPAddress != null &&
				SolmetorHost.IsValidHostIPAddress(host.IPAddressString))
			{
				SolmetorInSightSensor solmetorSensor = Sensor as SolmetorInSightSensor;
				if (solmetorSensor != null && solmetorSensor.IsLocalEmulator())
				{
					connectString = "127.0.0.1";
				}
				else
				{
					connectString = host.IPAddressString + "~" + host.Name;
				}
			}
			else
				connectString = host.Name;
			return connectString;
		}

		public override void Disconnect()
		{
			// Delegates to the display; the form keeps no connection state of its own beyond
			// mConnectedHost.
			mDisplay.Disconnect();
		}

		protected override void OnSensorChanged()
		{
			base.OnSensorChanged();

			// Reconnects only when the host string differs from the one last used to connect.
			// Passing true makes InternalBeginConnect disconnect first, and it reuses the
			// explorer's stored credentials.
			if (mConnectedHost != HostConnectString)
			{
				BeginConnect(mExplorer.Username, mExplorer.Password, true);
			}
		}

		/// <summary>
		/// The enabled state of each edit command comes straight from the display's command
		/// objects, so the framework sees the same state as the display.
		/// </summary>
		public override bool CutEnabled { get { return mDisplay.Edit.Cut.Enabled; } }

		public override bool CopyEnabled { get { return mDisplay.Edit.Copy.Enabled; } }

		public override bool PasteEnabled { get { return mDisplay.Edit.Paste.Enabled; } }

		public override bool DeleteEnabled { get { return mDisplay.Edit.DeleteCellsOrRowsOrColumns.Enabled; } }

		public override void Cut()
		{
			try
			{
				// Cut, copy, paste and delete act only when keyboard focus is inside this form, so
				// a command sent while another view is active is ignored. Errors are reported
				// through ShowError rather than thrown to the caller.
				if (!this.ContainsFocus)
					return;

				mDisplay.Edit.Cut.Execute();

			}
			catch (Exception ex)
			{
				SolmetorAction.ShowError(ex);
			}
		}

		public override void Copy()
		{
			try
			{
				if (!this.ContainsFocus)
					return;

				mDisplay.Edit.Copy.Execute();

			}
			catch (Exception ex)
			{
				SolmetorAction.ShowError(ex);
			}
		}

		public override void Paste()
		{
			try
			{
				if (!this.ContainsFocus)
					return;

				mDisplay.Edit.Paste.Execute();

			}
			catch (Exception ex)
			{
				SolmetorAction.ShowError(ex);
			}
		}

		public override void Delete()
		{
			Trace.WriteLineIf(Switch.TraceInfo, "Job View - Delete");
			try
			{
				if (!this.ContainsFocus)
					return;

				mDisplay.Edit.DeleteCellsOrRowsOrColumns.Execute();

			}
			catch (Exception ex)
			{
				SolmetorAction.ShowError(ex);
			}
		}

		public override void PromptAndSave(string saveMessage, string saveCaption, Form ownerForm, out Boolean cancel)
		{
			// cancel defaults to false, so with no display there is nothing to save and the caller
			// goes on as if the user had not cancelled.
			cancel = false;
			if (Display != null)
			{
				Display.PromptAndSaveJob(saveMessage, saveCaption, ownerForm, out cancel);
			}
		}
		#endregion
	}
	#endregion
}
