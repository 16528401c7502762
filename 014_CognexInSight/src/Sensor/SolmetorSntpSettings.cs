using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Sensor
{
    /// <summary>
    /// An instance of this class represents settings for the network time protocol.
    /// </summary>
    [Guid("7914B130-0428-4478-A9A9-D7417ED9010E"), Serializable]
    public sealed class SolmetorSntpSettings : ICloneable
    {
        /// <summary>
        /// Lower limit on network time protocol update interval.
        /// </summary>
        public const int MinSntpUpdateInterval = 15; // 15 minutes (0.25 hour).
        /// <summary>
        /// Upper limit on network time protocol update interval.
        /// </summary>
        public const int MaxSntpUpdateInterval = 1440; // 1,440 minutes (24 hours).

        /// <summary>
        /// Only ReadBinary and the copy constructor set mTzOffset, mDstStart and mDstEnd, so they
        /// carry the sensor's values through Clone and back out in WriteBinary.
        /// </summary>
        private SolmetorSntpEnabledFlags mFlags;
        private string mPrimary = "";
        private string mAlternate = "";
        /// <summary>
        /// The default is the minimum, so a new instance starts inside the range UpdateInterval
        /// enforces.
        /// </summary>
        private int mUpdateInterval = MinSntpUpdateInterval;
        private int mTzOffset;
        private bool mDstAdjust;
        private int mDstStart;
        private int mDstEnd;
        private int mTimeZoneId;

        /// <summary>
        /// ReadBinary casts any integer to this type, so values outside these three can occur.
        /// </summary>
        private enum SolmetorSntpEnabledFlags
        {
            Disabled = 0,
            UseDhcp = 1,
            UseSntp = 2,
        }

        internal SolmetorSntpSettings() {}

        /// <summary>
        /// For testing.
        /// </summary>
        /// <param name="primary"></param>
        /// <param name="alternate"></param>
        /// <param name="interval"></param>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal SolmetorSntpSettings(string primary, string alternate, int interval)
        {
            // This constructor bypasses the range and host-name checks that the public setters
            // apply.
            mPrimary = primary;
            mAlternate = alternate;
            mUpdateInterval = interval;
        }

        private SolmetorSntpSettings(SolmetorSntpSettings original)
        {
            mFlags = original.mFlags;
            mPrimary = original.mPrimary;
            mAlternate = original.mAlternate;
            mUpdateInterval = original.mUpdateInterval;
            mTzOffset = original.mTzOffset;
            mDstAdjust = original.mDstAdjust;
            mDstStart = original.mDstStart;
            mDstEnd = original.mDstEnd;
            mTimeZoneId = original.mTimeZoneId;
        }

        /// <summary>
        /// Gets or sets the update interval (in minutes).
        /// </summary>
        public int UpdateInterval
        {
            get { return mUpdateInterval; }
            set
            {
                // Both limits are inclusive: 15 and 1440 are accepted, while 14 or 1441 throw and
                // leave the old value.
                if ((value >= MinSntpUpdateInterval) && (value <= MaxSntpUpdateInterval))
                {
                    mUpdateInterval = value;
                }
                else
                {
                    throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Gets or sets the IP address or DNS name of the site to query for NTP time.  Example: "time.nist.gov".
        /// </summary>
        public string PreferredServer
        {
            get { return mPrimary; }
            set
            {
                // Validation happens before assignment, so a rejected name leaves the previous
                // server in place.
                bool isHostName = SolmetorHost.IsValidHostName(value, true);
                if (isHostName)
                {
                    mPrimary = value;
                }
                else
                {
                    throw new ArgumentException();
                }
            }
        }

        /// <summary>
        /// Gets or sets the alternate server name.
        /// </summary>
        public string AlternateServer
        {
            get { return mAlternate; }
            set
            {
                bool isHostName = SolmetorHost.IsValidHostName(value, true);
                if (isHostName)
                {
                    mAlternate = value;
                }
                else
                {
                    throw new ArgumentException();
                }
            }
        }

        /// <summary>
        /// Gets the time zone id of the current time zone.
        /// </summary>
        public int TimeZoneId
        {
            get { return mTimeZoneId; }
        }

        /// <summary>
        /// Sets the time zone id from the time zone object.
        /// </summary>
        /// <param name="timeZoneObject"></param>
        /// <param name="timeZoneId"></param>
        public void SetTimeZoneId(SolmetorTimeZones timeZoneObject, int timeZoneId)
        {
            // An index of -1 means the id is not in the given table; the old id is then kept. A
            // null table throws NullReferenceException.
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
        /// Gets or sets a value indicating whether this instance should adjust for daylight saving time.
        /// </summary>
        public bool AdjustForDaylightSavingsTimeEnabled
        {
            get { return mDstAdjust; }
            set { mDstAdjust = value; }
        }

        /// <summary>
        /// Enables or disables SNTP service, optionally enables DHCP to be used to acquire NTP server location.
        /// </summary>
        /// <param name="enableSntp"></param>
        /// <param name="useDhcp"></param>
        public void SetSntpAndDhcpUsage(bool enableSntp, bool useDhcp)
        {
            // Enabled with DHCP gives 1, enabled without gives 2, and disabled gives 0. useDhcp is
            // ignored when enableSntp is false.
            mFlags = enableSntp ? (useDhcp ? SolmetorSntpEnabledFlags.UseDhcp : SolmetorSntpEnabledFlags.UseSntp) : SolmetorSntpEnabledFlags.Disabled;
        }

        /// <summary>
        /// Indicates if SNTP is enabled.
        /// </summary>
        public bool SntpEnabled
        {
            // Any non-zero value counts as enabled, including values read from the sensor that are
            // outside the enum.
            get { return (mFlags != SolmetorSntpEnabledFlags.Disabled); }
        }

        /// <summary>
        /// Indicates if locating the SNTP server using DHCP is enabled.
        /// </summary>
        public bool LocateUsingDhcpEnabled
        {
            // This is a bit test, so a value of 3 read from the sensor reports both DHCP and SNTP.
            get { return ((SolmetorSntpEnabledFlags.UseDhcp & mFlags) != 0); }
        }

        /// <summary>
        /// The write order and the fixed string width of 64 must mirror ReadBinary.
        /// </summary>
        internal void WriteBinary(IspWriter bw)
        {
            bw.Write(mPrimary, 64);
            bw.Write(mAlternate, 64);
            bw.Write((int)mFlags);
            // The interval is stored in minutes but sent in seconds: 15 becomes 900.
            bw.Write(mUpdateInterval*60);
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
            // Seconds are converted to minutes by integer division and then clamped. For example,
            // 3599 gives 59, 0 gives 15, and 100000 gives 1666, which clamps to 1440. A value that
            // is not a multiple of 60 therefore does not round-trip.
            mUpdateInterval = Math.Min(Math.Max(br.ReadInt32()/60, MinSntpUpdateInterval), MaxSntpUpdateInterval);
            mTzOffset = br.ReadInt32();
            // Any non-zero value means enabled.
            mDstAdjust = (br.ReadInt32() == 0) ? false : true;
            mDstStart = br.ReadInt32();
            mDstEnd = br.ReadInt32();
            mTimeZoneId = br.ReadInt32();
        }

        internal bool IsEqual(SolmetorSntpSettings sntpSettings)
        {
            return ((mFlags == sntpSettings.mFlags) &&
                    (mPrimary == sntpSettings.mPrimary) &&
                    (mAlternate == sntpSettings.mAlternate) &&
                    (mUpdateInterval == sntpSettings.mUpdateInterval) &&
                    (mTzOffset == sntpSettings.mTzOffset) &&
                    (mDstAdjust == sntpSettings.mDstAdjust) &&
                    (mDstStart == sntpSettings.mDstStart) &&
                    (mDstEnd == sntpSettings.mDstEnd) &&
                    (mTimeZoneId == sntpSettings.mTimeZoneId));
        }

        #region ICloneable Members

        /// <summary>
        /// Construct a copy of this instance.
        /// </summary>
        /// <returns>A new object instance.</returns>
        public object Clone()
        {
            return new SolmetorSntpSettings(this);
        }

        #endregion
    }
}
