using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Cognex.Designer.Core.ObjectModel;

namespace Cognex.Designer.IDE.TypeEditors
{
	// ===========================================================
	/// <summary>
	/// A value converter that tries to convert to destination type from a different type.
	/// The type given in the constructor is the destination type of the conversion.
	/// </summary>
	/// <seealso cref="System.Windows.Data.IValueConverter"/>
	internal class MultiConverter : IValueConverter
	{
		private readonly Type m_DestinationType;
		//--------------------------------------------------------
		/// <summary>
		/// Initializes a new instance of the <see cref="MultiConverter"/> class.
		/// </summary>
		/// <param name="destinationType">Type of the destination.</param>
		public MultiConverter(Type destinationType)
		{
			m_DestinationType = destinationType;
		}

		//--------------------------------------------------------
		/// <summary>
		/// Converts a value.
		/// </summary>
		/// <param name="value">The value produced by the binding source.</param>
		/// <param name="targetType">The type of the binding target property.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		/// <returns>
		/// A converted value. If the method returns null, the valid null value is used.
		/// </returns>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (null == value)
			{
				return null;
			}

			try
			{
				// Converts to the binding's target type, not the destination type given to the
				// constructor.
				return ConvertEx.ChangeType(value, targetType, null, true);
			}
			catch (Exception)
			{
			}

			return null;
		}

		//--------------------------------------------------------
		/// <summary>
		/// Converts a value back.
		/// </summary>
		/// <param name="value">The value that is produced by the binding target.</param>
		/// <param name="targetType">The type to convert to.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		/// <returns>
		/// A converted value. If the method returns null, the valid null value is used.
		/// </returns>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// A null coming back from the editor must not be pushed into a non-nullable source.
			if (value == null)
			{
				if (m_DestinationType.IsValueType)
				{
					// As MultiConverter class is safe to use in binding to returns values, we have clear its value instead of return null
					return Activator.CreateInstance(m_DestinationType);
				}

				return null;
			}

			// Unlike Convert, failures here are not caught, so the binding sees the exception.
			return ConvertEx.ChangeType(value, m_DestinationType, null, false);
		}
	}
}
