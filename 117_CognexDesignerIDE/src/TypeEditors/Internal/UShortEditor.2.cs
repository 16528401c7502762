/*
 * Edits ushort values with an IntegerUpDown, since int covers every ushort. A converter in the
 * binding bridges the ushort source and the control's int value.
 */
using System;
using System.Globalization;
using System.Windows;
using Cognex.Designer.IDE.TypeEditors.Internal.Converters;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    [ExportTypeEditor("", typeof(ushort))]
    class UShortEditor : TypeEditor<Xceed.Wpf.Toolkit.IntegerUpDown>
    {
        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);
            // The range defaults to 0 through 65535 before options can narrow it. Options are
            // positional as in the other numeric editors: minimum, maximum, then increment.
            // Convert.ToUInt16 throws OverflowException for entries outside that range, such as
            // "70000" or "-1".
            Editor.Minimum = 0;
            Editor.Maximum = ushort.MaxValue;

            if (options != null)
            {
                if (options.Length >= 2)
                {
                   Editor.Minimum = Convert.ToUInt16(options[0], CultureInfo.InvariantCulture);
                   Editor.Maximum = Convert.ToUInt16(options[1], CultureInfo.InvariantCulture);
                }

                if (options.Length >= 3)
                    Editor.Increment = Convert.ToUInt16(options[2], CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// The binding passes through UShortToIntConverter. Two-way mode with the PropertyChanged
        /// trigger writes each edit back immediately. Exceptions and data errors surface as
        /// validation errors on the control.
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
                Converter = new UShortToIntConverter()
            };

            System.Windows.Data.BindingOperations.SetBinding(Editor, ValueProperty, binding);
        }

        protected override void SetValueDependencyProperty()
        {
            // IntegerUpDown's value is an int?, so the converter-backed binding attaches here
            // instead of to a ushort property.
            ValueProperty = Xceed.Wpf.Toolkit.NumericUpDown<int?>.ValueProperty;
        }
    }
}
