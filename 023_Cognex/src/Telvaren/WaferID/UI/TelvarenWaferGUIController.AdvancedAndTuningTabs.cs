/*
 * Handles three setup tabs for wafer ID reading: light row selection, advanced read settings, and
 * tuning. Light row check boxes are folded into a custom light pattern, which is stored before the
 * image is reacquired. The advanced loaders copy per-configuration settings from _connection into
 * controls, detaching each change handler while they do so; the handlers then write user edits
 * back for SelectedConfigIndex. Tuning runs through a TuneThread created in SetupTuningControls,
 * which receives start, pause, continue, accept and disconnect operations. Its responses feed
 * Update, which keeps the shared counters tried and passed and the tuning flag. TuneStarted and
 * TuneStopped raise TuneStateChanged only when that flag actually changes.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Cognex.InSight;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.InSight;
using Cognex.Telvaren.WaferID;
using Cognex.Telvaren.WaferID.Controls;
using Cognex.InSight.WaferID.WaferIDControl;
using Cognex.InSight.WaferID.WaferIDControl.Utility;
using Cognex.InSight.WaferID.WaferIDControl.UI;
using Cognex.InSight.WaferID.WaferIDControl.Communication;

namespace Cognex.Telvaren.WaferID.UI
{
    using EnumValues = Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues;
    /// <summary>
    /// Controls the GUI for the WaferID properties.
    /// </summary>
    public partial class TelvarenWaferGUIController : IDisposable
    {
        #region Member Methods

        /// <summary>
        /// Acts only in Custom mode. Mirrors the sender's state onto the matching LR check box,
        /// rebuilds the pattern from all eighteen light row boxes, stores it as the custom mode
        /// entry, then reapplies the LED override and reacquires.
        /// </summary>
        private void LightRowsControl_CheckedChanged(object sender, EventArgs e)
        {
            // Only do this in Custom light mode.
            if (IsCustomMode(_control.ModeComboBox.SelectedIndex) == false)
                return;

            // Update the correct LR checkbox to match this checkbox.
            CheckBox lrCheckBoxCopy = null;
            int index;
            // The cast uses as, so a sender that isn't an ImageCheckBox skips the mirroring but
            // still rebuilds and saves the pattern below.
            ImageCheckBox imageCheckBox = sender as ImageCheckBox;

            if (imageCheckBox != null)
            {
                if (imageCheckBox.Name == _control.LightRowsCheckBoxAuxiliary.Name)
                    lrCheckBoxCopy = _control.LRCheckBoxAuxiliary;
                else if (imageCheckBox.Name == _control.LightRowsCheckBoxExternal.Name)
                    lrCheckBoxCopy = _control.LRCheckBoxExternal;
                else
                {
                    // Numbered boxes are matched by what remains after "lightRowsCheckBox" is
                    // removed from the name: "lightRowsCheckBox7" gives 7 and LRCheckBox7. A
                    // remainder that is not an integer makes Convert.ToInt32 throw a
                    // FormatException, and a number outside 0 to 15 leaves the copy null, so
                    // nothing is mirrored.
                    index = Convert.ToInt32(imageCheckBox.Name.Replace("lightRowsCheckBox", ""));
                    switch (index)
                    {
                        case 0: lrCheckBoxCopy = _control.LRCheckBox0; break;
                        case 1: lrCheckBoxCopy = _control.LRCheckBox1; break;
                        case 2: lrCheckBoxCopy = _control.LRCheckBox2; break;
                        case 3: lrCheckBoxCopy = _control.LRCheckBox3; break;
                        case 4: lrCheckBoxCopy = _control.LRCheckBox4; break;
                        case 5: lrCheckBoxCopy = _control.LRCheckBox5; break;
                        case 6: lrCheckBoxCopy = _control.LRCheckBox6; break;
                        case 7: lrCheckBoxCopy = _control.LRCheckBox7; break;
                        case 8: lrCheckBoxCopy = _control.LRCheckBox8; break;
                        case 9: lrCheckBoxCopy = _control.LRCheckBox9; break;
                        case 10: lrCheckBoxCopy = _control.LRCheckBox10; break;
                        case 11: lrCheckBoxCopy = _control.LRCheckBox11; break;
                        case 12: lrCheckBoxCopy = _control.LRCheckBox12; break;
                        case 13: lrCheckBoxCopy = _control.LRCheckBox13; break;
                        case 14: lrCheckBoxCopy = _control.LRCheckBox14; break;
                        case 15: lrCheckBoxCopy = _control.LRCheckBox15; break;
                    }
                }

                if (lrCheckBoxCopy != null && imageCheckBox != null)
                {
                    imageCheckBox.CheckedChanged -= LR_CheckedChanged;
                    // Setting Checked on the LR box raises that box's CheckedChanged event
                    // whenever the value actually changes.
                    lrCheckBoxCopy.Checked = imageCheckBox.Checked;
                    imageCheckBox.CheckedChanged += LR_CheckedChanged;
                }
            }

            // One character per box, "1" for checked, in fixed order: auxiliary, external, then
            // rows 0 to 15, 18 characters in all. With only the auxiliary box and row 2 checked,
            // the pattern is "10001" followed by thirteen "0"s.
            string lightModeString = (_control.LightRowsCheckBoxAuxiliary.Checked ? "1" : "0")
                + (_control.LightRowsCheckBoxExternal.Checked ? "1" : "0")
                + (_control.LightRowsCheckBox0.Checked ? "1" : "0")
                + (_control.LightRowsCheckBox1.Checked ? "1" : "0")
                + (_control.LightRowsCheckBox2.Checked ? "1" : "0")
                + (_control.LightRowsCheckBox3.Checked ? "1" : "0")
                + (_control.LightRowsCheckBox4.Checked ? "1" : "0")
                + (_control.LightRowsCheckBox5.Checked ? "1" : "0")
                + (_control.LightRowsCheckBox6.Checked ? "1" : "0")
                + (_control.LightRowsCheckBox7.Checked ? "1" : "0")
                + (_control.LightRowsCheckBox8.Checked ? "1" : "0")
                + (_control.LightRowsCheckBox9.Checked ? "1" : "0")
                + (_control.LightRowsCheckBox10.Checked ? "1" : "0")
                + (_control.LightRowsCheckBox11.Checked ? "1" : "0")
                + (_control.LightRowsCheckBox12.Checked ? "1" : "0")
                + (_control.LightRowsCheckBox13.Checked ? "1" : "0")
                + (_control.LightRowsCheckBox14.Checked ? "1" : "0")
                + (_control.LightRowsCheckBox15.Checked ? "1" : "0");

            // Save the light mode values for the Custom light mode (It's the only one that hsould
            // have ever have a user-specified sequence.)
            lightModeMap[customModeIndex] = CreateBitArray(lightModeString);

            // Set the combo box and the light mode.
            SetLEDOverride(_control.ModeComboBox.SelectedIndex);
            ClearMarkGraphics();
            do_Acquire(SelectedConfigIndex);

        }

        #endregion

        #region Advanced Code Ported From SDKTool

        /// <summary>
        /// Fills the combo boxes and sets the mark control states first, then loads the sensor
        /// values. The copy step selects entries in those combos, so the lists must exist before it
        /// runs.
        /// </summary>
        public void SetupAdvancedTab()
        {
            SetupAdvancedControls();
            CopyAdvancedSettingsToGui();
        }

        /// <summary>
        /// Set the read settings on the advanced tab to their current sensor values
        /// </summary>
        private void SetupAdvancedControls()
        {
            // Clearing first keeps a repeated setup from appending a second copy of every item.
            _control.OptimizationComboBox.Items.Clear();
            _control.CompressionComboBox.Items.Clear();

            // The selected mark text is copied from the mark combo and is left unchanged when
            // nothing is selected there.
            if (this._control.MarkComboBox.SelectedItem != null)
            {
                this._control.SelectedMarkTextBox.Text =
                    this._control.MarkComboBox.SelectedItem.ToString();
            }

            // Entries are added in the order of EnumValues.Optimization.Items, the same list the
            // change handler passes to GetComboBoxSelection to map a selection back.
            for (int i = 0; i < EnumValues.Optimization.Items.Count; i++)
            {
                this._control.OptimizationComboBox.Items.Add(
                    EnumValues.Optimization.Items[i].HumanReadableName);
            }

            for (int i = 0; i < EnumValues.BCType.Items.Count; i++)
            {
                this._control.CompressionComboBox.Items.Add(
                    EnumValues.BCType.Items[i].HumanReadableName);
            }

            EnumerationItem markType = EnumerationItem.Invalid;

            // The mark type of the selected configuration decides which mark controls
            // SetGuiMarkControlsEnabled leaves enabled.
            markType = _connection.GetConfigMark(SelectedConfigIndex);
            SetGuiMarkControlsEnabled(markType);            
        }

        /// <summary>
        /// Blanks the advanced controls after a disconnect. Each handler is detached before its
        /// control is reset, so the reset writes nothing to the connection. None is reattached
        /// here; the SensorToGui loaders attach them again the next time settings are copied in.
        /// </summary>
        protected void OnSensorDisconnect_Advanced()
        {
            this._control.SelectedMarkTextBox.Text = String.Empty;

            this._control.OptimizationComboBox.SelectedIndexChanged -= new EventHandler(OptimizationComboBox_SelectedIndexChanged);
            this._control.OptimizationComboBox.SelectedIndex = -1;

            this._control.StandardRadioButton.CheckedChanged -= new EventHandler(StandardRadioButton_CheckedChanged);
            this._control.StandardRadioButton.Checked = false;

            this._control.RelaxedRadioButton.CheckedChanged -= new EventHandler(RelaxedRadioButton_CheckedChanged);
            this._control.RelaxedRadioButton.Checked = false;

            this._control.HyphenCheckBox.CheckStateChanged -= new EventHandler(HyphenCheckBox_CheckedChanged);
            this._control.HyphenCheckBox.Checked = false;

            this._control.ThreeDigitCheckBox.CheckStateChanged -= new EventHandler(ThreeDigitCheckBox_CheckedChanged);
            this._control.ThreeDigitCheckBox.Checked = false;

            this._control.CompressionComboBox.SelectedIndexChanged -= new EventHandler(CompressionComboBox_SelectedIndexChanged);
            this._control.CompressionComboBox.SelectedIndex = -1;
        }

        /// <summary>
        /// copy advanced settings from the sensor to the GUI values
        /// </summary>
        protected void CopyAdvancedSettingsToGui()
        {
            // Each step reads one setting for SelectedConfigIndex. The compression step also sets
            // whether the hyphen and three-digit boxes are enabled, and the two steps after it
            // fill those boxes.
            this.SensorToGuiMarkTypeUpdate();
            this.SensorToGuiOptimization();
            this.SensorToGuiCompression();
            this.SensorToGuiHyphen();
            this.SensorToGuiThreeDigit();
            this.SensorToGuiCharSpacing();
            this.SensorToGuiGetAppendSemiChecksumToT7();
            this.SensorToGuiGetRemoveSemiChecksum();
        }

        /// <summary>
        /// Shows the mark type name of the selected configuration. With no connection or no valid
        /// job, the text box keeps whatever it held before.
        /// </summary>
        private void SensorToGuiMarkTypeUpdate()
        {
            EnumerationItem markType = EnumerationItem.Invalid;

            if (_connection != null && _connection.ValidWaferJob)
            {
                markType = _connection.GetConfigMark(SelectedConfigIndex);

                this._control.SelectedMarkTextBox.Text = markType.HumanReadableName;
            }
        }
        /// <summary>
        /// The SensorToGui loaders share one pattern: detach the change handler, reset the control,
        /// load the sensor value only when a connection with a valid job exists, then attach the
        /// handler again. Detaching keeps the programmatic selection from being written back to the
        /// sensor. Removing before adding keeps repeated calls from stacking subscriptions.
        /// </summary>
        private void SensorToGuiOptimization()
        {
            this._control.OptimizationComboBox.SelectedIndexChanged -=
                new EventHandler(OptimizationComboBox_SelectedIndexChanged);
            // With the reset, a missing job leaves the combo with no selection instead of the
            // previous configuration's value.
            this._control.OptimizationComboBox.SelectedIndex = -1;

            if (_connection != null && _connection.ValidWaferJob)
            {
                EnumerationItem activeOptimization = _connection.GetConfigOptimization(SelectedConfigIndex);

                SetComboBoxSelection(_control.OptimizationComboBox, activeOptimization);
            }

            this._control.OptimizationComboBox.SelectedIndexChanged +=
                new EventHandler(OptimizationComboBox_SelectedIndexChanged);
        }

        /// <summary>
        /// Writes the optimization the user picked for the selected configuration. A selection that
        /// maps to Invalid writes nothing.
        /// </summary>
        void OptimizationComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnumerationItem optimization =
                GetComboBoxSelection(_control.OptimizationComboBox, EnumValues.Optimization.Items);

            if (optimization == EnumerationItem.Invalid)
            {
                return;
            }

            _connection.SetConfigOptimization(SelectedConfigIndex, optimization);
        }

        /// <summary>
        /// Both buttons are cleared first, so a spacing value that is neither Standard nor Relaxed,
        /// or a missing job, leaves neither button checked.
        /// </summary>
        private void SensorToGuiCharSpacing()
        {
            this._control.StandardRadioButton.CheckedChanged -= new EventHandler(StandardRadioButton_CheckedChanged);
            this._control.RelaxedRadioButton.CheckedChanged -= new EventHandler(RelaxedRadioButton_CheckedChanged);
            this._control.StandardRadioButton.Checked = false;
            this._control.RelaxedRadioButton.Checked = false;

            if (_connection != null && _connection.ValidWaferJob)
            {
                EnumerationItem charSpacing = _connection.GetConfigCharSpacing(SelectedConfigIndex);

                this._control.StandardRadioButton.Checked =
                    (charSpacing == EnumValues.CharSpacing.Standard);
                this._control.RelaxedRadioButton.Checked =
                    (charSpacing == EnumValues.CharSpacing.Relaxed);
            }

            this._control.StandardRadioButton.CheckedChanged += new EventHandler(StandardRadioButton_CheckedChanged);
            this._control.RelaxedRadioButton.CheckedChanged += new EventHandler(RelaxedRadioButton_CheckedChanged);
        }

        /// <summary>
        /// Neither spacing handler reads the sender's Checked state. Each runs and writes its value
        /// both when its button becomes checked and when the other button unchecks it.
        /// </summary>
        void StandardRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            _connection.SetConfigCharSpacing(
                SelectedConfigIndex, EnumValues.CharSpacing.Standard);
        }

        void RelaxedRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            _connection.SetConfigCharSpacing(
                SelectedConfigIndex, EnumValues.CharSpacing.Relaxed);
        }

        /// <summary>
        /// Unlike the other loaders, this one ends by updating the dependent controls from the
        /// loaded value. With no valid job it passes Invalid, and those controls take whatever
        /// state IsCompressionType gives for Invalid.
        /// </summary>
        private void SensorToGuiCompression()
        {
            this._control.CompressionComboBox.SelectedIndexChanged -=
                new EventHandler(CompressionComboBox_SelectedIndexChanged);
            this._control.CompressionComboBox.SelectedIndex = -1;

            EnumerationItem activeCompression = EnumerationItem.Invalid;
            if (_connection != null && _connection.ValidWaferJob)
            {
                activeCompression = _connection.GetConfigBCType(SelectedConfigIndex);

                SetComboBoxSelection(_control.CompressionComboBox, activeCompression);
            }

            this._control.CompressionComboBox.SelectedIndexChanged +=
                new EventHandler(CompressionComboBox_SelectedIndexChanged);

            OnCompressionChanged(activeCompression);
        }

        /// <summary>
        /// Writes the new barcode type first, then refreshes the controls that depend on it.
        /// </summary>
        private void CompressionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnumerationItem compression =
                GetComboBoxSelection(this._control.CompressionComboBox, EnumValues.BCType.Items);

            if (compression == EnumerationItem.Invalid)
            {
                return;
            }

            _connection.SetConfigBCType(SelectedConfigIndex, compression);

            OnCompressionChanged(compression);
        }

        /// <summary>
        /// The report label and the hyphen and three-digit boxes are enabled only when the chosen
        /// type counts as a compression type.
        /// </summary>
        private void OnCompressionChanged(EnumerationItem value)
        {
            bool enable = (EnumValues.BCType.IsCompressionType(value));

            this._control.ReportLabel.Enabled = enable;
            this._control.HyphenCheckBox.Enabled = enable;
            this._control.ThreeDigitCheckBox.Enabled = enable;
        }

        /// <summary>
        /// A null BoolReference from the connection is shown as unchecked. The box is cleared
        /// first, so a missing job also leaves it unchecked.
        /// </summary>
        private void SensorToGuiHyphen()
        {
            this._control.HyphenCheckBox.CheckStateChanged -=
                new EventHandler(HyphenCheckBox_CheckedChanged);
            this._control.HyphenCheckBox.Checked = false;

            if (_connection != null && _connection.ValidWaferJob)
            {
                BoolReference hyphen = _connection.GetConfigBCHyphen(SelectedConfigIndex);

                this._control.HyphenCheckBox.Checked
                    = (hyphen == null) ? false : hyphen.Value;
            }

            this._control.HyphenCheckBox.CheckStateChanged +=
                new EventHandler(HyphenCheckBox_CheckedChanged);
        }

        /// <summary>
        /// Writes the box state on every check state change. The loader detaches this handler while
        /// it sets the value, so only later changes reach here.
        /// </summary>
        void HyphenCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _connection.SetConfigBCHyphen(SelectedConfigIndex,
                this._control.HyphenCheckBox.Checked);
        }

        private void SensorToGuiThreeDigit()
        {
            this._control.ThreeDigitCheckBox.CheckStateChanged -=
                new EventHandler(ThreeDigitCheckBox_CheckedChanged);
            this._control.ThreeDigitCheckBox.Checked = false;

            if (_connection != null && _connection.ValidWaferJob)
            {
                BoolReference threeDigit = _connection.GetConfigBC3Digits(SelectedConfigIndex);

                this._control.ThreeDigitCheckBox.Checked
                    = (threeDigit == null) ? false : threeDigit.Value;
            }

            this._control.ThreeDigitCheckBox.CheckStateChanged +=
                new EventHandler(ThreeDigitCheckBox_CheckedChanged);
        }

        void ThreeDigitCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _connection.SetConfigBC3Digits(SelectedConfigIndex,
                this._control.ThreeDigitCheckBox.Checked);
        }

        /// <summary>
        /// Unlike the hyphen and three-digit loaders, this one does not clear the box first. With
        /// no connection or no valid job, the box keeps its previous state.
        /// </summary>
        private void SensorToGuiGetAppendSemiChecksumToT7()
        {
            this._control.AppendSemiChecksumToT7CheckBox.CheckedChanged -=
                new EventHandler(AppendSemiChecksumToT7CheckBox_CheckedChanged);

            if (_connection != null && _connection.ValidWaferJob)
            {
                BoolReference appendChecksumToT7 = _connection.GetConfigAppendSemiChecksumToT7(
                    SelectedConfigIndex);

                this._control.AppendSemiChecksumToT7CheckBox.Checked
                    = (appendChecksumToT7 == null) ? false : appendChecksumToT7.Value;
            }

            this._control.AppendSemiChecksumToT7CheckBox.CheckedChanged +=
                new EventHandler(AppendSemiChecksumToT7CheckBox_CheckedChanged);
        }

        void AppendSemiChecksumToT7CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _connection.SetConfigAppendSemiChecksumToT7(SelectedConfigIndex,
                this._control.AppendSemiChecksumToT7CheckBox.Checked);
        }

        /// <summary>
        /// This loader also skips the initial clear, so the box keeps its old state when no valid
        /// job is available.
        /// </summary>
        private void SensorToGuiGetRemoveSemiChecksum()
        {
            this._control.RemoveSemiChecksumCheckBox.CheckedChanged -=
                new EventHandler(RemoveSemiChecksumCheckBox_CheckChanged);

            if (_connection != null && _connection.ValidWaferJob)
            {
                BoolReference removeSemiChecksum = _connection.GetConfigRemoveSemiChecksum(
                    SelectedConfigIndex);

                this._control.RemoveSemiChecksumCheckBox.Checked
                    = (removeSemiChecksum == null) ? false : removeSemiChecksum.Value;
            }

            this._control.RemoveSemiChecksumCheckBox.CheckedChanged +=
                new EventHandler(RemoveSemiChecksumCheckBox_CheckChanged);
        }

        void RemoveSemiChecksumCheckBox_CheckChanged(object sender, EventArgs e)
        {
            _connection.SetConfigRemoveSemiChecksum(SelectedConfigIndex,
                this._control.RemoveSemiChecksumCheckBox.Checked);
        }

        #endregion


        #region Tune Code Ported From SDKTool

        /// <summary>
        /// Creates a fresh tune worker and wires the tuning controls, then loads the match string,
        /// tuning limits and image update settings. The accept button ends disabled; Update can
        /// enable it later, once the run has counted a pass and has not been accepted.
        /// </summary>
        public void SetupTuningTab()
        {
            SetupTuningControls();
            CopyTuningSettingsToGui();

            // Don't even show the 'Apply' button on the Tuning tab any more.
            _control.AcceptButton.Enabled = false;
        }

        /// <summary>
        /// If a worker exists, it is sent a pause, the tune state is cleared, and the worker is
        /// disconnected and disposed before the reference is dropped. Then every handler that
        /// SetupTuningControls attaches is detached. Because tuning is set false before
        /// TuneStopped, TuneStopped finds nothing to change and raises no TuneStateChanged event.
        /// </summary>
        public void KillTuningControls()
        {
            if (tuneThread != null)
            {
                // UiUpdated is set to true here, as Update does when it drops a response.
                UiUpdated = true;
                tuneThread.Tune(new PauseTuneOperation());
                tuning = false;

                ClearTuneInfo();
                TuneStopped();

                tuneThread.Disconnect();

                tuneThread.Dispose();
                tuneThread = null;
            }

            if (_control != null)
            {
                this._control.StartPauseButton.Click -= new EventHandler(StartPauseButton_Click);
                this._control.AcceptButton.Click -= new EventHandler(AcceptButton_Click);
                this._control.ResetTuningButton.Click -= new EventHandler(ResetTuningButton_Click);
                _control.LightCheckBox.CheckStateChanged -= new EventHandler(LightCheckBox_CheckedChanged);
                _control.SizeCheckBox.CheckStateChanged -= new EventHandler(SizeCheckBox_CheckedChanged);
                _control.FilterTuneCheckBox.CheckStateChanged -= new EventHandler(FilterTunerCheckBox_CheckedChanged);

                this._control.MatchStringTextBox.TextChanged -= new
                    System.EventHandler(this.MatchStringTextBox_TextChanged);
                this._control.TuningLimitsButton.Click -= new System.EventHandler
                    (this.TuningLimitsButton_Click);
                this._control.CustomTuningCheckBox.CheckStateChanged -= new System.EventHandler
                    (this.CustomTuningCheckBox_CheckStateChanged);
            }
        }

        // setup the tuning tab
        public void SetupTuningControls()
        {
            // Any previous worker is disconnected and disposed before the new one is created, so
            // the controller holds one TuneThread at a time.
            if (tuneThread != null)
            {
                tuneThread.Disconnect();
                tuneThread.Dispose();
                tuneThread = null;
            }

            // The worker is given this controller, and all later operations reach it through Tune.
            tuneThread = new TuneThread(this);
            tuneThread.StartThread();


            // Each handler is removed before it is added, so running setup again leaves one
            // subscription per event instead of duplicates.
            this._control.StartPauseButton.Click -= new EventHandler(StartPauseButton_Click);
            this._control.StartPauseButton.Click += new EventHandler(StartPauseButton_Click);

            this._control.AcceptButton.Click -= new EventHandler(AcceptButton_Click);
            this._control.AcceptButton.Click += new EventHandler(AcceptButton_Click);

            this._control.ResetTuningButton.Click -= new EventHandler(ResetTuningButton_Click);
            this._control.ResetTuningButton.Click += new EventHandler(ResetTuningButton_Click);

            _control.LightCheckBox.CheckStateChanged -= new EventHandler(LightCheckBox_CheckedChanged);
            _control.LightCheckBox.CheckStateChanged += new EventHandler(LightCheckBox_CheckedChanged);

            _control.SizeCheckBox.CheckStateChanged -= new EventHandler(SizeCheckBox_CheckedChanged);
            _control.SizeCheckBox.CheckStateChanged += new EventHandler(SizeCheckBox_CheckedChanged);

            _control.FilterTuneCheckBox.CheckStateChanged -= new EventHandler(FilterTunerCheckBox_CheckedChanged);
            _control.FilterTuneCheckBox.CheckStateChanged += new EventHandler(FilterTunerCheckBox_CheckedChanged);

            this._control.MatchStringTextBox.TextChanged -= new
                System.EventHandler(this.MatchStringTextBox_TextChanged);
            this._control.MatchStringTextBox.TextChanged += new
                System.EventHandler(this.MatchStringTextBox_TextChanged);

            this._control.TuningLimitsButton.Click -= new System.EventHandler
                (this.TuningLimitsButton_Click);
            this._control.TuningLimitsButton.Click += new System.EventHandler
                (this.TuningLimitsButton_Click);
            this._control.CustomTuningCheckBox.CheckStateChanged -= new System.EventHandler
                (this.CustomTuningCheckBox_CheckStateChanged);
            this._control.CustomTuningCheckBox.CheckStateChanged += new System.EventHandler
                (this.CustomTuningCheckBox_CheckStateChanged);

            // Don't even show the 'Apply' button on the Tuning tab any more.
            _control.AcceptButton.Enabled = false;
        }
        // copy the sensor values to the GUI

        protected void CopyTuningSettingsToGui()
        {
            SensorToGuiMatchString();
            SensorToGuiTuningLimits();
            SensorToGuiUpdateImageDuringTune();
        }

        // called from thread to update items
        private void UpdateFromThread(NativeModeTuneConfigResponse response, bool accept)
        {
            // Applies a tune response. When accept is true, it then clears this tab's tune info
            // and runs the stop and accept steps. The status bar is refreshed in both cases.
            Update(response);

            if (accept)
            {
                ClearThisTabTuneInfo();
                TuneStopped();
                TuneAccepted();
            }

            StatusBarUpdate(ConnectionInfoId.NULL);
        }

        /// <summary>
        /// Stops an active tune first, then shows the full exception text, stack trace included, in
        /// a message box owned by the setup tab.
        /// </summary>
        public void ErrorOnThread(Exception exception)
        {
            if (tuning)
            {
                StopTuning();
            }

            MessageBox.Show(_control.SetupTab, exception.ToString());
        }

        /// <summary>
        /// Clears the tune info and flag, then tells the worker to disconnect; the worker is kept,
        /// not disposed. Because tuning is cleared before TuneStopped, no TuneStateChanged event is
        /// raised here.
        /// </summary>
        protected void OnSensorTuningDisconnect()
        {
            ClearTuneInfo();
            tuning = false;
            TuneStopped();
            tuneThread.Tune(new DisconnectTuneOperation());
        }

        /// <summary>
        /// Shows one read: its text, its score formatted for the current culture, and a background
        /// color. The color is the error color when passed is 0 and the on color for any other
        /// value, so passed 3 and passed -1 both give the on color.
        /// </summary>
        public static void UpdateTuningGuiFromRead(Control stringTextBox, Control scoreTextBox,
            string result, int score, int passed)
        {
            stringTextBox.Text = result;

            System.Drawing.Color readBackColor = (passed == 0) ?
                ApplicationColors.ErrorColor : ApplicationColors.OnColor;

            stringTextBox.BackColor = readBackColor;
            scoreTextBox.Text = score.ToString(System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// A null response returns at once. Any other response that OkayToUpdate rejects sets
        /// UiUpdated and returns, leaving the counters untouched. An accepted response raises
        /// tried, adds the current pass count to passed, refreshes the current and best reads, and
        /// finally queues UiUpdated = true on the UI thread.
        /// </summary>
        private void Update(NativeModeTuneConfigResponse response)
        {
            if (response == null)
            {
                return;
            }

            if (OkayToUpdate(response) == false)
            {
                UiUpdated = true;
                return;
            }

            // tried counts the accepted responses of the current run; Start resets it to zero.
            this.tried++;
            _control.TriedTextBox.Text =
                this.tried.ToString(System.Globalization.CultureInfo.CurrentCulture);

            // Estimate the progress when the sensor does not report it.
            if (response.TuneStep.Percent == 0)
            {
                // The estimate uses integer division by 5, or by 15 when filter tuning is checked.
                // With tried at 23, it gives 4 without filter tuning and 1 with it. The first four
                // responses without filter tuning give 0.
                response.TuneStep.Percent = this.tried / (5 + (_control.FilterTuneCheckBox.Checked ? 10 : 0));
                // Because of the cap at 99, an estimated value never reaches the completion branch
                // below; only a sensor-reported percent of 100 or more ends the run there.
                if (response.TuneStep.Percent >= 99)
                {
                    response.TuneStep.Percent = 99;
                }
            }

            this._control.TuneProgressBar.Value = response.TuneStep.Percent;

            NativeModeTuneConfigResult current = response.TuneStep.Current;

            // passed accumulates over the whole run and is reset only when Start begins a new one.
            this.passed += current.Passed;

            _control.PassedTextBox.Text =
                this.passed.ToString(System.Globalization.CultureInfo.CurrentCulture);

            UpdateTuningGuiFromRead(
                _control.TuneResultStringTextBox,
                _control.TuningScoreTextBox,
                current.String, current.Score, current.Passed);

            NativeModeTuneConfigResult best = response.TuneStep.Best;
            // The best result so far goes through UpdateGuiFromRead, separate from the
            // current-step boxes filled above.
            UpdateGuiFromRead(
                best.String,
                best.Score,
                best.Passed);

            // A run with no counted pass, or one already accepted, keeps the accept button
            // disabled.
            this._control.AcceptButton.Enabled = (acceptedTune == false && this.passed > 0);
            this._control.ResetTuningButton.Enabled = true;

            // On completion, the match string that Start disabled is enabled again. The button
            // gets its start text back but stays disabled until other code enables it.
            if (response.TuneStep.Percent >= 100)
            {
                this._control.MatchStringTextBox.Enabled = true;
                this._control.StartPauseButton.Text = startButtonText;
                this._control.StartPauseButton.Enabled = false;

                // Redirect image to last tuned config.
                do_Acquire_NoClear(SelectedConfigIndex);
            }

            UpdateGUIFromResults();

            // BeginInvoke queues the flag change on the control's UI thread and returns without
            // waiting. UiUpdated therefore turns true only after the messages already queued there
            // have run.
            MethodInvoker method = (() => { UiUpdated = true; });
            this._control.BeginInvoke(method);
        }

        /// <summary>
        /// Accepts a response only when all of these hold: the control exists, the response carries
        /// a step with both current and best results, the connection exists and is not
        /// NotConnected, and a tune is marked active. The last check drops responses that arrive
        /// after StopTuning or an accept has cleared tuning.
        /// </summary>
        private bool OkayToUpdate(NativeModeTuneConfigResponse response)
        {
            if (_control == null)
            {
                return false;
            }

            if (response == null || response.TuneStep == null ||
                response.TuneStep.Current == null || response.TuneStep.Best == null)
            {
                return false;
            }

            if (_connection == null || _connection.State == SolmetorInSightState.NotConnected)
            {
                return false;
            }

            if (tuning == false)
            {
                return false;
            }

            return true;
        }

        // start/pause/continue the tuning
        private void StartPauseButton_Click(object sender, EventArgs e)
        {
            // Clear any old mark graphics now, so that it takes a couple
            // of seconds for the new results to appear.
            ClearMarkGraphics();

            // The button text serves as the state: start text begins a new run, pause text pauses
            // it, and any other text continues with fresh tune data. Each branch sets the text for
            // the next click.
            TuneOperation operation;

            // start
            if (this._control.StartPauseButton.Text == startButtonText)
            {

                // A new run resets the accept flag and both counters that Update accumulates.
                this.acceptedTune = false;
                this.passed = 0;
                this.tried = 0;

                this.TuningStartTime = DateTime.Now;

                // The worker's connection details are taken from the current connection: address,
                // user name and password.
                ConnectInfo connectInfo = new ConnectInfo(this._connection.IPAddress,
                    this._connection.InSight.Username,
                    this._connection.InSight.Password);

                TuneConfigData td = CreateTuneData();

                operation = new StartTuneOperation(connectInfo, td);

                // Don't want to enable "Stop" button til there
                // is something to stop.
                this._control.StartPauseButton.Text = pauseButtonText;

                // The field string from before tuning is kept so that Accept can compare against
                // it and Reset can restore it.
                this.original_field_string = this._control.FieldStringTextBox.Text;

                bool featureOk = this._connection.TestFeature340(this.SelectedConfigIndex, "MatchString");

                if (featureOk)
                {
                    // Builds a pattern with one character per input character: letters of either
                    // case become "A", digits become "N", and "-", ".", space and "*" are kept;
                    // anything else is dropped. For example, "Ab-12?" becomes "AA-NN". An empty
                    // match string leaves the field string alone.
                    int match_len = _control.MatchStringTextBox.Text.Length;
                    string blanked_match_string = String.Empty;

                    string upper_string = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
                    string lower_string = "0123456789";

                    if (match_len > 0)
                    {                       
                        for (int i = 0; i < match_len; i++)
                        {
                            string s = _control.MatchStringTextBox.Text.Substring(i, 1);
                            if (upper_string.IndexOf(s.ToUpper(), 0) >= 0)
                            {
                                blanked_match_string += "A";                                
                            }
                            else if (lower_string.IndexOf(s, 0) >= 0)
                            {
                                blanked_match_string += "N";
                            }
                            else if (s == "-")
                            {
                                blanked_match_string += "-";
                            }
                            else if (s == ".")
                            {
                                blanked_match_string += ".";
                            }
                            else if (s == " ")
                            {
                                blanked_match_string += " ";
                            }
                            else if (s == "*")
                            {
                                blanked_match_string += "*";
                            }                         
                        }
                        // The pattern replaces the field string, and the match string handler is
                        // then called directly with the click's sender and arguments.
                        this.FieldStringSetter(blanked_match_string);
                        MatchStringTextBox_TextChanged(sender, e);
                    }                    
                }
            }
            // pause
            else if (this._control.StartPauseButton.Text == pauseButtonText)
            {
                operation = new PauseTuneOperation();
                this._control.StartPauseButton.Text = continueButtonText;
            }
            // continue
            else
            {
                TuneConfigData td = CreateTuneData();

                operation = new ContinueTuneOperation(td);
                this._control.StartPauseButton.Text = pauseButtonText;
            }

            // Only the first click of a run moves tuning from false to true and raises
            // TuneStateChanged; pause and continue find it already true.
            if (tuning == false)
            {
                TuneStarted();
            }

            SetAllGuiItems_EnabledState();

            // When tuning is active, disable the match string, since it takes precedence.
            this._control.MatchStringTextBox.Enabled = false;

            // The operation goes to the worker after the button text and control states are
            // updated.
            this.tuneThread.Tune(operation);
        }



        /// <summary>
        /// Only one accept is allowed per run: acceptedTune blocks a second accept until Start or
        /// Reset clears it. tuning is cleared before the accept is sent, so OkayToUpdate drops any
        /// later step responses.
        /// </summary>
        void AcceptButton_Click(object sender, EventArgs e)
        {
            if (acceptedTune == false)
            {
                this.acceptedTune = true;
                this.tuning = false;

                // don't allow accept again
                this._control.AcceptButton.Enabled = false;

                ClearSettings();

                // The tune data is created after ClearSettings, so the accept carries the settings
                // as they stand after that step.
                this.tuneThread.Tune(new AcceptTuneOperation(CreateTuneData()));

                // Relax the string based on what the user selected.
                string accepted_string = _control.FieldStringTextBox.Text;
                int len = accepted_string.Length;
                string temp_string = String.Empty;

                // This is the case in laser marks
                if (original_field_string.Length != len)
                {
                    // When the lengths differ, the accepted string is used as it is.
                    this.FieldStringSetter(accepted_string);
                }
                else
                {
                    // Merges the two patterns position by position. Equal characters are kept. An
                    // accepted "N" or "A" replaces an original of the other class, a space, "." or
                    // "-". In every other case the original character stays. For example, original
                    // "AA-N*" and accepted "AN-AN" give "AN-A*", since the "*" is kept over the
                    // accepted "N".
                    for (int i = 0; i < len; i++)
                    {
                        string o = accepted_string.Substring(i, 1);
                        string p = original_field_string.Substring(i, 1);
                        if (o.Equals(p))
                        {
                            temp_string += o;
                        }
                        else
                        {
                            if (o.Equals("N"))
                            {
                                if (p.Equals("A") || p.Equals(" ") || p.Equals(".") || p.Equals("-"))
                                {
                                    temp_string += "N";
                                    continue;
                                }
                            }
                            if (o.Equals("A"))
                            {
                                if (p.Equals("N") || p.Equals(" ") || p.Equals(".") || p.Equals("-"))
                                {
                                    temp_string += "A";
                                    continue;
                                }
                            }
                            temp_string += p;
                        }
                    }
                    this.FieldStringSetter(temp_string);
                }

                // The rest is queued on the UI thread and runs after this handler returns: it
                // clears tune info, refreshes from the config change, rereads the selected
                // configuration and resets the enabled states.
                MethodInvoker acceptedDelegate = (() =>
                {
                    ClearTuneInfo();
                    UpdateGuiFromConfigChange(true);
                    this.tuning = false;
                    ReadConfigForThisIndex(SelectedConfigIndex);
                    SetAllGuiItems_EnabledState();
                });

                this._control.BeginInvoke(acceptedDelegate);
            }
        }

        // apply the current best 
        private void ResetTuningButton_Click(object sender, EventArgs e)
        {
            // Clears the accept state, stops tuning, and puts back the field string from before
            // the last Start. If Start was never pressed, the original is null and the handler
            // returns right after stopping, skipping the refresh and the acquire. An empty
            // original skips only the restore.
            this.acceptedTune = false;
            UiUpdated = true;
            this._control.AcceptButton.Enabled = false;
            ClearSettings();

            // Stop tuning.
            StopTuning();

            // Reset field string, etc.
            if (this.original_field_string == null)
            {
                return;
            }

            if (this.original_field_string.Length > 0)
            {
                this.FieldStringSetter(this.original_field_string);
            }

            UpdateGuiFromConfigChange(false);

            // Run acquire with nothing cleared.
            do_Acquire(SelectedConfigIndex);
        }

        /// <summary>
        /// Sends a pause to the worker, which is kept, and clears the tune state. Because tuning is
        /// cleared before TuneStopped, no TuneStateChanged event is raised from here.
        /// </summary>
        private void StopTuning()
        {
            this.tuneThread.Tune(new PauseTuneOperation());
            this.tuning = false;
            ClearTuneInfo();
            TuneStopped();
            SetAllGuiItems_EnabledState();
        }

        #endregion

        #region Tune Code From Other

        public event TuneStateChangedEventHandler TuneStateChanged
        {
            // The add and remove accessors are marked Synchronized, so each takes a lock on this
            // controller instance while it changes the handler list.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                tuneStateChangedHandler += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                tuneStateChangedHandler -= value;
            }
        }

        /// <summary>
        /// Raises TuneStateChanged with true, and a null sender, only when tuning changes from
        /// false to true; calling it again while tuning does nothing.
        /// </summary>
        public void TuneStarted()
        {
            if (this.tuning == false)
            {
                this.tuning = true;

                if (tuneStateChangedHandler != null)
                {
                    tuneStateChangedHandler(null, new TuneStateEventArgs(true));
                }
            }
        }

        /// <summary>
        /// Raises TuneStateChanged with false only when tuning was true. A caller that clears
        /// tuning itself before calling this gets no event.
        /// </summary>
        public void TuneStopped()
        {
            if (this.tuning == true)
            {
                this.tuning = false;
                if (tuneStateChangedHandler != null)
                {
                    tuneStateChangedHandler(null, new TuneStateEventArgs(false));
                }
            }
        }

        public void TuneAccepted()
        {
        }
        #endregion

        #region Matching
        /// <summary>
        /// Checking the box selects Low in the tolerance combo by its display name. Unchecking
        /// clears the selection and writes Off to the connection directly. The enabled states are
        /// refreshed in both cases.
        /// </summary>
        private void RegionToleranceCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (_control.RegionToleranceCheckBox.Checked)
            {
                _control.RegionToleranceComboBox.SelectedItem
                    = EnumValues.RegionTolerance.Low.HumanReadableName;
            }
            else
            {
                _control.RegionToleranceComboBox.SelectedIndex = -1;
                _connection.SetWaferRegionTolerance(EnumValues.RegionTolerance.Off);
            }

            UpdateRegionTolernaceEnabled();
        }

        /// <summary>
        /// Writes the check box state to the connection only when a connection exists.
        /// </summary>
        private void FailOutsideRegionCheckBox_Changed(object sender, System.EventArgs e)
        {
            if (_connection != null)
            {
                _connection.SetWaferFailCharsOutOfRegion(_control.FailOutsideRegionCheckBox.Checked);
            }
        }

        private void OnlineSaveCheckBox_Changed(object sender, System.EventArgs e)
        {
            if (_connection != null)
            {
                _connection.SetWaferFailCharsOutOfRegion(_control.FailOutsideRegionCheckBox.Checked);
            }
        }

        /// <summary>
        /// Maps the combo's selection back through RegionTolerance.Items and writes it. An Invalid
        /// result writes nothing, and neither does a missing connection.
        /// </summary>
        private void RegionTolerance_Changed(object sender, System.EventArgs e)
        {
            if (_connection != null)
            {
                EnumerationItem item =
                    GetComboBoxSelection(_control.RegionToleranceComboBox,
                    EnumValues.RegionTolerance.Items);

                if (item == EnumerationItem.Invalid)
                {
                    return;
                }

                _connection.SetWaferRegionTolerance(item);
            }
        }

        /// <summary>
        /// Maps the selection through CompatibilityMode.Items and writes it. An Invalid result or a
        /// missing connection writes nothing.
        /// </summary>
        private void CompatibilityMode_Changed(object sender, System.EventArgs e)
        {
            if (_connection != null)
            {
                EnumerationItem item =
                    GetComboBoxSelection(_control.CompatibilityModeComboBox,
                        EnumValues.CompatibilityMode.Items);

                if (item == EnumerationItem.Invalid)
                {
                    return;
                }

                _connection.SetWaferCompatibilityMode(item);
            }
        }
        #endregion
    }
}
