/*
 * Loads a tuning-limits object into a fixed dialog, or fresh defaults when none is passed,
 * covering filter, character-size, light-mode and light-power controls. OKButton_Click writes the
 * control states back into the same Limits field and closes the form. Master check-box handlers
 * enable or disable the controls they govern, so load order matters: values are set after the
 * Enabled flags that their CheckedChanged handlers may override. The light-power minimum, maximum,
 * step count and step size are coupled. Range edits snap to multiples of 0.05, keep the minimum at
 * least 0.10 below the maximum and recount the steps, while count and size recompute each other
 * with their event hooks detached to stop feedback loops.
 */
using System;
using System.Windows.Forms;
using Cognex.InSight.WaferID.WaferIDControl.UI;
using EnumValues = Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues;
using Cognex.Telvaren.Diagnostics;

namespace Cognex.Telvaren.WaferID.UI
{
    public partial class TuningLimits : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds the edited settings; only OKButton_Click writes into it, and PopulateFromLimits
        /// only reads it, so closing with Cancel leaves it as it was loaded.
        /// </summary>
        public CustomTuningLimits Limits;
        
        /// <summary>
        /// Must be set before PopulateFromLimits runs, because it and
        /// LightModesCheckBox_CheckedChanged both read it to decide whether the External and
        /// Auxiliary boxes may be enabled.
        /// </summary>
        private bool hasExternLights;
        
        /// <summary>
        /// Help file passed to Help.ShowHelp when the user asks for help on this dialog.
        /// </summary>
        public string HelpNamespace
        {
            get;
            set;
        }
        
        /// <summary>
		/// Constructor
		/// </summary>
		/// <param name="limits">The limits of tuning</param>
        public TuningLimits(CustomTuningLimits limits, Cognex.InSight.WaferID.WaferIDControl.Communication.SensorConnection.CharSize charSize, bool hasExternalLights)
        {
            InitializeComponent();
            // Applied after InitializeComponent so it replaces the size taken from the resources.
            ClientSize = new System.Drawing.Size(530, 410);
            // With no limits given, a new CustomTuningLimits supplies the starting values, so
            // Limits is set before PopulateFromLimits reads it.
            if (limits == null)
                Limits = new CustomTuningLimits();
            else
                Limits = limits;
            this.hasExternLights = hasExternalLights;
			PopulateFromLimits();
            // Each sensor dimension is truncated to an int before formatting into the read-only
            // box.
            CharSizeFromSensorTextBox.Text = LocalStrings.HighAndWideFormat(((int)charSize.Height).ToString(), ((int)charSize.Width).ToString());
        }

        /// <summary>
        /// Populate Dialog with the limits from the limits property
        /// </summary>
		private void PopulateFromLimits()
        {
            // Assigning Checked raises CheckedChanged only when it differs from the designer
            // default of true, so a false value runs LimitsFilterTuneCheckBox_CheckedChanged and
            // disables the filter choices, while true leaves them enabled.
            FilterTuneCheckBox.Checked = Limits.Filter;
            // Only the master box is disabled here; OKButton_Click reads this Enabled state back
            // as AllowTuningOfFilters.
            FilterTuneCheckBox.Enabled = Limits.AllowTuningOfFilters;
            FilterDepthComboBox.Text = Limits.FilterDepth.ToString();
            
            ErodeCheckBox.Checked = Limits.FilterList[EnumValues.FilterOp.Erode.Value];
            DilateCheckBox.Checked = Limits.FilterList[EnumValues.FilterOp.Dilate.Value];
            OpenCheckBox.Checked = Limits.FilterList[EnumValues.FilterOp.Open.Value];
            CloseCheckBox.Checked = Limits.FilterList[EnumValues.FilterOp.Close.Value];
            LowPassCheckBox.Checked = Limits.FilterList[EnumValues.FilterOp.LowPass.Value];
            HighPassCheckBox.Checked = Limits.FilterList[EnumValues.FilterOp.HighPass.Value];
            TopHatCheckBox.Checked = Limits.FilterList[EnumValues.FilterOp.TopHat.Value];
            BottomHatCheckBox.Checked = Limits.FilterList[EnumValues.FilterOp.BotHat.Value];
            ClippingCheckBox.Checked = Limits.FilterList[EnumValues.FilterOp.Clip.Value];
            EqualizeCheckBox.Checked = Limits.FilterList[EnumValues.FilterOp.Equalize.Value];
            
            // A false value raises CharSizeCheckBox_CheckedChanged, which disables PixelsDropDown.
            CharSizeCheckBox.Checked = Limits.CharacterSize;
            CharSizeCheckBox.Enabled = Limits.AllowTuningOfSize;
            
            // Indices 1 through 12 map to the eleven numbered modes and the custom mode;
            // OKButton_Click writes index 0 as false.
            LightMode1CheckBox.Checked = Limits.LightModeSelections[1];
            LightMode2CheckBox.Checked = Limits.LightModeSelections[2];
            LightMode3CheckBox.Checked = Limits.LightModeSelections[3];
            LightMode4CheckBox.Checked = Limits.LightModeSelections[4];
            LightMode5CheckBox.Checked = Limits.LightModeSelections[5];
            LightMode6CheckBox.Checked = Limits.LightModeSelections[6];
            LightMode7CheckBox.Checked = Limits.LightModeSelections[7];
            LightMode8CheckBox.Checked = Limits.LightModeSelections[8];
            LightMode9CheckBox.Checked = Limits.LightModeSelections[9];
            LightMode10CheckBox.Checked = Limits.LightModeSelections[10];
            LightMode11CheckBox.Checked = Limits.LightModeSelections[11];
            LightModeCustomCheckBox.Checked = Limits.LightModeSelections[12];
            
            // Without external lights both boxes are cleared and disabled, so OKButton_Click
            // stores false at indices 13 and 14.
            if ( hasExternLights ) {
                LightModeExternalCheckBox.Checked = Limits.LightModeSelections[13];
                LightModeAuxiliaryCheckBox.Checked = Limits.LightModeSelections[14];
                LightModeExternalCheckBox.Enabled = true;
                LightModeAuxiliaryCheckBox.Enabled = true;
            } else {
                LightModeExternalCheckBox.Checked = false;
                LightModeAuxiliaryCheckBox.Checked = false;
                LightModeExternalCheckBox.Enabled = false;
                LightModeAuxiliaryCheckBox.Enabled = false;
            }
            
            // Set after the External and Auxiliary Enabled flags so that a false value, through
            // LightModesCheckBox_CheckedChanged, can disable them again instead of being
            // overridden.
            LightModesCheckBox.Checked = Limits.LightMode;
            LightModesCheckBox.Enabled = Limits.AllowTuningOfLights;
            
            // A false value raises checkBox2_CheckedChanged; since neither radio button is checked
            // yet, all four numeric boxes end up disabled along with the radio buttons.
            LightPowerCheckBox.Checked = Limits.LightPower;
            LightPowerCheckBox.Enabled = Limits.AllowTuningOfLights;
            
            PixelsDropDown.Text = Limits.CharacterSizeMaxPixels.ToString();

            // Initialize light power controls:

            decimal pmin = Convert.ToDecimal(Limits.LightPowerStart);
            // Clamped because assigning a NumericUpDown Value outside Minimum to Maximum throws
            // ArgumentOutOfRangeException; a stored start of 0 becomes 0.05.
            pmin = Math.Max(LightPowerMinNumericUpDown.Minimum, pmin);
            pmin = Math.Min(LightPowerMinNumericUpDown.Maximum, pmin);

            decimal pmax = Convert.ToDecimal(Limits.LightPowerStop);
            pmax = Math.Max(LightPowerMaxNumericUpDown.Minimum, pmax);
            pmax = Math.Min(LightPowerMaxNumericUpDown.Maximum, pmax);

            // Detaches the count and size handlers while the stored values are assigned; the Min
            // and Max handlers stay attached and still call LightPowerStepSizeUpDown_ValueChanged
            // directly.
            LightPowerStepsNumericUpDown.ValueChanged -= LightPowerStepsNumericUpDown_ValueChanged;
            LightPowerStepSizeUpDown.ValueChanged -= LightPowerStepSizeUpDown_ValueChanged;

            // Taking the larger value as maximum and the smaller as minimum keeps the range
            // ordered even when the stored start exceeds the stop: start 5 and stop 2 load as min
            // 2, max 5.
            LightPowerMaxNumericUpDown.Value = Math.Max(pmin, pmax);
            LightPowerMinNumericUpDown.Value = Math.Min(pmin, pmax);
            decimal steps = Convert.ToDecimal(Limits.LightPowerSteps);
            steps = Math.Max(steps, LightPowerStepsNumericUpDown.Minimum);
            steps = Math.Min(steps, LightPowerStepsNumericUpDown.Maximum);
            LightPowerStepsNumericUpDown.Value = steps;
            // Not clamped, so a stored step size outside 0.05 to 20 makes this assignment throw.
            LightPowerStepSizeUpDown.Value = Limits.LightPowerStepSize;

            LightPowerStepsNumericUpDown.ValueChanged += LightPowerStepsNumericUpDown_ValueChanged;
            LightPowerStepSizeUpDown.ValueChanged += LightPowerStepSizeUpDown_ValueChanged;
            // Neither radio button is checked by the designer, so a true value raises
            // AutoRadioButton_CheckedChanged, which replaces the loaded range with the full 0.05
            // to 127 span and the smallest step size.
            AutoRadioButton.Checked = Limits.LightPowerAuto;
            ManualRadioButton.Checked = !Limits.LightPowerAuto;
		}

        /// <summary>
        /// This method toggles the enabled/disabled state of the 
        /// controls responsible for the light power settings
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            // The radio buttons follow the light-power box alone, while the four numeric boxes
            // also need manual mode.
            AutoRadioButton.Enabled = LightPowerCheckBox.Checked;
            ManualRadioButton.Enabled = LightPowerCheckBox.Checked;

            LightPowerMinNumericUpDown.Enabled = LightPowerCheckBox.Checked && ManualRadioButton.Checked;
            LightPowerMaxNumericUpDown.Enabled = LightPowerCheckBox.Checked && ManualRadioButton.Checked;
            LightPowerStepsNumericUpDown.Enabled = LightPowerCheckBox.Checked && ManualRadioButton.Checked;
            LightPowerStepSizeUpDown.Enabled = LightPowerCheckBox.Checked && ManualRadioButton.Checked;
        }

        /// <summary>
		/// This method toggles the enables/disabled states of the character size 
        /// controls depending on the state of character size limits being used
		/// </summary>
		private void CharSizeCheckBox_CheckedChanged(object sender, EventArgs e)
		{
            CheckBox checker = (CheckBox)sender;
            PixelsDropDown.Enabled = checker.Checked;
		}


        /// <summary>
		/// This method toggles the enables/disabled states of the filter tune group box 
        /// control depending on the state of filter tune
		/// </summary>
		private void LimitsFilterTuneCheckBox_CheckedChanged(object sender, EventArgs e)
		{
            CheckBox checker = (CheckBox)sender;

            FilterDepthComboBox.Enabled = checker.Checked;
            ErodeCheckBox.Enabled = checker.Checked;
            DilateCheckBox.Enabled = checker.Checked;
            LowPassCheckBox.Enabled = checker.Checked;
            HighPassCheckBox.Enabled = checker.Checked;
            OpenCheckBox.Enabled = checker.Checked;
            CloseCheckBox.Enabled = checker.Checked;
            TopHatCheckBox.Enabled = checker.Checked;
            BottomHatCheckBox.Enabled = checker.Checked;
            ClippingCheckBox.Enabled = checker.Checked;
            EqualizeCheckBox.Enabled = checker.Checked;        
		}

        /// <summary>
		/// This method toggles the enables/disabled states of the light mode group check boxes 
        /// depending on the state of light mode limits
		/// </summary>
		private void LightModesCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			CheckBox checker = (CheckBox) sender;
            
            LightMode1CheckBox.Enabled = checker.Checked;
            LightMode2CheckBox.Enabled = checker.Checked;
            LightMode3CheckBox.Enabled = checker.Checked;
            LightMode4CheckBox.Enabled = checker.Checked;
            LightMode5CheckBox.Enabled = checker.Checked;
            LightMode6CheckBox.Enabled = checker.Checked;
            LightMode7CheckBox.Enabled = checker.Checked;
            LightMode8CheckBox.Enabled = checker.Checked;
            LightMode9CheckBox.Enabled = checker.Checked;
            LightMode10CheckBox.Enabled = checker.Checked;
            LightMode11CheckBox.Enabled = checker.Checked;
            LightModeCustomCheckBox.Enabled = checker.Checked;
            
            // Without external lights the External and Auxiliary boxes stay disabled whatever the
            // master box state.
            if ( hasExternLights ) {
                LightModeExternalCheckBox.Enabled = checker.Checked;
                LightModeAuxiliaryCheckBox.Enabled = checker.Checked;
            }
		}


        /// <summary>
        /// This method sets the tuning limits depending on the users 
        /// settings
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            Limits.CharacterSize = CharSizeCheckBox.Checked;
            // PixelsDropDown must hold a numeric selection: an empty or non-numeric Text makes
            // Convert.ToInt32 throw FormatException after CharacterSize has already been written.
            Limits.CharacterSizeMaxPixels = System.Convert.ToInt32(PixelsDropDown.Text);
            // The minimum is the negated maximum, giving a symmetric range: a selection of 3
            // stores -3 to 3.
            Limits.CharacterSizeMinPixels  = -Limits.CharacterSizeMaxPixels;
            Limits.LightMode = LightModesCheckBox.Checked;
			// Index 0 has no check box and is always stored as false.
			Limits.LightModeSelections[0] = false;
            Limits.LightModeSelections[1] = LightMode1CheckBox.Checked;
            Limits.LightModeSelections[2] = LightMode2CheckBox.Checked;
            Limits.LightModeSelections[3] = LightMode3CheckBox.Checked;
            Limits.LightModeSelections[4] = LightMode4CheckBox.Checked;
            Limits.LightModeSelections[5] = LightMode5CheckBox.Checked;
            Limits.LightModeSelections[6] = LightMode6CheckBox.Checked;
            Limits.LightModeSelections[7] = LightMode7CheckBox.Checked;
            Limits.LightModeSelections[8] = LightMode8CheckBox.Checked;
            Limits.LightModeSelections[9] = LightMode9CheckBox.Checked;
            Limits.LightModeSelections[10] = LightMode10CheckBox.Checked;
            Limits.LightModeSelections[11] = LightMode11CheckBox.Checked;
            Limits.LightModeSelections[12] = LightModeCustomCheckBox.Checked;
            Limits.LightModeSelections[13] = LightModeExternalCheckBox.Checked;
            Limits.LightModeSelections[14] = LightModeAuxiliaryCheckBox.Checked;
            Limits.LightPower = LightPowerCheckBox.Checked;
            // In auto mode only this flag is stored; start, stop, steps and step size keep their
            // previous values in Limits, not the range-end values the auto handler put into the
            // controls.
            Limits.LightPowerAuto = AutoRadioButton.Checked;
            if ( !AutoRadioButton.Checked ) {
                Limits.LightPowerStart = LightPowerMinNumericUpDown.Value;
                Limits.LightPowerStop = LightPowerMaxNumericUpDown.Value;

                Limits.LightPowerSteps = System.Convert.ToInt32(LightPowerStepsNumericUpDown.Value);
                Limits.LightPowerStepSize = LightPowerStepSizeUpDown.Value;
            }
            Limits.Filter = FilterTuneCheckBox.Checked;
            // Writes back the Enabled state loaded from AllowTuningOfFilters, which nothing else
            // changes, so that permission passes through the dialog unchanged.
            Limits.AllowTuningOfFilters = FilterTuneCheckBox.Enabled;
            // The selected item text must parse as an integer, or Convert.ToInt32 throws.
            Limits.FilterDepth = System.Convert.ToInt32(FilterDepthComboBox.Text);
            
            Limits.FilterList[EnumValues.FilterOp.Erode.Value] = ErodeCheckBox.Checked;
            Limits.FilterList[EnumValues.FilterOp.Dilate.Value] = DilateCheckBox.Checked;
            Limits.FilterList[EnumValues.FilterOp.Open.Value] = OpenCheckBox.Checked;
            Limits.FilterList[EnumValues.FilterOp.Close.Value] = CloseCheckBox.Checked;
            Limits.FilterList[EnumValues.FilterOp.LowPass.Value] = LowPassCheckBox.Checked;
            Limits.FilterList[EnumValues.FilterOp.HighPass.Value] = HighPassCheckBox.Checked;
            Limits.FilterList[EnumValues.FilterOp.TopHat.Value] = TopHatCheckBox.Checked;
            Limits.FilterList[EnumValues.FilterOp.BotHat.Value] = BottomHatCheckBox.Checked;
            Limits.FilterList[EnumValues.FilterOp.Clip.Value] = ClippingCheckBox.Checked;
            Limits.FilterList[EnumValues.FilterOp.Equalize.Value] = EqualizeCheckBox.Checked; 
            
            Close();
        }

        /// <summary>
        /// This method toggles the enable/disabled state of the controls
        /// depending on whether the auto radio button is checked or not
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AutoRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            System.Windows.Forms.RadioButton rad = (sender as System.Windows.Forms.RadioButton);
            TelvarenTrace.WriteLine("Auto " + rad.Checked.ToString());
            // The numeric boxes are enabled exactly when Auto is unchecked.
            LightPowerMinNumericUpDown.Enabled = !rad.Checked;
            LightPowerMaxNumericUpDown.Enabled = !rad.Checked;
            LightPowerStepsNumericUpDown.Enabled = !rad.Checked;
            LightPowerStepSizeUpDown.Enabled = !rad.Checked;
            
            // Selecting auto resets the range to 0.05 to 127 and the size to 0.05; these
            // assignments run the Min and Max handlers and, when attached, the size handler, which
            // recounts the steps as (127 - 0.05) / 0.05 = 2539, the Steps maximum.
            if ( rad.Checked ) {
                LightPowerMinNumericUpDown.Value = LightPowerMinNumericUpDown.Minimum;
                LightPowerMaxNumericUpDown.Value = LightPowerMaxNumericUpDown.Maximum;
                LightPowerStepSizeUpDown.Value = LightPowerStepSizeUpDown.Minimum;
            }
            
            // The two auto text boxes are shown only while Auto is checked.
            AutoTextBox.Visible = rad.Checked;
            AutoTextBox2.Visible = rad.Checked;
        }

        /// <summary>
        /// This method traces the checked state of the manual radio button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ManualRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            System.Windows.Forms.RadioButton rad = (sender as System.Windows.Forms.RadioButton);
            TelvarenTrace.WriteLine("Manual " + rad.Checked.ToString());
        }

        // prevent recursion when rounding controls
        private bool isRoundingLightPowerMin = false;
        private bool isRoundingLightPowerMax = false;
        private bool isRoundingLightPowerStepSizeUpDown = false;

        /// <summary>
        /// Snaps the minimum to a multiple of 0.05, pushes it down to stay ALLOWED_SEPARATION below
        /// the maximum, then recounts the steps at the current size.
        /// </summary>
        private void LightPowerMinNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if ( isRoundingLightPowerMin ) return;
            // Assigning Value inside its own ValueChanged raises the event again; the flag makes
            // that nested call return at once.
            isRoundingLightPowerMin = true;
            LightPowerMinNumericUpDown.Value = roundTo(LightPowerMinNumericUpDown.Value, 0.05M);
            isRoundingLightPowerMin = false;

            // With max 1.00, entering 0.97 rounds to 0.95; 0.95 + 0.10 exceeds 1.00, so the
            // minimum becomes 0.90, and that assignment re-enters this handler with the flag
            // cleared, where the check then passes.
            if ( LightPowerMinNumericUpDown.Value + ALLOWED_SEPARATION > LightPowerMaxNumericUpDown.Value ) {
                decimal newMaxValue = LightPowerMaxNumericUpDown.Value - ALLOWED_SEPARATION;
                newMaxValue = Math.Max(LightPowerMinNumericUpDown.Minimum, newMaxValue);
                newMaxValue = Math.Min(LightPowerMinNumericUpDown.Maximum, newMaxValue);
                LightPowerMinNumericUpDown.Value = newMaxValue ;
            }

            // Called directly, not through the event, so the step count follows the new range even
            // while the size handler is detached.
            LightPowerStepSizeUpDown_ValueChanged(sender, e);
        }

        /// <summary>
        /// Round to the nearest .05
        /// </summary>
        private void LightPowerMaxNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if ( isRoundingLightPowerMax ) return;
            isRoundingLightPowerMax = true;
            LightPowerMaxNumericUpDown.Value = roundTo(LightPowerMaxNumericUpDown.Value, 0.05M);
            isRoundingLightPowerMax = false;

            // Mirror of the minimum handler: the maximum is raised to the minimum plus 0.10, so
            // with min 0.50, entering 0.55 gives 0.60; the clamp uses the maximum box's own range.
            if ( LightPowerMaxNumericUpDown.Value - ALLOWED_SEPARATION < LightPowerMinNumericUpDown.Value ) {
                decimal newMinValue = LightPowerMinNumericUpDown.Value + ALLOWED_SEPARATION;
                newMinValue = Math.Max(LightPowerMaxNumericUpDown.Minimum, newMinValue);
                newMinValue = Math.Min(LightPowerMaxNumericUpDown.Maximum, newMinValue);
                LightPowerMaxNumericUpDown.Value = newMinValue;
            }

            LightPowerStepSizeUpDown_ValueChanged(sender, e);
        }

        /// <summary>
        /// Smallest gap the two range handlers keep between minimum and maximum.
        /// </summary>
        private const decimal ALLOWED_SEPARATION = 0.10M;

        /// <summary>
        /// Rounds up to the next multiple of increment unless value lies less than 5% of increment
        /// above a multiple, which absorbs float error: with 0.05, 0.103 gives 0.15, 0.1024 gives
        /// 0.10 and 0.001 gives 0.
        /// </summary>
        private float roundTo(float value, float increment)
        {
            float fudge = increment * 0.95f;
            int multiple = (int)((value + fudge) / increment);
            return increment * multiple;
        }

        private decimal roundTo(decimal value, decimal increment)
        {
            // decimal.Round uses banker's rounding, so a quotient ending in .5 goes to the even
            // multiple: 0.125 over 0.05 is 2.5, rounded to 2, giving 0.10.
            decimal result = decimal.Round(value / increment) * increment;
            return result;
        }

        /// <summary>
        /// Derives the step size from the range and the count the user chose, keeping the count as
        /// entered unless the size falls outside 0.05 to 20.
        /// </summary>
        private void LightPowerStepsNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Example: range 0.05 to 127 with 11 steps gives 11.54, which rounds up to 11.55.
            float newValue = (float)((LightPowerMaxNumericUpDown.Value - LightPowerMinNumericUpDown.Value) / LightPowerStepsNumericUpDown.Value);

            newValue = roundTo(newValue, 0.05f);

            // Detached so setting the size does not recount the steps and overwrite the count just
            // entered.
            LightPowerStepSizeUpDown.ValueChanged -= LightPowerStepSizeUpDown_ValueChanged;
            // Above the cap of 20 the size is pinned and the count recomputed: 0.05 to 127 in 2
            // steps gives 63.5, so the size becomes 20 and the count int(126.95 / 20) = 6.
            if ( newValue > (float)LightPowerStepSizeUpDown.Maximum ) {
                LightPowerStepSizeUpDown.Value = LightPowerStepSizeUpDown.Maximum;
                LightPowerStepSizeUpDown_ValueChanged(sender, e);
            } else if ( newValue < (float)LightPowerStepSizeUpDown.Minimum ) {
                // A count too large for the range rounds the size to 0, so the smallest size is
                // taken and the count recomputed from it: 100 steps over 10 to 10.10 become 2.
                LightPowerStepSizeUpDown.Value = LightPowerStepSizeUpDown.Minimum;
                LightPowerStepSizeUpDown_ValueChanged(sender, e);
            } else { 
                LightPowerStepSizeUpDown.Value = Math.Min((decimal)newValue, LightPowerStepSizeUpDown.Maximum);
            }
            LightPowerStepSizeUpDown.ValueChanged += LightPowerStepSizeUpDown_ValueChanged;
        }

        /// <summary>
        /// Rounds the size to 0.05 and sets the count to the truncated range over size, at least 2;
        /// no upper clamp is needed because 126.95 / 0.05 = 2539 is the largest quotient the
        /// control ranges allow and equals the Steps maximum.
        /// </summary>
        private void LightPowerStepSizeUpDown_ValueChanged(object sender, EventArgs e)
        {
            if ( isRoundingLightPowerStepSizeUpDown ) return;
            isRoundingLightPowerStepSizeUpDown = true;
            LightPowerStepSizeUpDown.Value = roundTo(LightPowerStepSizeUpDown.Value, 0.05M);
            isRoundingLightPowerStepSizeUpDown = false;

            // Example: range 0.05 to 1.00 with size 0.10 gives 9.5, truncated to 9 steps.
            int newValue = (int)((LightPowerMaxNumericUpDown.Value - LightPowerMinNumericUpDown.Value) / LightPowerStepSizeUpDown.Value);
            // The count handler is detached so this assignment does not derive a new size from the
            // count.
            LightPowerStepsNumericUpDown.ValueChanged -= LightPowerStepsNumericUpDown_ValueChanged;
            LightPowerStepsNumericUpDown.Value = Math.Max(newValue, LightPowerStepsNumericUpDown.Minimum);
            LightPowerStepsNumericUpDown.ValueChanged += LightPowerStepsNumericUpDown_ValueChanged;
        }

        private void TuningLimits_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Opens topic id "5" in the HelpNamespace file, parented to this dialog.
            Help.ShowHelp(this, HelpNamespace, HelpNavigator.TopicId, "5");
        }
    }
}
