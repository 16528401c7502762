using System;
using System.Runtime.InteropServices;

namespace Cognex.Telvaren.NativeMethods
{
    /// <summary>
    /// Sets the local system time.
    /// </summary>
    public class SystemTime
    {
    #region Private Declarations

    /// <summary>
    /// The eight 16-bit fields must stay in this exact order to match the native SYSTEMTIME layout.
    /// </summary>
    private struct SYSTEMTIME 
    {
      public Int16 year;
      public Int16 month;
      public Int16 dayOfWeek;
      public Int16 day;
      public Int16 hour;
      public Int16 minute;
      public Int16 second;
      public Int16 milliseconds;
    }

    #endregion

    #region Native Method DLLs

    private const string DllName = "CoreDll.dll";

    #endregion

    #region Native Method Declarations
    /// <summary>
    /// The time is local time, so the device's time zone setting applies. False means failure,
    /// and the error is then available through Marshal.GetLastWin32Error.
    /// </summary>
    [DllImport(DllName, CharSet = CharSet.Auto, SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    private static extern bool SetLocalTime([In] ref SYSTEMTIME systemTime);
    #endregion
    
    /// <summary>
    /// Pass a local DateTime. A UTC value would set the clock off by the zone offset.
    /// </summary>
    public static void SetSystemTime(DateTime dt)
    {
      SYSTEMTIME st;
      st.year    = (Int16)dt.Year;
      st.month   =  (Int16)dt.Month;
      // The DayOfWeek numbering is Sunday = 0, which matches the native numbering.
      st.dayOfWeek= (Int16)dt.DayOfWeek;
      st.day     = (Int16)dt.Day;
      st.hour    = (Int16)dt.Hour;
      st.minute  = (Int16)dt.Minute;
      st.second  = (Int16)dt.Second;
      // DateTime has sub-millisecond precision, but anything below a millisecond is dropped here.
      st.milliseconds = (Int16)dt.Millisecond;
      if (!SetLocalTime(ref st))
        throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
    }
    }
}
