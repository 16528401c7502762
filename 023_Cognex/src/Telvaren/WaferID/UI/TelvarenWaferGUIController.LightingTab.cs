/*
 * Keeps the lighting part of the wafer GUI in step with the sensor connection. It fills the
 * light-mode combo box and the power scroll bar, reads the selected configuration's mode, LED mask
 * and power into those controls, and writes user edits back before acquiring a new image. The
 * custom entry of lightModeMap is the state shared between sensor and screen: SensorToGuiMode
 * fills it from the sensor mask, OnLightModeChanged shows it, and SetLEDOverride packs it back
 * into a mask. Power edits on the scroll bar and on the numeric control are converted through the
 * LightPower increment, queued, and signalled through an auto-reset event. Most handlers detach
 * themselves and their partner handlers while they write to the controls, then reattach them, so
 * programmatic updates do not echo back to the sensor.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Cognex.Telvaren.WaferID.Controls;
using Cognex.InSight.WaferID.WaferIDControl.Communication;
using Cognex.InSight.WaferID.WaferIDControl.UI;
using Cognex.InSight.WaferID.WaferIDControl.Utility;

namespace Cognex.Telvaren.WaferID.UI
{
    using ValueRanges = Cognex.InSight.WaferID.WaferIDControl.UI.ValueRanges;
    /// <summary>
    /// The GUI controller for the lighting portion of the WIDC
    /// </summary>
    public partial class TelvarenWaferGUIController : IDisposable
    {
        /// <summary>
        /// The popup (context) menu used for copy configuration. Updates the state 
        /// of the copy configuration menu item and defines the scope of popup related
        /// information.
        /// </summary>
        private void CopyConfigContextMenu_Popup(object sender, EventArgs e)
        {
            // A missing connection or a null live-acquisition reply both count as not live, so the
            // menu item is disabled rather than the code throwing.
            BoolReference liveAcq = (_connection != null) ? _connection.GetLiveAcquisition() : null;
            bool live = (liveAcq != null) ? liveAcq.Value : false;
            // Without a connection the access level falls back to None, which fails the
            // Full-access test below.
            Cognex.InSight.SolmetorInSightSecurityAccess satisfiedAccess = (_connection != null) ? _connection.Access : Cognex.InSight.SolmetorInSightSecurityAccess.None;
            // Copying is allowed only when every condition holds: connected, soft online off, a
            // valid wafer job, full access, no graphic editing, no live acquisition and no tuning
            // in progress. Any single false disables the item.
            bool singleConfigPermitted =
               _connection != null &&
               _connection.SoftOnlineOff &&
               _connection.ValidWaferJob &&
               satisfiedAccess == Cognex.InSight.SolmetorInSightSecurityAccess.Full &&
               !(this.IsGraphicEditing) &&
               !live &&
               !tuning;

            // Only the first item of the copy menu is toggled here. The popup handler runs each
            // time the menu opens, so the state is recomputed from the current connection every
            // time.
            copyConfigMenuItems[0].Enabled = singleConfigPermitted;
        }


        /// <summary>
        /// Copies the selected configuration (all of its settings) to various other
        /// configurations.
        /// </summary>
        private void CopyConfigMenuItem_Click(object sender, EventArgs e)
        {
            // The selected index is captured before the dialog runs. It is the copy source offered
            // to the dialog, and later it is the test for whether the on-screen configuration was
            // overwritten.
            int savedIndex = this.SelectedConfigIndex;

            CopyConfigData copyConfigData = null;
            // The dialog is disposed when this block ends, before any copy is applied; only the
            // returned CopyConfigData is used afterwards.
            using (Cognex.InSight.WaferID.WaferIDControl.UI.CopyConfigurationForm form = new Cognex.InSight.WaferID.WaferIDControl.UI.CopyConfigurationForm())
            {
                form.HelpNamespace = _control.HelpNamespace;

                //
                // Gets a list of all the waferpatter configs.  These objects stringify to the name
                // of the waferpattern.
                //
                string[] allConfigs = new string[_control.ConfigurationListBox.Items.Count];
                // Names are taken from each list item's Text in list order, so position i in
                // allConfigs matches index i in the list box and in the sensor configuration
                // indices used below.
                for (int i = 0; i < _control.ConfigurationListBox.Items.Count; ++i)
                {
                    allConfigs[i] = _control.ConfigurationListBox.Items[i].Text;
                }
                Cognex.InSight.WaferID.WaferIDControl.UI.CopyConfigFormController copyConfigController = new Cognex.InSight.WaferID.WaferIDControl.UI.CopyConfigFormController(_connection, form, allConfigs, savedIndex);
                // A null result leaves every configuration untouched, because the apply block
                // below requires a non-null value.
                copyConfigData = copyConfigController.CopyConfigs(null, savedIndex);
            }

            // The connection is tested here because it may have been null when the dialog was
            // built; without it nothing is copied.
            if (_connection != null && copyConfigData != null)
            {
                for (int i = 0; i < copyConfigData.ToConfigIndices.Length; ++i)
                {
                    // Each target receives two copies: the list box check state from the source
                    // item, then the sensor-side settings through CopyConfig.
                    int copyTo = copyConfigData.ToConfigIndices[i];
                    //
                    // Copies the selected check boxes.
                    //
                    _control.ConfigurationListBox.Items[copyTo].Checked = _control.ConfigurationListBox.Items[copyConfigData.FromConfigIndex].Checked;

                    //
                    // Copies the settings in the wafer ID sensor object.
                    //
                    if (!_connection.CopyConfig(copyConfigData.ToConfigIndices[i], copyConfigData.FromConfigIndex))
                    {
                        // The first failed sensor copy ends the method at once. Targets earlier in
                        // the array keep their copied settings, later ones are skipped, and the
                        // GUI refresh and re-acquire below do not run.
                        return;
                    }
                }

                // After all copies succeed the whole GUI is reloaded from the sensor, so the
                // controls show the selected configuration's current values.
                this.CopySensorSettingsToGui();
                // Array.IndexOf returns -1 when the selected configuration is not a target. For
                // example, with targets {1, 4} and savedIndex 4 it returns 1, so the marks and
                // settings are cleared and the image is acquired again with the copied settings.
                if (Array.IndexOf(copyConfigData.ToConfigIndices, savedIndex) != -1)
                {
                    this.ClearMarkGraphics();
                    this.ClearSettings();
                    this.do_Acquire(savedIndex);
                }
            }
        }

        /// <summary>
        /// Called within the Form Controller to setup all necessary controls on
        /// the Gui and to keep the Gui in sync with the sensor state.
        /// </summary>
        public void SetupLightingTab()
        {
            // Controls are set up before values are copied. The mode lookup checks indices against
            // the combo box item count and the power copy relies on the scroll bar range, so the
            // items and range must exist first.
            SetupLightingControls();
            CopyLightingSettingsToGui();
        }

        /// <summary>
        /// Based on the sensor, initializes the UI controls for properly running the WIDC.
        ///    This is broken off into another function to keep the set up process organized.
        /// </summary>
        private void SetupLightingControls()
        {
            // Clearing first lets this method run again without duplicating entries.
            this._control.ModeComboBox.Items.Clear();

            // The twelve standard mode labels occupy combo indices 0 to 11, so a sensor light-mode
            // number maps directly to a combo index.
            for(int i=0; i <= 11; ++i)
            {
                this._control.ModeComboBox.Items.Add(Cognex.InSight.WaferID.WaferIDControl.Resources.Strings.LightModeText(i));
            }

            // The custom entry follows at index 12; IsCustomMode finds it by its label text, not
            // by its position.
            this._control.ModeComboBox.Items.Add(Cognex.InSight.WaferID.WaferIDControl.Resources.Strings.LightModeCustom());

            // External and Auxiliary are appended only for sensors that pass HasExternalLights,
            // giving 15 items instead of 13. The range check in ModeComboBox_SelectedIndexChanged
            // relies on this count.
            if (this.HasExternalLights())
            {
                this._control.ModeComboBox.Items.Add(LocalStrings.External);
                this._control.ModeComboBox.Items.Add(LocalStrings.Auxiliary);
            }

            // WinForms lets a user scroll only up to Maximum - LargeChange + 1, so LargeChange - 1
            // is added to keep the top power step reachable. For example, if the maximum power
            // divided by the increment were 127 and LargeChange were 10, Maximum becomes 136 and
            // the thumb stops at 127. SensorToGuiPower replaces this range when a connection
            // exists.
            this._control.PowerNumericScrollBar.Minimum =
                    (int)ValueRanges.LightPower.MinValue;
            this._control.PowerNumericScrollBar.Maximum =
                    (int)(ValueRanges.LightPower.MaxValue / ValueRanges.LightPower.Increment) +
                    this._control.PowerNumericScrollBar.LargeChange - 1;
        }

        #region Light tab
        /// <summary>
        /// Copies the settings that are specified in the Wafer ID Sensor object to
        ///   the controls on the GUI.
        /// </summary>
        public void CopyLightingSettingsToGui()
        {
            // Mode is restored before power; both read the currently selected configuration.
            this.SensorToGuiMode();
            this.SensorToGuiPower();
        }

        /// <summary>
        /// Snags the LED Mask for the seleted configuration and fills in the Mode
        ///    combo box with the correct lighting mode.
        /// </summary>
        private void SensorToGuiMode()
        {
            // The handler is detached so that assigning SelectedIndex below only refreshes the
            // checkboxes. It does not write the mode back to the sensor or start an acquisition.
            this._control.ModeComboBox.SelectedIndexChanged -= new EventHandler(this.ModeComboBox_SelectedIndexChanged);
            
            // The index stays -1, which clears the combo selection, when there is no connection,
            // no valid wafer job or no usable mode reply.
            int selectedLightModeIndex = -1;
            if( this._connection    != null &&
                this._connection.ValidWaferJob)
            {
                selectedLightModeIndex = this.GetSensorToGuiLightModeIndex();

                // The LED mask is read whether or not the configuration is in custom mode. The
                // custom entry therefore always reflects the sensor's stored mask, and a later
                // switch to custom starts from it.
                Cognex.InSight.WaferID.WaferIDControl.Utility.IntReference reference = this._connection.GetConfigLEDMask(this.SelectedConfigIndex);

                //
                // Copies the state of the sensor to the customized lighting mode BitArray.
                //
                if (reference != null)
                {
                    // The mask width is taken from the length of the custom BitArray, so the
                    // number of bits read here equals the number SetLEDOverride writes back.
                    int ledCount = lightModeMap[customModeIndex].Length;

                    for (int i = 0; i < ledCount; ++i)
                    {
                        // Bits are mapped most significant first: array position i takes mask bit
                        // ledCount - i - 1. For example, with a length of 4 and a mask of 0b1010,
                        // positions 0 to 3 become true, false, true, false.
                        bool state = (reference.Value & (1 << (ledCount - i - 1))) != 0;
                        lightModeMap[customModeIndex].Set(i, state);
                    }
                }
            }
            
            // With the handler detached, assigning the index raises no mode write.
            // OnLightModeChanged is called directly so the LED checkboxes are redrawn for the new
            // mode before the handler is reattached.
            this._control.ModeComboBox.SelectedIndex = selectedLightModeIndex;
            this.OnLightModeChanged();
            this._control.ModeComboBox.SelectedIndexChanged += new EventHandler(this.ModeComboBox_SelectedIndexChanged);
        }


        /// <summary>
        /// Determines if the current Wafer Mode is overridden if so will 
        /// retrieve that number.
        /// </summary>
        /// <returns>Index of the lighting mode in the combo box or -1 if one wasn't found</returns>
        private int GetSensorToGuiLightModeIndex()
        {
            // The override flag is tested before the stored mode, so an overridden configuration
            // is shown as custom whatever light mode the sensor reports.
            BoolReference isLEDOverridden = this._connection.GetConfigLEDOverridden(this.SelectedConfigIndex);
            if (isLEDOverridden == null)
            {
                // A null reply from the sensor yields -1, which leaves the combo box with no
                // selection.
                return -1;
            }

            if (isLEDOverridden.Value)
            {
                return TelvarenWaferGUIController.customModeIndex;
            }

            IntReference waferLightModeReturn = this._connection.GetConfigLightMode(this.SelectedConfigIndex);
            if (waferLightModeReturn == null)
            {
                return -1;
            }

            // The stored mode is accepted only if it names an existing combo entry. With 13 items,
            // a value of 13 or more gives -1.
            if (waferLightModeReturn.Value < 0 || waferLightModeReturn.Value >= this._control.ModeComboBox.Items.Count)
            {
                return -1;
            }

            return waferLightModeReturn.Value;
        }



        #region Event Handlers
        /// <summary>
        /// Collects the SelectedIndex in the Mode ComboBox and sets the lights,
        ///    stores the set lighting mode in the sensor, and re-acquires the image.
        /// </summary>
        private void ModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The handler is detached while the sensor is updated, so control changes made during
            // the update, including those from OnLightModeChanged, cannot re-enter it.
            this._control.ModeComboBox.SelectedIndexChanged -= new EventHandler(this.ModeComboBox_SelectedIndexChanged);

            // The checkboxes are refreshed before the range test, so even a cleared selection
            // updates their enabled and checked state.
            this.OnLightModeChanged();
            int index = this._control.ModeComboBox.SelectedIndex;

            //
            // The default count is the number of 'standard' modes
            // plus one for the customized lighting mode.  This is so
            // that ModeComboBox.SelectedIndex returns... should there
            // be no External and Auxillary modes.
            //
            int maximumSelectedLightModeIndex = 12;

            // With external lights, the External and Auxiliary entries add two more valid indices,
            // which raises the limit from 12 to 14.
            if (this.HasExternalLights())
            {
                maximumSelectedLightModeIndex += 2;
            }

            // Out-of-range selections, including -1 for a cleared selection, send nothing to the
            // sensor. The handler must be reattached on this path too, or later user changes would
            // not be handled.
            if (index < 0 || index > maximumSelectedLightModeIndex)
            {
                this._control.ModeComboBox.SelectedIndexChanged += new EventHandler(this.ModeComboBox_SelectedIndexChanged);
                return;
            }

            this.ClearMarkGraphics();

            // The LED override is written before the light mode, and the image is acquired only
            // after both, so the acquisition uses the new lighting.
            this.SetLEDOverride(index);

            this._connection.SetConfigLightMode(this.SelectedConfigIndex, index);

            this.do_Acquire(this.SelectedConfigIndex);

            this._control.ModeComboBox.SelectedIndexChanged += new EventHandler(this.ModeComboBox_SelectedIndexChanged);
        }

        /// <summary>
		/// Gets whether the connected sensor has external lights.
		/// </summary>
        private bool HasExternalLights()
        {
			// Only the model number string is tested: any model containing the substring "174" is
			// treated as having the External and Auxiliary lights. With no connection the answer
			// is false.
			return this._connection != null && this._connection.SensorInfo.ModelNumber.Contains("174");
        }


        /// <summary>
        /// Updates the state of the 'custom mode' LED checkboxes.  The state of
        /// the LED checkboxes are due to the selected mode for each LED.  If the 
        /// user essentially creates a 'custom mode', all LEDs are set to the state
        /// that is represented by the mode+1 assuming the custom state is the last 
        /// possible state.
        /// </summary>
        private void OnLightModeChanged()
        {
            // The selected mode decides which lightModeMap entry is shown. A cleared selection or
            // an index past the end of the map falls back to the map's last entry.
            int selectedLightModeIndex = this._control.ModeComboBox.SelectedIndex;
            if (selectedLightModeIndex < 0 || selectedLightModeIndex >= this.lightModeMap.Length)
            {
                selectedLightModeIndex = this.lightModeMap.Length-1;
            }

            // The checkboxes are editable only when the custom mode is selected and CanGoLive
            // returns true. In any other case they only display the mode's pattern.
            bool isCustomMode = this.IsCustomMode(selectedLightModeIndex) && CanGoLive();
            // Each BitArray position maps to one checkbox pair: position 0 is Auxiliary, 1 is
            // External, and 2 to 17 are rows 0 to 15. Positions past 17 match no case and are
            // ignored.
            for (int i = 0; i < this.lightModeMap[selectedLightModeIndex].Length; ++i)
            {
                 bool isChecked = this.lightModeMap[selectedLightModeIndex][i];

                switch (i)
                {
                    // Each case detaches both checkbox handlers before writing, so the
                    // programmatic Checked changes do not run LR_CheckedChanged or
                    // LightRowsControl_CheckedChanged. The handlers are attached again after the
                    // write.
                    case 0:
                        // Auxiliary
                        this._control.LightRowsCheckBoxAuxiliary.CheckedChanged -= new EventHandler(this.LightRowsControl_CheckedChanged);
                        this._control.LRCheckBoxAuxiliary.CheckedChanged -= new EventHandler(this.LR_CheckedChanged);
                        // On sensors without external lights, the Auxiliary pair is forced off and
                        // disabled whatever the map says, and on that path its handlers stay
                        // detached.
                        if (this.HasExternalLights())
                        {
                            ((Control)this._control.LightRowsCheckBoxAuxiliary).Enabled = this._control.LRCheckBoxAuxiliary.Enabled = isCustomMode;
                            this._control.LightRowsCheckBoxAuxiliary.Checked = this._control.LRCheckBoxAuxiliary.Checked = isChecked;
                            this._control.LRCheckBoxAuxiliary.CheckedChanged += new EventHandler(this.LR_CheckedChanged);
                            this._control.LightRowsCheckBoxAuxiliary.CheckedChanged += new EventHandler(this.LightRowsControl_CheckedChanged);
                        }
                        else
                        {
                            this._control.LightRowsCheckBoxAuxiliary.Checked = this._control.LRCheckBoxAuxiliary.Checked = false;
                            ((Control)this._control.LightRowsCheckBoxAuxiliary).Enabled = this._control.LRCheckBoxAuxiliary.Enabled = false;
                        }
                        break;

                    case 1:
                        // External
                        this._control.LightRowsCheckBoxExternal.CheckedChanged -= new EventHandler(this.LightRowsControl_CheckedChanged);
                        this._control.LRCheckBoxExternal.CheckedChanged -= new EventHandler(this.LR_CheckedChanged);
                        // The External pair follows the same rule as Auxiliary: without external
                        // lights, both boxes are unchecked and disabled regardless of the mode's
                        // bit.
                        if (this.HasExternalLights())
                        {
                            ((Control)this._control.LightRowsCheckBoxExternal).Enabled = this._control.LRCheckBoxExternal.Enabled = isCustomMode;
                            this._control.LightRowsCheckBoxExternal.Checked = this._control.LRCheckBoxExternal.Checked = isChecked;
                            this._control.LRCheckBoxExternal.CheckedChanged += new EventHandler(this.LR_CheckedChanged);
                            this._control.LightRowsCheckBoxExternal.CheckedChanged += new EventHandler(this.LightRowsControl_CheckedChanged);
                        }
                        else
                        {
                            this._control.LightRowsCheckBoxExternal.Checked = this._control.LRCheckBoxExternal.Checked = false;
                            ((Control)this._control.LightRowsCheckBoxExternal).Enabled = this._control.LRCheckBoxExternal.Enabled = false;
                        }
                        break;

                    // Row cases need no model check. The LightRows box and the LR box of each row
                    // always get the same enabled and checked state.
                    case 2:
                        // 0
                        this._control.LightRowsCheckBox0.CheckedChanged -= new EventHandler(this.LightRowsControl_CheckedChanged);
                        this._control.LRCheckBox0.CheckedChanged -= new EventHandler(this.LR_CheckedChanged);
                        ((Control)this._control.LightRowsCheckBox0).Enabled = this._control.LRCheckBox0.Enabled = isCustomMode;
                        this._control.LightRowsCheckBox0.Checked = this._control.LRCheckBox0.Checked = isChecked;
                        this._control.LRCheckBox0.CheckedChanged += new EventHandler(this.LR_CheckedChanged);
                        this._control.LightRowsCheckBox0.CheckedChanged += new EventHandler(this.LightRowsControl_CheckedChanged);
                        break;

                    case 3:
                        // 1
                        this._control.LightRowsCheckBox1.CheckedChanged -= new EventHandler(this.LightRowsControl_CheckedChanged);
                        this._control.LRCheckBox1.CheckedChanged -= new EventHandler(this.LR_CheckedChanged);
                        ((Control)this._control.LightRowsCheckBox1).Enabled = this._control.LRCheckBox1.Enabled = isCustomMode;
                        this._control.LightRowsCheckBox1.Checked = this._control.LRCheckBox1.Checked = isChecked;
                        this._control.LRCheckBox1.CheckedChanged += new EventHandler(this.LR_CheckedChanged);
                        this._control.LightRowsCheckBox1.CheckedChanged += new EventHandler(this.LightRowsControl_CheckedChanged);
                        break;

                    case 4:
                        // 2
                        this._control.LightRowsCheckBox2.CheckedChanged -= new EventHandler(this.LightRowsControl_CheckedChanged);
                        this._control.LRCheckBox2.CheckedChanged -= new EventHandler(this.LR_CheckedChanged);
                        ((Control)this._control.LightRowsCheckBox2).Enabled = this._control.LRCheckBox2.Enabled = isCustomMode;
                        this._control.LightRowsCheckBox2.Checked = this._control.LRCheckBox2.Checked = isChecked;
                        this._control.LRCheckBox2.CheckedChanged += new EventHandler(this.LR_CheckedChanged);
                        this._control.LightRowsCheckBox2.CheckedChanged += new EventHandler(this.LightRowsControl_CheckedChanged);
                        break;

                    case 5:
                        // 3
                        this._control.LightRowsCheckBox3.CheckedChanged -= new EventHandler(this.LightRowsControl_CheckedChanged);
                        this._control.LRCheckBox3.CheckedChanged -= new EventHandler(this.LR_CheckedChanged);
                        ((Control)this._control.LightRowsCheckBox3).Enabled = this._control.LRCheckBox3.Enabled = isCustomMode;
                        this._control.LightRowsCheckBox3.Checked = this._control.LRCheckBox3.Checked = isChecked;
                        this._control.LRCheckBox3.CheckedChanged += new EventHandler(this.LR_CheckedChanged);
                        this._control.LightRowsCheckBox3.CheckedChanged += new EventHandler(this.LightRowsControl_CheckedChanged);
                        break;

                    case 6:
                        // 4
                        this._control.LightRowsCheckBox4.CheckedChanged -= new EventHandler(this.LightRowsControl_CheckedChanged);
                        this._control.LRCheckBox4.CheckedChanged -= new EventHandler(this.LR_CheckedChanged);
                        ((Control)this._control.LightRowsCheckBox4).Enabled = this._control.LRCheckBox4.Enabled = isCustomMode;
                        this._control.LightRowsCheckBox4.Checked = this._control.LRCheckBox4.Checked = isChecked;
                        this._control.LRCheckBox4.CheckedChanged += new EventHandler(this.LR_CheckedChanged);
                        this._control.LightRowsCheckBox4.CheckedChanged += new EventHandler(this.LightRowsControl_CheckedChanged);
                        break;

                    case 7:
                        // 5
                        this._control.LightRowsCheckBox5.CheckedChanged -= new EventHandler(this.LightRowsControl_CheckedChanged);
                        this._control.LRCheckBox5.CheckedChanged -= new EventHandler(this.LR_CheckedChanged);
                        ((Control)this._control.LightRowsCheckBox5).Enabled = this._control.LRCheckBox5.Enabled = isCustomMode;
                        this._control.LightRowsCheckBox5.Checked = this._control.LRCheckBox5.Checked = isChecked;
                        this._control.LRCheckBox5.CheckedChanged += new EventHandler(this.LR_CheckedChanged);
                        this._control.LightRowsCheckBox5.CheckedChanged += new EventHandler(this.LightRowsControl_CheckedChanged);
                        break;

                    case 8:
                        // 6
                        this._control.LightRowsCheckBox6.CheckedChanged -= new EventHandler(this.LightRowsControl_CheckedChanged);
                        this._control.LRCheckBox6.CheckedChanged -= new EventHandler(this.LR_CheckedChanged);
                        ((Control)this._control.LightRowsCheckBox6).Enabled = this._control.LRCheckBox6.Enabled = isCustomMode;
                        this._control.LightRowsCheckBox6.Checked = this._control.LRCheckBox6.Checked = isChecked;
                        this._control.LRCheckBox6.CheckedChanged += new EventHandler(this.LR_CheckedChanged);
                        this._control.LightRowsCheckBox6.CheckedChanged += new EventHandler(this.LightRowsControl_CheckedChanged);
                        break;

                    case 9:
                        // 7
                        this._control.LightRowsCheckBox7.CheckedChanged -= new EventHandler(this.LightRowsControl_CheckedChanged);
                        this._control.LRCheckBox7.CheckedChanged -= new EventHandler(this.LR_CheckedChanged);
                        ((Control)this._control.LightRowsCheckBox7).Enabled = this._control.LRCheckBox7.Enabled = isCustomMode;
                        this._control.LightRowsCheckBox7.Checked = this._control.LRCheckBox7.Checked = isChecked;
                        this._control.LRCheckBox7.CheckedChanged += new EventHandler(this.LR_CheckedChanged);
                        this._control.LightRowsCheckBox7.CheckedChanged += new EventHandler(this.LightRowsControl_CheckedChanged);
                        break;

                    case 10:
                        // 8
                        this._control.LightRowsCheckBox8.CheckedChanged -= new EventHandler(this.LightRowsControl_CheckedChanged);
                        this._control.LRCheckBox8.CheckedChanged -= new EventHandler(this.LR_CheckedChanged);
                        ((Control)this._control.LightRowsCheckBox8).Enabled = this._control.LRCheckBox8.Enabled = isCustomMode;
                        this._control.LightRowsCheckBox8.Checked =this._control.LRCheckBox8.Checked = isChecked;
                        this._control.LRCheckBox8.CheckedChanged += new EventHandler(this.LR_CheckedChanged);
                        this._control.LightRowsCheckBox8.CheckedChanged += new EventHandler(this.LightRowsControl_CheckedChanged);
                        break;

                    case 11:
                        // 9
                        this._control.LightRowsCheckBox9.CheckedChanged -= new EventHandler(this.LightRowsControl_CheckedChanged);
                        this._control.LRCheckBox9.CheckedChanged -= new EventHandler(this.LR_CheckedChanged);
                        ((Control)this._control.LightRowsCheckBox9).Enabled = this._control.LRCheckBox9.Enabled = isCustomMode;
                        this._control.LightRowsCheckBox9.Checked = this._control.LRCheckBox9.Checked = isChecked;
                        this._control.LRCheckBox9.CheckedChanged += new EventHandler(this.LR_CheckedChanged);
                        this._control.LightRowsCheckBox9.CheckedChanged += new EventHandler(this.LightRowsControl_CheckedChanged);
                        break;

                    case 12:
                        // 10
                        this._control.LightRowsCheckBox10.CheckedChanged -= new EventHandler(this.LightRowsControl_CheckedChanged);
                        this._control.LRCheckBox10.CheckedChanged -= new EventHandler(this.LR_CheckedChanged);
                        ((Control)this._control.LightRowsCheckBox10).Enabled = this._control.LRCheckBox10.Enabled = isCustomMode;
                        this._control.LightRowsCheckBox10.Checked = this._control.LRCheckBox10.Checked = isChecked;
                        this._control.LRCheckBox10.CheckedChanged += new EventHandler(this.LR_CheckedChanged);
                        this._control.LightRowsCheckBox10.CheckedChanged += new EventHandler(this.LightRowsControl_CheckedChanged);
                        break;

                    case 13:
                        // 11
                        this._control.LightRowsCheckBox11.CheckedChanged -= new EventHandler(this.LightRowsControl_CheckedChanged);
                        this._control.LRCheckBox11.CheckedChanged -= new EventHandler(this.LR_CheckedChanged);
                        ((Control)this._control.LightRowsCheckBox11).Enabled = this._control.LRCheckBox11.Enabled = isCustomMode;
                        this._control.LightRowsCheckBox11.Checked = this._control.LRCheckBox11.Checked = isChecked;
                        this._control.LRCheckBox11.CheckedChanged += new EventHandler(this.LR_CheckedChanged);
                        this._control.LightRowsCheckBox11.CheckedChanged += new EventHandler(this.LightRowsControl_CheckedChanged);
                        break;

                    case 14:
                        // 12
                        this._control.LightRowsCheckBox12.CheckedChanged -= new EventHandler(this.LightRowsControl_CheckedChanged);
                        this._control.LRCheckBox12.CheckedChanged -= new EventHandler(this.LR_CheckedChanged);
                        ((Control)this._control.LightRowsCheckBox12).Enabled = this._control.LRCheckBox12.Enabled = isCustomMode;
                        this._control.LightRowsCheckBox12.Checked = this._control.LRCheckBox12.Checked = isChecked;
                        this._control.LRCheckBox12.CheckedChanged += new EventHandler(this.LR_CheckedChanged);
                        this._control.LightRowsCheckBox12.CheckedChanged += new EventHandler(this.LightRowsControl_CheckedChanged);
                        break;

                    case 15:
                        // 13
                        this._control.LightRowsCheckBox13.CheckedChanged -= new EventHandler(this.LightRowsControl_CheckedChanged);
                        this._control.LRCheckBox13.CheckedChanged -= new EventHandler(this.LR_CheckedChanged);
                        ((Control)this._control.LightRowsCheckBox13).Enabled = this._control.LRCheckBox13.Enabled = isCustomMode;
                        this._control.LightRowsCheckBox13.Checked = this._control.LRCheckBox13.Checked = isChecked;
                        this._control.LRCheckBox13.CheckedChanged += new EventHandler(this.LR_CheckedChanged);
                        this._control.LightRowsCheckBox13.CheckedChanged += new EventHandler(this.LightRowsControl_CheckedChanged);
                        break;

                    case 16:
                        // 14
                        this._control.LightRowsCheckBox14.CheckedChanged -= new EventHandler(this.LightRowsControl_CheckedChanged);
                        this._control.LRCheckBox14.CheckedChanged -= new EventHandler(this.LR_CheckedChanged);
                        ((Control)this._control.LightRowsCheckBox14).Enabled = this._control.LRCheckBox14.Enabled = isCustomMode;
                        this._control.LightRowsCheckBox14.Checked = this._control.LRCheckBox14.Checked = isChecked;
                        this._control.LRCheckBox14.CheckedChanged += new EventHandler(this.LR_CheckedChanged);
                        this._control.LightRowsCheckBox14.CheckedChanged += new EventHandler(this.LightRowsControl_CheckedChanged);
                        break;

                    case 17:
                        // 15
                        this._control.LightRowsCheckBox15.CheckedChanged -= new EventHandler(this.LightRowsControl_CheckedChanged);
                        this._control.LRCheckBox15.CheckedChanged -= new EventHandler(this.LR_CheckedChanged);
                        ((Control)this._control.LightRowsCheckBox15).Enabled = this._control.LRCheckBox15.Enabled = isCustomMode;
                        this._control.LightRowsCheckBox15.Checked = this._control.LRCheckBox15.Checked = isChecked;
                        this._control.LRCheckBox15.CheckedChanged += new EventHandler(this.LR_CheckedChanged);
                        this._control.LightRowsCheckBox15.CheckedChanged += new EventHandler(this.LightRowsControl_CheckedChanged);
                        break;
                }

            }
        }

        /// <summary>
        /// Sets the LED override or not.
        /// </summary>
        private bool SetLEDOverride(int index)
        {
            // Indices above customModeIndex send nothing to the sensor and return false.
            if (index < 0 || index > customModeIndex)
            {
                return false;
            }
            // The mask is always built from the custom entry, whatever mode is selected. The
            // sensor therefore holds the custom pattern, and the override flag decides whether it
            // is applied.
            int ledmask = 0;
            int ledCount = lightModeMap[customModeIndex].Length;
            for (int i = 0; i < ledCount; ++i)
            {
                int ledState = this.lightModeMap[customModeIndex][i] ? 1 : 0;
                // Packing mirrors the unpacking in SensorToGuiMode: position i sets bit ledCount -
                // i - 1. With a length of 4, the pattern true, false, true, false gives 0b1010,
                // which is 10.
                ledmask |= (ledState << (ledCount - i - 1));
            }
            // The override flag is true only when the chosen index carries the custom label.
            bool isOverridden = this.IsCustomMode(index);
            int configIndex = this.SelectedConfigIndex;
            // While the control reports that it is already in recovery, -99 is passed in place of
            // the selected configuration index.
            if (this._control.AlreadyInRecovery)
            {
                configIndex = -99;
            }
            return this._connection.SetConfigLEDOverride(configIndex, isOverridden, ledmask);
        }

        /// <summary>
        /// Tests to see if the current mode is the custom mode.
        /// </summary>
        private bool IsCustomMode(int lightModeIndex)
        {
            // Comparing item text with the custom label finds the custom entry wherever it sits.
            // Negative or too-large indices give false instead of throwing.
            return lightModeIndex >= 0 && lightModeIndex < this._control.ModeComboBox.Items.Count && this._control.ModeComboBox.Items[lightModeIndex].ToString() == Cognex.InSight.WaferID.WaferIDControl.Resources.Strings.LightModeCustom();
        }

        /// <summary>
        /// Sets up an array of LED Checkboxes for ease of use when we go to 
        ///    visually show the Mode and its lighting settings in the checkboxes
        /// </summary>
        private void SetupLEDMap()
        {
            // Only the sixteen row boxes are gathered; the Auxiliary and External boxes are not
            // part of this array.
            ImageCheckBox[] checkBoxes = new ImageCheckBox[16];
            checkBoxes[0] = this._control.LightRowsCheckBox0;
            checkBoxes[1] = this._control.LightRowsCheckBox1;
            checkBoxes[2] = this._control.LightRowsCheckBox2;
            checkBoxes[3] = this._control.LightRowsCheckBox3;
            checkBoxes[4] = this._control.LightRowsCheckBox4;
            checkBoxes[5] = this._control.LightRowsCheckBox5;
            checkBoxes[6] = this._control.LightRowsCheckBox6;
            checkBoxes[7] = this._control.LightRowsCheckBox7;
            checkBoxes[8] = this._control.LightRowsCheckBox8;
            checkBoxes[9] = this._control.LightRowsCheckBox9;
            checkBoxes[10] = this._control.LightRowsCheckBox10;
            checkBoxes[11] = this._control.LightRowsCheckBox11;
            checkBoxes[12] = this._control.LightRowsCheckBox12;
            checkBoxes[13] = this._control.LightRowsCheckBox13;
            checkBoxes[14] = this._control.LightRowsCheckBox14;
            checkBoxes[15] = this._control.LightRowsCheckBox15;


            for (int i = 0; i < checkBoxes.Length; ++i)
            {
                // Every handler is removed before any is added, so repeated calls still leave
                // exactly one subscription per box. Removing a delegate that was never added does
                // nothing.
                checkBoxes[i].CheckedChanged -= new EventHandler(this.LightRowsControl_CheckedChanged);
            }

            for (int i = 0; i < checkBoxes.Length; ++i)
            {
                checkBoxes[i].CheckedChanged += new EventHandler(this.LightRowsControl_CheckedChanged);
            }
        }

        
        /// <summary>
        /// Converts a string of 1s and 0s to a bit array
        /// </summary>
        /// <param name="s">String of 1s and 0s</param>
        /// <returns>BitArray of bits found in the string</returns>
        private static BitArray CreateBitArray(string s)
        {
            BitArray bitArray = new BitArray(s == null ? 0 : s.Length);
            for (int i = 0; i < s.Length; ++i)
            {
                // Any character other than '0' counts as a set bit. For example, "1001" gives
                // true, false, false, true, and "1x0" gives true, true, false.
                bitArray[i] = (s[i] == '0') ? false : true;
            }

            return bitArray;
        }

        /// <summary>
        /// Loads the selected configuration's light power into the scroll bar and the numeric
        /// control, after choosing a scroll range for the connected sensor model.
        /// </summary>
        private void SensorToGuiPower()
        {
            // Both power handlers are detached so that setting either control here does not queue
            // a light change or signal the event.
            this._control.PowerNumericScrollBar.ValueChanged -= new EventHandler(this.PowerNumericScrollBar_ValueChanged);
            this._control.PowerValue.ValueChanged -= new EventHandler(this.PowerValue_Changed);

            // The bar starts at its minimum, and that value stays shown when no connection, job or
            // power reading is available.
            this._control.PowerNumericScrollBar.Value = this._control.PowerNumericScrollBar.Minimum;

            // 127 is the maximum used when the model number matches none of the tests below.
            decimal valueRangesMaxPower = 127;

            if (this._connection == null)
            {
                this._control.PowerValue.ValueChanged += new EventHandler(this.PowerValue_Changed);
                this._control.PowerNumericScrollBar.ValueChanged += new EventHandler(this.PowerNumericScrollBar_ValueChanged);
                return;
            }

            // The tests run in order and a later match overrides an earlier one. A model number
            // containing several of these substrings therefore takes the limit of the last match.
            if (this._connection.SensorInfo.ModelNumber.IndexOf("170") >= 0)
            {
                valueRangesMaxPower = 31;
            }
            if (this._connection.SensorInfo.ModelNumber.IndexOf("1720") >= 0)
            {
                valueRangesMaxPower = 127;
            }
            if (this._connection.SensorInfo.ModelNumber.IndexOf("1721") >= 0)
            {
                // For models containing "1721", the limit depends on the sensor version:
                // 3.40.0.0.0 or later gives 127, and anything earlier gives 63.
                if (this._connection.SensorInfo.Version.CompareTo(3, 40, 0, 0, 0) >= 0)
                {
                    valueRangesMaxPower = 127;
                }
                else
                {
                    valueRangesMaxPower = 63;
                }
            }
            if (this._connection.SensorInfo.ModelNumber.IndexOf("1722") >= 0)
            {
                valueRangesMaxPower = 127;
            }

            // This uses the same LargeChange padding as SetupLightingControls, so the top step of
            // the model-specific maximum stays reachable.
            this._control.PowerNumericScrollBar.Maximum =
                    (int)(valueRangesMaxPower / ValueRanges.LightPower.Increment) + this._control.PowerNumericScrollBar.LargeChange - 1;


            if (this._connection != null && this._connection.ValidWaferJob)
            {
                // The reply is in power units, and dividing by the increment converts it to
                // scroll-bar steps. For example, a power of 20 with an increment of 0.5 gives 40
                // steps.
                FloatReference lightReturnValue = this._connection.GetConfigLightPower(this.SelectedConfigIndex);
                if (lightReturnValue != null)
                {
                    decimal powerNumericScrollBarValue = (decimal)((lightReturnValue.Value) / Convert.ToSingle(ValueRanges.LightPower.Increment));
                    // The queued-change fields are seeded with the configuration index and the
                    // power just read from the sensor.
                    this.executeQueuedLightChangeConfig = this.SelectedConfigIndex;
                    this.executeQueuedLightChangeValue = lightReturnValue.Value;

                    // The bar is moved only if the converted value fits its range; otherwise it
                    // stays at the minimum. Any failure in the conversion or assignment is
                    // swallowed, so the numeric control below is still updated.
                    if (powerNumericScrollBarValue >= this._control.PowerNumericScrollBar.Minimum && powerNumericScrollBarValue <= this._control.PowerNumericScrollBar.Maximum)
                    {
                        try
                        {
                            this._control.PowerNumericScrollBar.Value = Convert.ToInt32(powerNumericScrollBarValue);
                        }
                        catch
                        { }
                    }

                    decimal powerValue = (decimal)lightReturnValue.Value;

                    // The numeric control is clamped to its own limits, so a sensor value outside
                    // them shows as the nearest limit rather than failing.
                    if (powerValue < this._control.PowerValue.Minimum)
                    {
                        this._control.PowerValue.Value = this._control.PowerValue.Minimum;
                    }
                    else if (powerValue > this._control.PowerValue.Maximum)
                    {
                        this._control.PowerValue.Value = this._control.PowerValue.Maximum;
                    }
                    else
                    {
                        this._control.PowerValue.Value = powerValue;
                    }
                }
            }

            // Handlers are reattached in the reverse order of removal. This happens on every path,
            // including the early return when there is no connection.
            this._control.PowerValue.ValueChanged += new EventHandler(this.PowerValue_Changed);
            this._control.PowerNumericScrollBar.ValueChanged += new EventHandler(this.PowerNumericScrollBar_ValueChanged);
        }


        /// <summary>
        /// Applies the changes to the respective lighting mode.
        /// </summary>
        private void LightingScrollBars_ApplyChanges(object sender, EventArgs e)
        {
            // Without a connection, no change is signalled.
            if (this._connection == null)
            {
                return;
            }

            // The sender must be the scroll bar, which is why PowerValue_Changed passes the bar
            // explicitly.
            ScrollBar scrollBar = sender as ScrollBar;

            // The event is set only when the bar value differs from the last value signalled, so
            // repeated events for the same position signal once. AutoResetEvent.Set releases a
            // single waiter.
            if ((decimal)scrollBar.Value != this.lastLightPowerValue)
            {
                this.executeQueuedLightChangeAutoResetEvent.Set();
                this.lastLightPowerValue = (decimal)scrollBar.Value;
            }        
        }

        /// <summary>
        /// Adjusts the power in the seleced wafer pattern every time the power 
        /// changes.
        /// </summary>
        private void PowerNumericScrollBar_ValueChanged(object sender, EventArgs e)
        {
            // Both handlers are detached so that updating PowerValue below does not fire
            // PowerValue_Changed, which would round and queue the same change a second time.
            this._control.PowerNumericScrollBar.ValueChanged -= new EventHandler(this.PowerNumericScrollBar_ValueChanged);
            this._control.PowerValue.ValueChanged -= new EventHandler(this.PowerValue_Changed);

            // Scroll steps multiplied by the increment give the power that is shown and queued.
            // For example, 40 steps at an increment of 0.5 gives 20.
            float humanizedPowerFactor = Convert.ToSingle(this._control.PowerNumericScrollBar.Value) * Convert.ToSingle(ValueRanges.LightPower.Increment);
            this._control.PowerValue.Value = (decimal)((float)humanizedPowerFactor);

            // The power is queued for the selected configuration before the event is signalled, so
            // the queued value is in place when the waiter is released.
            this.QueueUpLightChange(this.SelectedConfigIndex, humanizedPowerFactor);

            this.LightingScrollBars_ApplyChanges(sender, e);

            this._control.PowerValue.ValueChanged += new EventHandler(this.PowerValue_Changed);
            this._control.PowerNumericScrollBar.ValueChanged += new EventHandler(this.PowerNumericScrollBar_ValueChanged);
        }

        /// <summary>
        /// Handles edits in the numeric power control: it snaps the value to the increment grid,
        /// moves the scroll bar to match and queues the change.
        /// </summary>
        private void PowerValue_Changed(object sender, EventArgs e)
        {
            this._control.PowerNumericScrollBar.ValueChanged -= new EventHandler(this.PowerNumericScrollBar_ValueChanged);
            this._control.PowerValue.ValueChanged -= new EventHandler(this.PowerValue_Changed);

            // Rounds it appropriately to its humanized value.
            this._control.PowerValue.Value = decimal.Round(this._control.PowerValue.Value/ValueRanges.LightPower.Increment)*ValueRanges.LightPower.Increment;

            // decimal.Round above uses banker's rounding. With an increment of 0.5, 1.3 becomes
            // 1.5, while 1.25 becomes 1.0 because the midpoint 2.5 rounds to the even 2. Since the
            // value is then an exact multiple of the increment, the integer cast below loses
            // nothing.
            float power = Convert.ToSingle(this._control.PowerValue.Value);
            int powerBasedValue = (int)(this._control.PowerValue.Value / ValueRanges.LightPower.Increment);
            // The bar's handler is detached while it is set, which keeps the two controls in step
            // without a second round of queuing.
            this._control.PowerNumericScrollBar.Value = powerBasedValue;

            this.QueueUpLightChange(this.SelectedConfigIndex, power);            

            // The bar is passed as sender because LightingScrollBars_ApplyChanges casts the sender
            // to a ScrollBar; passing the numeric control would give null there.
            this.LightingScrollBars_ApplyChanges(this._control.PowerNumericScrollBar, e);

            this._control.PowerValue.ValueChanged += new EventHandler(this.PowerValue_Changed);
            this._control.PowerNumericScrollBar.ValueChanged += new EventHandler(this.PowerNumericScrollBar_ValueChanged);
        }

        /// <summary>
        /// Mirrors a change on an LR checkbox to its matching LightRows checkbox, but only while
        /// the custom mode is selected; in other modes nothing is mirrored.
        /// </summary>
        private void LR_CheckedChanged(object sender, EventArgs e)
        {
            if (this.IsCustomMode(this._control.ModeComboBox.SelectedIndex))
            {
                ImageCheckBox verifyCheckBox = null;
                CheckBox info = sender as CheckBox;
                if (info != null)
                {
                    // The Auxiliary and External boxes are matched by Name. Every other sender is
                    // expected to be named "rowCheckBox" followed by its row number.
                    if (info.Name == this._control.LRCheckBoxAuxiliary.Name)
                    {
                        verifyCheckBox = this._control.LightRowsCheckBoxAuxiliary;
                    }
                    else if (info.Name == this._control.LRCheckBoxExternal.Name)
                    {
                        verifyCheckBox = this._control.LightRowsCheckBoxExternal;
                    }
                    else
                    {
                        // The row number is parsed from the name: for example, "rowCheckBox7"
                        // gives 7 and selects LightRowsCheckBox7. Numbers outside 0 to 15 leave
                        // verifyCheckBox null, so nothing is mirrored.
                        int index = Convert.ToInt32(info.Name.Replace("rowCheckBox", ""));
                        switch (index)
                        {
                            case 0:
                                verifyCheckBox = this._control.LightRowsCheckBox0;
                                break;
                            case 1:
                                verifyCheckBox = this._control.LightRowsCheckBox1;
                                break;
                            case 2:
                                verifyCheckBox = this._control.LightRowsCheckBox2;
                                break;
                            case 3:
                                verifyCheckBox = this._control.LightRowsCheckBox3;
                                break;
                            case 4:
                                verifyCheckBox = this._control.LightRowsCheckBox4;
                                break;
                            case 5:
                                verifyCheckBox = this._control.LightRowsCheckBox5;
                                break;
                            case 6:
                                verifyCheckBox = this._control.LightRowsCheckBox6;
                                break;
                            case 7:
                                verifyCheckBox = this._control.LightRowsCheckBox7;
                                break;
                            case 8:
                                verifyCheckBox = this._control.LightRowsCheckBox8;
                                break;
                            case 9:
                                verifyCheckBox = this._control.LightRowsCheckBox9;
                                break;
                            case 10:
                                verifyCheckBox = this._control.LightRowsCheckBox10;
                                break;
                            case 11:
                                verifyCheckBox = this._control.LightRowsCheckBox11;
                                break;
                            case 12:
                                verifyCheckBox = this._control.LightRowsCheckBox12;
                                break;
                            case 13:
                                verifyCheckBox = this._control.LightRowsCheckBox13;
                                break;
                            case 14:
                                verifyCheckBox = this._control.LightRowsCheckBox14;
                                break;
                            case 15:
                                verifyCheckBox = this._control.LightRowsCheckBox15;
                                break;
                        }
                    }

                    if (info != null && verifyCheckBox != null)
                    {
                        // Setting Checked here can raise the LightRows box's own CheckedChanged
                        // handler when OnLightModeChanged or SetupLEDMap has attached it.
                        verifyCheckBox.Checked = info.Checked;
                    }
                }
            }
        }



        #endregion



        #endregion
    }
}
