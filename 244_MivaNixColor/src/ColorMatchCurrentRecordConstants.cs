using System;

namespace MivaNix.Color
{
  /// <summary>
  /// A set of constants used to select which parts of
  /// the <see cref="T:MivaNix.Color.ColorMatch.CurrentRecord" /> to build. These constants are used
  /// as a bit-mask. By OR'ing one or more constants together <br />as a bit-mask, multiple record types can be
  /// selected.
  /// </summary>
  [Flags]
  public enum ColorMatchCurrentRecordConstants : uint
  {
    /// <summary>
    /// No records
    /// </summary>
    None = 0,
    /// <summary>
    /// Build the InputImage record containing a copy of the image passed
    /// to the ColorMatch.
    /// </summary>
    InputImage = 1,
    /// <summary>
    /// Build the Region record containing a copy of the Region passed to ColorMatch.
    /// </summary>
    Region = 2,
    /// <summary>
    /// A special bit for Cognex-internal use.
    /// </summary>
    InternalUseBit1 = 4,
    /// <summary>
    /// A special bit for Cognex-internal use.
    /// </summary>
    InternalUseBit2 = 8,
    /// <summary>
    /// All records
    /// </summary>
    All = 4294967295, // 0xFFFFFFFF
  }
}
