using System;
using System.Collections.Generic;
using Cognex.InSight.Internal;
using Cognex.InSight.Resources;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Sensor
{
  /// <summary>
  /// This class represents a list of time zones on the sensor.
  /// </summary>
  [Guid("CB143AC0-FEB6-42fd-AAF6-E4EAA7B4EE66")]
#if XML_DOCS
  /// <exclude />
#endif
  [Serializable]
  public sealed class SolmetorTimeZones
  {
    private int mEntries;
    private String[] mTimeZones;
    private Int16[] mTzIds;
    private Int16[] mTzIdFlags;

    internal SolmetorTimeZones(IspReader br)
    {
      ReadBinary(br);
    }

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		internal SolmetorTimeZones(String[] zones)
		{
			mEntries = zones.Length;
			
			if(mEntries > 0)
      {
				mTimeZones = (String[])zones.Clone();

				mTzIds = new Int16[mEntries];
				mTzIdFlags = new Int16[mEntries];

				for(int i = 0; i < mEntries; i++)
        {
					mTzIds[i] = (short)i;
					mTzIdFlags[i] = (short)((i % 2 == 1) ? 1 : 0); //mark every odd time zone as dst adjusted
				}
			}
		}

    /// <summary>
    /// Gets the list of time zones on the sensor.
    /// </summary>
    /// <returns>List of time zones on the sensor.</returns>
    public String[] GetTimeZones()
    {
      return mTimeZones;
    }

    /// <summary>
    /// A unique ID associated with the index into the array of time zones on the sensor
    /// at the given index.
    /// </summary>
    /// <param name="index">time zone index</param>
    /// <returns>time zone ID</returns>
    public int GetTimeZoneId(int index)
    {
      // return -1 if out of range
      if (index < mEntries && index >= 0)
        return mTzIds[index];

      return -1;
    }

    /// <summary>
    /// Gets the time zone index in the sensor's list of time zones given the time
    /// zone ID associated with it.
    /// </summary>
    /// <param name="timeZoneId">time zone ID</param>
    /// <returns>index</returns>
    public int GetTimeZoneIndex(int timeZoneId)
    {
      for (int i = 0; i < mEntries; i++)
      {
        if (mTzIds[i] == timeZoneId)
          return i;
      }
      return -1;
    }

    /// <summary>
    /// Indicates whether the time zone associated with the time zone ID
    /// is adjusted for Daylight Saving Time.
    /// </summary>
    /// <param name="timeZoneId">The associated time zone ID</param>
    /// <returns>Whether or not the time zone corresponding to the timeZoneId is adjusted for
    /// Daylight Saving Time</returns>
    public bool IsAdjustedForDST(int timeZoneId)
    {
      for (int i = 0; i < mEntries; i++)
      {
        if (mTzIds[i] == timeZoneId)
          return (mTzIdFlags[i] & 1) != 0;
      }
      return false;
    }

    internal void ReadBinary(IspReader br)
    {

      const byte stringLen = 4;

      //read the array sizes and number of entries
      int lenTzAbbrvs = br.ReadInt16();
      int numDstStarts = br.ReadInt32();
      int entries = br.ReadInt32();

      // each entry holds at least its id and flags (two Int16 values)
      long remaining = br.BaseStream.Length - br.BaseStream.Position;
      if (entries < 0 || entries > remaining / 4)
        throw new System.IO.InvalidDataException();

      mEntries = entries;

      //allocate managed arrays
      mTzIds = new Int16[mEntries];
      mTzIdFlags = new Int16[mEntries];

      if (mEntries > 0)
      {
        mTimeZones = new String[mEntries];
      }

      //iterate through indices and populate managed arrays
      for (int i = 0; i < mEntries; i++)
      {

        mTzIds[i] = br.ReadInt16();
        mTzIdFlags[i] = br.ReadInt16();

        // Keep track of where our string started
        long pos = br.BaseStream.Position;

        mTimeZones[i] = br.ReadLabel();
        int strLen = (int)br.BaseStream.Position - (int)pos;

        int pad = strLen % stringLen;
        if (pad > 0)
        {
          while (pad++ < stringLen)
            br.ReadByte();
        }

      }
    }
  }
}
