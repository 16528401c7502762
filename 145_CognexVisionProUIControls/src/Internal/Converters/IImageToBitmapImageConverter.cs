/*
 * Turns a bound image value into a frozen WPF BitmapImage. It does this by rendering the value to
 * a System.Drawing bitmap, encoding it as PNG in memory and decoding it back. A null value gives
 * an empty BitmapImage, and any other type throws ArgumentException. ConvertBack returns
 * Binding.DoNothing, so the binding is one-way.
 */
using System;
using System.Globalization;
using System.IO;

using System.Windows.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

using MivaNix;
using ArgumentException = System.ArgumentException;

#pragma warning disable SDK001

namespace Cognex.VisionProUI.Controls.Internal.Converters{
    using System.Windows.Media.Imaging;

    public class IImageToBitmapImageConverter : IValueConverter{
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            if (value == null) {
                // Return an empty image
                return new BitmapImage();
            }

            if (value is IImage image) {
                using (System.Drawing.Bitmap momento = ImageExtensions.ToBitmap(image))
                using (MemoryStream outStream = new MemoryStream()) {
                    momento.Save(outStream, System.Drawing.Imaging.ImageFormat.Png);

                    // The PNG was just written, so the stream must be rewound before the decoder
                    // reads it.
                    outStream.Position = 0;
                    BitmapImage bitmap = new BitmapImage();
                    bitmap.BeginInit();
                    bitmap.StreamSource = outStream;
                    // OnLoad decodes the whole image during EndInit, so the stream can be disposed
                    // when the using blocks end.
                    bitmap.CacheOption = BitmapCacheOption.OnLoad;
                    bitmap.EndInit();
                    // Freezing makes the bitmap read-only and usable from threads other than the
                    // one that created it.
                    bitmap.Freeze();
                    return bitmap;
                }
            }

            throw new ArgumentException("Cannot convert other than IImage to BitmapImage");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            return Binding.DoNothing;
        }
    }
}
