using System.Collections.Generic;

namespace Cognex.VisionPro
{
  /// <summary>
  /// A list of booleans of fixed length that tells its listeners of changes (a bead tool's mask and fill lists: one
  /// value a caliper); its runs of equal values come as ranges.
  /// </summary>
  public interface ICogBoolList : IEnumerable<bool>, ICogChangedEvent
  {
    int Count { get; }

    bool this[int index] { get; set; }

    /// <summary>Sets the values from firstIndex to lastIndex (both included).</summary>
    void SetRange(int firstIndex, int lastIndex, bool value);

    /// <summary>The runs of equal values, in order.</summary>
    CogReadOnlyBoolRangeList GetRangeList();
  }
}
