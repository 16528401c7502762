using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Sensor
{
    /// <summary>
    /// Represents a collection of time zones that can be set on the sensor.
    /// </summary>
    /// <threadsafety static="true" instance="false"/>
    [ Serializable ]
    [ Guid("CB143AC0-FEB6-42fd-AAF6-E4EAA7B4EE66") ]
    public sealed class SolmetorTimeZones
    {
        private int mEntries;
        private string[] mTimeZones;
        private short[] mTzIds;
        private short[] mTzIdFlags;

        /// <summary>
        /// Create a new SolmetorTimeZones object from the binary settings.
        /// </summary>
        /// <param name="br">A binary reader for the settings.</param>
        internal SolmetorTimeZones(IspReader br)
        {
            ReadBinary(br);
        }


        /// <summary>
        /// Creates a new SolmetorTimeZones object, setting the time zones without their associated time zone
        /// IDs.
        /// </summary>
        /// <param name="zones">The time zones to set on the vision system.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal SolmetorTimeZones(string[] zones)
        {
            // A null array throws here. With an empty array, mTimeZones, mTzIds and mTzIdFlags
            // stay null and mEntries is 0, so the lookups return -1 or false and GetTimeZones
            // returns null.
            mEntries = zones.Length;
            if (mEntries > 0)
            {
                mTimeZones = (string[])zones.Clone();
                mTzIds = new short[mEntries];
                mTzIdFlags = new short[mEntries];
                for (int i = 0; i < mEntries; i++)
                {
                    // Each zone's ID is set to its position, and the DST flag is set on odd
                    // positions only.
                    mTzIds[i] = (short)i;
                    mTzIdFlags[i] = (short)((i % 2 == 1) ? 1 : 0); // Modulo two is for testing only.
                }
            }           
        }


        /// <summary>
        /// Gets a list of the time zones set for the sensor.
        /// </summary>
        /// <returns>The time zones.</returns>
        public string[] GetTimeZones()
        {
            return mTimeZones;
        }

        /// <summary>
        /// Gets a time zone's ID by its index.
        /// </summary>
        /// <param name="index">The index of the time zone to get the ID for.</param>
        /// <returns>The time zone's ID, or -1 if an invalid index was given.</returns>
        public int GetTimeZoneId(int index)
        {
            // Indexes outside 0 to mEntries - 1 return -1 instead of throwing.
            int id = -1;
            if (index >= 0 && index < mEntries)
            {
                id = mTzIds[index];
            }
            return id;
        }

        /// <summary>
        /// Gets a time zone's index by its id.
        /// </summary>
        /// <param name="timeZoneId">The time zone ID to get the index for.</param>
        /// <returns>An index for the requested time zone, or -1 if an invalid ID was given.</returns>
        public int GetTimeZoneIndex(int timeZoneId)
        {
            int index = -1;
            // The first match wins when IDs repeat.
            for (int i = 0; i < mEntries; i++)
            {
                if (mTzIds[i] == timeZoneId)
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// Indicates if the vision system uses daylight savings time for the specified time zone.
        /// </summary>
        /// <param name="timeZoneId">The time zone ID to be checked for daylight savings time compensation.</param>
        /// <returns>True indicates daylight savings time compensation is being used.</returns>
        public bool IsAdjustedForDST(int timeZoneId)
        {
            for (int i = 0; i < mEntries; i++)
            {
                if (mTzIds[i] == timeZoneId)
                {
                    // Only bit 0 of the flags holds the DST setting. Other bits are ignored here.
                    return 0 != (mTzIdFlags[i] & 1);
                }
            }
            // An unknown ID reports no DST adjustment.
            return false;
        }


        /// <summary>
        /// Reads the TimeZones portion out of the binary settings.
        /// </summary>
        /// <param name="br">A binary reader for the settings.</param>
        /// <exception cref="System.IO.IOException">The binary reader encountered an error
        /// while reading the settings.</exception>
        internal void ReadBinary(IspReader br) {
            // The first two values are read only to advance the stream. They are not used.
            br.ReadInt16();
            br.ReadInt32();
            mEntries = br.ReadInt32();

            mTzIds = new short[mEntries];
            mTzIdFlags = new Int16[mEntries];
            if (mEntries > 0)
            {
                // mTimeZones is allocated only when entries exist, so with zero entries
                // GetTimeZones returns null.
                mTimeZones = new string[mEntries];
            }
            for (int i = 0; i < mEntries; i++)
            {
                mTzIds[i] = br.ReadInt16();

                // Flags include the daylight savings time usage flags and a yet-to-be-used list-selection flag.
                mTzIdFlags[i] = br.ReadInt16();

                // The label length is measured from the stream position, so the padding can be
                // skipped afterwards.
                int labelStart = (int)br.BaseStream.Position;
                mTimeZones[i] = br.ReadLabel();
                int labelLen = (int)br.BaseStream.Position - labelStart;
                // Each label is padded to a 4-byte boundary. For example, a 6-byte label leaves 6
                // % 4 = 2, so 2 pad bytes are read. A 4-byte label reads none.
                int toBeSkipped = labelLen % 4;
                if (toBeSkipped > 0)
                {
                    while (toBeSkipped++ < 4) br.ReadByte();
                }
            }          
        }
    }
}
