/*
 * Declares an attached string property, TextSource, with a null default, letting any element carry
 * text that XAML reads through the GetTextSource/SetTextSource pair.
 */
using System.Windows;

namespace Cognex.Launcher.Controls.Wpf.Common
{
    public class TextSourceExtension
    {
        public static DependencyProperty TextSourceProperty = DependencyProperty.RegisterAttached("TextSource", typeof(string), typeof(TextSourceExtension), new PropertyMetadata(null));
        /// <summary>
        /// Returns null on elements where the property was never set.
        /// </summary>
        public static string GetTextSource(DependencyObject target) => (string)target.GetValue(TextSourceProperty);
        public static void SetTextSource(DependencyObject target, string value) => target.SetValue(TextSourceProperty, value);
    }
}
