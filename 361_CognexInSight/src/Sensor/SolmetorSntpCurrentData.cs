/*
 * Holds a sensor's current time/date and SNTP time-source values parsed from a binary reader. The
 * internal constructor creates an empty time/date object and fills it through ReadBinary, which
 * reads the fields in a fixed order. Clone copies every field, including a separate copy of the
 * time/date object, and IsEqual compares field by field.
 */
using System;
using System.Runtime.InteropServices;

using Cognex.InSight.Internal;

namespace Cognex.InSight.Sensor
{
  /// <summary>
  /// Represents the current date/time and time source params. A property of <see cref="SolmetorSensor"/>.
  /// </summary>
  [Guid("777C314B-88CF-48a6-BD2E-9EC97D4E7AA8")]
  [Serializable]
  public sealed class SolmetorSntpCurrentData : ICloneable
  {
    internal SolmetorSntpCurrentData(IspReader br)
    {
      // The time/date object must exist before ReadBinary runs, because ReadBinary writes into it
      // rather than replacing it; the field is readonly, so only a constructor can set it.
      mTimeDateData = new SolmetorTimeDateData();
      ReadBinary(br);
    }

    private SolmetorSntpCurrentData(SolmetorSntpCurrentData obj)
    {
      // The clone gets its own copy of the time/date object, so a later ReadBinary on either object
      // leaves the other's time/date unchanged.
      this.mTimeDateData = (SolmetorTimeDateData) obj.mTimeDateData.Clone();
      this.mFlags = obj.mFlags;
      this.mSntpServer = obj.mSntpServer;
      this.mDayOfWeek = obj.mDayOfWeek;
      this.mDayOfYear = obj.mDayOfYear;
      this.mDst = obj.mDst;
    }

    #region ICloneable Members

    public object Clone()
    {
      return new SolmetorSntpCurrentData(this);
    }
    #endregion

    #region Public Properties
    /// <summary>
    /// The sensor time/date data. Read-only.
    /// </summary>
    public SolmetorTimeDateData TimeDateData
    {
      get { return mTimeDateData; }
    }

    /// <summary>
    /// Gets the SNTP Server's IP address in dotted notation.
    /// </summary>
    public string SntpServer
    {
      get
      {
        return ((mSntpServer >> 24) & 0xff).ToString(System.Globalization.CultureInfo.InvariantCulture) + "." +
          ((mSntpServer >> 16) & 0xff).ToString(System.Globalization.CultureInfo.InvariantCulture) + "." +
          ((mSntpServer >> 8) & 0xff).ToString(System.Globalization.CultureInfo.InvariantCulture) + "." +
          (mSntpServer & 0xff).ToString(System.Globalization.CultureInfo.InvariantCulture);
      }
    }
    #endregion

    #region Internal Methods

    internal bool IsEqual(SolmetorSntpCurrentData sntpCurrentData)
    {
      if (!sntpCurrentData.mTimeDateData.IsEqual(this.mTimeDateData))
        return false;

      return this.mFlags == sntpCurrentData.mFlags &&
        this.mSntpServer == sntpCurrentData.mSntpServer &&
        this.mDayOfWeek == sntpCurrentData.mDayOfWeek &&
        this.mDayOfYear == sntpCurrentData.mDayOfYear &&
        this.mDst == sntpCurrentData.mDst;
    }

    internal void ReadBinary(IspReader br)
    {
      // One 16-bit value comes first, then 32-bit integers; the read order must match the sender's
      // layout, since nothing in the stream marks the fields.
      mFlags = br.ReadInt16();
      mSntpServer = br.ReadInt32();
      this.mTimeDateData.Seconds = br.ReadInt32();
      this.mTimeDateData.Minutes = br.ReadInt32();
      this.mTimeDateData.Hours = br.ReadInt32();
      // Day, month and year are held in locals so the time/date object receives all three in one
      // call.
      int day = br.ReadInt32();
      int month = br.ReadInt32();
      int year = br.ReadInt32();
      this.mTimeDateData.SetDayMonthAndYear(day, month, year);
      mDayOfWeek = br.ReadInt32();
      mDayOfYear = br.ReadInt32();
      mDst = br.ReadInt32();
    }
    #endregion

    #region Fields
    readonly SolmetorTimeDateData mTimeDateData;
    int mFlags;
    int mSntpServer;
    int mDayOfWeek;
    int mDayOfYear;
    int mDst;
    #endregion
  }
}
