/*
 * Static guards that check address ranges and element counts, throwing ArgumentNullException or
 * ArgumentOutOfRangeException with messages fetched from a string lookup. A single address must
 * lie in 0–65534. A segment must be non-empty, hold no more than maxCount elements and end at or
 * below 65535.
 */
using System;

namespace Validation
{
  internal abstract class ValidationHelper
  {
    internal static void ValidateAddress(int address)
    {
      if (address < 0)
        throw new ArgumentOutOfRangeException(StringResources.StringLookup.SFua2nrrRk(1938), StringResources.StringLookup.SFua2nrrRk(1956));
      if (address > 65534)
        throw new ArgumentOutOfRangeException(StringResources.StringLookup.SFua2nrrRk(1938), StringResources.StringLookup.SFua2nrrRk(2040));
    }

    /// <summary>
    /// The checks run in a fixed order: null, empty, too many, negative address, then end past
    /// 65535. The first rule that fails decides the exception.
    /// </summary>
    internal static void ValidateArraySegment<T>(
      int address,
      T[] values,
      int maxCount = 65536)
    {
      if (values == null)
        throw new ArgumentNullException(StringResources.StringLookup.SFua2nrrRk(2126), StringResources.StringLookup.SFua2nrrRk(2156));
      if (values.Length == 0)
        throw new ArgumentOutOfRangeException(StringResources.StringLookup.SFua2nrrRk(2126), StringResources.StringLookup.SFua2nrrRk(2222));
      if (values.Length > maxCount)
        throw new ArgumentOutOfRangeException(StringResources.StringLookup.SFua2nrrRk(2126), string.Format(StringResources.StringLookup.SFua2nrrRk(2308), (object) maxCount));
      if (address < 0)
        throw new ArgumentOutOfRangeException(StringResources.StringLookup.SFua2nrrRk(2428), StringResources.StringLookup.SFua2nrrRk(2462));
      // For example, address 65530 with 5 values sums to 65535 and passes, while 6 values sum to
      // 65536 and throw.
      if (address + values.Length > (int) ushort.MaxValue)
        throw new ArgumentOutOfRangeException(StringResources.StringLookup.SFua2nrrRk(2428), StringResources.StringLookup.SFua2nrrRk(2564));
    }

    /// <summary>
    /// These are the same bounds as ValidateArraySegment, applied to a count given directly instead
    /// of an array, so there is no null check.
    /// </summary>
    internal static void ValidateSegmentBounds(int address, int count, int maxCount = 65536)
    {
      if (address < 0)
        throw new ArgumentOutOfRangeException(StringResources.StringLookup.SFua2nrrRk(2428), StringResources.StringLookup.SFua2nrrRk(2462));
      if (count == 0)
        throw new ArgumentOutOfRangeException(StringResources.StringLookup.SFua2nrrRk(2740), StringResources.StringLookup.SFua2nrrRk(2754));
      if (count > maxCount)
        throw new ArgumentOutOfRangeException(StringResources.StringLookup.SFua2nrrRk(2740), string.Format(StringResources.StringLookup.SFua2nrrRk(2308), (object) maxCount));
      if (address + count > (int) ushort.MaxValue)
        throw new ArgumentOutOfRangeException(StringResources.StringLookup.SFua2nrrRk(2428), StringResources.StringLookup.SFua2nrrRk(2564));
    }
  }
}
