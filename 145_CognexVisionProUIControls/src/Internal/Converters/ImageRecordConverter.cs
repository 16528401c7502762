/*
 * Combines a multi-binding's inputs into one image record for display. The first image, region and
 * region mode among the bound values are picked out by type. The image is cropped to the region
 * when one is present, and the result is wrapped in a Record marked as a result. Without an image,
 * an empty BitmapImage is returned instead.
 */
using MivaNix;
using MivaNix.ImageProcessing;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using NotImplementedException = System.NotImplementedException;

namespace Cognex.VisionProUI.Controls.Internal.Converters
{
    public class ImageRecordConverter : IMultiValueConverter
    {

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var imageValue = Extract<IImage>( values );
            var regionValue = Extract<IRegion>( values );
            var regionModeValue = Extract<RegionModeConstants>( values );
            if ( imageValue == null )
            {
                return new BitmapImage();
            }
            var displayImage = regionValue == null ? imageValue : ImageRegionConverter.GetCroppedImage( imageValue, regionValue, regionModeValue );
            return new Record("Image", typeof(IImage), RecordUsageConstants.Result, false, displayImage, "Image");
        }

        private static T Extract<T>( IEnumerable<object> values )
        {
            // Binding order does not matter: only the first value of each type counts, and a type
            // that is absent yields its default.
            return (T) values.OfType<T>().FirstOrDefault();
        }

        public object[] ConvertBack( object value, Type[] targetTypes, object parameter, CultureInfo culture )
        {
            throw new NotImplementedException();
        }

        private static readonly AffineTransform _affineTransform = new AffineTransform();
    }
}
