/*
 * Edits uint values with a LongUpDown control, whose long type holds every uint value. Attach
 * limits input to 0 through uint.MaxValue unless the options supply a minimum and maximum, and a
 * third option sets the step. BindTo does not call the base method. It sets its own two-way
 * binding, which passes every value through UIntToLongConverter between the source and the
 * control.
 */
using System;
using System.Globalization;
using System.Reactive.Disposables;
using System.Windows.Controls;
using System.Windows.Data;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.IDE.TypeEditors.Internal.Converters;
using Xceed.Wpf.Toolkit;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    [ExportTypeEditor("", typeof(uint))]
    internal class UIntEditor : TypeEditor<LongUpDown>
    {
        public override void Attach(object initialValue, System.Type expectedDataType, params object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);
            // The defaults span 0 to 4294967295, so the control cannot produce a value that a uint
            // cannot hold.
            this.Editor.Minimum = 0;            
            this.Editor.Maximum = (long)uint.MaxValue;

            if (options != null)
            {
                // Because the options are parsed with Convert.ToUInt32, a negative minimum such as
                // -1 throws an OverflowException instead of widening the range below zero.
                if (options.Length >= 2)
                {
                    //This check is to catch bindings set on Min value.
                    this.Editor.Minimum = Convert.ToUInt32(options[0], CultureInfo.InvariantCulture);

                    //This check is to catch bindings from ExportTypeEditor attribute
                    this.Editor.Maximum = Convert.ToUInt32(options[1], CultureInfo.InvariantCulture);
                }

                if (options.Length >= 3)
                {
                    this.Editor.Increment = Convert.ToUInt32(options[2], CultureInfo.InvariantCulture);
                }
            }
        }

        public override void BindTo(object source, string path)
        {
            // This binding updates the source on every change. It reports data errors and
            // exceptions from the source, or from the converter, as validation errors on the
            // control.
            Binding binding = new Binding(path)
            {
                Source = source,
                ValidatesOnDataErrors = true,
                ValidatesOnExceptions = true,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = new UIntToLongConverter()
            };
            BindingOperations.SetBinding(this.Editor, ValueProperty, binding);
        }

        protected override void SetValueDependencyProperty()
        {
            ValueProperty = LongUpDown.ValueProperty;
        }
    }
}
