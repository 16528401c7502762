/*
 * Reads typed values from the appSettings section of the application configuration. Each getter
 * looks up the key, parses the raw string when it is present, and otherwise either throws or
 * returns the caller's default, depending on throwIfNotExist.
 */
using System;
using System.Configuration;

namespace Cognex.DisplacementSensorFieldCalibrator.Helpers
{
    public static class AppSettingsReader
    {
        public static int GetInt(string key, int defaultValue = 0, bool throwIfNotExist = false)
        {
            // The indexer gives null only for a missing key; an empty string counts as present and
            // is still parsed.
            var value = ConfigurationManager.AppSettings[key];
            if (value != null)
            {
                // Malformed or out-of-range text throws FormatException or OverflowException, even
                // when a default was supplied.
                return int.Parse(value);
            }
            else if (throwIfNotExist)
            {
                throw new InvalidOperationException(string.Format("The value for the key \"{0}\" does not exist in the App.config file.", key));
            }
            else
            {
                return defaultValue;
            }
        }
        public static double GetDouble(string key, double defaultValue = 0, bool throwIfNotExist = false)
        {
            var value = ConfigurationManager.AppSettings[key];
            if (value != null)
            {
                // Parsing follows the current culture, so the decimal separator it expects depends
                // on the machine's locale.
                return double.Parse(value);
            }
            else if (throwIfNotExist)
            {
                throw new InvalidOperationException(string.Format("The value for the key \"{0}\" does not exist in the App.config file.", key));
            }
            else
            {
                return defaultValue;
            }
        }
        public static string GetString(string key, string defaultValue = "", bool throwIfNotExist = false)
        {
            var value = ConfigurationManager.AppSettings[key];
            if (value != null)
            {
                return value;
            }
            else if (throwIfNotExist)
            {
                throw new InvalidOperationException(string.Format("The value for the key \"{0}\" does not exist in the App.config file.", key));
            }
            else
            {
                return defaultValue;
            }
        }
    }
}
