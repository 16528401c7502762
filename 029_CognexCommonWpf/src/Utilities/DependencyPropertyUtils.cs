/*
 * Registers WPF dependency properties whose value and owner types come from the generic arguments,
 * and can wrap a typed change callback that gets the owner instance plus old and new values.
 */
using System.Windows;

namespace Cognex.Common.Wpf.Utilities
{
	public delegate void ChangeCallbackGetter<in TOwner, in TDataType>(TOwner instance, TDataType oldValue, TDataType newValue);
	public delegate void ChangeCallback<in TDataType>(TDataType oldValue, TDataType newValue);

	public class DependencyPropertyUtils
	{
		public static DependencyProperty CreateDependencyProperty<TOwner, TDataType>(string name, TDataType defaultValue = default(TDataType))
		{
			return DependencyProperty.Register(name, typeof (TDataType), typeof (TOwner),
				new PropertyMetadata(defaultValue));
		}

		public static DependencyProperty CreateDependencyProperty<TOwner, TDataType>(string name, ChangeCallbackGetter<TOwner, TDataType> callback)
		{
			// This overload always uses default(TDataType) as the default value, such as 0 for
			// int.
			return DependencyProperty.Register(name, typeof (TDataType), typeof (TOwner),
				new PropertyMetadata(default(TDataType), ahCallback));

			void ahCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
			{
				// Changes on objects that are not TOwner are silently ignored.
				if (d is TOwner instance)
					callback(instance, (TDataType) e.OldValue, (TDataType) e.NewValue);
			}
		}
	}
}
