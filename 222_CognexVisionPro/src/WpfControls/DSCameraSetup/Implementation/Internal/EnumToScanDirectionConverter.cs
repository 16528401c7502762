/*
 * Maps the two scan directions to shared CogScanOrientation descriptors that carry a localized
 * caption and an image URI, and maps a descriptor back to its direction. The two descriptors are
 * built once in static fields, so every binding receives the same instances. Any other direction
 * value throws on forward conversion.
 */
namespace Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Shell;

    using Cognex.VisionPro.ImageProcessing;
    using Cognex.VisionPro.Implementation.Resources;
    using Cognex.VisionPro.WpfControls.Common.Implementation.Internal;

    public class EnumToScanDirectionConverter :
        StrongTypedConverterBase<CogProfileCameraDirectionConstants, CogScanOrientation>
    {
        /// <summary>
        /// Built once when the type is first used; its caption is fetched through CogLocalizer at
        /// that moment, so it reflects the culture in effect then and is not refreshed afterwards.
        /// </summary>
        private static readonly CogScanOrientation LASER_TO_LENS =
            new CogScanOrientation()
            {
                Caption = CogLocalizer.GetString(
                    typeof(CogControlsResourceKeys), "RkLaserToLensCaption"),
                Image = new Uri(LASER_TO_LENS_IMAGE_PATH),
                Direction = CogProfileCameraDirectionConstants.LaserToLens
            };

        /// <summary>
        /// Same shape as LASER_TO_LENS but carrying the opposite direction, its own caption key and
        /// its own image.
        /// </summary>
        private static readonly CogScanOrientation LENS_TO_LASER =
            new CogScanOrientation()
            {
                Caption = CogLocalizer.GetString(
                    typeof(CogControlsResourceKeys), "RkLensToLaserCaption"),
                Image = new Uri(LENS_TO_LASER_IMAGE_PATH),
                Direction = CogProfileCameraDirectionConstants.LensToLaser
            };

        /// <summary>
        /// Pack URIs addressing images compiled into an assembly's resources; as constants they are
        /// compile-time values, so the static initializers above may use them although they are
        /// declared later.
        /// </summary>
        private const string LENS_TO_LASER_IMAGE_PATH =
            "pack://application:,,,/Cognex.VisionPro.Controls;component/Resources/lens2laser.png";
        private const string LASER_TO_LENS_IMAGE_PATH =
            "pack://application:,,,/Cognex.VisionPro.Controls;component/Resources/laser2lens.png";

        protected override CogScanOrientation ConvertValue(
            CogProfileCameraDirectionConstants value,
            Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            if (value == CogProfileCameraDirectionConstants.LaserToLens)
            {
                return LASER_TO_LENS;
            }
            else if (value == CogProfileCameraDirectionConstants.LensToLaser)
            {
                return LENS_TO_LASER;
            }
            else
            {
                // Only the two supported directions have descriptors, so any other value ends the
                // conversion with an exception.
                throw new NotSupportedException();
            }
        }

        protected override CogProfileCameraDirectionConstants ConvertValueBack(
            CogScanOrientation value,
            Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // Reads the direction stored on the descriptor, so any CogScanOrientation instance
            // converts back, not only the two built here.
            return value.Direction;
        }
    }
}
