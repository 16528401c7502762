using System;

namespace Cognex.Extensions
{
    /// <summary>
    /// Reads an enum member from its name (SolmetorMessageBox converts between the WinForms and the
    /// Solmetor message box enums this way; TryParse leaves unknown names as null).
    /// </summary>
    public static class StringParseExtensions
    {
        /// <summary>
        /// The member of <typeparamref name="T"/> named <paramref name="value"/>; a name the enum
        /// lacks throws ArgumentException.
        /// </summary>
        public static T Parse<T>(this string value) where T : struct
        {
            return (T)Enum.Parse(typeof(T), value);
        }

        /// <summary>
        /// The member of <typeparamref name="T"/> named <paramref name="value"/>, or null when the
        /// enum has no member of that name (the demo configuration and the emulator's mode setting
        /// read optional names this way).
        /// </summary>
        public static T? TryParse<T>(this string value, bool ignoreCase = false) where T : struct
        {
            T result;
            return Enum.TryParse(value, ignoreCase, out result) ? result : (T?)null;
        }
    }
}
