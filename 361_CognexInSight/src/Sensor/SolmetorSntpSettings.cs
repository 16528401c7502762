using System;
using Cognex.InSight.Internal;
using Cognex.InSight.Resources;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Cognex.InSight.Sensor
{
  /// <summary>
  /// Sensor SNTP Settings
  /// </summary>
  [Guid("7914B130-0428-4478-A9A9-D7417ED9010E")]
#if XML_DOCS
  /// <exclude />
#endif
  [Serializable]
  public sealed class SolmetorSntpSettings : System.ICloneable
  {
    enum SolmetorSntpEnabledFlags
    {
      Disabled = 0,
      UseDhcp = 1,
      UseSntp = 2
    };

    /// <summary>
    /// The minimum update interval for the SNTP (Simple Network Time Protocol) client
    /// in minutes.
    /// </summary>
    public const int MinSntpUpdateInterval = 15;

    /// <summary>
    /// The maximum update interval for the SNTP client in minutes.
    /// </summary>
    public const int MaxSntpUpdateInterval = 1440;

    private string mPrimary = "";
    private string mAlternate = "";
    private SolmetorSntpEnabledFlags mFlags = SolmetorSntpEnabledFlags.Disabled;
    private int mUpdateInterval = MinSntpUpdateInterval;
    private int mTzOffset;
    private bool mDstAdjust;
    private int mDstStart;
    private int mDstEnd;
    private int mTimeZoneId;

    internal SolmetorSntpSettings()
    { }

    [EditorBrowsable(EditorBrowsableState.Never)]
    internal SolmetorSntpSettings(string primary, string alternate, int interval)
    {
      mPrimary = primary;
      mAlternate = alternate;
      mUpdateInterval = interval;
    }

      // Clone constructor.
    private SolmetorSntpSettings(SolmetorSntpSettings original)
    {
      this.mFlags = original.mFlags;
      this.mPrimary = original.mPrimary;
      this.mAlternate = original.mAlternate;
      this.mUpdateInterval = original.mUpdateInterval;
      this.mTzOffset = original.mTzOffset;
      this.mDstAdjust = original.mDstAdjust;
      this.mDstStart = original.mDstStart;
      this.mDstEnd = original.mDstEnd;
      this.mTimeZoneId = original.mTimeZoneId;
    }


    /// <summary>
    /// The update interval for the SNTP (Simple Network Time Protocol) client in
    /// minutes.  Advanced users only.
    /// </summary>
    /// <remarks>The default value is 15 minutes, and the maximum is 1440.
    /// </remarks>
    /// <seealso cref="SolmetorSensor.Settings"/>
    /// <seealso cref="SolmetorSntpSettings.MinSntpUpdateInterval"/>
    /// <seealso cref="SolmetorSntpSettings.MaxSntpUpdateInterval"/>
    public int UpdateInterval
    {
      get { return mUpdateInterval; }
      set
      {
        if (value >= SolmetorSntpSettings.MinSntpUpdateInterval &&
            value <= SolmetorSntpSettings.MaxSntpUpdateInterval)
          mUpdateInterval = value;
        else
          throw new ArgumentOutOfRangeException();
      }
    }

    /// <summary>
    /// The preferred, or primary, server for the SNTP query.
    /// </summary>
    public string PreferredServer
    {
      get { return mPrimary; }
      set
      {
        if (SolmetorHost.IsValidHostName(value, true))
          mPrimary = value;
        else
          throw new ArgumentException();
      }
    }

    /// <summary>
    /// The alternate, or secondary, server for use when the primary is not available.
    /// </summary>
    public string AlternateServer
    {
      get { return mAlternate; }
      set
      {
        if (SolmetorHost.IsValidHostName(value, true))
          mAlternate = value;
        else
          throw new ArgumentException();
      }
    }

    /// <summary>
    /// The current time zone id. Valid range is 0 to
    /// Cognex.InSight.Sensor.SolmetorTimeZones.GetTimeZoneId(count - 1)
    /// </summary>
    public int TimeZoneId
    {
      get { return mTimeZoneId; }
    }

    /// <summary>
    /// Sets the TimeZoneId to the specified timeZoneId
    /// </summary>
    /// <param name="timeZoneId">Valid range is 0 up to 
    /// Cognex.InSight.Sensor.SolmetorTimeZones.GetTimeZoneId(count - 1)</param>
    public void SetTimeZoneId(SolmetorTimeZones timeZoneObject, int timeZoneId)
    {
      if (timeZoneObject.GetTimeZoneIndex(timeZoneId) != -1)
      {
        mTimeZoneId = timeZoneId;
      }
      else
      {
        throw new ArgumentOutOfRangeException();
      }
    }

    /// <summary>
    /// Indicates if the sensor should take time zone's daylight saving time (DST) settings into account.
    /// </summary>
    public bool AdjustForDaylightSavingsTimeEnabled
    {
      get { return mDstAdjust; }
      set { mDstAdjust = value; }
    }

    /// <summary>
    /// Determines if the SNTP update should occur at several times during the day
    /// or once each night, starting at midnight. Also indicates if the primary
    /// and alternate time servers should be located using DHCP (Dynamic Host 
    /// Configuration Protocol), based on the assumption that the time server is
    /// on the same subnet as the sensor.
    /// </summary>
    public void SetSntpAndDhcpUsage(bool enableSntp, bool useDhcp)
    {
      mFlags = enableSntp ? (useDhcp ? SolmetorSntpEnabledFlags.UseDhcp : SolmetorSntpEnabledFlags.UseSntp) : SolmetorSntpEnabledFlags.Disabled;
    }
    /// <summary>
    /// Indicates if the SNTP update should occur at several times during the day.
    /// Other wise occurs once each night, starting at midnight.
    /// </summary>
    public bool SntpEnabled
    {
      get { return (mFlags != SolmetorSntpEnabledFlags.Disabled); }
    }

    /// <summary>
    /// Indicates if the primary and alternate time servers should be located using DHCP 
    /// (Dynamic Host Configuration Protocol), based on the assumption that the time server 
    /// is on the same subnet as the sensor.
    /// </summary>
    public bool LocateUsingDhcpEnabled
    {
      get { return (mFlags & SolmetorSntpEnabledFlags.UseDhcp) != 0; }
    }

    internal void WriteBinary(IspWriter bw)
    {
      bw.Write(mPrimary, 64);
      bw.Write(mAlternate, 64);
      bw.Write((int)mFlags);
      // Acquisition time. (this is always in seconds for ISP).
      bw.Write(mUpdateInterval * 60);
      bw.Write(mTzOffset);
      bw.Write(mDstAdjust ? 1 : 0);
      bw.Write(mDstStart);
      bw.Write(mDstEnd);
      bw.Write(mTimeZoneId);
    }

    internal void ReadBinary(IspReader br)
    {
      mPrimary = br.ReadString(64);
      mAlternate = br.ReadString(64);
      mFlags = (SolmetorSntpEnabledFlags)br.ReadInt32();
      mUpdateInterval = Math.Min(Math.Max(br.ReadInt32() / 60, MinSntpUpdateInterval), MaxSntpUpdateInterval);
      mTzOffset = br.ReadInt32();
      mDstAdjust = (br.ReadInt32() == 0) ? false : true;
      mDstStart = br.ReadInt32();
      mDstEnd = br.ReadInt32();
      mTimeZoneId = br.ReadInt32();
    }

    internal bool IsEqual(SolmetorSntpSettings sntpSettings)
    {
      return mFlags == sntpSettings.mFlags &&
          mPrimary == sntpSettings.mPrimary &&
          mAlternate == sntpSettings.mAlternate &&
          mUpdateInterval == sntpSettings.mUpdateInterval &&
          mTzOffset == sntpSettings.mTzOffset &&
          mDstAdjust == sntpSettings.mDstAdjust &&
          mDstStart == sntpSettings.mDstStart &&
          mDstEnd == sntpSettings.mDstEnd &&
          mTimeZoneId == sntpSettings.mTimeZoneId;
    }
    /// <summary>
    /// Creates a deep copy.
    /// </summary>
    public object Clone()
    {
      return new SolmetorSntpSettings(this);
    }
  }
}
