using System;
using System.ComponentModel;
using System.Configuration;
using System.Globalization;

namespace Cognex.Configuration
{
    /// <summary>
    /// Typed reads of the application's settings (the appSettings of its .config file). A value is converted to the
    /// asked type with the invariant culture; a missing key or a value that does not convert counts as not set.
    /// </summary>
    public static class AppConfiguration
    {
        public static T GetOrDefault<T>(string key, T defaultValue)
        {
            T value;
            return TryGet(key, out value) ? value : defaultValue;
        }

        public static bool TryGet<T>(string key, out T value)
        {
            value = default(T);
            string text;
            if (!TryGetString(key, out text))
            {
                return false;
            }
            try
            {
                TypeConverter converter = TypeDescriptor.GetConverter(typeof(T));
                value = (T)converter.ConvertFromString(null, CultureInfo.InvariantCulture, text.Trim());
                return true;
            }
            catch (Exception e) when (e is FormatException || e is NotSupportedException || e is ArgumentException || e.InnerException is FormatException)
            {
                return false;
            }
        }

        public static bool TryGetString(string key, out string value)
        {
            value = ConfigurationManager.AppSettings[key];
            return value != null;
        }
    }
}
