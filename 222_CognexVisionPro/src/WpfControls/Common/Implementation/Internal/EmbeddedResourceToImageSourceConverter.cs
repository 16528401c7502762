/*
 * Binding converter that loads a bitmap from a manifest resource of this assembly, using the bound
 * string as the resource name. Non-string values and any loading failure yield null, while a
 * target type other than ImageSource throws. Converting back returns the value's string form.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Cognex.VisionPro.WpfControls.Common.Implementation.Internal
{
    public class EmbeddedResourceToImageSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only an exact ImageSource target is accepted; a binding whose target type is a
            // derived type such as BitmapSource throws.
            if (targetType != typeof (System.Windows.Media.ImageSource))
            {
                throw new NotSupportedException();
            }

            string resourceName = value as string;
            if (resourceName == null)
            {
                return null;
            }

            try
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                BitmapImage bitmap = new BitmapImage();
                // OnLoad reads the whole stream during EndInit, so the bitmap stays usable after
                // the using block disposes the stream. A missing resource gives a null stream,
                // EndInit then throws, and the catch returns null.
                using (System.IO.Stream resourceStream = assembly.GetManifestResourceStream(resourceName))
                {
                    bitmap.BeginInit();
                    bitmap.StreamSource = resourceStream;
                    bitmap.CacheOption = BitmapCacheOption.OnLoad;
                    bitmap.EndInit();
                }

                return bitmap;
            }
            catch
            {
                return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            return value.ToString();
        }
    }
}
