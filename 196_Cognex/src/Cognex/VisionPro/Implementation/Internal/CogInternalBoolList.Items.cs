using System;
using System.Collections.Generic;

namespace Cognex.VisionPro.Implementation.Internal
{
  public partial class CogInternalBoolList
  {
    public unsafe int Count
    {
      get
      {
        ThrowIfDisposed("Count");
        return mVectCVT->Count;
      }
    }

    public unsafe bool this[int index]
    {
      get
      {
        ThrowIfDisposed("Item");
        CheckIndex(index, "index");
        return mVectCVT->Get(index);
      }
      set
      {
        ThrowIfDisposed("Item");
        CheckIndex(index, "index");
        if (mVectCVT->Get(index) != value)
        {
          mVectCVT->Set(index, value);
          OnChanged(SfItem | SfGetRangeList);
        }
      }
    }

    /// <summary>Sets the values from firstIndex to lastIndex (both included); listeners hear of it once.</summary>
    public unsafe void SetRange(int firstIndex, int lastIndex, bool value)
    {
      ThrowIfDisposed("SetRange");
      CheckIndex(firstIndex, "firstIndex");
      CheckIndex(lastIndex, "lastIndex");
      if (lastIndex < firstIndex)
        throw new ArgumentOutOfRangeException("lastIndex");
      bool changed = false;
      for (int i = firstIndex; i <= lastIndex; i++)
      {
        if (mVectCVT->Get(i) != value)
        {
          mVectCVT->Set(i, value);
          changed = true;
        }
      }
      if (changed)
        OnChanged(SfItem | SfGetRangeList);
    }

    /// <summary>The runs of equal values, in order (none for an empty list).</summary>
    public unsafe CogReadOnlyBoolRangeList GetRangeList()
    {
      ThrowIfDisposed("GetRangeList");
      List<CogReadOnlyBoolRange> ranges = new List<CogReadOnlyBoolRange>();
      int count = mVectCVT->Count;
      int first = 0;
      for (int i = 1; i <= count; i++)
      {
        if (i == count || mVectCVT->Get(i) != mVectCVT->Get(first))
        {
          ranges.Add(new CogReadOnlyBoolRange(first, i - 1, mVectCVT->Get(first)));
          first = i;
        }
      }
      return new CogReadOnlyBoolRangeList(ranges);
    }

    private unsafe void CheckIndex(int index, string name)
    {
      if (index < 0 || index >= mVectCVT->Count)
        throw new ArgumentOutOfRangeException(name);
    }
  }
}
