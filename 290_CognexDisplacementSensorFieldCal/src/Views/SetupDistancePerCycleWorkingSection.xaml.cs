/*
 * Code-behind that loads its XAML content, writes the user's target-range choice into the shared
 * SystemConfig when that radio button is checked, and filters keyboard input so that a text box
 * accepts only text that still parses as a double.
 */
using Cognex.DisplacementSensorFieldCalibrator.Models;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Cognex.DisplacementSensorFieldCalibrator.Views
{
    /// <summary>
    /// Interaction logic for SetupDistancePerCycleWorkingSection.xaml
    /// </summary>
    public partial class SetupDistancePerCycleWorkingSection
    {


        public SetupDistancePerCycleWorkingSection()
        {
            InitializeComponent();

            SetInitialState();
        }

        private void SetInitialState()
        {
        }


        private void RadTargetRangeChecked(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so comparing with true treats the indeterminate null
            // state as unchecked.
            if (RadTargetRangeScan.IsChecked == true)
            {
                SystemConfig.Instance.UseEnteredDistanceCalibrationValues = true;
                SystemConfig.Instance.SelectionMadeFor_UseEnteredDistanceCalibrationValues = true;
                SystemConfig.Instance.SelectionMadeFor_UseEnteredDistanceCalibrationValues = true;
            }
        }


        private void ValidateDouble(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            double reference;
            // Tests the text as if the typed characters were added at the end: "1." plus "5" gives
            // "1.5" and passes, while "1.5" plus "." fails to parse and is rejected.
            if (!Double.TryParse((e.Source as TextBox).Text + e.Text, out reference))
            {
                // Marking the composition handled stops the typed text from being inserted.
                e.Handled = true;
            }
        }


    }
}
