/*
 * Edits uint values with a long up/down control. Attach limits the control to the uint range,
 * which options can narrow, and BindTo binds two-way through UIntToLongConverter.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using Cognex.Designer.IDE.TypeEditors.Internal.Converters;
using Xceed.Wpf.Toolkit;
using Xceed.Wpf.Toolkit.Primitives;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
	[ExportTypeEditor("", typeof(uint))]
	internal class UIntEditor : TypeEditor<LongUpDown>
	{
		public override void Attach(object initialValue, Type expectedDataType, object[] options)
		{
			base.Attach(initialValue, expectedDataType, options);
			(Editor as UpDownBase<long?>).Minimum = 0;
			(Editor as UpDownBase<long?>).Maximum = 4294967295L;
			if (options != null)
			{
				// With two or more options, the first two set the minimum and maximum. Each is
				// converted as uint, so a negative or non-numeric entry throws.
				if (options.Length >= 2)
				{
					(Editor as UpDownBase<long?>).Minimum = Convert.ToUInt32(options[0], CultureInfo.InvariantCulture);
					(Editor as UpDownBase<long?>).Maximum = Convert.ToUInt32(options[1], CultureInfo.InvariantCulture);
				}
				// A third option sets the step size.
				if (options.Length >= 3)
					(Editor as NumericUpDown<long?>).Increment = Convert.ToUInt32(options[2], CultureInfo.InvariantCulture);
			}
		}

		public override void BindTo(object source, string path)
		{
			var binding = new Binding(path)
				{Source = source, ValidatesOnDataErrors = true, ValidatesOnExceptions = true};
			binding.Mode = BindingMode.TwoWay;
			// PropertyChanged writes each value change to the source immediately, not on focus
			// loss.
			binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
			binding.Converter = new UIntToLongConverter();
			BindingOperations.SetBinding(Editor, ValueProperty, binding);
		}

		protected override void SetValueDependencyProperty() => ValueProperty = LongUpDown.ValueProperty;
	}
}
