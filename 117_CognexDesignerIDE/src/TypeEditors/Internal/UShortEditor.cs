/*
 * Edits ushort values with an int up/down control. The control is limited to 0 through 65535
 * unless options give other bounds, and it binds two-way through UShortToIntConverter.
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
	[ExportTypeEditor("", typeof(ushort))]
	internal class UShortEditor : TypeEditor<IntegerUpDown>
	{
		public override void Attach(object initialValue, Type expectedDataType, object[] options)
		{
			base.Attach(initialValue, expectedDataType, options);
			(Editor as UpDownBase<int?>).Minimum = 0;
			(Editor as UpDownBase<int?>).Maximum = 65535;
			if (options != null)
			{
				// The first two options become the minimum and maximum, converted as ushort, so a
				// value such as 70000 throws an OverflowException.
				if (options.Length >= 2)
				{
					(Editor as UpDownBase<int?>).Minimum = Convert.ToUInt16(options[0], CultureInfo.InvariantCulture);
					(Editor as UpDownBase<int?>).Maximum = Convert.ToUInt16(options[1], CultureInfo.InvariantCulture);
					// The increment is read from a third option and is checked only inside the
					// bounds branch.
					if (options.Length >= 3)
						(Editor as NumericUpDown<int?>).Increment = Convert.ToUInt16(options[2], CultureInfo.InvariantCulture);
				}
			}
		}

		public override void BindTo(object source, string path)
		{
			var binding = new Binding(path) {Source = source, ValidatesOnDataErrors = true};
			binding.ValidatesOnExceptions = true;
			binding.Mode = BindingMode.TwoWay;
			// Each change in the control updates the source immediately.
			binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
			binding.Converter = new UShortToIntConverter();
			BindingOperations.SetBinding(Editor, ValueProperty, binding);
		}

		protected override void SetValueDependencyProperty() => ValueProperty = IntegerUpDown.ValueProperty;
	}
}
