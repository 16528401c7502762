using System;

namespace Cognex.Extensions
{
    /// <summary>
    /// Reads an enum member from its name (SolmetorMessageBox converts between the WinForms and the
    /// Solmetor message box enums this way).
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
    }
}
