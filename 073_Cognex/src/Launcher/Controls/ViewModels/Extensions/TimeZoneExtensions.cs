using System;

namespace Cognex.Launcher.Controls.ViewModels.Extensions
{
    /// <summary>Turns a device's Olson (IANA) time zone name into the system's zone (written from its caller).</summary>
    public static class TimeZoneExtensions
    {
        /// <summary>
        /// The system zone of that name (IANA names are the system's ids under Mono); a name the system does not
        /// know gives UTC, the time the device reports.
        /// </summary>
        public static TimeZoneInfo OlsonTimeZoneToTimeZoneInfo(this string olsonTimeZone)
        {
            if (string.IsNullOrEmpty(olsonTimeZone))
                return TimeZoneInfo.Utc;
            try
            {
                return TimeZoneInfo.FindSystemTimeZoneById(olsonTimeZone);
            }
            catch (TimeZoneNotFoundException)
            {
                return TimeZoneInfo.Utc;
            }
            catch (InvalidTimeZoneException)
            {
                return TimeZoneInfo.Utc;
            }
        }
    }
}
