/*
 * Converts a bound EnumWrapper into the line numbers that the Device provider reports, for one-way
 * bindings only. Device is a dependency property on a FrameworkElement, so it can be supplied by
 * binding.
 */
using Cognex.Designer.Devices.IO.Helpers;
using System;
using System.Windows;
using System.Windows.Data;

namespace Cognex.Designer.Devices.IO.IDE.Helpers
{
    public class CountToListConverter : FrameworkElement, IValueConverter
    {
        public static readonly DependencyProperty DeviceProperty = DependencyProperty.Register("Device", typeof(IPrecisionIOEventProvider), typeof(CountToListConverter), new PropertyMetadata(null));

        public IPrecisionIOEventProvider Device
        {
            get { return (IPrecisionIOEventProvider)GetValue(DeviceProperty); }
            set { SetValue(DeviceProperty, value); }
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returns null, rather than throwing, when the value is not an EnumWrapper or no
            // Device is set.
            if (value is EnumWrapper && Device != null)
                return Device.GetLineNumbers(value as EnumWrapper);

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Reverse conversion is not supported.
            throw new NotSupportedException();
        }
    }
}
