/*
 * Holds a fixed range of indices from FirstIndex to LastIndex, with equal ends allowed, that share
 * one bool value. The values are set only by the constructors and read through getters, and
 * serialization support comes from the base class.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

using Cognex.VisionPro.Display;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;

namespace Cognex.VisionPro
{
  [Serializable]
  public class CogReadOnlyBoolRange : CogSerializableObjectBase
  {
    private int mFirstIndex;
    private int mLastIndex;
    private bool mValue;

    /// <summary>
    /// Deserialization constructor; its body is empty and leaves all state to the base class.
    /// </summary>
    protected CogReadOnlyBoolRange(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
    {
    }

    public CogReadOnlyBoolRange(CogReadOnlyBoolRange other)
    {
      // Copies the three fields directly, without rerunning the index checks of the other
      // constructor.
      if (other == null)
      {
        throw new ArgumentNullException("other");
      }

      mFirstIndex = other.mFirstIndex;
      mLastIndex = other.mLastIndex;
      mValue = other.mValue;
    }

    public CogReadOnlyBoolRange(int firstIndex, int lastIndex, [MarshalAs(UnmanagedType.U1)] bool value)
    {
      mFirstIndex = firstIndex;
      mLastIndex = lastIndex;
      mValue = value;

      // Example: (0, 0, true) is accepted as a one-index range; (-1, 3, v) fails the first check
      // and (5, 2, v) fails the second, each with a localized message.
      if (firstIndex < 0)
      {
        throw new IndexOutOfRangeException(CogLocalizer.GetString(typeof(CogCorePlusResourceKeys), CogCorePlusResourceKeys.RkIndexLessThanZero));
      }
      if (firstIndex > lastIndex)
      {
        throw new IndexOutOfRangeException(CogLocalizer.GetString(typeof(CogCorePlusResourceKeys), CogCorePlusResourceKeys.RkFirstIndexGreaterThanLastIndex));
      }
    }

    public int FirstIndex => mFirstIndex;

    public int LastIndex => mLastIndex;

    public bool Value
    {
      // U1 marshalling gives COM callers a one-byte bool.
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return mValue;
      }
    }
  }
}
