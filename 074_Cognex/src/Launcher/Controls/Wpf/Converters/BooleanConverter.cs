/*
 * Maps a bool to one of two configured values of type T for WPF bindings; null or non-bool input
 * yields False.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

namespace Cognex.Launcher.Controls.Wpf.Converters
{
	public class BooleanConverter<T> : IValueConverter
	{
		public BooleanConverter(T trueValue, T falseValue)
		{
			True	= trueValue;
			False	= falseValue;
		}

		public T True	{ get; set; }
		public T False	{ get; set; }

		public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
			=> value is bool b && b ? True : False;

		/// <summary>
		/// Returns true only for a T equal to True; null and values of other types convert back to
		/// false.
		/// </summary>
		public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
			=> value is T t && EqualityComparer<T>.Default.Equals(t, True);
	}
}
