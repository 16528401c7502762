using System;
using System.Runtime.InteropServices;

namespace Cognex.Telvaren.NativeMethods
{
    /// <summary>
    /// A native methods wrapper to set the Win32 local time.
    /// </summary>
    public class SystemTime
    {
        /// <summary>
        /// SetLocalTime is exported from this module.
        /// </summary>
        private const string DllName = "Kernel32.dll";
        /// <summary>
        /// Field order and 16-bit width mirror the Win32 SYSTEMTIME layout; reordering or widening
        /// a field would shift every later value the API reads.
        /// </summary>
        private struct SYSTEMTIME
        {
            public short year;
            public short month;
            public short dayOfWeek;
            public short day;
            public short hour;
            public short minute;
            public short second;
            public short milliseconds;
        }

        /// <summary>
        /// Sets the current local time and date.
        /// </summary>
        /// <param name="systemTime">A reference to a SYSTEMTIME structure that contains the
        /// current local date and time.</param>
        /// <remarks>
        /// The current process must have the SE_SYSTEMTIME_NAME privilege. The
        /// local time is converted to system time. This function updates the CMOS.
        /// </remarks>
        [DllImport(DllName, CharSet = CharSet.Auto, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool SetLocalTime([In] ref SYSTEMTIME systemTime);

        /// <summary>
        /// Sets the windows system time from a DateTime structure.
        /// </summary>
        /// <param name="dt">The local date and time to set.</param>
        public static void SetSystemTime(DateTime dt)
        {
            // Every field is assigned below before the struct is passed, which C# requires for a
            // local struct sent by ref.
            SYSTEMTIME localTime;

            // DateTime years run from 1 to 9999, so each part fits in a short without overflow.
            localTime.year = (short)dt.Year;
            localTime.month = (short)dt.Month;
            // DayOfWeek maps Sunday to 0, matching the SYSTEMTIME numbering.
            localTime.dayOfWeek = (short)dt.DayOfWeek;
            localTime.day = (short)dt.Day;
            localTime.hour = (short)dt.Hour;
            localTime.minute = (short)dt.Minute;
            localTime.second = (short)dt.Second;
            localTime.milliseconds = (short)dt.Millisecond;

            // A missing time-change privilege or a rejected date is reported to the caller.
            if (!SetLocalTime(ref localTime))
            {
                throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
            }
        }
    }
}
