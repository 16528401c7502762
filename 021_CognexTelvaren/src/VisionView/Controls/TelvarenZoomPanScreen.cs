/*
 * Provides a modal screen for adjusting zoom and pan on one or more image views. Each constructor
 * sets up the display view, then BindServices walks the view tree to collect zoom-pan controllers
 * and settings services, and CopyZoomPanSettings takes a snapshot of the settings as they stand.
 * The buttons and the mode selector send each command to every collected controller at once. On
 * close, the snapshot is written back: Cancel leaves the opening snapshot in place, while OK first
 * refreshes it, so the restore reapplies the current values. Show opens the screen for a single
 * image viewer and copies the first settings service back to the edited value on OK.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using Cognex.Telvaren.VisionView.Controls.Properties;

using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.ComponentModel.Implementation.SystemGroup;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Imaging;
using Cognex.VisionView.Common;


namespace Cognex.Telvaren.VisionView.Controls
{
	internal class TelvarenZoomPanScreen : TelvarenScreen
	{
	#region Constructors

		/// <summary>
		/// Both public constructors chain here, so every instance gets its designer controls and
		/// the quick transition.
		/// </summary>
		public TelvarenZoomPanScreen()
		{
			InitializeComponent();
			QuickTransition = true;
		}

		/// <summary>
		/// The order of these calls matters: CopyZoomPanSettings reads the array that BindServices
		/// fills, and InitializeControls reads the snapshot that CopyZoomPanSettings builds. When
		/// activeConnections is null, none of them run, and both arrays stay null.
		/// </summary>
		public TelvarenZoomPanScreen(TelvarenSystemConnection[] activeConnections)
			: this()
		{
			if (activeConnections != null)
			{
				_activeConnections = activeConnections;
				_systemGroup.StatusIconStyle = TelvarenVisionViewSettings.CurrentSettings.StatusLevelStyle;
				_systemGroup.ClearConnections();
				_systemGroup.AddConnections(activeConnections);

				// A change in the group's services rebuilds the view and the controller arrays;
				// the snapshot is left as it is.
				this._systemGroup.ServicesChanged += new EventHandler(SystemGroup_ServicesChanged);

				BindServices();
				CopyZoomPanSettings();
				InitializeControls();
			}
		}

		/// <summary>
		/// BindServices replaces the display view only when the group has connections, so after the
		/// group is cleared the view assigned here is the tree that gets walked.
		/// </summary>
		public TelvarenZoomPanScreen(ITelvarenView view)
			: this()
		{
			this._zoomPanViewHandle.Set(view);
			_activeConnections = null;

			_systemGroup.ClearConnections();
			telvarenDisplay.View = view;
			BindServices();
			CopyZoomPanSettings();
			InitializeControls();
		}

	#endregion // Constructors

		private void SystemGroup_ServicesChanged(object sender, EventArgs e)
		{
			BindServices();
		}

		/// <summary>
		/// Restoring before disabling lets controllers apply the restored values while they are
		/// still active.
		/// </summary>
		protected override void OnClosed()
		{
			RestorePanZoomSettings(this._validZoomPanSettings);

			SetZoomPanActive(ZoomPanFlags.Disabled);
			base.OnClosed();
		}

		/// <summary>
		/// Handlers attached by DisableViewControls and the constructor are removed here, so the
		/// connection views and the group no longer call back into a disposed screen.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				SetZoomPanActive(ZoomPanFlags.Disabled);

				foreach (TelvarenSystemConnectionView connectionView in this._connectionViews)
				{
					connectionView.ViewsUpdated -= new EventHandler(this.TelvarenAdjustImageScreen_ViewsUpdated);
				}
				this._connectionViews.Clear();

				this._zoomPanViewHandle.Set(null);

				if (this._systemGroup != null)
				{
					this._systemGroup.ServicesChanged -= new EventHandler(SystemGroup_ServicesChanged);
					this._systemGroup.ClearConnections();
					this._systemGroup = null;
				}

				if (this.components != null)
				{
					this.components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Its connection count decides whether BindServices builds a fresh view from the group or
		/// keeps the view already on the display.
		/// </summary>
		TelvarenSystemGroup _systemGroup = new TelvarenSystemGroup(
			new TelvarenSystemInformation("telvaren-systemgroup://AllSystems", null, "", "", "", "AllSystems", Strings.AllSensors, null, "", null)
		);

		/// <summary>
		/// The viewer is first loaded with the edited image's settings, and its image-only view is
		/// wrapped in a zoom-pan control view so that the walk finds exactly one controller and one
		/// settings entry. On OK, index 0 is that entry.
		/// </summary>
		public static void Show(
			ITelvarenScreenContainer parent,
			ITelvarenEditableImage editImage,
			TelvarenScreenClosedHandler onClosed)
		{
			// If the edited value is not an TelvarenImageViewer, no screen is shown and onClosed is
			// never called.
			if (editImage.Value is TelvarenImageViewer)
			{
				TelvarenImageViewer imageViewer = editImage.Value as TelvarenImageViewer;

				imageViewer.SetZoomPanSettings(
					editImage.ROISize,
					editImage.Offset,
					editImage.ZoomMode);

				ITelvarenView imageView = imageViewer.CreateView("ImageOnly");

				TelvarenZoomPanControlView zoomPanControlView = new TelvarenZoomPanControlView(
					new TelvarenNamedItem("ImageService", "ImageService", null));
				zoomPanControlView.AddView(imageView);

				TelvarenZoomPanScreen pzs = new TelvarenZoomPanScreen(zoomPanControlView);

				parent.ShowScreen(
					pzs,
					delegate(TelvarenDialogResult result)
					{
						if (result == TelvarenDialogResult.OK)
						{
							editImage.SetZoomPanSettings(
								pzs._zoomPanSettings[0].ROISize,
								pzs._zoomPanSettings[0].Offset,
								pzs._zoomPanSettings[0].ZoomMode);
						}

						onClosed(result);
					});
			}
		}

		public TelvarenZoomPanSettings[] ValidZoomPanSettings
		{
			get { return this._validZoomPanSettings; }
		}

		/// <summary>
		/// The entries are matched by index to the settings services. A null entry or a failed cast
		/// skips that index, and an exception, such as a savedSettings array shorter than the
		/// services, is swallowed per index so the remaining entries are still restored.
		/// </summary>
		public void RestorePanZoomSettings(TelvarenZoomPanSettings[] savedSettings)
		{
			for (int i = 0; i < this._zoomPanSettings.Length; ++i)
			{
				try
				{
					ITelvarenZoomPanSettingsService zoomPanSettings = this._zoomPanSettings[i] as ITelvarenZoomPanSettingsService;
					TelvarenZoomPanSettings savedSetting = savedSettings[i] as TelvarenZoomPanSettings;

					if (zoomPanSettings != null && savedSetting != null)
					{
						zoomPanSettings.SetZoomPanSettings(savedSetting.ROISize, savedSetting.Offset, savedSetting.ZoomMode);
						zoomPanSettings.RaiseApplyZoomPanSettings();
					}
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Both arrays are rebuilt on every call, and the previous ones are replaced. Afterwards
		/// all controllers get zoom and pan enabled, with zoom-in as the click direction.
		/// </summary>
		private void BindServices()
		{
			if (this._systemGroup != null && this._systemGroup.Connections.Length > 0)
			{
				this.telvarenDisplay.View = this._systemGroup.CreateView(null);
				DisableViewControls(this.telvarenDisplay.View);
			}

			System.Collections.Generic.List<ITelvarenZoomPanViewControllerService> zoomPanControllers = new List<ITelvarenZoomPanViewControllerService>();
			this.AggregateZoomPanControllers(this.telvarenDisplay.View, zoomPanControllers);
			this._zoomPanControllers = zoomPanControllers.ToArray();

			List<ITelvarenZoomPanSettingsService> zoomPanSettings = new List<ITelvarenZoomPanSettingsService>();
			this.AggregateZoomPanSettings(this.telvarenDisplay.View, zoomPanSettings);
			this._zoomPanSettings = zoomPanSettings.ToArray();

			SetZoomPanActive(ZoomPanFlags.Zoom | ZoomPanFlags.Pan);
			SetZoomDirection(true);
		}

		/// <summary>
		/// Depth-first walk. A control view that has the service ends the walk along that branch. A
		/// control view without the service adds nothing and is not descended into, because the
		/// aggregate branch is an else-if.
		/// </summary>
		private void AggregateZoomPanControllers(ITelvarenView view, List<ITelvarenZoomPanViewControllerService> zoomPanControllers)
		{
			if (view is TelvarenZoomPanControlView)
			{
				ITelvarenZoomPanViewControllerService ZoomPanController =
					(ITelvarenZoomPanViewControllerService)
					(view as TelvarenZoomPanControlView).GetService(typeof(ITelvarenZoomPanViewControllerService));
				if (ZoomPanController != null)
				{
					zoomPanControllers.Add(ZoomPanController);
					return;
				}
			}
			else if (view is TelvarenAggregateView)
			{
				foreach (ITelvarenView childView in (view as TelvarenAggregateView).GetViews())
				{
					AggregateZoomPanControllers(childView, zoomPanControllers);
				}
			}
		}

		/// <summary>
		/// Settings are added in depth-first order. That order is the index alignment that
		/// CopyZoomPanSettings and RestorePanZoomSettings depend on.
		/// </summary>
		private void AggregateZoomPanSettings(ITelvarenView view, List<ITelvarenZoomPanSettingsService> zoomPanSettings)
		{
			if (view is TelvarenZoomPanView)
			{
				zoomPanSettings.Add((view as TelvarenZoomPanView).ZoomPanSettings);
				return;
			}
			else if (view is TelvarenAggregateView)
			{
				foreach (ITelvarenView childView in (view as TelvarenAggregateView).GetViews())
				{
					AggregateZoomPanSettings(childView, zoomPanSettings);
				}
			}
		}

		/// <summary>
		/// Does nothing before BindServices has run, while the controller array is still null.
		/// </summary>
		private void SetZoomPanActive(ZoomPanFlags value)
		{
			if (this._zoomPanControllers != null)
			{
				foreach (ITelvarenZoomPanViewControllerService zoomPanController in this._zoomPanControllers)
				{
					zoomPanController.ZoomPanState = value;
				}
			}
		}


		/// <summary>
		/// The button colours double as the stored direction: the click handlers compare BackColor
		/// to find out which direction is currently selected.
		/// </summary>
		private void SetZoomDirection(bool value)
		{
			if (value)
			{
				this.btnZoomIn.BackColor = this.selZoomMode.SelectedButtonBackColor;
				this.btnZoomOut.BackColor = this.selZoomMode.ButtonBackColor;
			}
			else
			{
				this.btnZoomIn.BackColor = this.selZoomMode.ButtonBackColor;
				this.btnZoomOut.BackColor = this.selZoomMode.SelectedButtonBackColor;
			}

			if (this._zoomPanControllers != null)
			{
				foreach (ITelvarenZoomPanViewControllerService zoomPanController in this._zoomPanControllers)
				{
					zoomPanController.ClickToZoomIn = value;
				}
			}
		}

		/// <summary>
		/// Chooses the selector index only when every snapshot agrees. For example, [Fit, Fit]
		/// gives 0 and [Fit, Fill] gives -1 (no selection). A null entry takes the running value
		/// and so never causes a mismatch. An empty array gives -1, and a null array throws and
		/// falls into the catch, which also gives -1.
		/// </summary>
		private void InitializeControls()
		{
			try
			{
				int selectZoomMode = -1;

				foreach(TelvarenZoomPanSettings setting in this._validZoomPanSettings)
				{
					// note: the magic values below match the way the zoom mode is structured in ImageAdjust (button 0: Fit, 1: Fill, 2: 1:1)
					int currentZoomMode = (setting == null) ? selectZoomMode :
						setting.ZoomMode == TelvarenZoomMode.Manual ? 2 : (
						setting.ZoomMode == TelvarenZoomMode.Fill ? 1 :
							0);
					if (selectZoomMode == -1)
					{
						selectZoomMode = currentZoomMode;
					}
					else if (selectZoomMode != currentZoomMode)
					{
						selectZoomMode = -1;
						break;
					}
				}
				this.selZoomMode.SelectedIndex = selectZoomMode;
			}
			catch
			{
				this.selZoomMode.SelectedIndex = -1;
			}
		}

		/// <summary>
		/// Requires that BindServices has already filled _zoomPanSettings. The new array has the
		/// same length, and any entry whose copy fails stays null, which RestorePanZoomSettings
		/// then skips.
		/// </summary>
		private void CopyZoomPanSettings()
		{
			int count = this._zoomPanSettings.Length;
			this._validZoomPanSettings = new TelvarenZoomPanSettings[count];

			for (int i = 0; i < this._zoomPanSettings.Length; ++i)
			{
				try
				{
					ITelvarenZoomPanSettingsService zoomPanSetting = this._zoomPanSettings[i] as ITelvarenZoomPanSettingsService;

					if (zoomPanSetting != null)
					{
						this._validZoomPanSettings[i] = new TelvarenZoomPanSettings(null, zoomPanSetting);
					}
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Disables every view in the tree that contains no TelvarenZoomPanView, and returns true
		/// when this view or a descendant stays enabled. Scroll bar views stay enabled even when
		/// nothing below them is. A view that is already disabled is left alone and counts as
		/// disabled.
		/// </summary>
		private bool DisableViewControls(ITelvarenView view)
		{
			bool isEnabled = view.Enabled;

			if (isEnabled)
			{
				if (!(view is TelvarenZoomPanView))
				{
					// Connection views can rebuild their children later; the handler runs this
					// pass again on the new children. It is attached once per view and removed at
					// dispose.
					if (view is TelvarenSystemConnectionView)
					{
						TelvarenSystemConnectionView connectionView = view as TelvarenSystemConnectionView;
						connectionView.ViewsUpdated -= new EventHandler(this.TelvarenAdjustImageScreen_ViewsUpdated);
						connectionView.ViewsUpdated += new EventHandler(this.TelvarenAdjustImageScreen_ViewsUpdated);
						if (!this._connectionViews.Contains(connectionView))
						{
							this._connectionViews.Add(connectionView);
						}
					}

					// From here on, a non-zoom-pan view stays enabled only if at least one child
					// returns true.
					isEnabled = false;

					if (view is TelvarenAggregateView)
					{
						foreach (ITelvarenView childView in (view as TelvarenAggregateView).GetViews())
						{
							isEnabled |= DisableViewControls(childView);
						}
					}
				}

				// For example, an aggregate whose only child is a zoom-pan view returns true and
				// stays enabled, while a leaf that is neither returns false and is disabled,
				// unless it is a scroll bar view.
				view.Enabled = isEnabled || view is TelvarenScrollBarView;
			}

			return isEnabled;
		}

		/// <summary>
		/// Reruns the disable pass on the connection view that rebuilt its children. Failures are
		/// ignored so the event source is not disrupted.
		/// </summary>
		private void TelvarenAdjustImageScreen_ViewsUpdated(object sender, EventArgs e)
		{
			try
			{
				this.DisableViewControls(sender as ITelvarenView);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Refreshing the snapshot before closing makes the restore in OnClosed reapply the user's
		/// values instead of the opening ones.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			CopyZoomPanSettings();
			base.Close(TelvarenDialogResult.OK);
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			base.Close(TelvarenDialogResult.Cancel);
		}

		/// <summary>
		/// Index 0 fits, 1 fills and 2 selects manual zoom, matching the mapping in
		/// InitializeControls. Index -1 calls nothing.
		/// </summary>
		private void selZoomMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				if (this._zoomPanControllers != null)
				{
					foreach (ITelvarenZoomPanViewControllerService zoomPanController in this._zoomPanControllers)
					{
						switch (selZoomMode.SelectedIndex)
						{
							case 0: zoomPanController.ZoomToFit(); break;
							case 1: zoomPanController.ZoomToFill(); break;
							case 2: zoomPanController.ZoomManual(); break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("selZoomMode_SelectedIndexChanged", ex);
			}
		}

		private void btnZoomReset_Click(object sender, EventArgs e)
		{
			try
			{
				if (this._zoomPanControllers != null)
				{
					foreach (ITelvarenZoomPanViewControllerService zoomPanController in this._zoomPanControllers)
					{
						zoomPanController.ZoomReset();
					}
				}
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("btnZoomReset_Click", ex);
			}
		}

		/// <summary>
		/// The first click only selects the zoom-in direction when it is not already selected. Only
		/// a click while it is selected zooms every controller. btnZoomOut_Click mirrors this.
		/// </summary>
		private void btnZoomIn_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.btnZoomIn.BackColor != this.selZoomMode.SelectedButtonBackColor)
				{
					SetZoomDirection(true);
				}
				else if (this._zoomPanControllers != null)
				{
					foreach (ITelvarenZoomPanViewControllerService zoomPanController in this._zoomPanControllers)
					{
						zoomPanController.ZoomIn();
					}
				}
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("btnZoomReset_Click", ex);
			}
		}

		private void btnZoomOut_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.btnZoomOut.BackColor != this.selZoomMode.SelectedButtonBackColor)
				{
					SetZoomDirection(false);
				}
				else if (this._zoomPanControllers != null)
				{
					foreach (ITelvarenZoomPanViewControllerService zoomPanController in this._zoomPanControllers)
					{
						zoomPanController.ZoomOut();
					}
				}
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("btnZoomReset_Click", ex);
			}
		}

		/// <summary>
		/// Inside the display, the pan cursor shows while the left button is held and the zoom
		/// cursor shows otherwise. Outside the display, it always falls back to the zoom cursor.
		/// </summary>
		private void TelvarenZoomPanScreen_MouseMove(object sender, MouseEventArgs e)
		{
			try
			{
				lock (typeof(Cursor))
				{
					if (this.telvarenDisplay.ClientRectangle.Contains(new Point(e.X, e.Y)))
					{
						var cursor = (e.Button & MouseButtons.Left) == 0 ? __zoomCursor : __panCursor;
						this.telvarenDisplay.Cursor = cursor;
					}
					else
					{
						this.telvarenDisplay.Cursor = __zoomCursor;
					}
				}
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("TelvarenZoomPanScreen_MouseMove", ex);
			}
		}

	#region Component Designer generated code

		/// <summary>
		/// Selector options 0, 1 and 2 are fit, fill and 1:1, which are the indices that
		/// selZoomMode_SelectedIndexChanged and InitializeControls use.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenZoomPanScreen));
			TelvarenSelectionOption telvarenSelectionOption1 = new TelvarenSelectionOption();
			TelvarenSelectionOption telvarenSelectionOption2 = new TelvarenSelectionOption();
			TelvarenSelectionOption telvarenSelectionOption3 = new TelvarenSelectionOption();
			this.telvarenDisplay = new TelvarenViewControl();
			this.selZoomMode = new TelvarenSelector();
			this.btnZoomReset = new TelvarenButton();
			this.btnCancel = new TelvarenButton();
			this.btnZoomOut = new TelvarenButton();
			this.btnZoomIn = new TelvarenButton();
			this.btnOK = new TelvarenButton();
			this.lblPanelTitle = new TelvarenLabel();
			this.SuspendLayout();
			// 
			// telvarenDisplay
			// 
			this.telvarenDisplay.Active = true;
			resources.ApplyResources(this.telvarenDisplay, "telvarenDisplay");
			this.telvarenDisplay.BackColor = Color.Transparent;
			this.telvarenDisplay.ForeColor = Color.Black;
			this.telvarenDisplay.ImageAlign = TelvarenAlignment.MiddleRight;
			this.telvarenDisplay.Name = "telvarenDisplay";
			this.telvarenDisplay.TextAlign = TelvarenAlignment.MiddleLeft;
			this.telvarenDisplay.MouseMove += new MouseEventHandler(this.TelvarenZoomPanScreen_MouseMove);
			// 
			// selZoomMode
			// 
			this.selZoomMode.Active = true;
			resources.ApplyResources(this.selZoomMode, "selZoomMode");
			this.selZoomMode.BackColor = Color.FromArgb(90, 98, 119);
			this.selZoomMode.ButtonBackColor = Color.FromArgb(90, 98, 119);
			telvarenSelectionOption1.Image = Resources.ZoomToFit;
			resources.ApplyResources(telvarenSelectionOption1, "telvarenSelectionOption1");
			telvarenSelectionOption1.Value = 0;
			telvarenSelectionOption2.Image = Resources.ZoomToFill;
			resources.ApplyResources(telvarenSelectionOption2, "telvarenSelectionOption2");
			telvarenSelectionOption2.Value = 1;
			telvarenSelectionOption3.Image = Resources.Zoom1To1;
			resources.ApplyResources(telvarenSelectionOption3, "telvarenSelectionOption3");
			telvarenSelectionOption3.Value = 2;
			this.selZoomMode.Choices = new TelvarenSelectionOption[] {
				telvarenSelectionOption1,
				telvarenSelectionOption2,
				telvarenSelectionOption3};
			this.selZoomMode.DisabledForeColor = Color.DarkGoldenrod;
			this.selZoomMode.ForeColor = Color.LightGoldenrodYellow;
			this.selZoomMode.ImageAlign = TelvarenAlignment.MiddleRight;
			this.selZoomMode.MaxSelections = 3;
			this.selZoomMode.Name = "selZoomMode";
			this.selZoomMode.RenderVertical = true;
			this.selZoomMode.SelectedButtonBackColor = Color.FromArgb(83, 119, 86);
			this.selZoomMode.SelectedButtonForeColor = Color.LightGoldenrodYellow;
			this.selZoomMode.SelectedIndex = 0;
			this.selZoomMode.SelectedValue = 0;
			this.selZoomMode.TextAlign = TelvarenAlignment.MiddleLeft;
			this.selZoomMode.TextDecoration.DropShadow = true;
			this.selZoomMode.SelectedIndexChanged += new EventHandler(this.selZoomMode_SelectedIndexChanged);
			// 
			// btnZoomReset
			// 
			this.btnZoomReset.Active = true;
			resources.ApplyResources(this.btnZoomReset, "btnZoomReset");
			this.btnZoomReset.BackColor = Color.FromArgb(90, 98, 119);
			this.btnZoomReset.Border.IndentSize = 2;
			this.btnZoomReset.Border.Margin = 0;
			this.btnZoomReset.TelvarenDisabledImage = null;
			this.btnZoomReset.DisabledImage = null;
			this.btnZoomReset.Image = Resources.ZoomReset;
			this.btnZoomReset.ImageAlign = TelvarenAlignment.MiddleCenter;
			this.btnZoomReset.LatchColor = Color.FromArgb(0, 128, 0);
			this.btnZoomReset.Latched = false;
			this.btnZoomReset.Name = "btnZoomReset";
			this.btnZoomReset.Pushed = false;
			this.btnZoomReset.PushedBackgroundImage = null;
			this.btnZoomReset.TextAlign = TelvarenAlignment.MiddleLeft;
			this.btnZoomReset.TextDecoration.DropShadow = true;
			this.btnZoomReset.Click += new EventHandler(this.btnZoomReset_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Active = true;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.BackColor = Color.FromArgb(90, 98, 119);
			this.btnCancel.TelvarenDisabledImage = null;
			this.btnCancel.DisabledForeColor = Color.Gray;
			this.btnCancel.DisabledImage = null;
			this.btnCancel.ForeColor = Color.LightGoldenrodYellow;
			this.btnCancel.Image = Resources.XMark;
			this.btnCancel.ImageAlign = TelvarenAlignment.MiddleRight;
			this.btnCancel.LatchColor = Color.FromArgb(0, 128, 0);
			this.btnCancel.Latched = false;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Pushed = false;
			this.btnCancel.PushedBackgroundImage = null;
			this.btnCancel.TextAlign = TelvarenAlignment.MiddleLeft;
			this.btnCancel.TextDecoration.DropShadow = true;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			// 
			// btnZoomOut
			// 
			this.btnZoomOut.Active = true;
			resources.ApplyResources(this.btnZoomOut, "btnZoomOut");
			this.btnZoomOut.BackColor = Color.FromArgb(90, 98, 119);
			this.btnZoomOut.Border.IndentSize = 2;
			this.btnZoomOut.Border.Margin = 0;
			this.btnZoomOut.TelvarenDisabledImage = null;
			this.btnZoomOut.DisabledImage = null;
			this.btnZoomOut.Image = Resources.ZoomOut;
			this.btnZoomOut.ImageAlign = TelvarenAlignment.MiddleCenter;
			this.btnZoomOut.LatchColor = Color.FromArgb(0, 128, 0);
			this.btnZoomOut.Latched = false;
			this.btnZoomOut.Name = "btnZoomOut";
			this.btnZoomOut.Pushed = false;
			this.btnZoomOut.PushedBackgroundImage = null;
			this.btnZoomOut.TextAlign = TelvarenAlignment.MiddleLeft;
			this.btnZoomOut.TextDecoration.DropShadow = true;
			this.btnZoomOut.Click += new EventHandler(this.btnZoomOut_Click);
			// 
			// btnZoomIn
			// 
			this.btnZoomIn.Active = true;
			resources.ApplyResources(this.btnZoomIn, "btnZoomIn");
			this.btnZoomIn.BackColor = Color.FromArgb(90, 98, 119);
			this.btnZoomIn.Border.IndentSize = 2;
			this.btnZoomIn.Border.Margin = 0;
			this.btnZoomIn.TelvarenDisabledImage = null;
			this.btnZoomIn.DisabledImage = null;
			this.btnZoomIn.Image = Resources.ZoomIn;
			this.btnZoomIn.ImageAlign = TelvarenAlignment.MiddleCenter;
			this.btnZoomIn.LatchColor = Color.FromArgb(0, 128, 0);
			this.btnZoomIn.Latched = false;
			this.btnZoomIn.Name = "btnZoomIn";
			this.btnZoomIn.Pushed = false;
			this.btnZoomIn.PushedBackgroundImage = null;
			this.btnZoomIn.TextAlign = TelvarenAlignment.MiddleLeft;
			this.btnZoomIn.TextDecoration.DropShadow = true;
			this.btnZoomIn.Click += new EventHandler(this.btnZoomIn_Click);
			// 
			// btnOK
			// 
			this.btnOK.Active = true;
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.BackColor = Color.FromArgb(90, 98, 119);
			this.btnOK.TelvarenDisabledImage = null;
			this.btnOK.DisabledForeColor = Color.Gray;
			this.btnOK.DisabledImage = null;
			this.btnOK.ForeColor = Color.LightGoldenrodYellow;
			this.btnOK.Image = Resources.CheckMark;
			this.btnOK.ImageAlign = TelvarenAlignment.MiddleRight;
			this.btnOK.LatchColor = Color.FromArgb(0, 128, 0);
			this.btnOK.Latched = false;
			this.btnOK.Name = "btnOK";
			this.btnOK.Pushed = false;
			this.btnOK.PushedBackgroundImage = null;
			this.btnOK.TextAlign = TelvarenAlignment.MiddleLeft;
			this.btnOK.TextDecoration.DropShadow = true;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			// 
			// lblPanelTitle
			// 
			this.lblPanelTitle.Active = true;
			resources.ApplyResources(this.lblPanelTitle, "lblPanelTitle");
			this.lblPanelTitle.BackColor = Color.FromArgb(73, 80, 89);
			this.lblPanelTitle.BackgroundImage = Resources.DiamondPlateDark;
			this.lblPanelTitle.Border.Effect = TelvarenBorderEffect.None;
			this.lblPanelTitle.Border.Inset = true;
			this.lblPanelTitle.Border.Margin = 0;
			this.lblPanelTitle.Border.Shape = TelvarenBorderShape.Square;
			this.lblPanelTitle.Border.Size = 0;
			this.lblPanelTitle.TelvarenImage = null;
			this.lblPanelTitle.ForeColor = Color.LightGoldenrodYellow;
			this.lblPanelTitle.Image = null;
			this.lblPanelTitle.ImageAlign = TelvarenAlignment.MiddleRight;
			this.lblPanelTitle.Name = "lblPanelTitle";
			this.lblPanelTitle.TabStop = false;
			this.lblPanelTitle.TextAlign = TelvarenAlignment.MiddleCenter;
			this.lblPanelTitle.TextDecoration.DropShadow = true;
			// 
			// TelvarenZoomPanScreen
			// 
			this.BackColor = Color.Transparent;
			this.Controls.Add(this.lblPanelTitle);
			this.Controls.Add(this.btnZoomReset);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnZoomOut);
			this.Controls.Add(this.btnZoomIn);
			this.Controls.Add(this.selZoomMode);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.telvarenDisplay);
			this.Name = "TelvarenZoomPanScreen";
			resources.ApplyResources(this, "$this");
			this.MouseMove += new MouseEventHandler(this.TelvarenZoomPanScreen_MouseMove);
			this.ResumeLayout(false);
		}

	#endregion

		private System.ComponentModel.IContainer components;
		private TelvarenButton btnOK;
		private TelvarenViewControl telvarenDisplay;
		private TelvarenSelector selZoomMode;
		protected TelvarenButton btnZoomIn;
		protected TelvarenButton btnZoomOut;
		private TelvarenButton btnCancel;
		protected TelvarenButton btnZoomReset;
		private TelvarenLabel lblPanelTitle;

		private TelvarenSystemConnection[] _activeConnections;
		private ITelvarenZoomPanViewControllerService[] _zoomPanControllers;
		/// <summary>
		/// Live services, index-aligned with _validZoomPanSettings.
		/// </summary>
		private ITelvarenZoomPanSettingsService[] _zoomPanSettings;
		/// <summary>
		/// Value snapshot taken by CopyZoomPanSettings and written back by RestorePanZoomSettings
		/// on close.
		/// </summary>
		private TelvarenZoomPanSettings[] _validZoomPanSettings;
		private TelvarenReferenceHandle<ITelvarenView> _zoomPanViewHandle = new TelvarenReferenceHandle<ITelvarenView>();
		/// <summary>
		/// Connection views whose ViewsUpdated handler is attached, kept so Dispose can detach each
		/// one.
		/// </summary>
		private List<TelvarenSystemConnectionView> _connectionViews = new List<TelvarenSystemConnectionView>();
		private Cursor _baseCursor = Cursor.Current;

		/// <summary>
		/// Loaded once per process from resource bytes and shared by every instance of the screen.
		/// </summary>
		private static Cursor __zoomCursor = new Cursor(new MemoryStream(Resources.ZoomCursor));
		private static Cursor __panCursor = new Cursor(new MemoryStream(Resources.PanCursor));
	}
}
