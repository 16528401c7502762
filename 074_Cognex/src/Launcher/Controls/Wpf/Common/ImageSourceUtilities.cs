/*
 * Declares an attached ImageSource property with a null default, so any element can carry an image
 * that styles or templates bind to through the static Get/Set accessors XAML expects.
 */
using System.Windows;

using System.Windows.Media;

namespace Cognex.Launcher.Controls.Wpf.Common
{
    public class ImageSourceUtilities
    {
        public static DependencyProperty ImageSourceProperty = DependencyProperty.RegisterAttached("ImageSource", typeof(ImageSource), typeof(ImageSourceUtilities), new PropertyMetadata(null));
        public static ImageSource GetImageSource(DependencyObject target) => (ImageSource)target.GetValue(ImageSourceProperty);
        public static void SetImageSource(DependencyObject target, ImageSource value) => target.SetValue(ImageSourceProperty, value);


    }
}
