/*
 * A binding converter that turns an EnumWrapper value into the line numbers that the bound Device
 * reports for it. Deriving from FrameworkElement lets Device be a dependency property that a
 * binding can set.
 */
using System;
using System.Windows.Data;
using System.Windows;
using Cognex.Designer.Devices.IO.Helpers;

namespace Cognex.Designer.Devices.IO.IDE.Helpers
{
    public class CountToListConverter : FrameworkElement, IValueConverter
    {
        public static readonly DependencyProperty DeviceProperty = DependencyProperty.Register("Device",
            typeof (IPrecisionIOEventProvider), typeof (CountToListConverter),
            new PropertyMetadata(null));

        public IPrecisionIOEventProvider Device
        {
            get { return (IPrecisionIOEventProvider) GetValue(DeviceProperty); }
            set { SetValue(DeviceProperty, value); }
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any other value, including null, and a Device not yet set both yield null instead of
            // a list.
            if (!(value is EnumWrapper) || Device == null)
                return null;
            else
            {
                return Device.GetLineNumbers(value as EnumWrapper);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way only: converting back always throws.
            throw new NotImplementedException();
        }
    }
}
