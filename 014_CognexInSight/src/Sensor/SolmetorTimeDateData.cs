using System;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Sensor
{
    /// <summary>
    /// Manages the system time for the InSight vision system. Once initialized,
    /// an instance of this class uses the same clock as the PC rather than
    /// setting or reading the time from the system
    /// clock of the InSight vision system.
    /// </summary>
    /// <remarks>
    /// The range of years allowed is restricted from 1970 to 2036 to avoid Unix
    /// integer overflow.
    /// </remarks>
    /// <threadsafety static="true" instance="false"/>
    [ Serializable ]
    [ Guid("999ADA2A-A00F-4950-AA04-CEB88F41CB12") ]
    public sealed class SolmetorTimeDateData : ICloneable
    {
        /// <summary>
        /// Seconds, minutes and hours use inclusive ranges, so 59 and 23 are accepted and 60 and 24
        /// are rejected.
        /// </summary>
        private const int MIN_SECONDS = 0;
        private const int MAX_SECONDS = 59;
        private const int MIN_MINUTES = 0;
        private const int MAX_MINUTES = 59;
        private const int MIN_HOURS = 0;
        private const int MAX_HOURS = 23;
        /// <summary>
        /// Months are zero-based, from 0 for January to 11 for December, so they can index
        /// DAYS_IN_MONTH directly.
        /// </summary>
        private const int MIN_MONTH = 0;
        private const int MAX_MONTH = 11;
        private const int MIN_DAY_OF_MONTH = 1;
        /// <summary>
        /// The year is stored as an offset from 1900, so 2024 is held as 124.
        /// </summary>
        private const int YEAR_OFFSET = 1900;
        private const int MIN_YEAR = 1970;
        private const int MAX_YEAR = 2036;

        /// <summary>
        /// February is listed with 28 days here, and the Day and Month setters allow the 29th only
        /// in a leap year.
        /// </summary>
        private static readonly int[] DAYS_IN_MONTH = new int[] {
          31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31};
        private const int FEBRUARY = 1;
        private const int LEAP_YEAR_DAYS_IN_FEBRUARY = 29;

        private int mSec;
        private int mMin;
        private int mHour;
        private int mDayOfMonth;
        private int mMonth;
        private int mYear;


        /// <summary>
        /// Create a new SolmetorTimeDateData object using the computer's system time.
        /// </summary>
        public SolmetorTimeDateData()
        {
            // The local time is taken from UtcNow, and the month and year are then converted to
            // the stored zero-based and 1900-offset forms.
            DateTime dt = DateTime.UtcNow.ToLocalTime();
            mSec = dt.Second;
            mMin = dt.Minute;
            mHour = dt.Hour;
            mDayOfMonth = dt.Day;
            // DateTime months run from 1 to 12, so March (3) is stored as 2.
            mMonth = dt.Month - 1;
            mYear = dt.Year - YEAR_OFFSET;
        }


        /// <summary>
        /// Create a new SolmetorTimeDateData object using the given values.
        /// </summary>
        /// <param name="year">The year as an integer from 1970 to 2036.</param>
        /// <param name="month">The month as an integer from 0 (January) to
        /// 11 (December).</param>
        /// <param name="day">The day of the month as an integer from 1 to 31.</param>
        /// <param name="hours">The hours as an integer from 0 to 23.</param>
        /// <param name="minutes">The minutes as an integer from 0 to 59.
        /// </param>
        /// <param name="seconds">The seconds as an integer from 0 to 59.
        /// </param>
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
        /// Get/set the seconds.
        /// </summary>
        public int Seconds {
            get {
                return mSec;
            }
            set {
                if((value >= MIN_SECONDS) && (value <= MAX_SECONDS)) {
                    mSec = value;
                } else {
                    throw new ArgumentOutOfRangeException(
                      Strings.NL("seconds"));
                }
            }
        }

        /// <summary>
        /// Get/set the minutes.
        /// </summary>
        public int Minutes {
            get {
                return mMin;
            }
            set {
                if((value >= MIN_MINUTES) && (value <= MAX_MINUTES)) {
                    mMin = value;
                } else {
                    throw new ArgumentOutOfRangeException(
                      Strings.NL("minutes"));
                }
            }
        }

        /// <summary>
        /// Get/set the hours.
        /// </summary>
        public int Hours {
            get {
                return mHour;
            }
            set {
                if((value >= MIN_HOURS) && (value <= MAX_HOURS)) {
                    mHour = value;
                } else {
                    throw new ArgumentOutOfRangeException(
                      Strings.NL("hours"));
                }
            }
        }

        /// <summary>
        /// Get/set the day of the month.
        /// </summary>
        public int Day {
            get {
                return mDayOfMonth;
            }
            set {
                // A day can only be checked against the current month, so in the six-argument
                // constructor the Month is set before the Day.
                if((mMonth >= MIN_MONTH) && (mMonth <= MAX_MONTH)) {
                    if((value >= MIN_DAY_OF_MONTH) &&
                      (value <= DAYS_IN_MONTH[mMonth])) {
                        mDayOfMonth = value;
                    } else {
                        // Leap years are tested on the stored offset. This works because 1900 is
                        // divisible by 4, so year 2000 is stored as 100 and 100 % 4 is 0. The
                        // century rule is not applied.
                        if((FEBRUARY == mMonth) && ((mYear % 4) == 0)) {
                            if((value >= MIN_DAY_OF_MONTH) &&
                              (value <= LEAP_YEAR_DAYS_IN_FEBRUARY)) {
                                mDayOfMonth = value;
                            } else {
                                throw new ArgumentOutOfRangeException(
                                  Strings.NL("day"));
                            }
                        } else {
                            throw new ArgumentOutOfRangeException(
                              Strings.NL("day"));
                        }
                    }
                } else {
                    throw new ArgumentOutOfRangeException(
                      Strings.NL("day"));
                }
            }
        }

        /// <summary>
        /// Get/set the month.
        /// </summary>
        public int Month {
            get {
                return mMonth;
            }
            set {
                if((value >= MIN_MONTH) && (value <= MAX_MONTH)) {
                    mMonth = value;
                    // Changing the month clamps the day rather than throwing. Setting February on
                    // the 31st of a leap year gives the 29th, and in a non-leap year it gives the
                    // 28th.
                    if((FEBRUARY == mMonth) && ((mYear % 4) == 0)) {
                        if(mDayOfMonth > LEAP_YEAR_DAYS_IN_FEBRUARY) {
                            mDayOfMonth = LEAP_YEAR_DAYS_IN_FEBRUARY;
                        }
                    } else {
                        if(mDayOfMonth > DAYS_IN_MONTH[mMonth]) {
                            mDayOfMonth = DAYS_IN_MONTH[mMonth];
                        }
                    }
                } else {
                    throw new ArgumentOutOfRangeException(
                      Strings.NL("month"));
                }
            }
        }

        /// <summary>
        /// Get/set the year.
        /// </summary>
        /// <remarks>
        /// The range of years allowed is restricted from 1970 to 2036 to avoid
        /// Unix integer overflow.
        /// </remarks>
        public int Year {
            get {
                return mYear + YEAR_OFFSET;
            }
            set {
                // The bounds run from 1970 to 2036 inclusive, so the stored value ranges from 70
                // to 136.
                if((value >= MIN_YEAR) && (value <= MAX_YEAR)) {
                    mYear = value - YEAR_OFFSET;
                    // ensure that the day is valid for February in a non leap year
                    if((FEBRUARY == mMonth) && ((mYear % 4) != 0) && (mDayOfMonth > DAYS_IN_MONTH[FEBRUARY])) {
                        mDayOfMonth = DAYS_IN_MONTH[FEBRUARY];
                    }
                } else {
                    throw new ArgumentOutOfRangeException(
                      Strings.NL("year"));
                }
            }
        }

        /// <summary>
        /// Get the internal year value. The year is stored as the integer number of years since 1900.
        /// </summary>
        internal int RawYear {
            get {
                return mYear;
            }
        }


        /// <summary>
        /// Changes the day and month and years. This is an internal method for setting "raw" values to
        /// the corresponding private variable without range checking.
        /// </summary>
        /// <param name="day"></param>
        /// <param name="month"></param>
        /// <param name="year"></param>
        internal void SetDayMonthAndYear(int day, int month, int year)
        {
            // The values are stored raw with no range check. The year must already be offset from
            // 1900 and the month must be zero-based, or later Day and Month setters can index past
            // DAYS_IN_MONTH.
            mYear = year;
            mMonth = month;
            mDayOfMonth = day;
        }


        /// <summary>
        /// Checks to see if two time/date objects are the same. This is an internal method to replace the ==
        /// operator because the public release of the APIs do not have the == operator implemented for their
        /// internal comparisons.
        /// </summary>
        /// <param name="timeDateData"></param>
        /// <returns></returns>
        internal bool IsEqual(SolmetorTimeDateData timeDateData)
        {
            return mHour == timeDateData.mHour && mMin == timeDateData.mMin &&
              mSec == timeDateData.mSec && mDayOfMonth == timeDateData.mDayOfMonth &&
              mMonth == timeDateData.mMonth && mYear == timeDateData.mYear;
        }


        /// <summary>
        /// Creates a deep copy of this SolmetorTimeDateData object.
        /// </summary>
        public object Clone()
        {
            // All fields are ints, so a memberwise copy shares no state with the original.
            return this.MemberwiseClone();
        }
    }
}
