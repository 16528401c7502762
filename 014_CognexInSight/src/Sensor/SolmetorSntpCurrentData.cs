using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Sensor
{
    /// <summary>
    /// An instance of this class represents settings for the network time protocol.
    /// </summary>
    [Guid("777C314B-88CF-48a6-BD2E-9EC97D4E7AA8"), Serializable, SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public sealed class SolmetorSntpCurrentData : ICloneable
    {
        /// <summary>
        /// The field order and widths are fixed by the sensor's binary layout in ReadBinary, not by
        /// the order declared here.
        /// </summary>
        private int mFlags;
        private int mSntpServer;
        private int mDayOfWeek;
        private int mDayOfYear;
        private int mDst;

        private readonly SolmetorTimeDateData mTimeDateData = null;

        internal SolmetorSntpCurrentData(IspReader br)
        {
            mTimeDateData = new SolmetorTimeDateData();
            
            ReadBinary(br);
        }

        private SolmetorSntpCurrentData(SolmetorSntpCurrentData obj)
        {
            // The copy gets its own SolmetorTimeDateData instance, so changes made through
            // TimeDateData on either object are not visible in the other.
            mTimeDateData = (SolmetorTimeDateData)obj.mTimeDateData.Clone();
            mFlags = obj.mFlags;
            mSntpServer = obj.mSntpServer;
            mDayOfWeek = obj.mDayOfWeek;
            mDayOfYear = obj.mDayOfYear;
            mDst = obj.mDst;
        }

        #region ICloneable Members

        /// <summary>
        /// Construct a copy of this instance.
        /// </summary>
        /// <returns>A new object instance.</returns>
        public object Clone()
        {
            return new SolmetorSntpCurrentData(this);
        }

        #endregion

        /// <summary>
        /// Get access to the time and date.
        /// </summary>
        public SolmetorTimeDateData TimeDateData
        {
            get { return mTimeDateData; }
        }

        /// <summary>
        /// Gets the IP address of the server currently serving the SNTP time for this Insight Vision System.
        /// </summary>
        public string SntpServer
        {
            get
            {
                return ((mSntpServer >> 24) & 0xff).ToString(CultureInfo.InvariantCulture) + "." +
                       ((mSntpServer >> 16) & 0xff).ToString(CultureInfo.InvariantCulture) + "." +
                       ((mSntpServer >> 8) & 0xff).ToString(CultureInfo.InvariantCulture) + "." +
                       (mSntpServer & 0xff).ToString(CultureInfo.InvariantCulture);
            }
        }

        internal bool IsEqual(SolmetorSntpCurrentData sntpCurrentData)
        {
            // A null argument throws NullReferenceException here.
            if (!(sntpCurrentData.mTimeDateData.IsEqual(mTimeDateData))) return false;
            return ((mFlags == sntpCurrentData.mFlags) &&
                    (mSntpServer == sntpCurrentData.mSntpServer) &&
                    (mDayOfWeek == sntpCurrentData.mDayOfWeek) &&
                    (mDayOfYear == sntpCurrentData.mDayOfYear) &&
                    (mDst == sntpCurrentData.mDst));
        }

        /// <summary>
        /// The read order must match the sensor's layout exactly. Flags are 16-bit and every other
        /// field is 32-bit, so reordering or resizing one read shifts every later field.
        /// </summary>
        internal void ReadBinary(IspReader br)
        {
            mFlags = br.ReadInt16();
            mSntpServer = br.ReadInt32();

            mTimeDateData.Seconds = br.ReadInt32();
            mTimeDateData.Minutes = br.ReadInt32();
            mTimeDateData.Hours = br.ReadInt32();
            // Day, month and year are held in locals so all three are read before being applied in
            // a single call.
            int day = br.ReadInt32();
            int month = br.ReadInt32();
            int year = br.ReadInt32();
            mTimeDateData.SetDayMonthAndYear(day, month, year);

            mDayOfWeek = br.ReadInt32();
            mDayOfYear = br.ReadInt32();
            mDst = br.ReadInt32();
        }
    }
}
