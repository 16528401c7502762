/*
 * Edits ulong values with a DecimalUpDown, because decimal holds the full 0 to
 * 18446744073709551615 range. A converter in the binding bridges the ulong source and the
 * control's decimal value.
 */
using System;
using System.Globalization;
using Cognex.Designer.IDE.TypeEditors.Internal.Converters;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    [ExportTypeEditor("", typeof(ulong))]
    class ULongEditor : TypeEditor<Xceed.Wpf.Toolkit.DecimalUpDown>
    {

        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);
            // The range defaults to the ulong limits before options can narrow it. Options are
            // positional as in the other numeric editors: minimum, maximum, then increment.
            // Convert.ToUInt64 throws OverflowException for a negative entry such as "-1".
            Editor.Minimum = 0;
            Editor.Maximum = ulong.MaxValue;

            if (options != null)
            {
                if (options.Length >= 2)
                {
                    Editor.Minimum = Convert.ToUInt64(options[0], CultureInfo.InvariantCulture);
                    Editor.Maximum = Convert.ToUInt64(options[1], CultureInfo.InvariantCulture);
                }

                if (options.Length >= 3)
                    Editor.Increment = Convert.ToUInt64(options[2], CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// The binding passes through ULongToDecimalConverter. Two-way mode with the
        /// PropertyChanged trigger pushes each change straight back to the source. Exceptions and
        /// data errors surface as validation errors on the control.
        /// </summary>
        public override void BindTo(object source, string path)
        {
            var binding = new System.Windows.Data.Binding(path)
            {
                Source = source,
                ValidatesOnDataErrors = true,
                ValidatesOnExceptions = true,
                Mode = System.Windows.Data.BindingMode.TwoWay,
                UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged,
                Converter = new ULongToDecimalConverter()
            };

            System.Windows.Data.BindingOperations.SetBinding(Editor, ValueProperty, binding);
        }

        protected override void SetValueDependencyProperty()
        {
            // DecimalUpDown's value is a decimal?, so the binding targets this property rather
            // than a ulong one.
            ValueProperty = Xceed.Wpf.Toolkit.NumericUpDown<decimal?>.ValueProperty;
        }
    }
}
