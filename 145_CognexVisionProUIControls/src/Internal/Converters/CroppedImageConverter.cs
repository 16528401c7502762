using MivaNix;
using MivaNix.ImageProcessing;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using NotSupportedException = System.NotSupportedException;

#pragma warning disable SDK001

namespace Cognex.VisionProUI.Controls.Internal.Converters
{
    public class CroppedImageConverter : IMultiValueConverter
    {
        /// <summary>
        /// A single transform and a single converter are shared by every instance of this converter
        /// and every binding that uses it.
        /// </summary>
        private static readonly AffineTransform affineTransform = new AffineTransform();
        
        private static readonly IImageToBitmapImageConverter bitmapImageConverter = new IImageToBitmapImageConverter();

        /// <summary>
        /// Takes the whole image and a region of interest, and converts it into a smaller cropped image,
        /// then converts it to a BitmapImage.
        /// </summary>
        /// <param name="values">The parameters for conversion. Must contain an IImage and a RectangleAffine in no particular order.</param>
        /// <param name="targetType">The type of the object to produce.</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">Not used.</param>
        /// <returns>the converted image.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            Extract<System.Windows.Size>(values);
            // Values are matched by type, not by position. The first value of each type wins, and
            // a missing rectangle yields its default value.
            var rectAffine = Extract<RectangleAffine>(values);
            var image = Extract<IImage>(values);

            // A missing image gives null, so the bound target shows nothing.
            if (image == null)
            {
                return null;
            }
            try
            {
                var cropped = affineTransform.Execute(image, rectAffine);

                return bitmapImageConverter.Convert(cropped, typeof(BitmapImage), null, CultureInfo.CurrentCulture) as BitmapImage;
            }
            catch (Exception)
            {
                // Any failure while cropping or converting also gives null instead of breaking the
                // binding.
                return null;
            }
        }
        private static T Extract<T>(IEnumerable<object> values)
        {
            return values.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Conversion works in one direction only.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
