#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Globalization;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.WaferID.Controls;
using Cognex.InSight;
using Cognex.InSight.WaferID.WaferIDControl.Utility;
using Cognex.InSight.WaferID.WaferIDControl.Resources;
using Cognex.InSight.WaferID.WaferIDControl;
using Cognex.InSight.WaferID.WaferIDControl.UI;
using Cognex.InSight.WaferID.WaferIDControl.Communication;

#endregion Using Directives

namespace Cognex.Telvaren.WaferID.UI
{
    using EnumValues = Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues;
    using ValueRanges = Cognex.InSight.WaferID.WaferIDControl.UI.ValueRanges;
    using Strings = Cognex.InSight.WaferID.WaferIDControl.Resources.Strings;
    public partial class TelvarenWaferGUIController : IDisposable
    {
        #region UpdateGUI

        /// <summary>
        /// Refreshes the run statistics from the camera summary; returns without changes when there
        /// is no connection, no valid wafer job or no summary.
        /// </summary>
        private void UpdateFromSummary(bool updateReadItems)
        {
            if (_connection == null || !_connection.ValidWaferJob)
                return;

            NativeModeWaferSummaryResponse response = _connection.GetWaferSummary();
            if (response == null || response.WaferSummary == null)
                return;

            bool doUpdateReadItems = updateReadItems;

            //Let's only do this when we see a change! // the number passed should never decrease
            NativeModeWaferSummaryInfo summary = response.WaferSummary;
            int currentAttempts = summary.NumberPassed + summary.NumberFailed;
            // Statistics are rebuilt only when the pass-plus-fail total changes; an unchanged
            // total leaves the labels, log and list as they are.
            if (currentAttempts != LastAttempts)
            {
                // -1 is the value ClearStats leaves, so the first summary after a clear only
                // refreshes the statistics and does not redraw the read result or graphics.
                if (LastAttempts == -1)
                {
                    //Clear the stats from the Camera...
                    doUpdateReadItems = false;
                    readGraphicsUpdateRequested = false;
                    //And we are good.
                }
                else if (DroppedImageOnSetupTab)
                {
                    DroppedImageOnSetupTab = false;
                }
                else
                {
                    doUpdateReadItems = true;
                    readGraphicsUpdateRequested = true;
                }

                LastAttempts = currentAttempts;

                // The log is appended rather than replaced, so each summary is expected to carry
                // only the entries added since the previous one.
                _control.ReadLogTextBox.AppendText(ParseReadLog(summary.ReadLog));

                _control.StatisticsListView.Items.Clear();

                _control.AttemptsLabel.Text = currentAttempts.ToString(CultureInfo.CurrentCulture);

                _control.PassedLabel2.Text = summary.NumberPassed.ToString(CultureInfo.CurrentCulture);
                _control.FailedLabel.Text = summary.NumberFailed.ToString(CultureInfo.CurrentCulture);
                _control.AvgResponseLabel.Text = summary.AverageScore.ToString(averageFormat, CultureInfo.CurrentCulture);

                NativeModeConfigLogInfo[] configurationLog = summary.ConfigurationLog;
                if (configurationLog != null)
                    for (int i = 0; i < configurationLog.Length; i++)
                    {
                        // Tune passes are counted as passes and taken away from the failures; for
                        // example 5 passed, 3 failed and 2 tune-passed shows as 7 passed and 1
                        // failed, with the total of 8 unchanged.
                        AddStatisticsItem(
                            configurationLog[i].Id,
                            configurationLog[i].NumberPassed + configurationLog[i].NumberTunePassed,
                            configurationLog[i].NumberFailed - configurationLog[i].NumberTunePassed,
                            configurationLog[i].AverageScore);
                    }
            }

            if (doUpdateReadItems)
            {
                //Yes, this is expensive... 13ms! But it does fix the sync up issue with the monolithic app
                //whenever the PR config sends changes... So add it back in...
                UpdateGuiFromRead(summary.String, summary.Score, summary.Passed);

                EnumerationItem best = GetComboBoxSelection(_control.MarkComboBox, EnumValues.Mark.Items);
                // Read graphics are drawn only when the mark combo box holds a valid selection.
                if (best != EnumerationItem.Invalid)
                {
                    { UpdateReadGraphics(summary.BestConfiguration); }
                }
            }

            bool enableOnlineCheckbox = _connection.Access == SolmetorInSightSecurityAccess.Administrator || _connection.Access == SolmetorInSightSecurityAccess.Operator;
            // While in recovery the online checkbox stays disabled whatever the access level;
            // otherwise only Administrator or Operator can change it.
            if (_control.AlreadyInRecovery)
                _control.OnlineCheckBox.Enabled = false; //Don't allow something on the first tab to change
            else
                _control.OnlineCheckBox.Enabled = enableOnlineCheckbox;

            // The request is always consumed here, whether or not a redraw happened, so one
            // request causes at most one redraw.
            readGraphicsUpdateRequested = false;
        }

        /// <summary>
        /// Returns the read log with OS line ends and with default "Config N" names replaced by the
        /// names shown in the configuration list.
        /// </summary>
        private string ParseReadLog(string log)
        {
            // Firmware always passes main-window LF line-ends, even on the Japanese installer,
            // where there is also a secondary window. Configuration names need to be updated
            // here, without changing any non-ASCII characters. So simply change the line-ends
            // mainted by firmware into the CRLF line-ends native to the OS running Framework.
            log = log.Replace(Environment.NewLine, "\n");
            // The first Replace collapses existing CRLF to LF so the second Replace yields exactly
            // one CRLF per line end; without it a CRLF would become CR CR LF.
            log = log.Replace("\n", Environment.NewLine);

            for (int i = 0; i < _control.ConfigurationListBox.Items.Count; i++)
            {
                string configName = _control.ConfigurationListBox.Items[i].Text;
                // Only checked entries whose text differs from the firmware default name are
                // rewritten in the log; unchecked or unnamed entries keep the "Config N" text.
                if (!String.IsNullOrEmpty(configName) && _control.ConfigurationListBox.Items.Count > 0 && _control.ConfigurationListBox.Items[i].Checked)
                {
                    string fwConfigName = String.Format("Config {0}", i);
                    if (fwConfigName != configName)
                    {
                        //Note this insight specifc...
                        string pattern = String.Format(@"({0})([^\d]|$)", fwConfigName);
                        //The "$$" is needed, $$ moves to $, and is then used as such...
                        string replacement = String.Format("{0}$2", configName.Replace("$", "$$"));
                        log = Regex.Replace(log, pattern, replacement);
                    }
                }
            }

            return log;
        }

        /// <summary>
        /// Adds one statistics row; the total column is computed here as passed plus failed, and
        /// the Tag holds the configuration index.
        /// </summary>
        private void AddStatisticsItem(int configIndex, int passed, int failed, float average)
        {
            string[] lvi = {
                               GetConfigName(configIndex),
                               (passed + failed).ToString(CultureInfo.CurrentCulture),
                               passed.ToString(CultureInfo.CurrentCulture),
                               failed.ToString(CultureInfo.CurrentCulture),
                               average.ToString(averageFormat, CultureInfo.CurrentCulture)
                           };

            ListViewItem lvli = new ListViewItem(lvi);
            lvli.Tag = configIndex;
            _control.StatisticsListView.Items.Add(lvli);
        }

        /// <summary>
        /// Setting 0 rather than the -1 left by ClearStats means the next change in totals is
        /// handled as a normal read and redraws the result.
        /// </summary>
        private void ResetButton_Click(object sender, EventArgs e)
        {
            _connection.ResetStats();
            ClearMarkGraphics();
            ClearStats();
            LastAttempts = 0;
        }

        /// <summary>
        /// Resets the displayed statistics to zero and marks the attempt count as unknown with -1.
        /// </summary>
        private void ClearStats()
        {
            _control.ReadLogTextBox.Text = String.Empty;
            _control.StatisticsListView.Items.Clear();

            string zeroText = 0.ToString(CultureInfo.CurrentCulture);
            _control.AttemptsLabel.Text = zeroText;
            _control.PassedLabel2.Text = zeroText;
            _control.FailedLabel.Text = zeroText;
            _control.AvgResponseLabel.Text = zeroText;

            LastAttempts = -1;
        }

        private void sensor_ResultsChanged(object sender, EventArgs e)
        {
            if (_connection == null)//This is in the shutdown code
                return;

            BoolReference liveAcquisition = _connection.GetLiveAcquisition();
            bool liveAcquisitionOn = liveAcquisition != null && liveAcquisition.Value;

            // Summaries are pulled only when not tuning, not in recovery and not acquiring live.
            if (!tuning && !_control.AlreadyInRecovery && !liveAcquisitionOn)
            {
                //We need to perform a read if we are live, and we updated, this tells the sensor to do a read...
                UpdateFromSummary(readGraphicsUpdateRequested);
            }
        }

        /// <summary>
        /// Falls back to the index as text when the list is empty, the index is past its end, or
        /// the entry has no name.
        /// </summary>
        private string GetConfigName(int index)
        {
            if (_control.ConfigurationListBox.Items.Count == 0 || index >= _control.ConfigurationListBox.Items.Count)
            {
                return index.ToString();
            }

            string configName = _control.ConfigurationListBox.Items[index].Text;

            if (String.IsNullOrEmpty(configName))
            {
                return index.ToString();
            }

            return configName;
        }

        public void SetupManualRetryTab()
        {
            SetupRecoveryLightModeComboBox();
            SetRecoveryModeControlsEnabled(_control.AlreadyInRecovery);
        }

        public void SetupRecoveryLightModeComboBox()
        {
            _control.LightModeComboBox.Items.Clear();

            // Add all the other light modes to the combo box
            for (int i = 0; i <= 11; ++i)
            {
                _control.LightModeComboBox.Items.Add(Strings.LightModeText(i));
            }

            _control.LightModeComboBox.Items.Add(Strings.LightModeCustom());

            if (this.HasExternalLights())
            {
                // more items are last in the combo
                _control.LightModeComboBox.Items.Add(LocalStrings.External);
                _control.LightModeComboBox.Items.Add(LocalStrings.Auxiliary);
            }

        }
        /// <summary>
        /// Fills the manual retry tab from the camera: lists enabled configurations, copies the
        /// best-scoring one into slot -99 and shows its light mode and power.
        /// </summary>
        public void CopyManualRetrySettingsToGUI()
        {
            if (_connection == null)
                return;

            if (!_connection.ValidWaferJob)
                return;

            bool alreadyInRecovery = _control.AlreadyInRecovery;
            bool enable = alreadyInRecovery && !tuning && !filterEditing && _connection.SoftOnlineOff && _connection.Access == SolmetorInSightSecurityAccess.Administrator;

            // Handlers are detached while the controls are filled so that setting selections and
            // values here does not send changes to the camera; they are attached again below.
            _control.RecoveryConfigListBox.SelectedIndexChanged -= new EventHandler(RecoveryConfigListBox_SelectedIndexChanged);
            _control.PowerHScrollBar.ValueChanged -= new EventHandler(PowerHScrollBar_ValueChanged);
            _control.LightModeComboBox.SelectedIndexChanged -= new EventHandler(LightModeComboBox_SelectedIndexChanged);
            _control.EnhanceContrastCheckBox.CheckStateChanged -= new EventHandler(EnhanceContrastCheckBox_CheckStateChanged);

            _control.ModeComboBox.Enabled = CanGoLive() && enable;
            _control.PowerNumericScrollBar.Enabled = CanGoLive() && enable;

            _control.RecoveryConfigListBox.Items.Clear();

            if (alreadyInRecovery)
            {
                FirstEnabledConfig = -1;

                int bestConfigIndex = -1;
                int idxEnabledConfigs = -1;
                float bestConfigScore = -1.0f;
                float tmpConfigScore = 0.0f;

                // Configuration ids run 0 to 49. idxEnabledConfigs counts only enabled, named ids so it
                // matches the position in the recovery list, which holds those entries only.
                for (int id = 0; id < 50; id++)
                {
                    BoolReference enabled = _connection.GetConfigEnabled(id);
                    if (enabled != null && enabled.Value)
                    {
                        string configName = _connection.GetConfigName(id);
                        // An enabled configuration with a null name is not listed and does not
                        // advance idxEnabledConfigs, so later list positions stay in step.
                        if (configName != null)
                        {
                            _control.RecoveryConfigListBox.Items.Add(configName);
                            idxEnabledConfigs++;
                        }

                        if (FirstEnabledConfig < 0)
                        {
                            FirstEnabledConfig = id;
                        }

                        NativeModeReadConfigResponses configResult = _connection.GetConfigResult(id);
                        NativeModeReadConfigResponse result = GetResponse(configResult, id);
                        if (result != null)
                        {
                            tmpConfigScore = result.Score;
                            // A strict greater-than keeps the lowest id among equal scores; any
                            // score, including 0, beats the initial -1.
                            if (tmpConfigScore > bestConfigScore)
                            {
                                bestConfigScore = tmpConfigScore;
                                bestConfigIndex = id;
                                _control.RecoveryConfigListBox.SelectedIndex = configName != null ? idxEnabledConfigs : -1;
                            }
                        }
                    }
                }

                // FirstEnabledConfig above -1 means at least one enabled configuration was found.
                // bestConfigIndex stays -1 when none of them returned a result, and that -1 is
                // then passed to CopyConfig and the getters.
                if (FirstEnabledConfig > -1)
                {
                    SelectedConfigIndex = bestConfigIndex;
                    _connection.CopyConfig(-99, bestConfigIndex);
                    _connection.SetConfigEnabled(-99, true);
                    RecoveryModeContrastFilter(_control.EnhanceContrastCheckBox.Checked);

                    IntReference lightMode = _connection.GetConfigLightMode(bestConfigIndex);
                    // The combo box is filled on demand so the light mode index below can be
                    // selected even when the retry tab was never set up.
                    if (_control.LightModeComboBox.Items.Count == 0)
                        SetupRecoveryLightModeComboBox();
                    if (lightMode != null)
                        if (_control.LightModeComboBox.Items.Count > lightMode.Value)
                            if (_control.LightModeComboBox.SelectedIndex != lightMode.Value)
                                _control.LightModeComboBox.SelectedIndex = lightMode.Value;

                    _control.PowerHScrollBar.Maximum = _control.PowerNumericScrollBar.Maximum;
                    FloatReference lightPower = _connection.GetConfigLightPower(bestConfigIndex);
                    if (lightPower != null)
                    {
                        decimal value = new decimal(lightPower.Value);
                        if (value >= _control.PowerHScrollBar.Minimum && value <= _control.PowerHScrollBar.Maximum)
                        {
                            //If it changes while here, it will call an update...
                            try
                            {
                                // Setting the PowerHScrollBar's Value does not work if we don't
                                // round to the same resolution used by the current light mode.
                                int newValue = (int)(((float)value) / Convert.ToSingle(ValueRanges.LightPower.Increment));
                                if (newValue != _control.PowerHScrollBar.Value)
                                    _control.PowerHScrollBar.Value = newValue;
                            }
                            catch
                            {
                            }
                        }
                        float newLightPower = lightPower.Value;
                        _control.PowerLabel2.Text = ControlStrings.LightPowerFormat(newLightPower.ToString("F", CultureInfo.InvariantCulture));
                    }
                }
            }
            else
            {
                _control.PowerLabel2.Text = ControlStrings.LightPowerFormat("");
                // Outside recovery the controls show a neutral state: no power text, the bar at
                // mid range and no light mode selected.
                _control.PowerHScrollBar.Value = _control.PowerHScrollBar.Maximum / 2;
                _control.LightModeComboBox.SelectedIndex = -1;
            }

            _control.RecoveryConfigListBox.Refresh();

            // Removing before adding keeps exactly one subscription per handler even if this
            // method runs while they are already attached.
            _control.RecoveryConfigListBox.SelectedIndexChanged -= new EventHandler(RecoveryConfigListBox_SelectedIndexChanged);
            _control.RecoveryConfigListBox.SelectedIndexChanged += new EventHandler(RecoveryConfigListBox_SelectedIndexChanged);
            _control.LightModeComboBox.SelectedIndexChanged -= new EventHandler(LightModeComboBox_SelectedIndexChanged);
            _control.LightModeComboBox.SelectedIndexChanged += new EventHandler(LightModeComboBox_SelectedIndexChanged);
            _control.PowerHScrollBar.ValueChanged -= new EventHandler(PowerHScrollBar_ValueChanged);
            _control.PowerHScrollBar.ValueChanged += new EventHandler(PowerHScrollBar_ValueChanged);
            _control.EnhanceContrastCheckBox.CheckStateChanged -= new EventHandler(EnhanceContrastCheckBox_CheckStateChanged);
            _control.EnhanceContrastCheckBox.CheckStateChanged += new EventHandler(EnhanceContrastCheckBox_CheckStateChanged);

            if (alreadyInRecovery)
            {
                do_Acquire(-99);
                UpdateGUIFromCurrentRegion(-99);
            }

            SetRecoveryModeControlsEnabled(alreadyInRecovery);
        }

        private void SetRecoveryModeControlsEnabled(bool enabled)
        {
            // The recovery tab is shown only when the connection reports feature 421; Contains
            // checks keep it from being added twice or removed when absent.
            if (_connection.TestFeature421())
            {
                if (!_control.RunSubTabControl.TabPages.Contains(_control.RecoveryTab))
                    _control.RunSubTabControl.TabPages.Add(_control.RecoveryTab);
            }
            else
            {
                if (_control.RunSubTabControl.TabPages.Contains(_control.RecoveryTab))
                    _control.RunSubTabControl.TabPages.Remove(_control.RecoveryTab);
            }

            _control.RecoveryConfigListBox.Enabled = enabled;
            _control.EnhanceContrastCheckBox.Enabled = enabled;
            // Light controls also require acquisition to be allowed, while the configuration list
            // and contrast box depend only on recovery mode.
            _control.LightModeComboBox.Enabled = (enabled && !this.DisableAcquire);
            _control.PowerHScrollBar.Enabled = (enabled && !this.DisableAcquire);
            _control.LightModeLabel2.Enabled = (enabled && !this.DisableAcquire);
            _control.PowerLabel2.Enabled = (enabled && !this.DisableAcquire);
            _control.LightModeTelvarenGroupBox.Enabled = (enabled && !this.DisableAcquire);
            _control.RecoveryConfigGroupBox.Enabled = enabled;
        }

        void RecoveryConfigListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_control.RecoveryConfigListBox.SelectedItems.Count < 1)
                return;

            string configName = _control.RecoveryConfigListBox.SelectedItems[0].ToString();
            ListViewItem lvitem = new ListViewItem();
            lvitem.Text = configName;

            // Display switch configuration...
            int configIndex = -1;
            // Looks the selected name up among the first 50 configuration list entries; with equal
            // names the last match wins. The loop stops at the list count.
            for (int i = 0; i < 50 && i < _control.ConfigurationListBox.Items.Count; i++)
            {
                if (_control.ConfigurationListBox.Items[i].Text == configName)
                    configIndex = i;
            }

            if (configIndex == -1)
                return;

            _connection.CopyConfig(-99, configIndex);
            _connection.SetConfigEnabled(-99, true);
            RecoveryModeContrastFilter(_control.EnhanceContrastCheckBox.Checked);

            // The light mode handler is detached so that showing the copied configuration's mode
            // does not write it back to slot -99.
            _control.LightModeComboBox.SelectedIndexChanged -= new EventHandler(LightModeComboBox_SelectedIndexChanged);
            IntReference lightMode = _connection.GetConfigLightMode(-99);
            if (lightMode != null)
            {
                _control.LightModeComboBox.SelectedIndex = lightMode.Value;
            }
            _control.LightModeComboBox.SelectedIndexChanged += new EventHandler(LightModeComboBox_SelectedIndexChanged);

            FloatReference lightPower = _connection.GetConfigLightPower(-99);
            if (lightPower != null)
            {
                float value = lightPower.Value;
                _control.PowerHScrollBar.ValueChanged -= new EventHandler(PowerHScrollBar_ValueChanged);
                // Power is converted to scroll bar steps the same way as in
                // CopyManualRetrySettingsToGUI, and is set only when within the bar range.
                int newValue = (int)(value / Convert.ToSingle(ValueRanges.LightPower.Increment));
                if (newValue >= _control.PowerHScrollBar.Minimum && newValue <= _control.PowerHScrollBar.Maximum)
                    _control.PowerHScrollBar.Value = newValue;
                _control.PowerHScrollBar.ValueChanged += new EventHandler(PowerHScrollBar_ValueChanged);

                _control.PowerLabel2.Text = ControlStrings.LightPowerFormat(value.ToString("F", CultureInfo.InvariantCulture));
            }

            do_Acquire(-99);
            UpdateGUIFromCurrentRegion(configIndex);
        }

        void LightModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnLightModeChanged();
            int iSel = _control.LightModeComboBox.SelectedIndex;

            // Last index is Custom
            int iCustom = 12;
            if (HasExternalLights())
            {
                iCustom += 2;
            }

            // Validate selection 
            if (iSel < 0 || iSel > iCustom)
                return;

            ClearMarkGraphics(); //no position to display mark onto

            // Set the 'LED Override' for the selected mode
            SetLEDOverride(iSel);

            bool isCustom = IsCustomMode(iSel);
            //if the mode is custom, then we don't want to set the mode mode itself.
            if (!isCustom &&
                !_connection.SetConfigLightMode(-99, iSel))
            {
                do_Acquire(-99);
                return;
            }

            do_Acquire(-99);

        }

        void EnhanceContrastCheckBox_CheckStateChanged(object sender, EventArgs e)
        {
            RecoveryModeContrastFilter(_control.EnhanceContrastCheckBox.Checked);
            do_Acquire(-99);
        }

        void PowerHScrollBar_ValueChanged(object sender, EventArgs e)
        {
            // The handler is detached while the new power is applied, so setting the bar from
            // inside the apply path does not call it again.
            _control.PowerHScrollBar.ValueChanged -= new EventHandler(PowerHScrollBar_ValueChanged);
            float newLightPower = Convert.ToSingle(_control.PowerHScrollBar.Value);
            // Bar position times the increment gives the power, for example 25 × 0.5 = 12.5; this
            // value replaces the previous line's.
            newLightPower = _control.PowerHScrollBar.Value * Convert.ToSingle(ValueRanges.LightPower.Increment);
            _control.PowerLabel2.Text = ControlStrings.LightPowerFormat(newLightPower.ToString("F", CultureInfo.InvariantCulture));
            QueueUpLightChange(-99, newLightPower);
            LightingScrollBars_ApplyChanges(sender, e);
            _control.PowerHScrollBar.ValueChanged += new EventHandler(PowerHScrollBar_ValueChanged);
        }

        void ContrastHScrollBar_ValueChanged(object sender, EventArgs e)
        {
            do_Acquire(-99);
        }

        /// <summary>
        /// Rebuilds the configuration list from the camera with handlers detached so that filling
        /// and checking items does not write back to the camera.
        /// </summary>
        public void SetupConfigurations()
        {
            //Set up the list view items.
            _control.ConfigurationListBox.ItemCheck -= new ItemCheckEventHandler(ConfigurationListBoxItem_Checked);
            _control.ConfigurationListBox.MouseDown -= new MouseEventHandler(ConfigurationListBox_MouseDown);

            _control.ConfigurationListBox.SelectedIndexChanged -= new EventHandler(ConfigurationListBox_SelectionChanged); // Patch for 6197

            _control.ConfigurationListBox.Clear();
            _control.ConfigurationListBox.Columns.Clear();

            _control.ConfigurationListBox.Columns.Add("", 90, HorizontalAlignment.Left);

            int selIndex = LoadConfigNameFromCamera();
            SelectedConfigIndex = selIndex;

            _control.ConfigurationListBox.CheckBoxes = true;
            _control.ConfigurationListBox.HeaderStyle = ColumnHeaderStyle.None;
            _control.ConfigurationListBox.View = System.Windows.Forms.View.Details;
            _control.ConfigurationListBox.Activation = ItemActivation.Standard;

            if (_control.ConfigurationListBox.Items.Count > 0)
            {
                // selIndex is the first enabled id, or 0 if none is enabled; it indexes list items
                // directly.
                _control.ConfigurationListBox.Items[selIndex].Selected = true;
                _control.ConfigurationListBox.Items[selIndex].EnsureVisible();
            }

            _control.ConfigurationListBox.ItemCheck += new ItemCheckEventHandler(ConfigurationListBoxItem_Checked);

            _control.ConfigurationListBox.SelectedIndexChanged += new EventHandler(ConfigurationListBox_SelectionChanged); // Patch for 6197
            _control.ConfigurationListBox.MouseDown += new MouseEventHandler(ConfigurationListBox_MouseDown);
        }


        /// <summary>
        /// Adds one list item per named configuration among ids 0 to 49, after an empty item for
        /// each unnamed id before it, and returns the first enabled id. The FreePass flag lets the
        /// check set below pass the ItemCheck gate.
        /// </summary>
        public int LoadConfigNameFromCamera()
        {
            bool firstPass = true;
            int firstNonSkippedConfig = 0;
            for (int configId = 0; configId < 50; configId++)
            {
                try
                {
                    string cameraConfigName = _connection.GetConfigName(configId);

                    // Unnamed ids are skipped, and the next named id first fills their places with
                    // empty items, so list positions match configId and Items[configId] below names
                    // the item just added.
                    if (String.IsNullOrEmpty(cameraConfigName))
                        continue;

                    BoolReference enabled = _connection.GetConfigEnabled(configId);
                    TelvarenCondition enabledField = TelvarenCondition.False;
                    if (enabled != null && enabled.Value)
                    {
                        enabledField = TelvarenCondition.True;
                    }

                    ListViewItem lvitem = new ListViewItem();
                    lvitem.Text = cameraConfigName;
                    while (_control.ConfigurationListBox.Items.Count < configId)
                        _control.ConfigurationListBox.Items.Add(String.Empty);
                    _control.ConfigurationListBox.Items.Add(lvitem);

                    if (enabledField == TelvarenCondition.True)
                    {
                        FreePass[configId] = true;
                        _control.ConfigurationListBox.Items[configId].Checked = true;

                        if (firstPass == true)
                        {
                            firstNonSkippedConfig = configId;
                            firstPass = false;
                        }
                    }
                    else
                    {
                        FreePass[configId] = false;
                        _control.ConfigurationListBox.Items[configId].Checked = false;
                    }
                }
                catch
                {

                }
            }
            return firstNonSkippedConfig;
        }

        void ConfigurationListBox_MouseDown(object sender, MouseEventArgs e)
        {
            // The ConfigurationListBox.Tag is a bool which determines if we are in online yet
            if (!(bool)_control.ConfigurationListBox.Tag)
            {
                return;
            }

            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // Point where the RMB was clicked
                Point p = _control.ConfigurationListBox.PointToClient(Control.MousePosition);

                // Get the item that was at this point
                ListViewItem item = _control.ConfigurationListBox.GetItemAt(p.X, p.Y);

                // Verify that an item was actually clicked on (some space in the view control is blank)
                if (item != null)
                {
                    copyConfigContextMenu.Show((Control)(sender as ListView), p);
                }
            }
        }

        void ConfigurationListBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace, Enter, Escape, Ctrl+X, Ctrl+C, Ctrl+V and space pass through; any other
            // key that is not an ASCII letter or digit is suppressed.
            if (e.KeyChar == '\b' ||
                 e.KeyChar == '\r' ||
                 e.KeyChar == '\x1B' ||
                 e.KeyChar == '\x18' ||
                 e.KeyChar == '\x03' ||
                 e.KeyChar == '\x16' ||
                 e.KeyChar == ' ')
            {
                return;
            }

            if (!IsLetterOrDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Only ASCII letters and digits count; accented and other non-ASCII letters are rejected.
        /// </summary>
        static bool IsLetterOrDigit(char c)
        {
            return ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9'));
        }

        void ConfigurationListBox_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // A null label means the edit was cancelled or left unchanged, so nothing is written.
            if (e.Label == null)
            {
                return;
            }
            string oldName = _connection.GetConfigName(SelectedConfigIndex);
            string newName = e.Label;

            StringBuilder cleanedName = new StringBuilder();
            for (int i = 0; i < newName.Length; i++)
            {
                char currentChar = newName[i];

                if (IsLetterOrDigit(currentChar) || currentChar == '-')
                {
                    cleanedName.Append(currentChar);
                }
                else
                {
                    // Characters other than ASCII letters, digits and '-' become spaces, so "a_b!"
                    // becomes "a b" after the trim.
                    cleanedName.Append(' ');
                }
            }

            cleanedName = new StringBuilder(cleanedName.ToString().Trim());

            // A name that is empty after cleaning writes the old name back instead of clearing it.
            if (cleanedName.Length == 0)
            {
                _connection.SetConfigName(SelectedConfigIndex, oldName);
                return;
            }

            _connection.SetConfigName(SelectedConfigIndex, cleanedName.ToString());
            int curConfigIndex = SelectedConfigIndex;
            // The list is rebuilt with the stored name, and CancelEdit stops the raw typed text
            // from replacing it.
            SetupConfigurations();
            _control.ConfigurationListBox.Items[curConfigIndex].Selected = true;


            e.CancelEdit = true;
        }

        void ConfigurationListBox_SelectionChanged(object sender, EventArgs e)
        {
            if (_control.ConfigurationListBox.SelectedIndices.Count > 0)
            {
                //Blocking call to get all the GUI elements updated, prevents misread and partial read!
                //Also fixes the select change when online the row shading now updated as well
                UpdateGuiFromConfigChange(false);
                do_Acquire(SelectedConfigIndex);
            }

            // The selection fix runs later through BeginInvoke; the flag stops the selection it
            // sets from scheduling another fix.
            if (!_isFixingConfigListSelection)
            {
                _control.BeginInvoke(new MethodInvoker(FixConfigurationListboxSelection));
            }
        }

        /// <summary>
        /// Puts the list selection back on SelectedConfigIndex when the user clears it or it drifts
        /// elsewhere.
        /// </summary>
        void FixConfigurationListboxSelection()
        {
            // Guard against empty camera...
            if (SelectedConfigIndex < 0 || SelectedConfigIndex >= _control.ConfigurationListBox.Items.Count)
                return;

            if (_control.ConfigurationListBox.SelectedIndices.Count == 0 ||
                _control.ConfigurationListBox.SelectedIndices[0] != SelectedConfigIndex)
            {
                _isFixingConfigListSelection = true;
                _control.ConfigurationListBox.Items[SelectedConfigIndex].Selected = true;
                _isFixingConfigListSelection = false;
            }
        }

        /// <summary>
        /// This is also called from the tree synchronization code. The forceUpdateOfAll argument is used to force config 0 to show
        /// on a mouse click on the Setup tree...
        /// </summary>
        private void UpdateGuiFromConfigChange(bool forceUpdateOfAll)
        {
            // Calls from other threads are re-posted to the UI thread and return at once without
            // waiting.
            if (_control.InvokeRequired)
            {
                MethodInvoker mi = new MethodInvoker(delegate { UpdateGuiFromConfigChange(forceUpdateOfAll); });
                _control.BeginInvoke(mi);
                return;
            }

            if (_control.ConfigurationListBox.SelectedIndices.Count == 0)
            {
                return;
            }

            // During designer load, the tab count is zero, which causes an exception...
            if (_control.MainTabs.SelectedIndex >= _control.MainTabs.TabCount || _control.MainTabs.SelectedIndex < 0)
                return;
            int newConfigIndex = _control.ConfigurationListBox.SelectedIndices[0];

            TabPage theTabPage = _control.MainTabs.SelectedTab;
            // On run, options and file tabs the title uses -111 in place of a configuration index;
            // other tabs show the selected configuration.
            if (theTabPage == _control.RunTab || theTabPage == _control.OptionsTab || theTabPage == _control.FileTab)
            {
                _control.ReadButton.Text = ControlStrings.Read;
                if (setTitleBar != null) { setTitleBar(_control.GetFormatedTitleBarString(((ITelvarenNamedItem)_connection.TelvarenSystem).BrowseName, -111)); }
            }
            else
            {
                _control.ReadButton.Text = ControlStrings.ReadConfig;
                if (setTitleBar != null) { setTitleBar(_control.GetFormatedTitleBarString(((ITelvarenNamedItem)_connection.TelvarenSystem).BrowseName, newConfigIndex)); }
            }

            UpdateGUIFromCurrentRegion(newConfigIndex);

            // The full copy of settings into the GUI is done only when the selection really
            // changes, unless forceUpdateOfAll is set.
            if (newConfigIndex != SelectedConfigIndex || forceUpdateOfAll)
            {
                SelectedConfigIndex = newConfigIndex;

                // Mark number may need a change. Only applies to settings tab.
                UpdateGUIFromCurrentRegion(SelectedConfigIndex);
                ProcessWindowEvents(_control);

                //Do not update the OnLine checkbox here!
                CopyGeneralSettingsToGui();

                CopyLightingSettingsToGui();
                CopyTuningSettingsToGui();
                CopyAdvancedSettingsToGui();

                // Just the name
                CopyFileTabSettingsToGui();

                // If filterEditing is true, we should not be trying update the filter list from the camera since that will wipe out all the user's
                // changes. Our gating of controls should prevent the user from doing anything to affect a config change.
                if (!filterEditing)
                {
                    if (forceUpdateOfAll || _control.SetupTabSubTabs.SelectedTab == _control.FiltersTab || _control.SetupTabSubTabs.SelectedTab == _control.TuningTab)
                    {
                        LoadFilterOpListFromCamera(SelectedConfigIndex);
                    }
                }
            }

            _control.ConfigurationListBox.Items[SelectedConfigIndex].EnsureVisible();

            _control.ConfigurationListBox.Focus();
        }

        private void ConfigurationListBoxItem_Checked(object sender, ItemCheckEventArgs e)
        {
            // Note: We always let a change in status be made via a right-click "Copy Configuration"
            if ((bool)_control.ConfigurationListBox.Tag == false && FreePass[e.Index] == false)
            {
                e.NewValue = e.CurrentValue;
                return;
            }
            FreePass[e.Index] = false;

            bool newValue;

            if (e.NewValue == CheckState.Checked)
            {
                newValue = true;
            }
            else
            {
                newValue = false;
            }

            _connection.SetConfigEnabled(e.Index, newValue);

            UpdateReadButtonState();
        }


        private void SetSetupTabControlsEnabled()
        {
            if (_connection == null)
            {
                return;
            }

            // Setup controls need Administrator access and no tuning, graphic editing or filter
            // editing; the configuration list also needs SoftOnlineOff.
            bool enabled = !tuning && !IsGraphicEditing && !filterEditing && _connection.Access == SolmetorInSightSecurityAccess.Administrator;

            // The checkbox, not the 'Tag'.
            _control.OnlineCheckBox.Enabled = enabled;

            enabled = _connection.SoftOnlineOff && enabled;

            _control.ConfigurationListBox.Tag = enabled; // This is used by the Config CopyMenus.
            _control.ConfigurationListBox.LabelEdit = enabled;
            if (enabled)
            {
                _control.ConfigurationListBox.Enabled = true;
                _control.ConfigurationListBox.ForeColor = SystemColors.ControlText;
            }
            else
            {
                _control.ConfigurationListBox.ForeColor = SystemColors.GrayText;
                _control.ConfigurationListBox.Enabled = false;
            }

            //For 421, we add this tab back in, now as default/empty filter for any FW < 450.
            //We disable the tab if connected to a camera with firmware < 421
            //But when 450 is here we need to reset this back.. Hence 421, but if this piece of code ever goes away, please leave the 421 check in,
            // but modify it to a pre-450 test.

            if (_connection.TestFeature421())
            {
                if (!_control.SetupTabSubTabs.TabPages.Contains(_control.FiltersTab))
                    _control.SetupTabSubTabs.TabPages.Add(_control.FiltersTab);
            }
            else
            {
                if (_control.SetupTabSubTabs.TabPages.Contains(_control.FiltersTab))
                    _control.SetupTabSubTabs.TabPages.Remove(_control.FiltersTab);
            }

            bool useCustom = false;

            // We normally enable no controls until we go online, but the Tuning sub-tab must be enabled for capturing,
            // and the Filters sub-tab must enable navigation via the datagridview and variable editing. filterEditing and tuning
            // determine whether controls are dirtied and accepted by the camera, and, to avoid confusion, the Accept button is enabled
            // only when something is really going to happen if it is clicked.
            bool usesFilterEditing = false;                 // false: pristine.  true: edited - show "Edit"
            // Tuning controls follow tuning, Filters controls follow filterEditing under feature
            // 450 and stay disabled below it, and other pages follow the general setup state.
            foreach (TabPage page in _control.SetupTabSubTabs.TabPages)
            {
                if (page.Equals(_control.TuningTab) && tuning == true)
                {
                    useCustom = true;
                    usesFilterEditing = true;
                }
                else if (page.Equals(_control.FiltersTab))
                {
                    //added a second check as part of fix of 5764
                    if (!_connection.TestFeature450())
                    {
                        useCustom = true;
                        usesFilterEditing = false;
                    }
                    else
                    {
                        //Check for custom parameters
                        useCustom = true;

                        usesFilterEditing = filterEditing;
                    }
                }
                else
                {
                    useCustom = false;
                }

                foreach (Control control in page.Controls)
                {
                    if (useCustom)
                    {
                        control.Enabled = usesFilterEditing;
                    }
                    else
                    {
                        control.Enabled = enabled;
                    }
                }
            }

            // Override the enabling for the filter interface under >= 450
            // Because if the parameter group control container (Operations Tabpage)
            // is disabled this will disable the containing checkbox... one of those designer effects...

            if (_connection.TestFeature450())
            {
                // With feature 450 the filter controls are set one by one afterward, overriding
                // the page-wide setting above.
                _control.OperationsGroupBox.Enabled = (enabled || filterEditing);

                //Always available
                bool current = enabled;

                _control.CopyFilterButton.Enabled = current;

                //Less freqently available
                _control.EditFilterButton.Enabled = current || filterEditing;

                _control.FilterOptimizeRadioButton.Enabled = filterEditing;
                _control.FilterReplaceRadioButton.Enabled = filterEditing;

                // Show a full grid of gray if grid is not editable, otherwise the strings overlap the boxes
                _control.FilterDataGridView.Enabled = (enabled || filterEditing);
                if (filterEditing == true)
                {
                    _control.FilterDataGridView.ForeColor = SystemColors.ControlText;
                    _control.FilterDataGridView.Columns[2].ReadOnly = false;
                }
                else
                {
                    _control.FilterDataGridView.Columns[2].ReadOnly = true;
                    _control.FilterDataGridView.ForeColor = SystemColors.GrayText;
                }

                _control.AvailableOperationListBox.Enabled = filterEditing;

                _control.OperationComboBox.Enabled = filterEditing;
                _control.AddOperationButton.Enabled = (filterEditing && (_control.AvailableOperationListBox.SelectedItem != null));
                if (filterEditing == true && _control.FilterOperationsCount != 0)
                {
                    _control.DeleteOperationButton.Enabled = true;
                }
                else
                {
                    _control.DeleteOperationButton.Enabled = false;
                }
                _control.OperationUpButton.Enabled = filterEditing;
                _control.OperationDownButton.Enabled = filterEditing;

                _control.FilterNameTextBox.Enabled = filterEditing;
                // Start cleanup of 5764, remove the need for lost focus and key press,
                // if there are no more pending changes in filter the the acception button has to be disabled
                // The code to update the isModified status is in the Edit over and focus over events.
                _control.FilterNameTextBox.KeyPress -= new KeyPressEventHandler(EditOver);
                _control.FilterNameTextBox.LostFocus -= new EventHandler(FocusOver);
                if (filterEditing == true)
                {
                    _control.FilterNameTextBox.KeyPress += new KeyPressEventHandler(EditOver);
                    _control.FilterNameTextBox.LostFocus += new EventHandler(FocusOver);
                }
            }

            // Accept starts disabled on every refresh and is enabled elsewhere only when there is
            // a change to send.
            _control.AcceptButton.Enabled = false;

            // If we are tuning on a previously tuned config, we need these disabled...
            _control.TuningSelectionsGroupBox.Enabled = (!tuning && _control.TuningSelectionsGroupBox.Enabled);

            SensorToGuiMark();
            this.UpdateTuneLightCheckBox();

            //See comment in do_online...
            if (_control.FieldDefTextBox.Enabled)
                _control.FieldDefTextBox.Enabled = !tuning;
        }
        #endregion UpdateGUI


    }
}
