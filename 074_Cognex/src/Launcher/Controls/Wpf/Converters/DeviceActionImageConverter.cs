/*
 * Maps each DeviceActionType value to a bitmap whose file is named after that value, and falls
 * back to a placeholder image for values that have no entry. All the images are built once in the
 * static constructor and shared by every instance of the converter. Converting an image back to an
 * action is not supported.
 */
using Cognex.Launcher.Controls.ViewModels;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Media.Imaging;

namespace Cognex.Launcher.Controls.Wpf.Converters
{

    public class DeviceActionImageConverter : BaseConverter<DeviceActionImageConverter, DeviceActionType, BitmapImage>
    {
        static BitmapImage _defaultImage;
        static Dictionary<DeviceActionType, BitmapImage> _deviceActionImages;

        static DeviceActionImageConverter()
        {
            _defaultImage = new BitmapImage(ImageUtilities.GetImageUri("noimage.png"));
            _deviceActionImages = new Dictionary<DeviceActionType, BitmapImage>();

            foreach (var actionType in Enum.GetValues(typeof(DeviceActionType)))
            {
                // The file name uses the enum member's name, and GetImageUri then lowercases the
                // whole path, so Backup gives card_backup.png.
                var image = new BitmapImage(ImageUtilities.GetImageUri(string.Format("card_{0}.png", actionType)));
                _deviceActionImages.Add((DeviceActionType)actionType, image);
            }
        }

        public override DeviceActionType ConvertBack(BitmapImage value, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public override BitmapImage Convert(DeviceActionType value, object parameter, CultureInfo culture)
        {
            // A value with no entry gets the placeholder image instead of throwing, for example an
            // integer cast to the enum that matches no defined member.
            if (!_deviceActionImages.ContainsKey(value))
                return _defaultImage;

            return _deviceActionImages[value];
        }
    }
}
