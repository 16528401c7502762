/*
 * Edits double, float and decimal values with a DoubleUpDown spinner. Attach reads the options
 * into the control's limits, step and format, and stores the update trigger. BindTo later copies
 * that trigger into a two-way, validating binding on the spinner's Value, so Attach must run
 * before BindTo for that option to take effect. A click handler commits the typed text when a
 * spinner button is pressed.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Xceed.Wpf.Toolkit;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    [ExportTypeEditor("double", typeof(double), typeof(float), typeof(decimal))]
    internal class DoubleEditor : TypeEditor<DoubleUpDown>
    {
        /// <summary>
        /// Shows up to five decimal places and drops trailing zeros, e.g. 2.5 shows as "2.5" and
        /// one third as "0.33333".
        /// </summary>
        private string format = "0.#####";
        private UpdateSourceTrigger updateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);

            Editor.ClipValueToMinMax = true;
            Editor.UpdateValueOnEnterKey = true;
            // Registered with handledEventsToo set, so it still sees clicks that the spinner
            // buttons have already handled.
            Editor.AddHandler(System.Windows.Controls.Primitives.ButtonBase.ClickEvent, new RoutedEventHandler(OnButtonClicked), true);

            // A single option for the double editor is the format string.
            // Otherwise the options are in the following order:
            // 1. Minimum value
            // 2. Maximum value
            // 3. Increment
            // 4. Update Source Trigger
            if(options != null)
            {
                // A single option is only a format, while two or more are read as numbers, so a
                // format cannot be combined with limits.
                if(options.Length == 1)
                {
                    format = (string)options[0];
                    Editor.FormatString = format;
                }

                if(options.Length >= 2)
                {
                    // The invariant culture makes a string option such as "0.5" parse the same way
                    // under any system locale.
                    Editor.Minimum = Convert.ToDouble(options[0], CultureInfo.InvariantCulture);
                    Editor.Maximum = Convert.ToDouble(options[1], CultureInfo.InvariantCulture);
                }

                if(options.Length >= 3)
                    Editor.Increment = Convert.ToDouble(options[2], CultureInfo.InvariantCulture);

                if(options.Length >= 4)
                    updateSourceTrigger = (UpdateSourceTrigger) Enum.Parse(typeof(UpdateSourceTrigger), (string) options[3]);
            }
        }

        public override void BindTo(object source, string path)
        {
            var binding = new Binding(path);

            binding.ValidatesOnExceptions = true;
            binding.ValidatesOnDataErrors = true;
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = updateSourceTrigger;
            binding.Source = source;

            BindingOperations.SetBinding(Editor, ValueProperty, binding);
        }

        protected override void SetControlProperties()
        {
            base.SetControlProperties();

            Editor.FormatString = format;
        }

        protected override void SetValueDependencyProperty()
        {
            ValueProperty = DoubleUpDown.ValueProperty;
        }

        private void OnButtonClicked(object sender, RoutedEventArgs e)
        {
            if(sender is DoubleUpDown doubleUpDown)
            {
                var text = doubleUpDown.Text;
                // Parses the shown text with the current culture; if parsing fails, e.g. for
                // "abc", the existing value is reassigned unchanged.
                doubleUpDown.Value = double.TryParse(text, out var value) ? (double?)value : doubleUpDown.Value;
            }
        }
    }
}
