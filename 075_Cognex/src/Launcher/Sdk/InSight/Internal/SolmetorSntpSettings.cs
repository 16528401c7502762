using System;

namespace Cognex.Launcher.Sdk.InSight.Internal
{
    /// <summary>
    /// The time-server (SNTP) part of the settings record.
    /// </summary>
    [Serializable]
    internal sealed class SolmetorSntpSettings
    {
        private const int MinUpdateInterval = 15;       // minutes
        private const int MaxUpdateInterval = 24 * 60;  // minutes

        private string mPrimary = string.Empty;
        private string mAlternate = string.Empty;
        private int mFlags;
        private int mUpdateInterval = MinUpdateInterval;
        private int mTzOffset;
        private bool mDstAdjust;
        private int mDstStart;
        private int mDstEnd;
        private int mTimeZoneId;

        internal SolmetorSntpSettings()
        {
        }

        /// <summary>
        /// Reads the two server names, the enable flags, the update interval (sent in seconds, kept
        /// in minutes within its limits) and the time-zone and daylight-saving fields.
        /// </summary>
        internal void ReadBinary(IspReader br)
        {
            mPrimary = br.ReadString(64);
            mAlternate = br.ReadString(64);
            mFlags = br.ReadInt32();
            mUpdateInterval = Math.Min(Math.Max(br.ReadInt32() / 60, MinUpdateInterval), MaxUpdateInterval);
            mTzOffset = br.ReadInt32();
            mDstAdjust = br.ReadInt32() != 0;
            mDstStart = br.ReadInt32();
            mDstEnd = br.ReadInt32();
            mTimeZoneId = br.ReadInt32();
        }
    }
}
