using System;

namespace MivaNix.Color
{
  /// <summary>
  /// A set of constants used to select which parts of
  /// the <see cref="T:MivaNix.Color.CompositeColorMatch.CurrentRecord" /> to build. These constants are used
  /// as a bit-mask. By OR'ing one or more constants together <br />as a bit-mask, multiple record types can be
  /// selected.
  /// </summary>
  [Flags]
  public enum CompositeColorMatchCurrentRecordConstants : uint
  {
    /// <summary>
    /// No records
    /// </summary>
    None = 0,
    /// <summary>
    /// Build the InputImage record containing a copy of the image passed
    /// to the CompositeColorMatch.
    /// </summary>
    InputImage = 1,
    /// <summary>
    /// Build the Region record containing a copy of the Region passed to CompositeColorMatch.
    /// </summary>
    Region = 2,
    /// <summary>
    /// A special bit for Cognex-internal use.
    /// </summary>
    InternalUseBit1 = 4,
    /// <summary>
    /// All records
    /// </summary>
    All = 4294967295, // 0xFFFFFFFF
  }
}
