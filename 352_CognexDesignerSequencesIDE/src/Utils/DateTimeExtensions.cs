using System;
using System.Globalization;

namespace Cognex.Designer.Utils
{
    /// <summary>
    /// Writes dates as ISO 8601 text (used for recording dates, log rows and messages).
    /// </summary>
    public static class DateTimeExtensions
    {
        /// <summary>
        /// The date and time as "yyyy-MM-ddTHH:mm:ss", with milliseconds and/or the offset from UTC when asked.
        /// </summary>
        public static string ToIso8601(this DateTime dateTime, bool withMilliseconds, bool withOffset)
        {
            string format = "yyyy-MM-dd'T'HH:mm:ss" + (withMilliseconds ? ".fff" : "") + (withOffset ? "zzz" : "");
            return dateTime.ToString(format, CultureInfo.InvariantCulture);
        }
    }
}
