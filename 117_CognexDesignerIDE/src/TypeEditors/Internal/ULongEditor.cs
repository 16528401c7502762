/*
 * Edits ulong values with a decimal up/down control, since decimal holds the whole ulong range.
 * BindTo binds two-way through ULongToDecimalConverter.
 */
using System;
using System.Windows.Controls;
using System.Windows.Data;
using Cognex.Designer.IDE.TypeEditors.Internal.Converters;
using Xceed.Wpf.Toolkit;
using Xceed.Wpf.Toolkit.Primitives;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
	[ExportTypeEditor("", typeof(ulong))]
	internal class ULongEditor : TypeEditor<DecimalUpDown>
	{
		public override void Attach(object initialValue, Type expectedDataType, object[] options)
		{
			base.Attach(initialValue, expectedDataType, options);
			(Editor as UpDownBase<decimal?>).Minimum = decimal.Zero;
			(Editor as UpDownBase<decimal?>).Maximum = (decimal) ulong.MaxValue;
			// The defaults span 0 to 18446744073709551615. With two or more options, the first two
			// replace them and are read as ulong, so a negative entry throws an OverflowException.
			if (options != null)
			{
				if (options.Length >= 2)
				{
					(Editor as UpDownBase<decimal?>).Minimum = (decimal) Convert.ToUInt64(options[0], System.Globalization.CultureInfo.InvariantCulture);
					(Editor as UpDownBase<decimal?>).Maximum = (decimal) Convert.ToUInt64(options[1], System.Globalization.CultureInfo.InvariantCulture);
				}
				// A third option sets the increment.
				if (options.Length >= 3)
					(Editor as NumericUpDown<decimal?>).Increment = (decimal) Convert.ToUInt64(options[2], System.Globalization.CultureInfo.InvariantCulture);
			}
		}

		public override void BindTo(object source, string path)
		{
			// Validation flags both data errors and exceptions raised while writing to the source.
			var binding = new Binding(path) {Source = source, ValidatesOnDataErrors = true, ValidatesOnExceptions = true};
			binding.Mode = BindingMode.TwoWay;
			binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
			binding.Converter = new ULongToDecimalConverter();
			BindingOperations.SetBinding(Editor, ValueProperty, binding);
		}

		protected override void SetValueDependencyProperty() => ValueProperty = DecimalUpDown.ValueProperty;
	}
}
