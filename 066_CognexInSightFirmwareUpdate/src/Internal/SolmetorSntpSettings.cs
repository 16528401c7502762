/*
 * Holds a sensor's SNTP time-sync settings. ReadBinary fills every field from a binary stream in a
 * fixed order, and the getters expose them afterward. The flag field controls whether SNTP is
 * enabled and whether DHCP is used.
 */
using System;
using System.Linq;

namespace Cognex.InSight.FirmwareUpdate.Internal
{
    [Serializable()]
    internal sealed class SolmetorSntpSettings
    {
        internal const int MinSntpUpdateInterval = 15; // minutes
        internal const int MaxSntpUpdateInterval = 24*60; //minutes
        private SolmetorSntpEnabledFlags mFlags;
        private string mPrimary = string.Empty;
        private string mAlternate = string.Empty;
        /// <summary>
        /// Before any read, the interval is the 15-minute minimum.
        /// </summary>
        private int mUpdateInterval = MinSntpUpdateInterval;
        private int mTzOffset;
        private bool mDstAdjust;
        private int mDstStart;
        private int mDstEnd;
        private int mTimeZoneId;

        internal SolmetorSntpSettings()
        {
        }

        internal int UpdateInterval
        {
            get { return mUpdateInterval; }
        }

        internal string PreferredServer
        {
            get { return mPrimary; }
        }

        internal string AlternateServer
        {
            get { return mAlternate; }
        }

        internal int TimeZoneId
        {
            get { return mTimeZoneId; }
        }

        internal bool AdjustForDaylightSavingsTimeEnabled
        {
            get { return mDstAdjust; }
        }

        internal void SetSntpAndDhcpUsage(bool enableSntp, bool useDhcp)
        {
            // When enableSntp is false, the flag is always Disabled, whatever useDhcp is.
            mFlags = enableSntp ? (useDhcp ? SolmetorSntpEnabledFlags.UseDhcp : SolmetorSntpEnabledFlags.UseSntp) : SolmetorSntpEnabledFlags.Disabled;
        }

        internal bool SntpEnabled
        {
            get { return mFlags != SolmetorSntpEnabledFlags.Disabled; }
        }

        internal bool LocateUsingDhcpEnabled
        {
            // Only the DHCP bit is tested, so a raw stream value of 3 reports both enabled and
            // DHCP.
            get { return (mFlags & SolmetorSntpEnabledFlags.UseDhcp) != 0; }
        }

        /// <summary>
        /// The layout is two 64-character strings followed by seven 32-bit integers. Reordering
        /// these reads would shift every later field.
        /// </summary>
        internal void ReadBinary(IspReader br)
        {
            mPrimary = br.ReadString(64);
            mAlternate = br.ReadString(64);
            mFlags = (SolmetorSntpEnabledFlags)br.ReadInt32();
            // convert to minutes immediately
            mUpdateInterval = Math.Min(Math.Max(br.ReadInt32() / 60, MinSntpUpdateInterval), MaxSntpUpdateInterval);
            mTzOffset = br.ReadInt32();
            mDstAdjust = br.ReadInt32() != 0;
            mDstStart = br.ReadInt32();
            mDstEnd = br.ReadInt32();
            mTimeZoneId = br.ReadInt32();
        }

        private enum SolmetorSntpEnabledFlags
        {
            Disabled = 0x00,
            UseDhcp = 0x01,
            UseSntp = 0x02
        }
    }
}
