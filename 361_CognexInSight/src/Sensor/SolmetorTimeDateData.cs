using System;
using Cognex.InSight.Internal;
using Cognex.InSight.Resources;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Sensor
{
  /// <summary>
  /// A Time/Date structure
  /// </summary>
  [Guid("999ADA2A-A00F-4950-AA04-CEB88F41CB12")]
#if XML_DOCS
  /// <exclude />
#endif
  [Serializable]
  public sealed class SolmetorTimeDateData : ICloneable
  {
    private const int MIN_SECONDS = 0;          // minumum seconds after the minute
    private const int MAX_SECONDS = 59;         // maximum seconds after the minute
    private const int MIN_MINUTES = 0;          // minimum minutes after the hour
    private const int MAX_MINUTES = 59;         // maximum minutes after the hour
    private const int MIN_HOURS = 0;            // minimum hours after midnight
    private const int MAX_HOURS = 23;           // maximum hours after midnight
    private const int MIN_MONTH = 0;            // minimum months since January
    private const int MAX_MONTH = 11;           // maximum months since January
    private const int MIN_DAY_OF_MONTH = 1;     // days in a month are one based
    private const int YEAR_OFFSET = 1900;        // the year value returned by GetTime
    // is relative (+ 1900) to 
    // the current year
    private const int MIN_YEAR = 1970;           // based on the 32bit unix system time
    private const int MAX_YEAR = 2036;
    private static readonly int[] DAYS_IN_MONTH =  // all except for February during a 
    { // leap year
      31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31
    };
    private const int FEBRUARY = 1;             // February (indexed from 0)
    private const int LEAP_YEAR_DAYS_IN_FEBRUARY = 29; // February days during a leap year

    private int mSec;
    private int mMin;
    private int mHour;
    private int mDayOfMonth;
    private int mMonth;
    private int mYear;

    /// <summary>
    /// Default Constructor
    /// </summary>
    public SolmetorTimeDateData()
    {
      DateTime t = DateTime.UtcNow.ToLocalTime();

      mSec = t.Second;
      mMin = t.Minute;
      mHour = t.Hour;
      mDayOfMonth = t.Day;
      mMonth = t.Month - 1;
      mYear = t.Year - YEAR_OFFSET;
    }

    /// <summary>
    /// Convenience Constructor
    /// </summary>
    public SolmetorTimeDateData(int year, int month, int day, int hours, int minutes, int seconds)
    {
      Year = year;
      Month = month;
      Day = day;
      Hours = hours;
      Minutes = minutes;
      Seconds = seconds;
    }

    /// <summary>
    /// Tome Seconds
    /// </summary>
    /// <remarks>Valid range is from 0 to 59</remarks>
    public int Seconds
    {
      get { return mSec; }

      set
      {
        if (value >= MIN_SECONDS && value <= MAX_SECONDS)
          mSec = value;
        else
          throw new ArgumentOutOfRangeException("seconds");
      }
    }

    /// <summary>
    /// Time Minutes
    /// </summary>
    /// <remarks>Valid range is from 0 to 59</remarks>
    public int Minutes
    {
      get
      {
        return mMin;
      }

      set
      {
        if (value >= MIN_MINUTES && value <= MAX_MINUTES)
          mMin = value;
        else
          throw new ArgumentOutOfRangeException("minutes");
      }
    }

    /// <summary>
    /// Time Hours (24 hour clock)
    /// </summary>
    /// <remarks>Valid range is from 0 to 23</remarks>
    public int Hours
    {
      get
      {
        return mHour;
      }

      set
      {
        if (value >= MIN_HOURS && value <= MAX_HOURS)
          mHour = value;
        else
          throw new ArgumentOutOfRangeException("hours");
      }
    }

    /// <summary>
    /// Time Day of Month
    /// </summary>
    /// <remarks>Valid range is from 1 to 31, depending on the month</remarks>
    public int Day
    {
      get
      {
        return mDayOfMonth;
      }

      set
      {
        // only allow Day after Month, so that we can be sure it isn't out of range
        if (mMonth >= MIN_MONTH && mMonth <= MAX_MONTH)
        {
          // handle the case for the Leap Year, which only exists for Febrary,
          // first handle non leap years (using DAYS_IN_MONTH)
          if (value >= MIN_DAY_OF_MONTH && value <= DAYS_IN_MONTH[mMonth])
            mDayOfMonth = value;
          // then handle Febrary during a leap year
          else if (FEBRUARY == mMonth && 0 == mYear % 4)
          {
            if (value >= MIN_DAY_OF_MONTH && value <= LEAP_YEAR_DAYS_IN_FEBRUARY)
              mDayOfMonth = value;
            else
              throw new ArgumentOutOfRangeException("day");
          }
          else
            throw new ArgumentOutOfRangeException("day");
        }
        else
          throw new ArgumentOutOfRangeException("day");
      }
    }

    /// <summary>
    /// Time Month (0 to 11)
    /// </summary>
    public int Month
    {
      get
      {
        return mMonth;
      }

      set
      {
        if (value >= MIN_MONTH && value <= MAX_MONTH)
        {
          mMonth = value;

          // ensure that the day is valid for new months
          if ((FEBRUARY == mMonth) && (0 == mYear % 4))
          {
            if (mDayOfMonth > LEAP_YEAR_DAYS_IN_FEBRUARY)
              mDayOfMonth = LEAP_YEAR_DAYS_IN_FEBRUARY;
          }
          else if (mDayOfMonth > DAYS_IN_MONTH[mMonth])
          {
            mDayOfMonth = DAYS_IN_MONTH[mMonth];
          }
        }
        else
          throw new ArgumentOutOfRangeException("month");
      }
    }


    /// <summary>
    /// Time Year
    /// </summary>
    /// <remarks>Valid range is from 1970 to 2036</remarks>
    public int Year
    {
      get
      {
        return mYear + YEAR_OFFSET;
      }

      set
      {
        if (value >= MIN_YEAR && value <= MAX_YEAR)
        {
          mYear = value - YEAR_OFFSET;

          // ensure that the day is valid for February in a non leap year
          if ((FEBRUARY == mMonth) && (0 != mYear % 4) && (mDayOfMonth > DAYS_IN_MONTH[FEBRUARY]))
            mDayOfMonth = DAYS_IN_MONTH[FEBRUARY];
        }
        else
          throw new ArgumentOutOfRangeException("year");
      }
    }

    internal int RawYear
    {
      get { return mYear; }
    }

    internal void SetDayMonthAndYear(int day, int month, int year)
    {
      mYear = year;
      mMonth = month;
      mDayOfMonth = day;
    }

    internal bool IsEqual(SolmetorTimeDateData timeDateData)
    {
      return mHour == timeDateData.mHour &&
          mMin == timeDateData.mMin &&
          mSec == timeDateData.mSec &&
          mDayOfMonth == timeDateData.mDayOfMonth &&
          mMonth == timeDateData.mMonth &&
          mYear == timeDateData.mYear;
    }

    /// <summary>
    /// Creates a deep copy
    /// </summary>
    public object Clone()
    {
      return MemberwiseClone();
    }
  }
}
