/*
 * Keeps the tuning part of the wafer reader setup screen in step with the sensor connection, one
 * configuration at a time through SelectedConfigIndex. The Update*CheckBox methods work out
 * whether the size, filter and light tune boxes are checked and enabled. They base this on the
 * current mark, job validity, DisableAcquire, the TuningLimits entry for the selected
 * configuration and whether a tune is running. The checkbox handlers go the other way: they write
 * the user's choice into that entry, send it with SetConfigTuneLimit and recompute the Start/Pause
 * button. The SensorToGui* methods pull the match string, the image-update flag and the tuning
 * limits from the sensor. The constructor builds the tabs, connects and runs a first full refresh.
 */
using System;
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel;
using Cognex.InSight;
using Cognex.InSight.WaferID.WaferIDControl.Communication;
using Cognex.InSight.WaferID.WaferIDControl.UI;
using Cognex.InSight.WaferID.WaferIDControl.Utility;
using static Cognex.InSight.WaferID.WaferIDControl.Resources.Strings;
using WaferUI = Cognex.InSight.WaferID.WaferIDControl.UI;

namespace Cognex.Telvaren.WaferID.UI
{
	public partial class TelvarenWaferGUIController : IDisposable
	{
		/// <summary>
		/// Called on the transition to online; a tune in progress is stopped, otherwise nothing
		/// changes.
		/// </summary>
		protected void OnSensorOnlineTransition()
		{
			if (tuning)
			{
				StopTuning();
			}
		}

		/// <summary>
		/// Sends the checkbox state to the sensor; with no connection the change stays local.
		/// </summary>
		private void UpdateImagesCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this._connection != null)
				this._connection.SetWaferImageUpdateForTune(this._control.UpdateImagesCheckBox.Checked);
		}


		/// <summary>
		/// The eight character marks let the sensor tune size. DataMatrix and QRCode do not, but
		/// they start the box as checked. Example: a T7 mark with a limits entry where TuneSize is
		/// true, CustomTune is false and no tune is running gives a box that is checked and
		/// enabled.
		/// </summary>
		private void UpdateSizeCheckBox()
		{
			bool sensorHasLight = false;
			bool sensorHasSize = false;
			bool guiHasSize = false;

			if (CurrentMark == WaferUI.EnumValues.Mark.T7 ||
				CurrentMark == WaferUI.EnumValues.Mark.CharsSemi ||
				CurrentMark == WaferUI.EnumValues.Mark.SEMI_M1_15 ||
				CurrentMark == WaferUI.EnumValues.Mark.CharsIbm ||
				CurrentMark == WaferUI.EnumValues.Mark.CharsTriple ||
				CurrentMark == WaferUI.EnumValues.Mark.CharsOcra ||
				CurrentMark == WaferUI.EnumValues.Mark.CharsCharter ||
				CurrentMark == WaferUI.EnumValues.Mark.CharsCanon)
			{
				sensorHasLight = true;
				sensorHasSize = true;
			}
			if (CurrentMark == WaferUI.EnumValues.Mark.DataMatrix ||
				CurrentMark == WaferUI.EnumValues.Mark.QRCode)
			{
				sensorHasLight = true;
				sensorHasSize = false;
				guiHasSize = true;
			}
			// A limits entry also records AllowTuningOfSize. For DataMatrix, sensorHasSize is
			// false, so guiHasSize keeps the true from the line above and the box ends checked but
			// disabled. Custom tuning locks the box, because in that mode size comes from the
			// limits dialog.
			if (_control.TuningLimits[SelectedConfigIndex] != null)
			{
				_control.TuningLimits[SelectedConfigIndex].Limits.AllowTuningOfSize = sensorHasSize;
				guiHasSize |= _control.TuningLimits[SelectedConfigIndex].TuneSize && sensorHasSize;
				if (_control.TuningLimits[SelectedConfigIndex].CustomTune)
				{
					sensorHasSize = false;
				}
			}
			else
			{
				// Without a limits entry the current check is kept only for the listed marks. This
				// overwrites the true set for DataMatrix/QRCode, so an unchecked box stays
				// unchecked.
				guiHasSize = sensorHasLight && _control.SizeCheckBox.Checked;
			}
			// A running tune always locks the box, whatever the steps above decided.
			if (tuning)
			{
				sensorHasSize = false;
			}
			// The handler is detached while Checked is written, so setting the box from code does
			// not run SizeCheckBox_CheckedChanged. Otherwise that handler would store TuneSize and
			// send it back to the sensor.
			_control.SizeCheckBox.CheckStateChanged -= SizeCheckBox_CheckedChanged;
			_control.SizeCheckBox.Checked = guiHasSize;
			_control.SizeCheckBox.Enabled = sensorHasSize;
			_control.SizeCheckBox.CheckStateChanged += SizeCheckBox_CheckedChanged;
		}

		/// <summary>
		/// The filter tune box needs a valid wafer job and a mark other than Invalid. It can be
		/// enabled only while FilterEnableCheckBox is checked. With an invalid job it ends
		/// unchecked and disabled.
		/// </summary>
		private void UpdateFilterTuneCheckBox()
		{
			bool sensorHasFilter = false;
			bool sensorHasFilterSource = false;
			bool guiHasFilter = false;

			// With no connection the method returns early and the box keeps its current state.
			if (_connection == null)
				return;

			if (_connection != null && _connection.ValidWaferJob)
			{
				if (CurrentMark != Cognex.InSight.WaferID.WaferIDControl.Utility.EnumerationItem.Invalid)
				{
					sensorHasFilter = true;
					sensorHasFilterSource = _control.FilterEnableCheckBox.Checked;
				}

				if (_control.TuningLimits[SelectedConfigIndex] != null)
				{
					guiHasFilter |= _control.TuningLimits[SelectedConfigIndex].TuneFilter && sensorHasFilterSource;
					if (_control.TuningLimits[SelectedConfigIndex].CustomTune)
					{
						sensorHasFilterSource = false;
					}
				}
				else
				{
					guiHasFilter = sensorHasFilter && _control.FilterTuneCheckBox.Checked;
				}
			}
			if (tuning)
			{
				sensorHasFilterSource = false;
			}
			_control.FilterTuneCheckBox.CheckStateChanged -= FilterTunerCheckBox_CheckedChanged;
			_control.FilterTuneCheckBox.Checked = guiHasFilter;
			_control.FilterTuneCheckBox.Enabled = sensorHasFilterSource;
			_control.FilterTuneCheckBox.CheckStateChanged += FilterTunerCheckBox_CheckedChanged;
		}

		/// <summary>
		/// Whether lights can be tuned follows DisableAcquire. The box is checked if either
		/// LightMode or LightPower is set in the limits. Example: LightMode false, LightPower true,
		/// acquisition allowed, not custom and not tuning gives a box that is checked and enabled.
		/// </summary>
		private void UpdateTuneLightCheckBox()
		{
			bool sensorHasLight = false;
			bool sensorHasLightSource = false;
			bool guiHasLight = false;

			if (_connection == null)
				return;

			if (_connection != null && _connection.ValidWaferJob)
			{
				sensorHasLightSource = !DisableAcquire;
				sensorHasLight = !DisableAcquire;

				if (_control.TuningLimits[SelectedConfigIndex] != null)
				{
					_control.TuningLimits[SelectedConfigIndex].Limits.AllowTuningOfLights = sensorHasLightSource;
					guiHasLight |= (_control.TuningLimits[SelectedConfigIndex].Limits.LightMode ||
									_control.TuningLimits[SelectedConfigIndex].Limits.LightPower) && sensorHasLightSource;
					if (_control.TuningLimits[SelectedConfigIndex].CustomTune)
					{
						sensorHasLightSource = false;
					}
				}
				else
				{
					guiHasLight = sensorHasLight && _control.LightCheckBox.Checked;
				}
			}
			if (tuning)
			{
				sensorHasLightSource = false;
			}
			_control.LightCheckBox.CheckStateChanged -= LightCheckBox_CheckedChanged;
			_control.LightCheckBox.Checked = guiHasLight;
			_control.LightCheckBox.Enabled = sensorHasLightSource;
			_control.LightCheckBox.CheckStateChanged += LightCheckBox_CheckedChanged;
		}

		/// <summary>
		/// Puts the result fields, progress bar and buttons back to their idle state and resets the
		/// Start/Pause text to the start label.
		/// </summary>
		private void ClearThisTabTuneInfo()
		{
			_control.TuneResultStringTextBox.Text = string.Empty;
			_control.PassedTextBox.Text = string.Empty;
			_control.ScoreTextBox.Text = string.Empty;
			_control.TriedTextBox.Text = string.Empty;
			_control.TuneProgressBar.Value = _control.TuneProgressBar.Minimum;
			_control.AcceptButton.Enabled = false;
			_control.ResetTuningButton.Enabled = false;
			_control.StartPauseButton.Text = Cognex.InSight.WaferID.WaferIDControl.Resources.Strings.TuneStartButtonText();
		}

		private void ClearTuneInfo()
		{
			ClearThisTabTuneInfo();

			ClearSettings();
		}

		/// <summary>
		/// Takes a snapshot of the current checkbox choices for the selected configuration.
		/// AcquireImage is the inverse of DisableAcquire.
		/// </summary>
		private TuneConfigData CreateTuneData()
		{
			TuneConfigData tuneData = new TuneConfigData();
			tuneData.AcquireImage = !DisableAcquire;
			tuneData.ConfigIndex = SelectedConfigIndex;
			tuneData.TuneFilter = _control.FilterTuneCheckBox.Checked;
			tuneData.TuneLight = _control.LightCheckBox.Checked;
			tuneData.TuneSize = _control.SizeCheckBox.Checked;
			tuneData.CustomTune = _control.CustomTuningCheckBox.Checked;
			return tuneData;
		}

		/// <summary>
		/// In normal mode one checkbox drives both LightMode and LightPower. In custom mode the
		/// separate values set in the limits dialog are kept and only re-sent. Nothing is stored or
		/// sent when the configuration has no limits entry.
		/// </summary>
		private void LightCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if (_control.TuningLimits[SelectedConfigIndex] != null)
			{
				if (!_control.CustomTuningCheckBox.Checked)
				{
					_control.TuningLimits[SelectedConfigIndex].Limits.LightMode = _control.LightCheckBox.Checked;
					_control.TuningLimits[SelectedConfigIndex].Limits.LightPower = _control.LightCheckBox.Checked;
				}
				_connection.SetConfigTuneLimit(SelectedConfigIndex, _control.TuningLimits[SelectedConfigIndex]);
			}
			EvaluateStartButtonEnabledState();
		}

		/// <summary>
		/// Stores the size choice in the limits entry and sends the whole entry to the sensor, then
		/// re-evaluates the Start/Pause button.
		/// </summary>
		private void SizeCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if (_control.TuningLimits[SelectedConfigIndex] != null)
			{
				_control.TuningLimits[SelectedConfigIndex].TuneSize = _control.SizeCheckBox.Checked;
				_connection.SetConfigTuneLimit(SelectedConfigIndex, _control.TuningLimits[SelectedConfigIndex]);
			}
			EvaluateStartButtonEnabledState();
		}

		/// <summary>
		/// Same pattern as the size handler, for TuneFilter.
		/// </summary>
		private void FilterTunerCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if (_control.TuningLimits[SelectedConfigIndex] != null)
			{
				_control.TuningLimits[SelectedConfigIndex].TuneFilter = _control.FilterTuneCheckBox.Checked;
				_connection.SetConfigTuneLimit(SelectedConfigIndex, _control.TuningLimits[SelectedConfigIndex]);
			}
			EvaluateStartButtonEnabledState();
		}

		/// <summary>
		/// &amp;&amp; binds tighter than ||, so the DataMatrix/QRCode exclusion applies only to the
		/// size option. Example: DataMatrix with only Size checked leaves Start disabled; checking
		/// Light as well enables it. Start also needs no graphic or filter editing, Access equal to
		/// 0 and SoftOnlineOff.
		/// </summary>
		private void EvaluateStartButtonEnabledState()
		{
			bool acceptEnable = !IsGraphicEditing && !filterEditing && _connection.Access == 0 && _connection.SoftOnlineOff;
			EnumerationItem item = GetComboBoxSelection(_control.MarkComboBox, WaferUI.EnumValues.Mark.Items);
			_control.StartPauseButton.Enabled = acceptEnable
				&& (_control.FilterTuneCheckBox.Checked
					|| _control.LightCheckBox.Checked
					|| _control.SizeCheckBox.Checked
						&& item != WaferUI.EnumValues.Mark.DataMatrix && item != WaferUI.EnumValues.Mark.QRCode);

			// Reset is offered only during a tune and only while Start is usable.
			_control.ResetTuningButton.Enabled = tuning && _control.StartPauseButton.Enabled;
		}

		/// <summary>
		/// The text box is cleared first, so it stays empty when there is no valid job. The
		/// TextChanged handler is detached during loading so the loaded string is not written back
		/// through SetConfigMatchString.
		/// </summary>
		private void SensorToGuiMatchString()
		{
			_control.MatchStringTextBox.TextChanged -= new System.EventHandler(this.MatchStringTextBox_TextChanged);
			_control.MatchStringTextBox.Text = string.Empty;
			if (_connection != null && _connection.ValidWaferJob)
			{
				string matchString = _connection.GetConfigMatchString(SelectedConfigIndex);
				_control.MatchStringTextBox.Text = matchString;
			}
			_control.MatchStringTextBox.TextChanged += new System.EventHandler(this.MatchStringTextBox_TextChanged);
		}

		private void SensorToGuiUpdateImageDuringTune()
		{
			if (_connection == null)
				return;

			Cognex.InSight.WaferID.WaferIDControl.Utility.BoolReference liveAcquisition = _connection.GetLiveAcquisition();
			// A null reference from GetLiveAcquisition counts as no live acquisition.
			bool hasLiveAcquisition = (liveAcquisition != null) && (liveAcquisition.Value);

			bool enMe = _connection.SoftOnlineOff && !hasLiveAcquisition && !this.IsGraphicEditing && !tuning && !filterEditing && _connection.Access == 0;
			// When TestFeature421 returns false, the box is forced off and disabled, whatever enMe
			// says.
			if (_connection.TestFeature421())
			{
				_control.UpdateImagesCheckBox.Enabled = enMe;
				_control.UpdateImagesCheckBox.Checked = _connection.GetWaferImageUpdateForTune();
			}
			else
			{
				_control.UpdateImagesCheckBox.Enabled = false;
				_control.UpdateImagesCheckBox.Checked = false;
			}
		}

		/// <summary>
		/// When TestFeature421 is true, the entry is replaced by the sensor's; if that comes back
		/// null, the custom tuning controls are left unchanged. Otherwise a default entry is
		/// created if missing and custom tuning is forced off, so later handlers can read the
		/// entry.
		/// </summary>
		private void SensorToGuiTuningLimits()
		{
			if (_connection == null)
			{
				return;
			}

			if (_connection.TestFeature421())
			{
				this._control.TuningLimits[SelectedConfigIndex] = _connection.GetConfigTuneLimit(SelectedConfigIndex);
				if (_control.TuningLimits[SelectedConfigIndex] != null)
				{
					_control.CustomTuningCheckBox.Checked = _control.TuningLimits[SelectedConfigIndex].CustomTune;
					this._control.TuningLimitsButton.Enabled = this._control.CustomTuningCheckBox.Checked;
					this._control.CustomTuningCheckBox.Enabled = true;
					_control.TuningLimits[SelectedConfigIndex].Limits.AllowTuningOfLights = !disableAcquire;
				}
			}
			else
			{
				if (_control.TuningLimits[SelectedConfigIndex] == null)
				{
					_control.TuningLimits[SelectedConfigIndex] = new TuneConfigData();
				}
				_control.TuningLimits[SelectedConfigIndex].CustomTune = false;
				_control.CustomTuningCheckBox.Checked = false;
				_control.CustomTuningCheckBox.Enabled = false;
				this._control.TuningLimitsButton.Enabled = false;
			}
		}

		private void MatchStringTextBox_TextChanged(object sender, System.EventArgs e)
		{
			string matchString = _control.MatchStringTextBox.Text;
			// Only strings shorter than MaxNumberOfFilters are sent; a longer one stays in the box
			// but is not stored on the sensor.
			if (matchString.Length < MaxNumberOfFilters)
			{
				_connection.SetConfigMatchString(SelectedConfigIndex, matchString);
			}
		}

		/// <summary>
		/// Needs a non-null limits entry for the selected configuration. After the CustomTune flag
		/// flips, the three update methods rerun so that custom mode can lock the tune boxes. The
		/// entry is then sent with SetConfigTuneLimitEnable.
		/// </summary>
		private void CustomTuningCheckBox_CheckStateChanged(object sender, EventArgs e)
		{
			if (!_control.CustomTuningCheckBox.Checked)
			{
				_control.TuningLimitsButton.Enabled = false;
				_control.TuningLimits[SelectedConfigIndex].CustomTune = false;
			}
			else
			{
				_control.TuningLimitsButton.Enabled = true;
				_control.TuningLimits[SelectedConfigIndex].CustomTune = true;
			}
			UpdateSizeCheckBox();
			UpdateFilterTuneCheckBox();
			UpdateTuneLightCheckBox();
			_connection.SetConfigTuneLimitEnable(SelectedConfigIndex, _control.TuningLimits[SelectedConfigIndex]);
		}

		/// <summary>
		/// Does nothing unless custom tuning can be changed. The dialog starts from the current
		/// limits, the sensor's character size and HasExternalLights().
		/// </summary>
		private void TuningLimitsButton_Click(object sender, EventArgs e)
		{
			if (!_control.CustomTuningCheckBox.Enabled)
			{
				return;
			}

			Cognex.InSight.WaferID.WaferIDControl.Communication.SensorConnection.CharSize size =
				this._connection.GetConfigCharSize(SelectedConfigIndex);

		    TuningLimits dlg =
		        new TuningLimits(_control.TuningLimits[SelectedConfigIndex].Limits, size, HasExternalLights());
		    dlg.HelpNamespace = this._control.HelpNamespace;
		    // Puts the configuration's list name in front of the dialog's own title.
		    dlg.Text = _control.ConfigurationListBox.Items[SelectedConfigIndex].Text + " - " + dlg.Text;
            dlg.StartPosition = FormStartPosition.CenterParent;
		    DialogResult result = dlg.ShowDialog(_control.SetupTab);
			if (_connection != null && result == DialogResult.OK)
			{
				// On OK the three tune flags are derived from the dialog limits; for example,
				// LightPower true with LightMode false still sets TuneLight. The entry is then
				// sent and the boxes are refreshed. The dialog is disposed whether or not OK was
				// chosen.
				_control.TuningLimits[SelectedConfigIndex].Limits = dlg.Limits;
				_control.TuningLimits[SelectedConfigIndex].TuneLight =
					dlg.Limits.LightPower || dlg.Limits.LightMode;
				_control.TuningLimits[SelectedConfigIndex].TuneFilter = dlg.Limits.Filter;
				_control.TuningLimits[SelectedConfigIndex].TuneSize = dlg.Limits.CharacterSize;
				_connection.SetConfigTuneLimit(SelectedConfigIndex, _control.TuningLimits[SelectedConfigIndex]);

				UpdateSizeCheckBox();
				UpdateFilterTuneCheckBox();
				UpdateTuneLightCheckBox();
			}
			dlg.Dispose();
		}

		/// <summary>
		/// The network tab is always removed; the file tab stays only when showFileTab is true.
		/// Index 0 is set before the controls are initialised and the connection is made. The rest
		/// runs only if ConnectToSystem leaves a connection. A null titleBarDelegate keeps any
		/// existing setTitleBar.
		/// </summary>
		public TelvarenWaferGUIController(TelvarenWaferGUI control, SensorConnection connection, ITelvarenSystem system, Cognex.InSight.Controls.Display.SolmetorInSightDisplay display, SetTitleBar titleBarDelegate, bool showFileTab) : this()
		{
			control.MainTabs.TabPages.Remove(control.InSightNetworkTab);
			RefreshDiscoveryService();

			if (!showFileTab)
			{
				control.MainTabs.TabPages.Remove(control.FileTab);
			}
			UseNetworkTab = false;
			UseFileTab = showFileTab;

			SelectedConfigIndex = 0;

			InitializeControlsForWaferGUI(control);

			ConnectToSystem(system, new Cognex.Telvaren.InSight.TelvarenInSightSystemManager(), connection, display);

			if (_connection != null)
			{
				if (titleBarDelegate != null)
				{
					setTitleBar = titleBarDelegate;
				}

				if (setTitleBar != null)
				{
					setTitleBar(_control.GetFormatedTitleBarString(system.BrowseName, -111));
				}

				AddTopButtonBarControls(_control.RunTab);
				AddImageViewControls(_control.RunTab);
				_control.MainTabs.SelectedTab = _control.RunTab;
				AddReadButtonAndResults(_control.RunTab);
				_control.ReadButton.Text = Cognex.Telvaren.WaferID.Controls.ControlStrings.Read;

				// Update Controls can be called once we have a connection and SensorConnection events are setup
				if (_connection != null)
				{
					// Calls the state-changed handler directly with null arguments so the current
					// sensor state is applied before UpdateControls. An invalid job also shows a
					// message and switches to the file tab.
					_connection.inSight_StateChanged(null, null);
					if (!_connection.ValidWaferJob)
					{
						System.Windows.Forms.MessageBox.Show(_control.FileTab, InvalidWaferReaderJobText());
						_control.ShowFileTab();
					}

					UpdateControls();
				}
			}
		}

		/// <summary>
		/// Each control is brought to the front in turn, so the last one, TimeReadout, ends on top
		/// of the z-order.
		/// </summary>
		private void AddImageViewControls(TabPage tabPage)
		{
			tabPage.Controls.Add(_control.ViewControl);
			tabPage.Controls.Add(_control.ViewScrollBar);
			tabPage.Controls.Add(_control.ViewHScrollBar);
			tabPage.Controls.Add(_control.TimeReadout);

			_control.ViewControl.BringToFront();
			_control.ViewScrollBar.BringToFront();
			_control.ViewHScrollBar.BringToFront();
			_control.TimeReadout.BringToFront();
		}

		/// <summary>
		/// After a load finishes, an invalid job gets the same message and file-tab switch as at
		/// construction.
		/// </summary>
		private void InSight_LoadCompleted(object sender, SolmetorLoadCompletedEventArgs e)
		{
			if (!_connection.ValidWaferJob)
			{
				System.Windows.Forms.MessageBox.Show(_control.FileTab, InvalidWaferReaderJobText());
				_control.ShowFileTab();
			}
		}
	}
}
