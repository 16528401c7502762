/*
 * Drives the zoom box, the image scroll bars, the status bar and the file tab of the wafer ID
 * controller. A zoom picked from zoomCodeItems or typed as a number goes through
 * ComputeAndSetScale. That method sets MainView.Scale, stores the scale in the current user's
 * registry and calls ApplyZoomSettings, which centres the view on the read region and syncs the
 * scroll bars; moving a scroll bar maps back to a view offset. StatusBarUpdate fills the job, user
 * and access labels, then shows a connection state that GetConnectionState picks by a fixed
 * priority. The file tab part handles dropped job and image files, enables file controls by access
 * level, and sends startup job settings to the camera.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Security.Permissions;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Cognex.Telvaren;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;
using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Graphic;
using Cognex.InSight.WaferID.WaferIDControl.Resources;
using Cognex.InSight.WaferID.WaferIDControl.UI;
using Cognex.InSight.WaferID.WaferIDControl.Utility;
using Microsoft.Win32;
using FileMode = System.IO.FileMode;
namespace Cognex.Telvaren.WaferID.UI
{
    using Strings = Cognex.InSight.WaferID.WaferIDControl.Resources.Strings;
    public partial class TelvarenWaferGUIController : IDisposable
    {
		/// <summary>
		/// Fills the zoom box in zoomCodeItems order, so each box index equals its item index, and
		/// records the item whose Value is -1 as BestFitIndex.
		/// </summary>
		private void AddZoomTypes()
		{
			this._control.ZoomComboBox.Items.Clear();
			for (int i = 0; i < this.zoomCodeItems.Count; i++)
			{
				EnumerationItem item = this.zoomCodeItems[i];
				if (item.Value == -1)
				{
					this._control.BestFitIndex = i;
				}
				this._control.ZoomComboBox.Items.Add(this.zoomCodeItems[i].HumanReadableName);
			}
			// Each handler is removed before it is added, so calling AddZoomTypes again still
			// leaves exactly one subscription of each.
			this._control.ZoomComboBox.SelectedIndexChanged -= this.OnZoom_IndexChanged;
			this._control.ZoomComboBox.SelectedIndexChanged += this.OnZoom_IndexChanged;
			this._control.ZoomComboBox.KeyDown -= this.ZoomComboBox_KeyDown;
			this._control.ZoomComboBox.KeyDown += this.ZoomComboBox_KeyDown;
			this._control.ZoomComboBox.KeyUp -= this.ZoomComboBox_KeyUp;
			this._control.ZoomComboBox.KeyUp += this.ZoomComboBox_KeyUp;
			// The stored value is a scale (1 means 100%), so it is turned into a percent. A stored
			// negative value, which SaveZoomSetting writes for box index 5, or a zero makes
			// savedZoom not positive, and best fit is selected instead.
			float savedZoom = this.GetZoomSetting() * 100f;
			if (savedZoom > 0f)
			{
				this.ComputeAndSetScale(savedZoom, this.SelectedConfigIndex);
			}
			else
			{
				// Setting SelectedIndex raises SelectedIndexChanged, so OnZoom_IndexChanged runs
				// and applies the best-fit zoom.
				this._control.ZoomComboBox.SelectedIndex = this._control.BestFitIndex;
			}
		}

		/// <summary>
		/// Finds the item by the selected entry's text through items.IndexOf, not by the box index.
		/// It returns EnumerationItem.Invalid when nothing is selected or when the text is not
		/// among the items.
		/// </summary>
		protected static EnumerationItem GetZoomComboBoxSelection(ComboBox comboBox, ROEnumerationItemCollection items)
		{
			int index = 0;
			if (comboBox.SelectedIndex == -1)
			{
				return EnumerationItem.Invalid;
			}
			String selectedText = comboBox.Items[comboBox.SelectedIndex].ToString();
			selectedText.Replace("%", "");
			index = items.IndexOf(selectedText);
			if (index < 0 || index >= items.Count)
			{
				return EnumerationItem.Invalid;
			}
			return items[index];
		}
		/// <summary>
		/// On Return, only the digits of the typed text are kept, so "250%" becomes 250. A value
		/// with at least MIN_ZOOM_VALUE digits, or with no digits, falls back to 100. Other values
		/// are clamped to 10 through 1000, so "5" gives 10 and "1500" gives 1000.
		/// </summary>
		private void ZoomComboBox_KeyUp(Object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				String input = Regex.Replace(this._control.ZoomComboBox.Text, "[^0-9]", "");
				float zoomPercent;
				if (input.Length > 0 && input.Length < MIN_ZOOM_VALUE)
				{
					zoomPercent = (float)Convert.ToInt32(input);
					if (zoomPercent > 1000f)
					{
						zoomPercent = 1000f;
					}
					else if (zoomPercent < 10f)
					{
						zoomPercent = 10f;
					}
				}
				else
				{
					zoomPercent = 100f;
				}
				// When the view already has this scale, the text is rewritten in the "0.##%" form,
				// so a typed "150" shows as "150%".
				if (this._control.ImageView.Scale == zoomPercent / 100.0)
				{
					this._control.ZoomComboBox.Text = zoomPercent.ToString("0.##") + "%";
				}
				this.ComputeAndSetScale(zoomPercent, this.SelectedConfigIndex);
			}
		}
		/// <summary>
		/// Lets through only digits, the arrow keys, Home, End, Backspace, Delete and Control. Any
		/// other key, such as a letter or "%", is suppressed before it reaches the text.
		/// </summary>
		private void ZoomComboBox_KeyDown(Object sender, KeyEventArgs e)
		{
			if ((e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) || (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9) || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Down || e.KeyCode == Keys.Up || e.KeyCode == Keys.ControlKey || e.KeyCode == Keys.Home || e.KeyCode == Keys.End || e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
			{
				e.SuppressKeyPress = false;
				return;
			}
			e.SuppressKeyPress = true;
		}

		/// <summary>
		/// Takes a percent, so 250 gives a scale of 2.5, and does nothing while MainView is null.
		/// The scale is written and saved only when it differs from the current one, but
		/// ApplyZoomSettings runs in every other case, so the pan is recomputed for config even at
		/// an unchanged scale.
		/// </summary>
		public void ComputeAndSetScale(float scale, int config)
		{
			float zoomScale = scale / 100f;
			if (this._control.MainView == null)
			{
				return;
			}
			if (zoomScale != this._control.MainView.Scale)
			{
				this._control.MainView.Scale = zoomScale;
				this.SaveZoomSetting(zoomScale);
			}
			this.ApplyZoomSettings(config);
		}
		/// <summary>
		/// CreateSubKey opens the per-user key, creating it if absent. A missing value converts to
		/// 0 through Convert.ToSingle, so the caller chooses best fit; only an exception, which is
		/// swallowed, leaves the default of 1.
		/// </summary>
		private float GetZoomSetting()
		{
			float zoomFactor = 1f;
			try
			{
				using (RegistryKey registryKey = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Cognex Corporation"))
				{
					if (registryKey != null)
					{
						Object value = registryKey.GetValue("WaferIDZoomFactor");
						zoomFactor = Convert.ToSingle(value);
					}
				}
			}
			catch (Exception)
			{
			}
			return zoomFactor;
		}

		/// <summary>
		/// Writes only while AllowZoomRegistryUpdates is set, and ignores any error. While box
		/// index 5 is selected the scale is stored negated, so 0.8 is stored as -0.8, and on the
		/// next AddZoomTypes run BestFitIndex is reselected instead of that fixed scale.
		/// </summary>
		private void SaveZoomSetting(float zoomScale)
		{
			if (this.AllowZoomRegistryUpdates)
			{
				try
				{
					using (RegistryKey registryKey = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Cognex Corporation"))
					{
						if (registryKey != null)
						{
							if (this._control.ZoomComboBox.SelectedIndex == 5)
							{
								registryKey.SetValue("WaferIDZoomFactor", -zoomScale);
							}
							else
							{
								registryKey.SetValue("WaferIDZoomFactor", zoomScale);
							}
						}
					}
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Pans the view so the read region's centre is shown at the current MainView scale. It
		/// returns early when there is no control, main view, image view, image or vertical scroll
		/// bar, or when the sensor is disconnected.
		/// </summary>
		public void ApplyZoomSettings(int config)
		{
			if (this._control == null || this._control.MainView == null)
			{
				return;
			}
			var readRegion = this._control.ReadRegion;
			if (this._control.ImageView == null || this._control.ImageView.Image == null || this._control.ViewScrollBar == null || this._connection.State == SolmetorInSightState.Disconnected)
			{
				return;
			}
			float scale = this._control.MainView.Scale;
			SolmetorGraphicRegion solmetorGraphicRegion = new SolmetorGraphicRegion();
			solmetorGraphicRegion.Angle = readRegion.Angle;
			solmetorGraphicRegion.Curve = readRegion.Curve;
			solmetorGraphicRegion.Height = readRegion.Size.Y;
			solmetorGraphicRegion.Width = readRegion.Size.X;
			// SolmetorImageLocation takes row then column, so the region's Y is passed first, then its
			// X.
			solmetorGraphicRegion.Location = new SolmetorImageLocation((double)readRegion.Location.Y, (double)readRegion.Location.X);
			Cognex.Telvaren.Geometry.TelvarenVector2F regionCenter = (Cognex.Telvaren.Geometry.TelvarenVector2F)GraphicHelper.ComputeCenter(solmetorGraphicRegion);
			Cognex.Telvaren.Geometry.TelvarenVector2F center = this._control.ImageView.Image.Bounds.Center;
			// The offset is the region centre minus the image centre: a region centred at
			// (600,400) in an image centred at (512,384) gives (88,16).
			Cognex.Telvaren.Geometry.TelvarenVector2F offset = regionCenter - center;
			Cognex.Telvaren.Geometry.TelvarenVector2F zoom = new Cognex.Telvaren.Geometry.TelvarenVector2F(scale, 1f);
			this._control.ImageView.SetViewZoomPanSettings(TelvarenZoomMode.Manual, zoom, offset);
			this.SyncViewScrollBars();
		}

		/// <summary>
		/// Turns view offsets into scroll positions. Offset divided by image size lies in -0.5 to
		/// 0.5; adding 0.5 gives 0 to 1, which is scaled by Maximum minus 9, cut to an int and
		/// clamped to the bar's range. For example, offset 0 with Maximum 109 gives 0.5 × 100 = 50.
		/// </summary>
		private void SyncViewScrollBars()
		{
			double relativeOffset = (double)this._control.ImageView.Offset.Y / this._control.ImageView.Image.Bounds.SizeY;
			relativeOffset += 0.5;
			double scaledValue = relativeOffset * (double)(this._control.ViewScrollBar.Maximum - 9);
			int scrollValue = (int)scaledValue;
			if (scrollValue > this._control.ViewScrollBar.Maximum)
			{
				scrollValue = this._control.ViewScrollBar.Maximum;
			}
			if (scrollValue < this._control.ViewScrollBar.Minimum)
			{
				scrollValue = this._control.ViewScrollBar.Minimum;
			}
			this._control.ViewScrollBar.Value = scrollValue;
			// The same mapping for the horizontal bar, using the X offset and the image width.
			relativeOffset = (double)this._control.ImageView.Offset.X / this._control.ImageView.Image.Bounds.SizeX;
			relativeOffset += 0.5;
			scaledValue = relativeOffset * (double)(this._control.ViewHScrollBar.Maximum - 9);
			scrollValue = (int)scaledValue;
			if (scrollValue > this._control.ViewHScrollBar.Maximum)
			{
				scrollValue = this._control.ViewHScrollBar.Maximum;
			}
			if (scrollValue < this._control.ViewHScrollBar.Minimum)
			{
				scrollValue = this._control.ViewHScrollBar.Minimum;
			}
			this._control.ViewHScrollBar.Value = scrollValue;
		}

		/// <summary>
		/// Converts degrees to radians, so 180 gives pi.
		/// </summary>
		private double DegreeToRadian(double angle)
		{
			return 3.1415926535897931 * angle / 180.0;
		}

		/// <summary>
		/// Best-fit percent for a region: takes the bounding box of the region, turned by its angle
		/// and curve, and adds 40 to its height, plus 10 more when the region is curved. Each axis
		/// gets the percent that fits the box into 95% of the frame, and the smaller is returned.
		/// For example, a 800×600 frame and a 400×150 box (190 after padding) give zoomX 190 and
		/// zoomY 300, so 190.
		/// </summary>
		private float CalcZoomValue(SolmetorGraphicRegion region)
		{
			SolmetorImageLocation location = region.Location;
			GraphicHelper.IsArea area = new GraphicHelper.IsArea(location.Row, region.Location.Column, region.Height, region.Width, GraphicHelper.ToRadians(region.Angle), GraphicHelper.ToRadians(region.Curve));
			SizeF size = area.Bounds.Size;
			float width = size.Width;
			float height = area.Bounds.Size.Height;
			height += 40f;
			if (region.Curve != 0f)
			{
				height += 10f;
			}
			float zoomX = (float)(this._control.MainView.FrameBounds.SizeX * 0.95 / (double)width * 100.0);
			float zoomY = (float)(this._control.MainView.FrameBounds.SizeY * 0.95 / (double)height * 100.0);
			float result = (zoomX > zoomY) ? zoomY : zoomX;
			return result;
		}

		/// <summary>
		/// Fits a rotated rectangle: the width and height vectors are rotated by rad and shifted by
		/// the offset. The X span runs from x to the far corner and the Y span from the width end
		/// to the height end; both are made positive, and 25 is added to the Y span. Then the same
		/// 95% fit is applied and the smaller percent returned.
		/// </summary>
		private float CalcZoomValue(double rad, float x, float y, double w, double h, float offX, float offY)
		{
			double cos = Math.Cos(rad);
			double sin = Math.Sin(rad);
			float startX = x;
			float widthX = (float)(w * cos);
			float widthY = (float)(w * sin);
			float heightX = (float)(h * sin);
			float heightY = (float)(h * -1.0 * cos);
			float cornerX = (float)((double)widthX + h * sin);
			float cornerY = (float)((double)widthY - h * cos);
			widthX += offX;
			widthY += offY;
			heightX += offX;
			heightY += offY;
			cornerX += offX;
			cornerY += offY;
			float spanX = cornerX - startX;
			float spanY = widthY - heightY;
			if (spanX < 0f)
			{
				spanX *= -1f;
			}
			if (spanY < 0f)
			{
				spanY *= -1f;
			}
			spanY += 25f;
			float zoomX = (float)(this._control.MainView.FrameBounds.SizeX * 0.95 / (double)spanX * 100.0);
			float zoomY = (float)(this._control.MainView.FrameBounds.SizeY * 0.95 / (double)spanY * 100.0);
			float result = (zoomX > zoomY) ? zoomY : zoomX;
			return result;
		}

		/// <summary>
		/// staticCnt is a static counter shared by all instances that guards against re-entry. When
		/// applying a scale leads back here, for example through ImageView_ZoomPanChanged, the
		/// nested call sees a count above 1 and returns true at once, so its caller skips its own
		/// zoom handling. Every exit path decrements the counter. Otherwise the method returns true
		/// only after applying the fit zoom for ZoomType5, and false so that callers apply the
		/// selected value themselves.
		/// </summary>
		public bool HandleZoomBestFit(int config)
		{
			TelvarenWaferGUIController.staticCnt++;
			if (TelvarenWaferGUIController.staticCnt > 1)
			{
				TelvarenWaferGUIController.staticCnt--;
				return true;
			}
			if (this._control == null || this._control.MainView == null)
			{
				TelvarenWaferGUIController.staticCnt--;
				return false;
			}
			var readRegion = this._control.ReadRegion;
			EnumerationItem zoomComboBoxSelection = TelvarenWaferGUIController.GetZoomComboBoxSelection(this._control.ZoomComboBox, this.zoomCodeItems);
			if (zoomComboBoxSelection == EnumerationItem.Invalid)
			{
				TelvarenWaferGUIController.staticCnt--;
				return false;
			}
			if (Object.Equals(zoomComboBoxSelection, ZoomType5))
			{
				// The region is fetched from the connection for the given config, not taken from
				// the control's ReadRegion.
				SolmetorGraphicRegion region = Cognex.InSight.WaferID.WaferIDControl.Communication.Region.GetRegion(this._connection.GetConfigRegion(config));
				float zoomValue = this.CalcZoomValue(region);
				this.ComputeAndSetScale(zoomValue, config);
				TelvarenWaferGUIController.staticCnt--;
				this._control.ViewScrollBar.Enabled = true;
				this._control.ViewHScrollBar.Enabled = true;
				return true;
			}
			this._control.ViewScrollBar.Enabled = true;
			this._control.ViewHScrollBar.Enabled = true;
			TelvarenWaferGUIController.staticCnt--;
			return false;
		}

		/// <summary>
		/// Ignores an invalid selection. When HandleZoomBestFit did not handle the change, the
		/// item's Value is used directly as a percent.
		/// </summary>
		public void OnZoom_IndexChanged(Object sender, EventArgs e)
		{
			EnumerationItem zoomComboBoxSelection = TelvarenWaferGUIController.GetZoomComboBoxSelection(this._control.ZoomComboBox, this.zoomCodeItems);
			if (zoomComboBoxSelection == EnumerationItem.Invalid)
			{
				return;
			}
			if (this.HandleZoomBestFit(this.SelectedConfigIndex))
			{
				return;
			}
			this.ComputeAndSetScale(zoomComboBoxSelection.Value, this.SelectedConfigIndex);
		}

		private void ViewScrollBar_ValueChanged(Object sender, EventArgs e)
		{
			VScrollBar vScrollBar = sender as VScrollBar;
			if (vScrollBar != null && this._control.MainView != null && this._control.ImageView.Image != null)
			{
				float scale = this._control.MainView.Scale;
				// This is the inverse of SyncViewScrollBars. The value is mapped to the range -0.5
				// to 0.5 of the image size, and the other axis offset is kept.
				float relative = vScrollBar.Value / (vScrollBar.Maximum - 9f);
				// For example, Value 50 with Maximum 109 gives 50 / 100 - 0.5 = 0, which centres
				// the image vertically.
				relative -= 0.5f;
				float offY = relative * (float)this._control.ImageView.Image.Bounds.SizeY;
				Cognex.Telvaren.Geometry.TelvarenVector2F offset = new Cognex.Telvaren.Geometry.TelvarenVector2F(this._control.ImageView.Offset.X, offY);
				Cognex.Telvaren.Geometry.TelvarenVector2F zoom = new Cognex.Telvaren.Geometry.TelvarenVector2F(scale, 1f);
				this._control.ImageView.SetViewZoomPanSettings(TelvarenZoomMode.Manual, zoom, offset);
			}
		}

		/// <summary>
		/// The horizontal counterpart, which keeps the current Y offset: Value 100 with Maximum 109
		/// gives 0.5, an X offset of half the image width.
		/// </summary>
		private void ViewHScrollBar_ValueChanged(Object sender, EventArgs e)
		{
			HScrollBar hScrollBar = sender as HScrollBar;
			if (hScrollBar != null && this._control.MainView != null && this._control.ImageView.Image != null)
			{
				float scale = this._control.MainView.Scale;
				float relative = hScrollBar.Value / (hScrollBar.Maximum - 9f);
				relative -= 0.5f;
				float offX = relative * (float)this._control.ImageView.Image.Bounds.SizeX;
				Cognex.Telvaren.Geometry.TelvarenVector2F offset = new Cognex.Telvaren.Geometry.TelvarenVector2F(offX, this._control.ImageView.Offset.Y);
				Cognex.Telvaren.Geometry.TelvarenVector2F zoom = new Cognex.Telvaren.Geometry.TelvarenVector2F(scale, 1f);
				this._control.ImageView.SetViewZoomPanSettings(TelvarenZoomMode.Manual, zoom, offset);
			}
		}

		/// <summary>
		/// Reapplies the pan after a resize, so the read region stays centred in the new frame
		/// size.
		/// </summary>
		private void ViewControl_SizeChanged(Object sender, EventArgs e)
		{
			this.ApplyZoomSettings(this.SelectedConfigIndex);
		}

		/// <summary>
		/// Unless best fit handled the change, the box shows the view's new scale as a percent, so
		/// 1.255 shows as "125.5%".
		/// </summary>
		private void ImageView_ZoomPanChanged(Object sender, EventArgs e)
		{
			if (this.HandleZoomBestFit(this.SelectedConfigIndex))
			{
				return;
			}
			TelvarenView telvarenView = sender as TelvarenView;
			double percent = telvarenView.Scale * 100.0;
			this._control.ZoomComboBox.Text = percent.ToString("0.##") + "%";
		}
		/// <summary>
		/// Records the starting widths of the three panels, so SetDefaultPanelWidths can restore
		/// them after graphic editing widened the job panel; it must run before the first status
		/// update.
		/// </summary>
		public void StatusBarController()
		{
			this.currentJobPanelDefaultWidth = this._control.CurrentJobGroupBox.Width;
			this.userNamePanelDefaultWidth = this._control.UserNameGroupBox.Width;
			this.accessPanelDefaultWidth = this._control.AccessGroupBox.Width;
		}
		/// <summary>
		/// Passes NULL, so the state shown is derived from the connection and the edit flags.
		/// </summary>
		protected void SensorConnectionStateChanged(Object sender, SolmetorStateChangedEventArgs e)
		{
			this.StatusBarUpdate(TelvarenWaferGUIController.ConnectionInfoId.NULL);
		}
		public void OnGraphicEditModeChanged()
		{
			this.StatusBarUpdate(TelvarenWaferGUIController.ConnectionInfoId.NULL);
		}
		/// <summary>
		/// Job file and user name are read only when the sensor is not disconnected, and null
		/// values become empty. During graphic editing the job label is left blank. The connection
		/// label changes only when GetConnectionState returns a state.
		/// </summary>
		public void StatusBarUpdate(TelvarenWaferGUIController.ConnectionInfoId id)
		{
			if (this._control == null)
			{
				return;
			}
			bool connected = ((this._connection != null) ? this._connection.State : SolmetorInSightState.Disconnected) != SolmetorInSightState.Disconnected;
			String jobFile = string.Empty;
			String userName = string.Empty;
			if (connected)
			{
				jobFile = this._connection.JobInfo.ActiveJobFile;
				jobFile = ((jobFile == null) ? string.Empty : jobFile);
				userName = this._connection.InSight.Username;
				userName = ((userName == null) ? string.Empty : userName);
			}
			if (this.IsGraphicEditing)
			{
				this.UpdateJobLabel("", SystemColors.Control);
			}
			else
			{
				this.UpdateJobLabel(Strings.StatusBarCurrentJob(jobFile), SystemColors.Control);
			}
			this._control.UserNameLabel3.Text = Strings.StatusBarUserName(userName);
			// Full, Locked and Protected access are shown as such; any other as none.
			String accessText = (this._connection == null) ? "" : ((this._connection.Access == SolmetorInSightSecurityAccess.Full) ? LocalStrings.AccessFull : ((this._connection.Access == SolmetorInSightSecurityAccess.Locked) ? LocalStrings.AccessLocked : ((this._connection.Access == SolmetorInSightSecurityAccess.Protected) ? LocalStrings.AccessProtected : LocalStrings.None)));
			this._control.AccessLabel.Text = Strings.StatusBarAccess(accessText);
			// GetConnectionState also resets or widens the panels, so the panel layout follows the
			// state it returns.
			TelvarenWaferGUIController.ConnectionInfo connectionState = this.GetConnectionState(id);
			if (connectionState == null)
			{
				return;
			}
			this._control.ConnectionStateLabel.Text = connectionState.Text;
			this._control.ConnectionStateLabel.BackColor = connectionState.Color;
			this._control.ConnectionStateGroupBox.BackColor = connectionState.Color;
		}
		/// <summary>
		/// The button's Tag picks expand or collapse; any other Tag does nothing.
		/// </summary>
		private void ExpandImageButton_Click(Object sender, EventArgs e)
		{
			if (this._control.ExpandImageButton.Tag.ToString() == ExpandImgString)
			{
				this._control.ExpandImage();
				return;
			}
			if (this._control.ExpandImageButton.Tag.ToString() == CollapseImgString)
			{
				this._control.CollapseImage();
			}
		}

		/// <summary>
		/// Priority order: no connection; then the explicit FileSaved, JobLoaded and ImageLoaded
		/// ids; an unreadable live acquisition flag (shown as disconnected); live acquisition;
		/// auto-fielding; filter editing; tuning; graphic editing; and last the sensor state. Panel
		/// widths are reset first, so the widening done for graphic editing is undone for every
		/// other state.
		/// </summary>
		private TelvarenWaferGUIController.ConnectionInfo GetConnectionState(TelvarenWaferGUIController.ConnectionInfoId id)
		{
			this.SetDefaultPanelWidths();
			if (this._connection == null)
			{
				return disconnectedInfo;
			}
			switch (id)
			{
			case TelvarenWaferGUIController.ConnectionInfoId.FileSaved:
				return fileSavedInfo;
			case TelvarenWaferGUIController.ConnectionInfoId.JobLoaded:
				return jobLoadedInfo;
			case TelvarenWaferGUIController.ConnectionInfoId.ImageLoaded:
				return imageLoadedInfo;
			}
			BoolReference liveAcquisition = this._connection.GetLiveAcquisition();
			if (liveAcquisition == null)
			{
				return disconnectedInfo;
			}
			if (liveAcquisition.Value)
			{
				return liveAcquisitionInfo;
			}
			if (this.autoFielding)
			{
				return autoFieldingEditInfo;
			}
			if (this.filterEditing)
			{
				return filterEditInfo;
			}
			if (this.tuning)
			{
				return tuneInfo;
			}
			if (this.IsGraphicEditing)
			{
				return this.GetGraphicEditConnectionState();
			}
			SolmetorInSightState state = this._connection.State;
			switch (state)
			{
			case SolmetorInSightState.Disconnected:
				return disconnectedInfo;
			case SolmetorInSightState.Offline:
				// Once OnlineCheckBox_ChangedDone is set, the check box is made to match the
				// sensor's offline state. Its handler is detached around the change, so the change
				// is not sent back as a user action.
				if (this._control.OnlineCheckBox.Checked && this.OnlineCheckBox_ChangedDone)
				{
					this._control.OnlineCheckBox.CheckedChanged -= this.OnlineCheckBox_CheckedChanged;
					this._control.OnlineCheckBox.Checked = false;
					this._control.OnlineCheckBox.CheckedChanged += this.OnlineCheckBox_CheckedChanged;
				}
				return this.GetOfflineConnectionState();
			case SolmetorInSightState.Online:
				if (this._control.OnlineCheckBox.Checked == false && this.OnlineCheckBox_ChangedDone)
				{
					this._control.OnlineCheckBox.CheckedChanged -= this.OnlineCheckBox_CheckedChanged;
					this._control.OnlineCheckBox.Checked = true;
					this._control.OnlineCheckBox.CheckedChanged += this.OnlineCheckBox_CheckedChanged;
				}
				// The recovery state is shown only while online with the check box checked.
				if (this._control.AlreadyInRecovery && this._control.OnlineCheckBox.Checked)
				{
					return recoveryModeInfo;
				}
				return onlineInfo;
			default:
				return disconnectedInfo;
			}
		}

		/// <summary>
		/// Widens the job panel over the user and access panels. The text depends on editMode, with
		/// "Editing" for any other mode, and is shown in yellow.
		/// </summary>
		private TelvarenWaferGUIController.ConnectionInfo GetGraphicEditConnectionState()
		{
			this.SetEditingGraphicPanelWidths();
			String stateText = "Editing";
			if (this.editMode == InSightGraphicEditMode.EditRegion)
			{
				stateText = Strings.StatusBarEditingRegion();
			}
			else if (this.editMode == InSightGraphicEditMode.EditSize)
			{
				stateText = Strings.StatusBarEditingSize();
			}
			return new TelvarenWaferGUIController.ConnectionInfo(stateText, Color.Yellow);
		}
		/// <summary>
		/// An unreadable soft online flag gives disconnected, and soft online off gives plain
		/// offline. With soft online on, native offline or else discrete offline gives a warning;
		/// when both are online, disconnectedInfo is returned.
		/// </summary>
		private TelvarenWaferGUIController.ConnectionInfo GetOfflineConnectionState()
		{
			BoolReference softOnline = this._connection.GetSoftOnline();
			if (softOnline == null)
			{
				return disconnectedInfo;
			}
			if (softOnline.Value)
			{
				if (!this._connection.NativeOnline)
				{
					return new TelvarenWaferGUIController.ConnectionInfo(Strings.StatusBarConnectionStateNativeOffline(), ApplicationColors.WarningColor);
				}
				if (!this._connection.DiscreteOnline)
				{
					return new TelvarenWaferGUIController.ConnectionInfo(Strings.StatusBarConnectionStateDiscreteOffline(), ApplicationColors.WarningColor);
				}
				return disconnectedInfo;
			}
			else
			{
				return new TelvarenWaferGUIController.ConnectionInfo(Strings.StatusBarConnectionStateOffline(), SystemColors.Control);
			}
		}
		private void inSightDisplay_StatusInformationChanged(Object sender, EventArgs e)
		{
		}
		/// <summary>
		/// Restores the widths recorded by StatusBarController and keeps the job label 7 narrower
		/// than its group box.
		/// </summary>
		private void SetDefaultPanelWidths()
		{
			this._control.CurrentJobGroupBox.Width = this.currentJobPanelDefaultWidth;
			this._control.CurrentJobLabel.Width = this._control.CurrentJobGroupBox.Width - 7;
			this._control.UserNameGroupBox.Width = this.userNamePanelDefaultWidth;
			this._control.AccessGroupBox.Width = this.accessPanelDefaultWidth;
		}
		/// <summary>
		/// Hides the user and access panels by setting their width to 0 and gives the job panel the
		/// sum of all three widths.
		/// </summary>
		private void SetEditingGraphicPanelWidths()
		{
			this._control.UserNameGroupBox.Width = 0;
			this._control.AccessGroupBox.Width = 0;
			this._control.CurrentJobGroupBox.Width = this.currentJobPanelDefaultWidth + this.userNamePanelDefaultWidth + this.accessPanelDefaultWidth;
			this._control.CurrentJobLabel.Width = this._control.CurrentJobGroupBox.Width - 7;
		}
		/// <summary>
		/// Offers Copy only when there is a connection, the drag carries files, SoftOnlineOff
		/// holds, tuning is off and live acquisition is not running. The first file with a known
		/// extension, matched in any letter case, decides. An image accepts the drop; a job accepts
		/// it unless filter editing is on. With "a.txt", "b.job", "c.bmp" during filter editing,
		/// b.job decides and the drop is refused.
		/// </summary>
		private void MainTabs_DragEnter(Object sender, DragEventArgs e)
		{
			e.Effect = DragDropEffects.None;
			if (this._connection != null && e.Data.GetDataPresent(DataFormats.FileDrop) && this._connection.SoftOnlineOff && !this.tuning)
			{
				BoolReference liveAcquisition = this._connection.GetLiveAcquisition();
				if (liveAcquisition != null && liveAcquisition.Value)
				{
					return;
				}
				bool accepted = false;
				string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);
				foreach (string file in files)
				{
					if (file.ToLower().EndsWith(".jpg") || file.ToLower().EndsWith(".jpeg") || file.ToLower().EndsWith(".bmp"))
					{
						accepted = true;
						break;
					}
					if (file.ToLower().EndsWith(".job"))
					{
						accepted = !this.filterEditing;
						break;
					}
				}
				if (accepted)
				{
					e.Effect = DragDropEffects.Copy;
				}
			}
		}
		/// <summary>
		/// Loads at most one job and one image per drop, both through SendLoadBuf, and stops once
		/// both are loaded. A failed job load shows its message and leaves a later job file in the
		/// same drop free to try. An image counts as loaded even when sending fails; that failure
		/// is only traced.
		/// </summary>
		private void MainTabs_DragDrop(Object sender, DragEventArgs e)
		{
			if (this._connection != null && e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				if (!this._connection.SoftOnlineOff)
				{
					return;
				}
				string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);
				bool jobLoaded = false;
				bool imageLoaded = false;
				bool isSetupTab;
				foreach (string file in files)
				{
					// Checked again for each file, because a job load switches from the setup tab
					// to the run tab, so an image after a job in the same drop sees the run tab.
					isSetupTab = (this._control.MainTabs.SelectedTab == this._control.SetupTab);
					TelvarenTrace.WriteLine("DragDrop " + file);
					TelvarenTrace.WriteLine(TelvarenTrace.LastCriticalExceptionDetails);
					if (file.ToLower().EndsWith(".job"))
					{
						if (!jobLoaded)
						{
							try
							{
								if (isSetupTab)
								{
									this._control.MainTabs.SelectedTab = this._control.RunTab;
								}
								this._display.InSight.GetInternalIsp().SendLoadBuf(file);
								jobLoaded = true;
							}
							catch (Exception ex)
							{
								MessageBox.Show(ex.Message);
							}
						}
					}
					else if (file.ToLower().EndsWith(".jpg") || file.ToLower().EndsWith(".jpeg") || file.ToLower().EndsWith(".bmp"))
					{
						if (!imageLoaded)
						{
							// The disable-acquire box is checked first when not already set; after
							// the load, an image dropped on the setup tab rereads the selected
							// config.
							if (!this.DisableAcquire)
							{
								this._control.DisableAcquireCheckBox.Checked = true;
							}
							this.DroppedImageOnSetupTab = isSetupTab;
							this.ClearMarkGraphics();
							try
							{
								this._display.InSight.GetInternalIsp().SendLoadBuf(file);
							}
							catch (Exception ex2)
							{
								TelvarenTrace.WriteLine(ex2.Message);
							}
							imageLoaded = true;
							if (isSetupTab)
							{
								this.ReadConfigForThisIndex(this.SelectedConfigIndex);
							}
						}
					}
					if (jobLoaded && imageLoaded)
					{
						break;
					}
				}
				return;
			}
			return;
		}
		public void SetupFileTab()
		{
			this.CopyFileTabSettingsToGui();
		}
		public void CopyFileTabSettingsToGui()
		{
			this.SensorToGuiDisableAcquire();
		}
		/// <summary>
		/// Without a connection nothing changes. Unless SoftOnlineOff holds, all file controls are
		/// disabled. Otherwise they are enabled unless graphic editing, live acquisition, filter
		/// editing or tuning is active.
		/// </summary>
		public void SetFileControlsEnabled()
		{
			if (this._connection == null)
			{
				return;
			}
			if (!this._connection.SoftOnlineOff)
			{
				this.SetThisGuiFileControlsEnabled(false);
				return;
			}
			BoolReference liveAcquisition = this._connection.GetLiveAcquisition();
			bool liveAcquiring = liveAcquisition != null && liveAcquisition.Value;
			SolmetorInSightSecurityAccess access = this._connection.Access;
			this.SetThisGuiFileControlsEnabled(!this.IsGraphicEditing && !liveAcquiring && !this.filterEditing && !this.tuning);
		}
		/// <summary>
		/// Load image also needs the disable-acquire box checked. FTP also needs the sensor's FTP
		/// access flag, which is queried only when the FTP box would otherwise be enabled.
		/// </summary>
		private void SetThisGuiFileControlsEnabled(bool enabled)
		{
			// Load operations need Full or Protected access. Saving and startup settings need
			// Full.
			bool hasWriteAccess = this._connection.Access == SolmetorInSightSecurityAccess.Full || this._connection.Access == SolmetorInSightSecurityAccess.Protected;
			this._control.JobsGroupBox.Enabled = (enabled && hasWriteAccess);
			this._control.ImageGroupBox.Enabled = (enabled && hasWriteAccess);
			this._control.LoadImageButton.Enabled = (enabled && this._control.DisableAcquireCheckBox.Checked && hasWriteAccess);
			this._control.SaveAsImageButton.Enabled = (enabled && this._connection.Access == SolmetorInSightSecurityAccess.Full);
			this._control.LoadJobButton.Enabled = (enabled && hasWriteAccess);
			this._control.SaveJobButton.Enabled = (enabled && this._connection.Access == SolmetorInSightSecurityAccess.Full);
			this._control.SaveAsJobButton.Enabled = (enabled && this._connection.Access == SolmetorInSightSecurityAccess.Full);
			bool ftpEnabled = enabled && hasWriteAccess;
			if (ftpEnabled)
			{
				BoolReference ftpAccess = this._connection.GetFtpAccess();
				ftpEnabled = (ftpAccess != null && ftpAccess.Value);
			}
			this._control.FtpGroupBox.Enabled = ftpEnabled;
			this._control.StartupJobGroupBox.Enabled = (enabled && this._connection.Access == SolmetorInSightSecurityAccess.Full);
			this._control.StartupJobComboBox.Enabled = (enabled && this._connection.Access == SolmetorInSightSecurityAccess.Full);
			this._control.StartupJobCheckBox.Enabled = (enabled && this._connection.Access == SolmetorInSightSecurityAccess.Full);
		}
		/// <summary>
		/// Both handlers are detached while the controls are filled, so these changes are not sent
		/// to the camera. Only names containing ".job" in any letter case are listed, and jobIndex
		/// counts only those, so it matches the box index of the name that exactly equals the
		/// startup job. The handlers are then added back with remove-then-add.
		/// </summary>
		private void SensorToGuiStartupInfo()
		{
			this._control.StartupJobComboBox.SelectedIndexChanged -= this.StartupJobComboBox_SelectedIndexChanged;
			this._control.StartupJobCheckBox.CheckedChanged -= this.StartupJobCheckBox_CheckedChanged;
			this._control.StartupJobGroupBox.Enabled = true;
			this._control.StartupJobComboBox.Enabled = true;
			this._control.StartupJobCheckBox.Enabled = true;
			string startupJob = this._connection.GetStartupJob();
			this._control.StartupJobCheckBox.Checked = this._connection.GetStartupOnline();
			this._control.StartupJobComboBox.Items.Clear();
			string[] fileList = this._connection.GetFileList();
			int jobIndex = 0;
			foreach (string fileName in fileList)
			{
				if (fileName.ToLower().Contains(".job"))
				{
					this._control.StartupJobComboBox.Items.Add(fileName);
					if (fileName == startupJob)
					{
						this._control.StartupJobComboBox.SelectedIndex = jobIndex;
					}
					jobIndex++;
				}
			}
			this._control.StartupJobComboBox.Update();
			this._control.StartupJobComboBox.SelectedIndexChanged -= this.StartupJobComboBox_SelectedIndexChanged;
			this._control.StartupJobComboBox.SelectedIndexChanged += this.StartupJobComboBox_SelectedIndexChanged;
			this._control.StartupJobCheckBox.CheckedChanged -= this.StartupJobCheckBox_CheckedChanged;
			this._control.StartupJobCheckBox.CheckedChanged += this.StartupJobCheckBox_CheckedChanged;
		}
		/// <summary>
		/// Sends nothing when no job is selected. The check box becomes 1 when checked and 0 when
		/// not, for the online-at-startup flag.
		/// </summary>
		private void SendStartupJobInfoToCamera()
		{
			if (this._control.StartupJobComboBox.SelectedIndex < 0)
			{
				return;
			}
			string jobName = this._control.StartupJobComboBox.SelectedItem.ToString();
			bool onlineChecked = this._control.StartupJobCheckBox.Checked;
			int onlineAtStart = Convert.ToInt32(onlineChecked);
			this._connection.SetStartupJob(jobName, onlineAtStart);
		}
		private void StartupJobComboBox_SelectedIndexChanged(Object sender, EventArgs e)
		{
			this.SendStartupJobInfoToCamera();
		}
		private void StartupJobCheckBox_CheckedChanged(Object sender, EventArgs e)
		{
			this.SendStartupJobInfoToCamera();
		}
		/// <summary>
		/// Opens Explorer on an FTP address made of the URI-escaped user name (empty when null) and
		/// the sensor's IP address, or the host name when there is no IP address.
		/// </summary>
		private void FtpWindowButton_Click(Object sender, EventArgs e)
		{
			String hostOrIpAddress = this._control.HostName;
			var ipAddress = this._connection.IPAddress;
			if (ipAddress != null)
			{
				hostOrIpAddress = ipAddress.ToString();
			}
			string fileName = "explorer.exe";
			string arguments = "ftp://" + Uri.EscapeDataString(this._connection.InSight.Username ?? string.Empty) + "@" + hostOrIpAddress;
			Process.Start(fileName, arguments);
		}
	}
}
