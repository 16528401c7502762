/*
 * Holds one shared instance of T, created once in the static constructor, and hands it out both
 * through Instance and as the value this extension returns when used in XAML.
 */
using System;
using System.Windows.Markup;

namespace Cognex.Launcher.Controls.Wpf.Converters
{
    public class BaseMarkupExtension<T> : MarkupExtension where T : new()
    {
        private static readonly T _converter;

        public static T Instance
        {
            get { return _converter; }
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return _converter;
        }

        static BaseMarkupExtension()
        {
            _converter = new T();
        }
    }
}
