using System;

namespace MivaNix.Color
{
  /// <summary>
  /// A set of constants used to select which parts of a
  /// <see cref="P:MivaNix.Color.CompositeColorMatch.LastRunRecord" /> to build. These constants are used as a <br />
  /// bit-mask. By OR'ing one or more constants together as a bit-mask, multiple<br />
  /// records can be selected.
  /// </summary>
  [Flags]
  public enum CompositeColorMatchLastRunRecordConstants : uint
  {
    /// <summary>
    /// No records
    /// </summary>
    None = 0,
    /// <summary>
    /// All records
    /// </summary>
    All = 4294967295, // 0xFFFFFFFF
  }
}
